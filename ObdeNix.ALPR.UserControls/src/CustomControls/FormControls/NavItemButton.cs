/*
 * Wraps a flat, fill-docked button in a Panel that shows one navigation item, styled from
 * StyleManager.CurrentStyle. Left clicks on the inner button are forwarded through the panel's own
 * Click event. Setting Actived to true first clears Actived on every active item in the shared
 * static list, then applies the bold active colours and raises ActiveChanged. Items not in that
 * list are not cleared.
 */
using ObdeNix.ALPR.UserControls.Styles;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace ObdeNix.ALPR.UserControls.CustomControls.FormControls
{
    public class NavItemButton : Panel
    {
        /// <summary>
        /// Shared by every instance. It is read when an item activates, and nothing here adds to
        /// it.
        /// </summary>
        public static List<NavItemButton> NavItemButtons = new List<NavItemButton>();

        NoFocusCueButton _button = new NoFocusCueButton();
        public string Content
        {
            get { return _button.Text; }
            set
            {
                _button.Text = value;

            }
        }
        /// <summary>
        /// Holds the active state. It changes only through OnActived, which returns early when the
        /// value is the same.
        /// </summary>
        private bool _avtived;
        public event EventHandler<bool> ActiveChanged;

        public bool Actived
        {
            get { return this._avtived; }
            set
            {
                OnActived(value);
            }
        }

        public NavItemButton()
        {
            this.BackColor = StyleManager.CurrentStyle.NavBgColor;
            this.Margin = new Padding(0);
            // The 1 px right padding leaves a strip of the panel's NavBgColor beside the button.
            this.Padding = new Padding(0, 0, 1, 0);
            _button.Dock = DockStyle.Fill;
            _button.FlatAppearance.BorderSize = 0;
            _button.FlatStyle = FlatStyle.Flat;
            _button.Location = new Point(0, 0);
            _button.Margin = new Padding(0);
            _button.UseVisualStyleBackColor = true;

            _button.BackColor = StyleManager.CurrentStyle.NormalNavItemBgColor;
            _button.ForeColor = StyleManager.CurrentStyle.NormalNavItemFoceColor;
            _button.TextAlign = ContentAlignment.MiddleCenter;



            this.Controls.Add(_button);
            _button.MouseClick += _button_Click;
        }

        /// <summary>
        /// Only left-button clicks are forwarded. Other buttons are ignored.
        /// </summary>
        private void _button_Click(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                if (this.Click != null)
                {
                    this.Click(this, e);
                }
            }
        }

        public void OnActived(bool value)
        {
            if (value == this._avtived)
                return;
            if (value == true)
            {
                // Each `item.Actived = false` runs OnActived(false) on that item, which restyles
                // it and raises its ActiveChanged. This item is skipped because its own flag is
                // still false.
                foreach (var item in NavItemButtons)
                {
                    if (item.Actived == true)
                        item.Actived = false;
                }
            }
            this._avtived = value;
            if (value == true)
            {
                _button.BackColor = StyleManager.CurrentStyle.ActiveNavItemBgColor;
                _button.ForeColor = StyleManager.CurrentStyle.ActiveNavFoceColor;
                // Each change builds a new Font from the panel's family and size, so only the
                // weight differs between states.
                _button.Font = new Font(this.Font.FontFamily, this.Font.Size, FontStyle.Bold);

            }

            else
            {
                _button.BackColor = StyleManager.CurrentStyle.NormalNavItemBgColor;
                _button.ForeColor = StyleManager.CurrentStyle.NormalNavItemFoceColor;
                _button.Font = new Font(this.Font.FontFamily, this.Font.Size, FontStyle.Regular);
            }

            if (ActiveChanged != null)
            {
                ActiveChanged(this, value);
            }
        }
        /// <summary>
        /// Hides Control.Click. Forwarded clicks reach only handlers attached through this type.
        /// </summary>
        public new event EventHandler Click;
    }
}
