using System;
using System.Drawing;
using System.Windows.Forms;

namespace ObdeNix.ALPR.UserControls.Interfaces
{
    /// <summary>
    /// An item of the SidebarUserControl stack. ContentChanged carries the new content height.
    /// </summary>
    public interface ISideBarUserControl
    {
        string Title { get; }

        Image Icon { get; }

        bool IsCollapse { get; }

        event EventHandler<int> ContentChanged;

        int GetContentHeight();

        Control GetThis();
    }
}
