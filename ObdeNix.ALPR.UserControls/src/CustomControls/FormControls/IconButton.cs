/*
 * Draws a Label as an icon button: it paints either an image or centred text, then an outline for
 * the selected or hovered state. Setting Icon also builds a dimmed copy and its draw attributes,
 * which are used while the control is disabled. Setting IconText builds the centred StringFormat
 * that the text branch of OnPaint needs. The mouse enter and leave handlers flip isMouseOver and
 * repaint, and OnPaint reads that flag together with Enabled, Actived, Selected and HoverEvent to
 * choose what to draw. Dispose releases the dimmed bitmap and its attributes.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace ObdeNix.ALPR.UserControls.CustomControls.FormControls
{
    public class IconButton : Label
    {
        /// <summary>
        /// Set only by the MouseEnter and MouseLeave handlers, and read by OnPaint to choose
        /// between the hover outline and the hover icon.
        /// </summary>
        private bool isMouseOver;
        /// <summary>
        /// Insets every icon and text rectangle. With IconSize 24 and the default of 2 on each
        /// side, the drawing rectangle is (2, 2, 20, 20).
        /// </summary>
        private Padding _paddingIcon = new Padding(2);
        private bool _hoverEvent = true;
        private Image _icon;
        private Image _activedIcon;
        private string _iconText;
        private bool _actived;
        private bool _selected;
        /// <summary>
        /// A copy of Icon, drawn with `attributes` while the control is disabled. Each non-null
        /// Icon assignment disposes it and rebuilds it.
        /// </summary>
        private System.Drawing.Bitmap DisableIcon;
        /// <summary>
        /// Holds the colour matrix that scales alpha, so DisableIcon is drawn semi-transparent.
        /// </summary>
        private System.Drawing.Imaging.ImageAttributes attributes;

        public Image Icon
        {
            get { return this._icon; }
            set
            {
                SetIcon(value);
            }
        }

        public Image ActivedIcon
        {
            get { return this._activedIcon; }
            set
            {
                this._activedIcon = value;
            }
        }

        /// <summary>
        /// When greater than 0, the icon area and both outlines use this square size. When 0 or
        /// negative, they use the control's width and height.
        /// </summary>
        public int IconSize { get; set; }
        /// <summary>
        /// Shifts only the enabled, non-actived icon (x by twice the value, y by once) and the
        /// hover outline. The actived and disabled icons ignore it.
        /// </summary>
        public short MarginIcon { get; set; }


        public string IconText
        {
            get { return this._iconText; }
            set
            {
                SetIconText(value);
            }
        }
        public bool Actived
        {
            get { return this._actived; }
            set { SetActived(value); }
        }

        public bool Selected
        {
            get { return this._selected; }
            set
            {
                // Skips the repaint when the value is unchanged.
                if (this._selected == value) return;
                this._selected = value;
                this.Invalidate();
            }
        }

        public Padding PaddingIcon
        {
            get { return this._paddingIcon; }
            set { this._paddingIcon = value; }
        }

        public bool HoverEvent
        {
            get { return this._hoverEvent; }
            set { this._hoverEvent = value; }
        }

        /// <summary>
        /// A null value only clears _icon. The previous DisableIcon and attributes stay allocated
        /// until a later non-null icon or Dispose replaces them.
        /// </summary>
        private void SetIcon(Image value)
        {
            this._icon = value;
            if (value != null)
            {
                if (DisableIcon != null)
                {
                    DisableIcon.Dispose();
                }
                if (attributes != null)
                {
                    attributes.Dispose();
                }
                // The old bitmap and attributes are disposed above before these replacements are
                // created, so repeated icon changes do not leave GDI objects behind.
                DisableIcon = new System.Drawing.Bitmap(value, new Size(value.Width, value.Height));
                attributes = new System.Drawing.Imaging.ImageAttributes();
                // A new ColorMatrix starts as the identity. Setting Matrix33, the alpha factor, to
                // 0.4 draws the disabled icon at 40% opacity and leaves its colours unchanged.
                System.Drawing.Imaging.ColorMatrix c = new System.Drawing.Imaging.ColorMatrix();
                c.Matrix33 = 0.4f;
                attributes.SetColorMatrix(c, System.Drawing.Imaging.ColorMatrixFlag.Default, System.Drawing.Imaging.ColorAdjustType.Bitmap);

            }
            this.Invalidate();
        }
        private StringFormat _sf;

        /// <summary>
        /// _sf is created only here, and _iconText is assigned only here, so the text branch of
        /// OnPaint always has a format once text exists. Setting the same value again returns early
        /// and keeps the current format.
        /// </summary>
        private void SetIconText(string value)
        {
            if (value == this._iconText)
                return;
            if (_sf != null)
                _sf.Dispose();
            _sf = new StringFormat();
            _sf.Alignment = StringAlignment.Center;
            _sf.LineAlignment = StringAlignment.Center;

            this._iconText = value;
            this.Invalidate();
        }

        private void SetActived(bool value)
        {
            if (value == this._actived)
                return;
            this._actived = value;
            this.Invalidate();
        }

        /// <summary>
        /// AutoSize is off so the layout's size is kept. Text is emptied so the base Label paint
        /// draws no text under the icon.
        /// </summary>
        public IconButton()
        {
            this.Margin = new Padding(0);
            this.AutoSize = false;
            this.Text = string.Empty;
            this.MouseEnter += IconButton_MouseEnter;
            this.MouseLeave += IconButton_MouseLeave;
        }

        void IconButton_MouseLeave(object sender, EventArgs e)
        {
            if (this.isMouseOver)
            {
                this.isMouseOver = false;
                this.Invalidate();
            }
        }

        void IconButton_MouseEnter(object sender, EventArgs e)
        {
            if (this.isMouseOver == false)
            {
                this.isMouseOver = true;
                this.Invalidate();
            }
        }

        /// <summary>
        /// Builds a closed path with four quarter arcs of diameter 2×radius, clockwise from the
        /// top-left corner. Radius 0 gives a plain rectangle. For example, bounds (0,0,23,23) with
        /// radius 3 puts 6×6 arc boxes at (0,0), (17,0), (17,17) and (0,17). The caller owns the
        /// returned path and disposes it.
        /// </summary>
        public GraphicsPath RoundedRect(Rectangle bounds, int radius)
        {
            int diameter = radius * 2;
            Size size = new Size(diameter, diameter);
            Rectangle arc = new Rectangle(bounds.Location, size);
            GraphicsPath path = new GraphicsPath();

            if (radius == 0)
            {
                path.AddRectangle(bounds);
                return path;
            }

            // top left arc  
            path.AddArc(arc, 180, 90);

            // top right arc  
            arc.X = bounds.Right - diameter;
            path.AddArc(arc, 270, 90);

            // bottom right arc  
            arc.Y = bounds.Bottom - diameter;
            path.AddArc(arc, 0, 90);

            // bottom left arc 
            arc.X = bounds.Left;
            path.AddArc(arc, 90, 90);

            path.CloseFigure();
            return path;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // Without IconSize the icon fills the whole control minus PaddingIcon.
            int iconWidth = IconSize > 0 ? IconSize : this.Width;
            int iconHeight = IconSize > 0 ? IconSize : this.Height;

            if (this.Icon != null)
            {
                // Order of choice when an Icon exists: the ActivedIcon if enabled, Actived and
                // ActivedIcon are all set; otherwise the Icon if enabled; otherwise the dimmed
                // copy through attributes. ActivedIcon alone is never drawn by this branch without
                // an Icon.
                if (this.Enabled == true && this.Actived == true && this.ActivedIcon != null)
                {
                    // With IconSize 24 and padding 2, the rectangle is (2,2,20,20). The enabled
                    // normal icon below uses the same size but moves to (2+2·MarginIcon,
                    // 2+MarginIcon).
                    e.Graphics.DrawImage(this.ActivedIcon, new Rectangle(this.PaddingIcon.Left, this.PaddingIcon.Top, (iconWidth) - (this.PaddingIcon.Left + this.PaddingIcon.Right), (iconHeight) - (this.PaddingIcon.Top + this.PaddingIcon.Bottom)));
                }
                else if (this.Enabled == true)
                    e.Graphics.DrawImage(this.Icon, new Rectangle(this.PaddingIcon.Left + MarginIcon * 2, this.PaddingIcon.Top + MarginIcon, (iconWidth) - (this.PaddingIcon.Left + this.PaddingIcon.Right), (iconHeight) - (this.PaddingIcon.Top + this.PaddingIcon.Bottom)));

                else
                    e.Graphics.DrawImage(DisableIcon,
                            new Rectangle(this.PaddingIcon.Left, this.PaddingIcon.Top, (iconWidth) - (this.PaddingIcon.Left + this.PaddingIcon.Right), (iconHeight) - (this.PaddingIcon.Top + this.PaddingIcon.Bottom)),
                    0, 0,
                    DisableIcon.Width, DisableIcon.Height,
                    GraphicsUnit.Pixel,
                    attributes);
            }
            else if (this._iconText != null)
            {
                // Text is drawn light green while Actived and in ForeColor otherwise, centred by
                // _sf inside the padded icon area.
                using (SolidBrush brush = new SolidBrush(this.Actived == true ? Color.LightGreen : this.ForeColor))
                {
                    e.Graphics.DrawString(this._iconText, this.Font, brush, new Rectangle(this.PaddingIcon.Left, this.PaddingIcon.Top, (iconWidth) - (this.PaddingIcon.Left + this.PaddingIcon.Right), (iconHeight) - (this.PaddingIcon.Top + this.PaddingIcon.Bottom)), _sf);
                }
            }

            // The selected outline takes priority: while Selected is true, neither hover effect is
            // drawn.
            if (this.Selected == true)
            {

                // The outline is sized from the client area. The -1 keeps the right and bottom pen
                // strokes inside the painted area.
                using (GraphicsPath path = RoundedRect(new Rectangle(ClientRectangle.Left, ClientRectangle.Top, (this.IconSize > 0 ? this.IconSize - 1 : ClientRectangle.Width - 1), (this.IconSize > 0 ? this.IconSize - 1 : ClientRectangle.Height - 1)), 3))
                {
                    e.Graphics.DrawPath(Pens.LightCoral, path);
                }
            }
            else if (this.isMouseOver == true)
            {
                // With HoverEvent on, hover draws a green outline shifted right by MarginIcon and
                // grown by twice MarginIcon. With it off, an enabled control draws ActivedIcon
                // over the face instead, whatever the value of Actived.
                if (this.HoverEvent)
                {
                    using (GraphicsPath path = RoundedRect(new Rectangle(ClientRectangle.Left + MarginIcon, ClientRectangle.Top,
                        (this.IconSize > 0 ? this.IconSize - 1 : ClientRectangle.Width - 1) + MarginIcon * 2, (this.IconSize > 0 ? this.IconSize - 1 : ClientRectangle.Height - 1)+ MarginIcon * 2), 3
                        ))
                    {
                        e.Graphics.DrawPath(Pens.LightGreen, path);
                    }
                }
                else if (this.Enabled == true && this.ActivedIcon != null)
                {
                    e.Graphics.DrawImage(this.ActivedIcon, new Rectangle(this.PaddingIcon.Left, this.PaddingIcon.Top, (iconWidth) - (this.PaddingIcon.Left + this.PaddingIcon.Right), (iconHeight) - (this.PaddingIcon.Top + this.PaddingIcon.Bottom)));


                }

            }
        }
        /// <summary>
        /// Releases only the dimmed bitmap and its attributes. The Icon and ActivedIcon images are
        /// not disposed here.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing == true)
            {
                if (DisableIcon != null)
                {
                    DisableIcon.Dispose();
                }
                if (attributes != null)
                {
                    attributes.Dispose();
                }
            }
            base.Dispose(disposing);
        }
    }
}
