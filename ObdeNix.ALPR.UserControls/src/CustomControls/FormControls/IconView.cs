/*
 * Paints one image at a fixed IconWidth × IconHeight (20 × 20 by default) inside a Label, placed
 * by Align. The image is scaled to that size whatever its own dimensions. Changing the icon, its
 * size or its alignment repaints the control, and so does resizing, so the placement is recomputed
 * on each paint.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ObdeNix.ALPR.UserControls.CustomControls.FormControls
{
    public class IconView : Label
    {
        private Image _icon;

        public Image Icon
        {
            get { return this._icon; }
            set
            {
                SetIcon(value);
            }
        }

        /// <summary>
        /// The drawn width in pixels. The image is stretched to it.
        /// </summary>
        private int _iconWidth = 20;

        public int IconWidth
        {
            get { return this._iconWidth; }
            set
            {
                // Unchanged values skip the repaint. The same applies to IconHeight and Align.
                if (this._iconWidth == value) return;
                this._iconWidth = value;
                this.Invalidate();
            }
        }

        private int _iconHeight = 20;

        public int IconHeight
        {
            get { return this._iconHeight; }
            set
            {
                if (this._iconHeight == value) return;
                this._iconHeight = value;
                this.Invalidate();
            }
        }


        private ContentAlignment _align = ContentAlignment.MiddleCenter;
        public ContentAlignment Align
        {
            get { return this._align; }
            set
            {
                if (this._align == value) return;
                this._align = value;
                this.Invalidate();
            }
        }
        private void SetIcon(Image value)
        {
            this._icon = value;
            this.Invalidate();
        }

        /// <summary>
        /// AutoSize is off so the icon area does not follow text, and Text is emptied so the base
        /// paint draws no text.
        /// </summary>
        public IconView()
        {
            this.Margin = new Padding(0);
            this.AutoSize = false;
            this.Text = string.Empty;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (this.Icon != null)
            {
                // DrawImage scales the image to the rectangle, so IconWidth and IconHeight decide
                // the drawn size.
                e.Graphics.DrawImage(this.Icon, CreateRect());
            }
        }
        /// <summary>
        /// Centred axes are offset only when the control is larger than the icon; otherwise they
        /// stay at 0. Right and bottom edges use Width − IconWidth and Height − IconHeight without
        /// a check, so they go negative and clip when the icon is larger.
        /// </summary>
        private Rectangle CreateRect()
        {
            switch (this.Align)
            {
                case ContentAlignment.MiddleCenter:
                    {
                        int x = 0;
                        int y = 0;
                        if (this.Width > this.IconWidth)
                        {
                            // For example, Width 50 and IconWidth 20 give x = 15. An odd
                            // difference rounds down, so 51 also gives 15.
                            x = (this.Width - this.IconWidth) / 2;
                        }
                        if (this.Height > this.IconHeight)
                        {
                            y = (this.Height - this.IconHeight) / 2;
                        }
                        return new Rectangle(x, y, this.IconWidth, this.IconHeight);
                    }
                // The left edge is flush at x = 0 and only y is centred.
                case ContentAlignment.MiddleLeft:
                    {
                        int x = 0;
                        int y = 0;
                        if (this.Height > this.IconHeight)
                        {
                            y = (this.Height - this.IconHeight) / 2;
                        }
                        return new Rectangle(x, y, this.IconWidth, this.IconHeight);
                    }
                // The icon's bottom-right corner meets the control's. With a 40×30 control and a
                // 20×20 icon, the rectangle is (20, 10, 20, 20).
                case ContentAlignment.BottomRight:
                    {
                        int x = this.Width - this.IconWidth;
                        int y = this.Height - this.IconHeight;
                        return new Rectangle(x, y, this.IconWidth, this.IconHeight);
                    }
                case ContentAlignment.TopRight:
                    {
                        int x = this.Width - this.IconWidth;
                        int y = 0;
                        return new Rectangle(x, y, this.IconWidth, this.IconHeight);
                    }
                case ContentAlignment.BottomLeft:
                    {
                        int x = 0;
                        int y = this.Height - this.IconHeight;
                        return new Rectangle(x, y, this.IconWidth, this.IconHeight);
                    }
                case ContentAlignment.MiddleRight:
                    {
                        int x = this.Width - this.IconWidth;
                        int y = 0;
                        if (this.Height > this.IconHeight)
                        {
                            y = (this.Height - this.IconHeight) / 2;
                        }
                        return new Rectangle(x, y, this.IconWidth, this.IconHeight);
                    }
                case ContentAlignment.BottomCenter:
                    {
                        int x = 0;
                        int y = this.Height - this.IconHeight;
                        if (this.Width > this.IconWidth)
                        {
                            x = (this.Width - this.IconWidth) / 2;
                        }
                        return new Rectangle(x, y, this.IconWidth, this.IconHeight);
                    }
                case ContentAlignment.TopLeft:
                    {
                        int x = 0;
                        int y = 0;
                        return new Rectangle(x, y, this.IconWidth, this.IconHeight);
                    }
                case ContentAlignment.TopCenter:
                    {
                        int x = 0;
                        int y = 0;
                        if (this.Width > this.IconWidth)
                        {
                            x = (this.Width - this.IconWidth) / 2;
                        }
                        return new Rectangle(x, y, this.IconWidth, this.IconHeight);
                    }
                // Covers any value that is not one of the nine named alignments, and draws at the
                // top-left.
                default:
                    return new Rectangle(0, 0, this.IconWidth, this.IconHeight);
            }
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            this.Invalidate();
        }
    }
}
