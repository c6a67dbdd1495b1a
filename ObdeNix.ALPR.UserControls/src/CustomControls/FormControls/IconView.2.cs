/*
 * Draws a single image at a fixed IconWidth by IconHeight size inside a Label, placed according to
 * Align. The setters for icon, size and alignment store the value and call Invalidate when it
 * changes. OnResize also invalidates, because the placement depends on the control's size. OnPaint
 * lets the Label paint first, then draws the image into the rectangle that CreateRect computes;
 * with no image, nothing more is drawn.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ObdeNix.ALPR.UserControls.CustomControls.FormControls
{
    public class IconView : Label
    {
        private Image _icon;
        /// <summary>
        /// The size the image is scaled to, independent of the image's own pixel size.
        /// </summary>
        private int _iconWidth = 20;
        private int _iconHeight = 20;
        private ContentAlignment _align = ContentAlignment.MiddleCenter;

        public Image Icon
        {
            get { return _icon; }
            set
            {
                SetIcon(value);
            }
        }

        public int IconWidth
        {
            get { return _iconWidth; }
            set
            {
                if(_iconWidth == value)
                {
                    return;
                }
                _iconWidth = value;
                this.Invalidate();
            }
        }

        public int IconHeight
        {
            get { return _iconHeight; }
            set
            {
                if (_iconHeight == value)
                {
                    return;
                }
                _iconHeight = value;
                this.Invalidate();
            }
        }

        public ContentAlignment Align
        {
            get { return _align; }
            set
            {
                if (_align == value)
                {
                    return;
                }
                _align = value;
                this.Invalidate();
            }
        }

        private void SetIcon(Image value)
        {
            _icon = value;
            this.Invalidate();
        }

        public IconView()
        {
            this.Margin = new Padding(0);
            this.AutoSize = false;
            // Empty text keeps the base Label from drawing a caption over the icon.
            Text = string.Empty;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (Icon != null)
            {
                e.Graphics.DrawImage(Icon, CreateRect());
            }
        }

        /// <summary>
        /// Maps Align to the image's top-left corner. Centred axes fall back to 0 when the control
        /// is smaller than the icon. Right and bottom placements use Width - IconWidth and Height -
        /// IconHeight, which can go negative and push the icon past the left or top edge.
        /// </summary>
        private Rectangle CreateRect()
        {
            switch (Align)
            {
                case ContentAlignment.MiddleCenter:
                    {
                        int x = 0;
                        int y = 0;
                        if (this.Width > IconWidth)
                        {
                            // Width 50 and IconWidth 20 give x = 15; with Height 30 and IconHeight
                            // 20, y = 5.
                            x = (this.Width - IconWidth) / 2;
                        }
                        if (this.Height > IconHeight)
                        {
                            y = (this.Height - IconHeight) / 2;
                        }
                        return new Rectangle(x, y, IconWidth, IconHeight);
                    }
                case ContentAlignment.MiddleLeft:
                    {
                        int x = 0;
                        int y = 0;
                        if (this.Height > IconHeight)
                        {
                            y = (this.Height - IconHeight) / 2;
                        }
                        return new Rectangle(x, y, IconWidth, IconHeight);
                    }
                case ContentAlignment.BottomRight:
                    {
                        // A 50 by 30 control and a 20 by 20 icon give the corner (30, 10).
                        int x = this.Width - IconWidth;
                        int y = this.Height - IconHeight;
                        return new Rectangle(x, y, IconWidth, IconHeight);
                    }
                case ContentAlignment.TopRight:
                    {
                        int x = this.Width - IconWidth;
                        int y = 0;
                        return new Rectangle(x, y, IconWidth, IconHeight);
                    }
                case ContentAlignment.BottomLeft:
                    {
                        int x = 0;
                        int y = this.Height - IconHeight;
                        return new Rectangle(x, y, IconWidth, IconHeight);
                    }
                case ContentAlignment.MiddleRight:
                    {
                        int x = this.Width - IconWidth;
                        // Right edge with vertical centring; the same sizes give (30, 5).
                        int y = 0;
                        if (this.Height > IconHeight)
                        {
                            y = (this.Height - IconHeight) / 2;
                        }
                        return new Rectangle(x, y, IconWidth, IconHeight);
                    }
                case ContentAlignment.BottomCenter:
                    {
                        int x = 0;
                        int y = this.Height - IconHeight;
                        if (this.Width > IconWidth)
                        {
                            x = (this.Width - IconWidth) / 2;
                        }
                        return new Rectangle(x, y, IconWidth, IconHeight);
                    }
                case ContentAlignment.TopLeft:
                    {
                        int x = 0;
                        int y = 0;
                        return new Rectangle(x, y, IconWidth, IconHeight);
                    }
                case ContentAlignment.TopCenter:
                    {
                        int x = 0;
                        int y = 0;
                        if (this.Width > IconWidth)
                        {
                            x = (this.Width - IconWidth) / 2;
                        }
                        return new Rectangle(x, y, IconWidth, IconHeight);
                    }
            }
            // All nine named alignments are handled above, so this line is reached only for other
            // values and draws at the top-left.
            return new Rectangle(0, 0, IconWidth, IconHeight);
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            // Repaints after any size change, because CreateRect reads Width and Height.
            this.Invalidate();
        }
    }
}
