/*
 * A one-pixel-high dark gray panel used as a horizontal rule. It is anchored left, top and right,
 * so it stretches with its container's width.
 */
using System.Drawing;
using System.Windows.Forms;

namespace ObdeNix.ALPR.UserControls.CustomControls.FormControls
{
    public class SettingHRPanel : Panel
    {
        public SettingHRPanel()
        {
            Size = new Size(200, 1);
            BackColor = Color.FromArgb(60, 60, 60);
            Anchor = AnchorStyles.Left | AnchorStyles.Top | AnchorStyles.Right;
        }
    }
}
