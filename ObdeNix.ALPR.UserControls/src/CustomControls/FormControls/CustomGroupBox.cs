using ObdeNix.ALPR.UserControls.Styles;
using ObdeNix.Common.Internationalization;
using System.Windows.Forms;

namespace ObdeNix.ALPR.UserControls.CustomControls.FormControls
{
    /// <summary>
    /// GroupBox in the current style whose caption passes through StringResources.Find, so a
    /// resource key shows its text.
    /// </summary>
    public class CustomGroupBox : GroupBox
    {
        public override string Text { get => base.Text; set => base.Text = StringResources.Find(value); }

        public CustomGroupBox()
        {
            ForeColor = StyleManager.CurrentStyle.ControlForeColor;
        }
    }
}
