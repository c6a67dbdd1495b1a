/*
 * A sub-heading label that stores the StringResources.Find result for any assigned text and takes
 * ControlForeColor2 from the current style. Unlike the group title label, it keeps the inherited
 * font.
 */
using ObdeNix.Common.Internationalization;
using ObdeNix.ALPR.UserControls.Styles;
using System.Windows.Forms;

namespace ObdeNix.ALPR.UserControls.CustomControls.FormControls
{
    public class SettingSubGroupTitleLabel : Label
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

        public SettingSubGroupTitleLabel()
        {
            ForeColor = StyleManager.CurrentStyle.ControlForeColor2;
        }
    }
}
