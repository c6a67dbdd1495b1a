/*
 * Builds a text field with an icon on its left. The outer panel is filled with ControlBorderColor
 * and padded by one pixel, so that colour shows as a one-pixel frame around an inner panel in
 * DialogFooterColor. That inner panel holds the text box and the icon view.
 */
using ObdeNix.ALPR.UserControls.Properties;
using ObdeNix.ALPR.UserControls.Styles;
using System.Drawing;
using System.Windows.Forms;

namespace ObdeNix.ALPR.UserControls.CustomControls.FormControls
{
    public class TextBoxIcon: Panel
    {
        CustomTextBox _textBox;
        IconView iconView;

        public CustomTextBox TextBox => _textBox;
        public Image Icon { get => iconView.Icon; set => iconView.Icon = value; }

        public TextBoxIcon()
        {
            BackColor = StyleManager.CurrentStyle.ControlBorderColor.Color;
            Margin = new Padding(0);
            Padding = new Padding(1);            

            var padding = new Panel();
            padding.Margin = new Padding(0);
            padding.Padding = new Padding(0);
            padding.BackColor = StyleManager.CurrentStyle.DialogFooterColor;
            padding.Dock = DockStyle.Fill;

            _textBox = new CustomTextBox(true);
            _textBox.Dock = DockStyle.Fill;
            _textBox.Margin = new Padding(0);

            padding.Controls.Add(_textBox);

            iconView = new IconView();
            iconView.Dock = DockStyle.Left;
            // A 20-pixel strip for an 18x18 icon leaves 2 pixels of spare width beside the icon.
            iconView.Width = 20;
            iconView.IconWidth = 18;
            iconView.IconHeight = 18;
            iconView.Icon = Resources.default_icon;

            // Added after the Fill-docked text box, the icon comes later in the collection and is
            // docked first, so it takes the left strip and the text box fills the rest; swapping
            // the two Add calls would let the text box cover the icon.
            padding.Controls.Add(iconView);

            Controls.Add(padding);
        }

        protected override void OnSizeChanged(System.EventArgs e)
        {
            base.OnSizeChanged(e);
            // Repaints the whole panel after a resize so the frame colour is redrawn at the new
            // size.
            Invalidate();
        }
    }
}
