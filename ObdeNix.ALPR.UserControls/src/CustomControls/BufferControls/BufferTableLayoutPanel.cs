using System.ComponentModel;
using System.Windows.Forms;

namespace ObdeNix.ALPR.UserControls.CustomControls.BufferControls
{
    /// <summary>
    /// TableLayoutPanel that paints double-buffered, so its cells do not flicker while it is
    /// resized.
    /// </summary>
    public class BufferTableLayoutPanel : TableLayoutPanel
    {
        public BufferTableLayoutPanel()
        {
            SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint, true);
            UpdateStyles();
        }

        public BufferTableLayoutPanel(IContainer container) : this()
        {
            container?.Add(this);
        }
    }
}
