/*
 * Adds an icon in front of the text of a SettingSubGroupTitleLabel. The icon is a square sized
 * from the font's point size and the screen DPI. Setting or clearing Icon, or changing text or
 * font, remeasures the text and resets the icon size to -1. The next Paint then computes the size,
 * widens the left padding so the text clears the icon, and draws the icon at a spot chosen by
 * TextAlign relative to the measured text. Clearing the icon puts back the left padding saved when
 * it was set.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ObdeNix.ALPR.UserControls.CustomControls.FormControls
{
    public class LabelTextIcon : SettingSubGroupTitleLabel
    {
        /// <summary>
        /// The left padding saved when an icon is assigned, and restored when it is cleared.
        /// </summary>
        int oldPaddingLeft = 0;
        /// <summary>
        /// The measured text size. Only refreshed while an icon is set, and used by CreateRect to
        /// place the icon beside the text.
        /// </summary>
        Size _textSize;
        /// <summary>
        /// -1 means "not computed yet". The paint handler computes it on first use and CreateRect
        /// reads it.
        /// </summary>
        private int _iconSize = -1;
        private Image _icon;
        public Image Icon
        {
            get { return _icon; }
            set
            {
                _icon = value;
                if (_icon != null)
                {
                    // Saved before the paint handler widens Padding.Left to make room for the
                    // icon.
                    this.oldPaddingLeft = this.Padding.Left;
                }
                else
                {
                    this.Padding = new Padding(this.oldPaddingLeft, this.Padding.Top, this.Padding.Right, this.Padding.Bottom);
                }
                CalcTextSize();
                this.Invalidate();
            }
        }

        public LabelTextIcon()
        {
            this.Paint += LabelTextIcon_Paint;
        }
        /// <summary>
        /// Does nothing without an icon. Otherwise it forces the paint handler to recompute the
        /// icon size and padding.
        /// </summary>
        private void CalcTextSize()
        {
            if (this._icon != null)
            {
                this._iconSize = -1;
                _textSize = TextRenderer.MeasureText(this.Text, this.Font);
            }

        }
        void LabelTextIcon_Paint(object sender, PaintEventArgs e)
        {
            if (this._icon != null)
            {
                if (this._iconSize == -1)
                {
                    float size = this.Font.SizeInPoints;
                    // Converts points to pixels, then adds 4. For example, a 9 pt font at 96 DPI
                    // gives 9·96/72 = 12, so the icon is 16 px and the left padding becomes 18.
                    this._iconSize = (int)(size * e.Graphics.DpiX / 72);
                    this._iconSize = this._iconSize + 4;

                    this.Padding = new Padding(this._iconSize + 2, this.Padding.Top, this.Padding.Right, this.Padding.Bottom);
                }

                e.Graphics.DrawImage(this._icon, this.CreateRect());
            }
        }
        /// <summary>
        /// Uses _iconSize and _textSize, so it is only valid after the paint handler has computed
        /// the size.
        /// </summary>
        private Rectangle CreateRect()
        {
            switch (this.TextAlign)
            {
                case ContentAlignment.MiddleCenter:
                    {
                        int x = 0;
                        int y = 0;

                        if (this.Height > this._iconSize)
                        {
                            y = (this.Height - this._iconSize) / 2;
                        }

                        if (this.Width > this._iconSize)
                        {
                            x = (this.Width - this._iconSize) / 2;
                        }
                        // Centres the icon, then moves it left by half the text width. With Width
                        // 200, icon 16 and text 80, x = 92 − 40 = 52.
                        x = x - this._textSize.Width / 2;
                        return new Rectangle(x, y, this._iconSize, this._iconSize);
                    }
                case ContentAlignment.MiddleLeft:
                    {
                        // A fixed 2 px inset. It matches the 2 px gap added to Padding.Left.
                        int x = 2;
                        int y = 0;

                        if (this.Height > this._iconSize)
                        {
                            y = (this.Height - this._iconSize) / 2;
                        }

                        return new Rectangle(x, y, this._iconSize, this._iconSize);
                    }
                case ContentAlignment.BottomRight:
                    {
                        // The icon sits just left of right-aligned text: Width 200, text 80 and
                        // icon 16 give x = 104.
                        int x = this.Width - this._textSize.Width - this._iconSize;
                        int y = this.Height - this._iconSize;

                        return new Rectangle(x, y, this._iconSize, this._iconSize);
                    }
                case ContentAlignment.TopRight:
                    {
                        int x = this.Width - this._textSize.Width - this._iconSize;
                        int y = 0;

                        return new Rectangle(x, y, this._iconSize, this._iconSize);
                    }
                case ContentAlignment.BottomLeft:
                    {
                        int x = 0;
                        int y = this.Height - this._iconSize;


                        return new Rectangle(x, y, this._iconSize, this._iconSize);
                    }
                case ContentAlignment.MiddleRight:
                    {
                        int x = this.Width - this._textSize.Width - this._iconSize;
                        int y = 0;

                        if (this.Height > this._iconSize)
                        {
                            y = (this.Height - this._iconSize) / 2;
                        }

                        return new Rectangle(x, y, this._iconSize, this._iconSize);
                    }
                case ContentAlignment.BottomCenter:
                    {
                        // Integer halves of the width, the text and the icon. With 200, 80 and 16,
                        // x = 100 − 40 − 8 = 52.
                        int x = this.Width / 2 - this._textSize.Width / 2 - this._iconSize / 2;
                        int y = this.Height - this._iconSize;
                        return new Rectangle(x, y, this._iconSize, this._iconSize);
                    }
                case ContentAlignment.TopCenter:
                    {
                        int x = this.Width / 2 - this._textSize.Width / 2 - this._iconSize / 2;
                        int y = 0;
                        return new Rectangle(x, y, this._iconSize, this._iconSize);
                    }
                // Every other TextAlign value draws the icon at the top-left.
                default:
                    return new Rectangle(0, 0, this._iconSize, this._iconSize);
            }
        }

        protected override void OnFontChanged(EventArgs e)
        {
            base.OnFontChanged(e);
            // A new font changes both the text size and the icon size, so both are recomputed.
            CalcTextSize();
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            CalcTextSize();
        }
    }
}
