/*
 * A group heading label for settings pages. Assigned text is looked up through
 * StringResources.Find, and construction applies a bold 10-point font in the current style's font
 * family, with that style's ControlForeColor.
 */
using ObdeNix.Common.Internationalization;
using ObdeNix.ALPR.UserControls.Styles;
using System.Drawing;
using System.Windows.Forms;

namespace ObdeNix.ALPR.UserControls.CustomControls.FormControls
{
    public class SettingGroupTitleLabel : Label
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

        public SettingGroupTitleLabel()
        {
            Font = new Font(StyleManager.CurrentStyle.FontFamily, 10, FontStyle.Bold);
            ForeColor = StyleManager.CurrentStyle.ControlForeColor;
        }
    }
}
