/*
 * A WinForms button that draws flat with one of four solid colour schemes picked by ButtonStyle,
 * and that runs every assigned text through StringResources.Find before storing it.
 */
using System.Windows.Forms;
using System.Drawing;
using ObdeNix.Common.Internationalization;

namespace ObdeNix.ALPR.UserControls.CustomControls.FormControls
{
    public class CustomButton : Button
    {
        /// <summary>
        /// Starts at the enum's default value; the constructor applies that value's colours,
        /// because the setter only repaints on a change.
        /// </summary>
        private ButtonStyle _buttonStyle;

        public ButtonStyle ButtonStyle
        {
            get { return _buttonStyle; }
            set
            {
                // Assigning the current style again does nothing, so colours are recomputed only
                // when the style really changes.
                if (_buttonStyle != value)
                {
                    _buttonStyle = value;
                    UpdateButtonStyle();
                }
            }
        }

        public override string Text
        {
            get
            {
                return base.Text;
            }
            set
            {
                // The getter returns whatever Find produced, not the raw string that was assigned.
                base.Text = StringResources.Find(value);
            }
        }

        public CustomButton()
        {
            // Flat style is required for FlatAppearance.BorderColor to take effect.
            this.FlatStyle = FlatStyle.Flat;
            UpdateButtonStyle();
        }

        private void UpdateButtonStyle()
        {
            // Border and back colour are set equal so the flat border blends into the fill; a
            // style outside these four cases leaves both colours as they were.
            switch (this.ButtonStyle)
            {
                case ButtonStyle.NORMAL:
                    this.FlatAppearance.BorderColor = Color.FromArgb(90, 90, 90);
                    this.BackColor = Color.FromArgb(90, 90, 90);
                    break;
                case ButtonStyle.SUCCESS:
                    this.FlatAppearance.BorderColor = Color.FromArgb(31, 118, 175);
                    this.BackColor = Color.FromArgb(31, 118, 175);
                    break;
                case ButtonStyle.PRIMARY:
                    this.FlatAppearance.BorderColor = Color.FromArgb(55, 159, 26);
                    this.BackColor = Color.FromArgb(55, 159, 26);
                    break;
                case ButtonStyle.ERROR:
                    this.FlatAppearance.BorderColor = Color.FromArgb(238, 82, 82);
                    this.BackColor = Color.FromArgb(238, 82, 82);
                    break;
            }
        }
    }
}
