/*
 * Wraps a flat, borderless button that fills a panel, forwarding left clicks as the panel's own
 * Click. Actived switches colours and bold or regular font from StyleManager.CurrentStyle.
 * Activating an item first deactivates every active item in the shared NavItemButtons list, then
 * raises ActiveChanged.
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
		/// Shared by all instances. This class reads it but never adds to it, so the one-active
		/// rule covers only items placed in the list.
		/// </summary>
		public static List<NavItemButton> NavItemButtons = new List<NavItemButton>();

		private NoFocusCueButton _button = new NoFocusCueButton();

		public string Content
		{
			get
			{
				return _button.Text;
			}
			set
			{
				_button.Text = value;
			}
		}

		private bool _avtived = false;
		public bool Actived
		{
			get
			{
				return _avtived;
			}
			set
			{
				OnActived(value);
			}
		}
		public NavItemButton()
		{
            BackColor = StyleManager.CurrentStyle.NavBgColor;
			Margin = new Padding(0);
			// The one-pixel right padding leaves a strip of the panel's NavBgColor showing beside
			// the button.
			Padding = new Padding(0, 0, 1, 0);

			_button.Dock = DockStyle.Fill;
			_button.FlatAppearance.BorderSize = 0;
			_button.FlatStyle = FlatStyle.Flat;
			_button.Location = new System.Drawing.Point(0, 0);
			_button.Margin = new Padding(0);
			_button.UseVisualStyleBackColor = true;
            _button.BackColor = StyleManager.CurrentStyle.NormalNavItemBgColor;
			_button.ForeColor = StyleManager.CurrentStyle.NormalNavItemFoceColor;
			_button.TextAlign = ContentAlignment.MiddleCenter;

			this.Controls.Add(_button);

			_button.MouseClick += _button_MouseClick;
		}

		/// <summary>
		/// Only left clicks are forwarded, sent with this panel as sender through the Click event
		/// that hides the base one.
		/// </summary>
		private void _button_MouseClick(object sender, MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Left)
			{
				var h = this.Click;
				if (h != null)
				{
					h(this, e);
				}
			}
		}

		public new event EventHandler Click;

		public event EventHandler<bool> ActiveChanged;

		/// <summary>
		/// The equal-value early return stops repeats. Each deactivated item runs its own
		/// OnActived(false) and raises its ActiveChanged before this item's state changes.
		/// </summary>
		public void OnActived(bool value)
		{
			if (value == _avtived)
			{
				return;
			}

			if (value)
			{
				foreach (var item in NavItemButtons)
				{
					if (item.Actived)
						item.Actived = false;
				}
			}

			_avtived = value;
			if (value)
			{
                _button.BackColor = StyleManager.CurrentStyle.ActiveNavItemBgColor;
				_button.ForeColor = StyleManager.CurrentStyle.ActiveNavFoceColor;
				// A new Font is built from the panel's font on every change, so only the style
				// differs between active and normal.
				_button.Font = new Font(Font.FontFamily, Font.Size, FontStyle.Bold);
			}
			else
			{
                _button.BackColor = StyleManager.CurrentStyle.NormalNavItemBgColor;
                _button.ForeColor = StyleManager.CurrentStyle.NormalNavItemFoceColor;
				_button.Font = new Font(Font.FontFamily, Font.Size, FontStyle.Regular);
			}

			// Raised after the colours and font are applied, passing the new state.
			if (ActiveChanged != null)
			{
				ActiveChanged(this, value);
			}
		}
	}
}
