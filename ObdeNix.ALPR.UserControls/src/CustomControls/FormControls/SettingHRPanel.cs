/*
 * A one-pixel-high dark gray panel anchored left, top and right, so it stretches with its parent's
 * width as a horizontal rule.
 */
using System.Drawing;
using System.Windows.Forms;

namespace ObdeNix.ALPR.UserControls.CustomControls.FormControls
{
    public class SettingHRPanel: Panel
    {
        public SettingHRPanel()
        {
            Size = new Size(200, 1);
            BackColor = Color.FromArgb(60, 60, 60);
            Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        }
    }
}
