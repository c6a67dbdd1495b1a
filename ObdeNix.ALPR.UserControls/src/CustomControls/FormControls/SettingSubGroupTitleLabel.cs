/*
 * Label for sub-group titles in ControlForeColor2, with Text stored as the result of
 * StringResources.Find(value).
 */
using ObdeNix.ALPR.UserControls.Styles;
using ObdeNix.Common.Internationalization;
using System.Windows.Forms;

namespace ObdeNix.ALPR.UserControls.CustomControls.FormControls
{
    public class SettingSubGroupTitleLabel : Label
    {
        public override string Text { get => base.Text; set => base.Text = StringResources.Find(value); }

        public SettingSubGroupTitleLabel()
        {
            ForeColor = StyleManager.CurrentStyle.ControlForeColor2;
        }
    }
}
