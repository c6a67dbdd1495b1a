using ObdeNix.ALPR.UserControls.Base;
using System.Windows.Forms;

namespace ObdeNix.ALPR.UserControls.Interfaces
{
    /// <summary>
    /// The dialog that hosts an IDialogContentUserControl, as the content sees it.
    /// </summary>
    public interface IDialog
    {
        /// <summary>
        /// With updateFormText true the window caption (taskbar text) follows the title too.
        /// </summary>
        void UpdateTitle(string title, bool updateFormText);

        void UpdateSize(int width, int height);

        void SetEnableButton(DIALOG_BUTTON_ENUM button, bool enabled);

        void Close();

        /// <summary>
        /// Takes a resource key or a text; a text without a table entry is shown as it is.
        /// </summary>
        void SetSaveButtonText(string text);

        /// <summary>
        /// The footer button that Enter presses; NONE leaves Enter to the content.
        /// </summary>
        void SetAcceptButton(DIALOG_BUTTON_ENUM button);

        /// <summary>
        /// The footer button that Esc presses; NONE leaves Esc to the content.
        /// </summary>
        void SetCancelButton(DIALOG_BUTTON_ENUM button);

        void SetTopMost(bool topMost);

        Form GetForm();

        void SetVisibleOtherButton(bool visible, string text);

        /// <summary>
        /// Runs the Save button: the dialog closes when the content's SaveClicked returns true.
        /// </summary>
        void SaveClick();

        /// <summary>
        /// A width of -1 keeps the control's own width.
        /// </summary>
        void AddControlToLeftFooter(Control control, int width = -1);

        void HideDialog();

        void UpdateVisibleFooter(bool visible);
    }
}
