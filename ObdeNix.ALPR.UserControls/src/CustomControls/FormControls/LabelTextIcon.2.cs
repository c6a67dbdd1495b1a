/*
 * Two WinForms controls that pair an image with text. LabelTextIcon draws an icon inside a label:
 * its size comes from the font, and it is placed relative to the measured text according to
 * TextAlign. Left padding is widened so the text clears the icon and restored when the icon is
 * removed. TextBoxIcon builds a one-pixel bordered box with an icon view docked left of a text
 * box.
 */
using ObdeNix.ALPR.UserControls.Styles;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ObdeNix.ALPR.UserControls.CustomControls.FormControls
{
    public class LabelTextIcon : SettingSubGroupTitleLabel
    {
        /// <summary>
        /// Left padding saved when an icon is assigned, so it can be put back when the icon is
        /// cleared.
        /// </summary>
        private int oldPaddingLeft;

        /// <summary>
        /// Measured text size, used by CreateRect to place the icon next to the text.
        /// </summary>
        private Size _textSize;
        private Image _icon;

        public Image Icon
        {
            get
            {
                return _icon;
            }
            set
            {
                _icon = value;
                if (_icon != null)
                {
                    // Remembers the current left padding before painting widens it for the icon.
                    oldPaddingLeft = this.Padding.Left;
                }
                else
                {
                    this.Padding = new Padding(oldPaddingLeft, this.Padding.Top, this.Padding.Right, this.Padding.Bottom);
                }
                // Remeasures the text and resets the icon size, so the next paint recomputes size
                // and padding.
                CalcTextSize();
                this.Invalidate();
            }
        }

        /// <summary>
        /// -1 means the icon size has to be recomputed on the next paint.
        /// </summary>
        private int _iconSize = -1;

        public LabelTextIcon() : base()
        {
            this.Paint += LabelTextIcon_Paint;
        }

        /// <summary>
        /// Runs only while an icon is set; without one, the size and text measurement are left
        /// alone.
        /// </summary>
        private void CalcTextSize()
        {
            if(_icon != null)
            {
                _iconSize = -1;
                _textSize = TextRenderer.MeasureText(this.Text, this.Font);
            }
        }

        private void LabelTextIcon_Paint(object sender, PaintEventArgs e)
        {
            if (_icon != null)
            {
                if (_iconSize == -1)
                {
                    float iconEmSize = this.Font.SizeInPoints;
                    // Converts the font's point size to pixels at the screen DPI and adds 4. For
                    // example, 9 pt at 96 DPI gives 9 * 96 / 72 = 12, plus 4, so 16 pixels.
                    _iconSize = (int)(iconEmSize * e.Graphics.DpiX / 72f);
                    _iconSize += 4;
                    // Reserves the icon width plus 2 pixels on the left, for example 18 for a
                    // 16-pixel icon, so the label text starts after the icon.
                    this.Padding = new Padding(_iconSize + 2, this.Padding.Top, this.Padding.Right, this.Padding.Bottom);
                }
                e.Graphics.DrawImage(_icon, CreateRect());
            }
        }

        /// <summary>
        /// Returns the icon rectangle for the current TextAlign. Alignments without a case fall
        /// back to the top-left corner.
        /// </summary>
        private Rectangle CreateRect()
        {
            switch (this.TextAlign)
            {
                case ContentAlignment.MiddleCenter:
                    int iconX = 0;
                    int iconY = 0;
                    if(this.Height > _iconSize)
                    {
                        iconY = (this.Height - _iconSize) / 2;
                    }
                    if (this.Width > _iconSize)
                    {
                        iconX = (this.Width - _iconSize) / 2;
                    }
                    // Centres the icon and then moves it left by half the text width. For example,
                    // with width 200, height 30, icon 16 and text 60 wide, y = (30 - 16) / 2 = 7
                    // and x = (200 - 16) / 2 - 30 = 62.
                    iconX -= _textSize.Width / 2;
                    return new Rectangle(iconX, iconY, _iconSize, _iconSize);
                case ContentAlignment.TopCenter:
                    // Horizontal centring matches MiddleCenter, but the icon sits at the top edge.
                    iconX = this.Width / 2 - _textSize.Width / 2 - _iconSize / 2;
                    int iconTop = 0;
                    return new Rectangle(iconX, iconTop, _iconSize, _iconSize);
                case ContentAlignment.BottomCenter:
                    iconX = (int)this.Width / 2 - _textSize.Width / 2 - _iconSize / 2;
                    int iconBottom = (int)this.Height- _iconSize;
                    return new Rectangle(iconX, iconBottom, _iconSize, _iconSize);
                // Left-aligned text keeps the icon 2 pixels from the left edge, vertically centred
                // when the label is taller than the icon.
                case ContentAlignment.MiddleLeft:
                    int iconLeft = 2;
                    int iconMiddle = 0;
                    if (this.Height > _iconSize)
                    {
                        iconMiddle = (this.Height - _iconSize) / 2;
                    }
                    return new Rectangle(iconLeft, iconMiddle, _iconSize, _iconSize);
                case ContentAlignment.MiddleRight:
                    // Right-aligned cases put the icon immediately before the text block. For
                    // example, width 200, text 60 and icon 16 give x = 124.
                    int iconRight = (this.Width- _textSize.Width - _iconSize);
                    int iconMiddleRight = 0;
                    if (this.Height > _iconSize)
                    {
                        iconMiddleRight = (this.Height - _iconSize) / 2;
                    }
                    return new Rectangle(iconRight, iconMiddleRight, _iconSize, _iconSize);
                case ContentAlignment.TopRight:
                    iconRight = this.Width - _textSize.Width - _iconSize;
                    int iconTopRight = 0;
                    return new Rectangle(iconRight, iconTopRight, _iconSize, _iconSize);
                case ContentAlignment.BottomRight:
                    iconRight = this.Width - _textSize.Width - _iconSize;
                    int iconBottomRight = this.Height - _iconSize;
                    return new Rectangle(iconRight, iconBottomRight, _iconSize, _iconSize);
                case ContentAlignment.BottomLeft:
                    iconLeft = 0;
                    int iconBottomLeft = this.Height - _iconSize;
                    return new Rectangle(iconLeft, iconBottomLeft, _iconSize, _iconSize);
            }
            return new Rectangle(0, 0, _iconSize, _iconSize);
        }

        protected override void OnFontChanged(EventArgs e)
        {
            base.OnFontChanged(e);
            CalcTextSize();
        }

        /// <summary>
        /// Text and font changes remeasure the text so that the icon stays aligned with it.
        /// </summary>
        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            CalcTextSize();
        }
    }

    /// <summary>
    /// Composite input made of an icon on the left and a text box filling the rest, inside a
    /// one-pixel frame.
    /// </summary>
    public class TextBoxIcon : Panel
    {
        private CustomTextBox _textBox;
        private IconView iconView;

        public CustomTextBox TextBox
        {
            get
            {
                return _textBox;
            }
        }

        public Image Icon
        {
            get
            {
                return iconView.Icon;
            }
            set
            {
                iconView.Icon = value;
            }
        }

        public TextBoxIcon()
        {
            // The outer panel's back colour shows through its 1-pixel padding and forms the border
            // around the inner panel.
            this.BackColor = StyleManager.CurrentStyle.ControlBorderColor.Color;
            this.Margin = new Padding(0);
            this.Padding = new Padding(1);

            Panel panel = new Panel();
            panel.Margin = new Padding(0);
            panel.Padding = new Padding(0);
            panel.BackColor = StyleManager.CurrentStyle.DialogFooterColor;
            panel.Dock = DockStyle.Fill;

            _textBox = new CustomTextBox(true);
            _textBox.Dock = DockStyle.Fill;
            _textBox.Margin = new Padding(0);

            // The fill text box is added before the left-docked icon view. WinForms therefore
            // docks the icon first, and the text box takes the remaining width.
            panel.Controls.Add(_textBox);

            // The icon view is 20 pixels wide with an 18x18 icon and starts with the default
            // resource icon until Icon is set.
            iconView = new IconView();
            iconView.Dock = DockStyle.Left;
            iconView.Width = 20;
            iconView.IconWidth = 18;
            iconView.IconHeight = 18;
            iconView.Icon = Properties.Resources.default_icon;
            panel.Controls.Add(iconView);

            this.Controls.Add(panel);
        }

        /// <summary>
        /// Repaints after a resize so the frame is redrawn at the new size.
        /// </summary>
        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            this.Invalidate();
        }
    }
}
