/*
 * Base button for settings screens: flat style, border and text colours read from
 * StyleManager.CurrentStyle once at construction, and Text stored as the result of
 * StringResources.Find on every set.
 */
using ObdeNix.ALPR.UserControls.Styles;
using ObdeNix.Common.Internationalization;
using System.Windows.Forms;

namespace ObdeNix.ALPR.UserControls.CustomControls.FormControls
{
    public class SettingButton : Button
    {
        public override string Text { get => base.Text; set => base.Text = StringResources.Find(value); }

        public SettingButton()
        {
            FlatStyle = FlatStyle.Flat;
            UseVisualStyleBackColor = true;
            FlatAppearance.BorderColor = StyleManager.CurrentStyle.ControlBorderColor.Color;
            ForeColor = StyleManager.CurrentStyle.ControlForeColor;
        }
    }
}
