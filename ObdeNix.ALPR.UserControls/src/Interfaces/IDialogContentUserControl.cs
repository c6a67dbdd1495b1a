using System.Windows.Forms;

namespace ObdeNix.ALPR.UserControls.Interfaces
{
    /// <summary>
    /// A user control shown inside a DialogForm. The dialog sets Dialog in its constructor, takes
    /// its first title and size from DialogTitle, DialogWidth and DialogHeight, and calls
    /// FormOpening each time it opens and FormClosing when it closes. The footer buttons reach the
    /// content through ISettingFooterToolbarAction.
    /// </summary>
    public interface IDialogContentUserControl
    {
        string DialogTitle { get; }

        int DialogWidth { get; }

        int DialogHeight { get; }

        IDialog Dialog { get; set; }

        void FormOpening();

        void FormClosing();

        UserControl GetSelfControl();
    }
}
