/*
 * Draws a round icon button on a Label: a filled ellipse of ContentWidth by ContentHeight with a
 * border, an optional image inset inside it and an optional caption underneath. Each property
 * setter stores its value and calls Invalidate, and OnPaint reads the current fields on every
 * paint. The caption's measured size is cached in _textWidth and _textHeight; SetContent and
 * OnFontChanged reset the width to -1 so the next paint measures it again.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ObdeNix.ALPR.UserControls.CustomControls.FormControls
{
    public class ButtonIcon : Label
    {
        private Color _bgColor = Color.Black;
        private Color _borderColor = Color.Black;
        private Image _icon;
        /// <summary>
        /// Ellipse size in pixels; OnPaint centres it in the control when it is smaller than the
        /// control, otherwise draws it from the edge.
        /// </summary>
        private int _contentWidth = 36;
        private int _contentHeight = 36;
        private string _content = "";

        public Image Icon
        {
            get { return _icon; }
            set
            {
                SetIcon(value);
            }
        }

        public Color BgColor
        {
            get { return _bgColor; }
            set
            {
                _bgColor = value;
                this.Invalidate();
            }
        }

        public Color BorderColor
        {
            get { return _borderColor; }
            set
            {
                _borderColor = value;
                this.Invalidate();
            }
        }

        public int ContentWidth
        {
            get { return _contentWidth; }
            set
            {
                if (value == _contentWidth)
                {
                    return;
                }
                _contentWidth = value;
                this.Invalidate();
            }
        }

        public int ContentHeight
        {
            get { return _contentHeight; }
            set
            {
                if (value == _contentHeight)
                {
                    return;
                }
                _contentHeight = value;
                this.Invalidate();
            }
        }

        public string Content
        {
            get { return _content; }
            set
            {
                SetContent(value);
            }
        }

        public ButtonIcon()
        {
            this.Margin = new Padding(0);
            this.AutoSize = false;
            // Empties Label.Text so the base Label paints no text of its own; the caption comes
            // from Content instead.
            Text = string.Empty;
        }

        private void SetContent(string cnt)
        {
            if (cnt == _content)
            {
                return;
            }
            _content = cnt;
            // -1 marks the cached caption size as stale, so OnPaint measures the new string.
            _textWidth = -1;
            this.Invalidate();
        }

        private void SetIcon(Image value)
        {
            _icon = value;
            this.Invalidate();
        }

        /// <summary>
        /// Caption size from MeasureString, where -1 means not yet measured; only the width is
        /// checked, and the height is rewritten in the same step.
        /// </summary>
        int _textWidth = -1;
        int _textHeight = -1;
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            int y = 0;
            int x = 0;
            // Centre the ellipse horizontally; Width 60 and ContentWidth 36 give x = 12. A control
            // narrower than the ellipse keeps x at 0 and clips the right side.
            if (ContentWidth < this.Width)
            {
                x = (this.Width - ContentWidth) / 2;
            }

            bool hasText = !string.IsNullOrEmpty(Content);
            if (ContentHeight < this.Height)
            {
                y = (this.Height - ContentHeight) / 2;
            }

            if (hasText && _textWidth == -1)
            {
                SizeF textSz = e.Graphics.MeasureString(Content, this.Font);
                _textWidth = (int)textSz.Width;
                _textHeight = (int)textSz.Height;
            }
            // With a caption, the ellipse is lifted by half the text height so the ellipse and
            // caption together sit in the middle; y 12 and text height 14 give y 5, and the
            // caption then starts at 5 + 1 + 36 = 42.
            if (hasText)
            {
                y -= _textHeight / 2;
            }
            
            using (SolidBrush brush = new SolidBrush(BgColor))
            {
                e.Graphics.FillEllipse(brush, new Rectangle(x, y, ContentWidth, ContentHeight));
            }

            using (Pen pen = new Pen(BorderColor, 2f))
            {
                // The 2-pixel pen is centred on its path, so insetting the rectangle by 1 and
                // shrinking it by 2 keeps the stroke inside the filled ellipse.
                e.Graphics.DrawEllipse(pen, new Rectangle(x + 1, y + 1, ContentWidth - 2, ContentHeight - 2));
            }

            if (Icon != null)
            {
                // The image is inset by 21% of the ellipse on each side; for 36 pixels that is 7,
                // which leaves a 22 by 22 image.
                int paddingX = (int)(ContentWidth * 0.21f);
                int paddingY = (int)(ContentHeight * 0.21f);
                e.Graphics.DrawImage(Icon, new Rectangle(paddingX + x, paddingY + y, ContentWidth - paddingX * 2, ContentHeight - paddingY * 2));
            }

            if (hasText)
            {
                using (SolidBrush fontBrush = new SolidBrush(this.ForeColor))
                {
                    // Centre the caption under the ellipse when it fits; Width 60 and text width
                    // 40 start it at 30 - 20 = 10. A wider caption starts at 0 and is clipped on
                    // the right.
                    if (this.Width > _textWidth)
                    {
                        e.Graphics.DrawString(Content, this.Font, fontBrush, (this.Width / 2) - (_textWidth / 2), y + 1 + ContentHeight);
                    }
                    else
                    {
                        e.Graphics.DrawString(Content, this.Font, fontBrush, 0, y + 1 + ContentHeight);
                    }
                }
            }
        }

        protected override void OnFontChanged(EventArgs e)
        {
            base.OnFontChanged(e);
            // A new font changes the measured caption size, so the cache is invalidated.
            _textWidth = -1;
            this.Invalidate();
        }
    }
}
