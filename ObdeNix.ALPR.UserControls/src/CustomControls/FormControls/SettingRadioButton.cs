/*
 * Radio button using the style's ControlForeColor2, whose Text setter stores
 * StringResources.Find(value) instead of value.
 */
using ObdeNix.ALPR.UserControls.Styles;
using ObdeNix.Common.Internationalization;
using System.Windows.Forms;

namespace ObdeNix.ALPR.UserControls.CustomControls.FormControls
{
    public class SettingRadioButton : RadioButton
    {
        public override string Text { get => base.Text; set => base.Text = StringResources.Find(value); }

        public SettingRadioButton()
        {
            ForeColor = StyleManager.CurrentStyle.ControlForeColor2;
        }
    }
}
