using System.ComponentModel;
using System.Windows.Forms;

namespace ObdeNix.ALPR.UserControls.CustomControls.BufferControls
{
    /// <summary>
    /// Panel that paints double-buffered, so its children do not flicker while it is resized.
    /// </summary>
    public class BufferPanel : Panel
    {
        public BufferPanel()
        {
            SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint, true);
            UpdateStyles();
        }

        public BufferPanel(IContainer container) : this()
        {
            container?.Add(this);
        }
    }
}
