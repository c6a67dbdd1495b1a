using System.Windows.Forms;

namespace ObdeNix.ALPR.UserControls.Interfaces
{
    /// <summary>
    /// A host of setting pages: setting MainContent switches the page.
    /// </summary>
    public interface IMainContentUserControl
    {
        UserControl MainContent { get; set; }

        UserControl Form { get; }
    }
}
