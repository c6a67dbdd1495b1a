/*
 * A settings radio button whose assigned text passes through StringResources.Find before display.
 * Its fore color is taken from the current style's ControlForeColor2 at construction.
 */
using ObdeNix.Common.Internationalization;
using ObdeNix.ALPR.UserControls.Styles;
using System.Windows.Forms;

namespace ObdeNix.ALPR.UserControls.CustomControls.FormControls
{
    public class SettingRadioButton : RadioButton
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

        public SettingRadioButton()
        {
            ForeColor = StyleManager.CurrentStyle.ControlForeColor2;
        }
    }
}
