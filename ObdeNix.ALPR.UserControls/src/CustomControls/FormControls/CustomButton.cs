/*
 * A flat-style WinForms button whose border and background colors follow a ButtonStyle value. Any
 * text assigned to it is passed through StringResources.Find before being stored. The constructor
 * applies whatever style the field holds by default, and after that the colors change only when a
 * different style is assigned.
 */
using ObdeNix.ALPR.UserControls.Styles;
using ObdeNix.Common.Internationalization;
using System.Drawing;
using System.Windows.Forms;

namespace ObdeNix.ALPR.UserControls.CustomControls.FormControls
{
    public class CustomButton : Button
    {
        private ButtonStyle _buttonStyle;

        public ButtonStyle ButtonStyle
        {
            get
            {
                return _buttonStyle;
            }
            set
            {
                // Colors are reapplied only when the style really changes, so assigning the
                // current style again does nothing.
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
                // Each assigned value is looked up before it is stored, so the getter returns the
                // looked-up text rather than the value that was set.
                base.Text = StringResources.Find(value);
            }
        }

        public CustomButton()
        {
            // FlatAppearance border colors only take effect in Flat style, so this is set before
            // UpdateButtonStyle writes them.
            FlatStyle = FlatStyle.Flat;
            UpdateButtonStyle();
        }

        private void UpdateButtonStyle()
        {
            // Each case gives the border and background the same color. Only SUCCESS and DARK also
            // take ForeColor from the current style; the other cases leave ForeColor unchanged,
            // and an unlisted value changes nothing.
            switch (ButtonStyle)
            {
                case ButtonStyle.NORMAL:
                    FlatAppearance.BorderColor = Color.FromArgb(90, 90, 90);
                    BackColor = Color.FromArgb(90, 90, 90);
                    break;
                case ButtonStyle.SUCCESS:
                    FlatAppearance.BorderColor = Color.FromArgb(31, 118, 175);
                    BackColor = Color.FromArgb(31, 118, 175);
                    ForeColor = StyleManager.CurrentStyle.ControlForeColor;
                    break;
                case ButtonStyle.PRIMARY:
                    FlatAppearance.BorderColor = Color.FromArgb(55, 159, 26);
                    BackColor = Color.FromArgb(55, 159, 26);
                    break;
                case ButtonStyle.ERROR:
                    FlatAppearance.BorderColor = Color.FromArgb(238, 82, 82);
                    BackColor = Color.FromArgb(238, 82, 82);
                    break;
                case ButtonStyle.DARK:
                    FlatAppearance.BorderColor = Color.FromArgb(60, 60, 60);
                    BackColor = Color.FromArgb(60, 60, 60);
                    ForeColor = StyleManager.CurrentStyle.ControlForeColor;
                    break;
                default:
                    break;
            }
        }
    }
}
