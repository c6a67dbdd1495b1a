using ObdeNix.ALPR.UserControls.Styles;
using ObdeNix.Common.Internationalization;
using System.Windows.Forms;

namespace ObdeNix.ALPR.UserControls.CustomControls.FormControls
{
    /// <summary>
    /// Label in the current style whose text passes through StringResources.Find, so a resource
    /// key shows its text.
    /// </summary>
    public class CustomLabel : Label
    {
        public override string Text { get => base.Text; set => base.Text = StringResources.Find(value); }

        public CustomLabel()
        {
            ForeColor = StyleManager.CurrentStyle.ControlForeColor;
        }
    }
}
