/*
 * A flat settings button whose Text setter passes every assigned value through
 * StringResources.Find before storing it. Its border color is read from the current style once,
 * when the button is constructed.
 */
using ObdeNix.Common.Internationalization;
using ObdeNix.ALPR.UserControls.Styles;
using System.Windows.Forms;

namespace ObdeNix.ALPR.UserControls.CustomControls.FormControls
{
    public class SettingButton : Button
    {
        public override string Text
        {
            get
            {
                return base.Text;
            }
            set
            {
                base.Text = StringResources.Find(value);
            }
        }

        public SettingButton()
        {
            FlatStyle = FlatStyle.Flat;
            UseVisualStyleBackColor = true;
            // Read only here, so a style change after construction does not reach this button's
            // border.
            FlatAppearance.BorderColor = StyleManager.CurrentStyle.ControlBorderColor.Color;
        }
    }
}
