/*
 * Bold size-10 title label in the current style's font family and fore colour, with Text passed
 * through StringResources.Find when set.
 */
using ObdeNix.ALPR.UserControls.Styles;
using ObdeNix.Common.Internationalization;
using System.Drawing;
using System.Windows.Forms;

namespace ObdeNix.ALPR.UserControls.CustomControls.FormControls
{
    public class SettingGroupTitleLabel : Label
    {
        public override string Text { get => base.Text; set => base.Text = StringResources.Find(value); }

        public SettingGroupTitleLabel()
        {
            Font = new Font(StyleManager.CurrentStyle.FontFamily, 10, FontStyle.Bold);
            ForeColor = StyleManager.CurrentStyle.ControlForeColor;
        }
    }
}
