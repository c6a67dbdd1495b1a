/*
 * Pairs a SettingCheckBox with a small settings IconButton inside a Panel, with both docked left.
 * Text reads and writes the check box's text, and VisibleIcon only shows or hides the button. A
 * click on the button is re-raised as IconClick with this panel as sender, so callers subscribe
 * here instead of on the inner button.
 */
using Newtonsoft.Json;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ObdeNix.ALPR.UserControls.CustomControls.FormControls
{
    public class CheckBoxIcon : Panel
    {
        public SettingCheckBox CheckBox
        {
            get { return _checkBox; }
        }

        public string Text
        {
            get
            {
                return _checkBox.Text;
            }
            set
            {
                _checkBox.Text = value;
            }
        }

        public bool VisibleIcon
        {
            set
            {
                _settingLPRButton.Visible = value;
            }
        }

        private SettingCheckBox _checkBox = new SettingCheckBox();
        private IconButton _settingLPRButton = new IconButton();

        public CheckBoxIcon()
        {
            _settingLPRButton.Icon = Properties.Resources.setting2_icon;
            _settingLPRButton.IconSize = 19;
            // Both children dock left, so their left-to-right placement depends on the order they
            // are added below.
            _settingLPRButton.Dock = DockStyle.Left;
            _settingLPRButton.Width = 25;
            _settingLPRButton.Click += _settingLPRButton_Click;
            this.Controls.Add(_settingLPRButton);

            _checkBox.Dock = DockStyle.Left;
            _checkBox.UseVisualStyleBackColor = true;
            _checkBox.AutoSize = true;
            this.Controls.Add(_checkBox);
        }

        public event EventHandler IconClick;
        private void _settingLPRButton_Click(object sender, EventArgs e)
        {
            var handler = IconClick;
            if (handler != null)
            {
                handler(this, e);
            }
        }
    }
}
