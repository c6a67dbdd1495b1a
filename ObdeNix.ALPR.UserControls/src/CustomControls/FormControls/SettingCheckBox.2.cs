/*
 * A settings check box whose assigned text passes through StringResources.Find. Its fore color
 * follows whether the user can toggle it: AutoCheck true uses ControlForeColor2 from the current
 * style, and false uses ControlDisabledForeColor.
 */
using ObdeNix.Common.Internationalization;
using ObdeNix.ALPR.UserControls.Styles;
using System.Windows.Forms;

namespace ObdeNix.ALPR.UserControls.CustomControls.FormControls
{
    public class SettingCheckBox : CheckBox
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

        public SettingCheckBox()
        {
            ForeColor = StyleManager.CurrentStyle.ControlForeColor2;
        }

        /// <summary>
        /// This hides the base property rather than overriding it, so the color switch runs only
        /// when AutoCheck is set through a SettingCheckBox reference. Setting it through a CheckBox
        /// reference changes the behavior but not the color.
        /// </summary>
        public new bool AutoCheck
        {
            get
            {
                return base.AutoCheck;
            }
            set
            {
                base.AutoCheck = value;
                if (value)
                {
                    ForeColor = StyleManager.CurrentStyle.ControlForeColor2;
                }
                else
                {
                    ForeColor = StyleManager.CurrentStyle.ControlDisabledForeColor;
                }
            }
        }
    }
}
