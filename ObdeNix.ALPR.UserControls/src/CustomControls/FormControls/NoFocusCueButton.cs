/*
 * A button that cannot be selected by focus navigation and never draws the dotted focus rectangle.
 */
using System.Windows.Forms;

namespace ObdeNix.ALPR.UserControls.CustomControls.FormControls
{
    public class NoFocusCueButton : Button
    {
        public NoFocusCueButton()
        {
            this.SetStyle(ControlStyles.Selectable, false);
        }

        protected override bool ShowFocusCues
        {
            get
            {
                return false;
            }
        }
    }
}
