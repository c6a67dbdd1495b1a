/*
 * Paints a flat, non-focusable button: an optional image at the left padding, followed by
 * vertically centred text that turns gray when disabled. The Text and BackgroundImage properties
 * hide the base ones, so the base button never paints them. Setting either property raises
 * _updateSize, and the next OnPaint measures the text and resizes the control's width to fit.
 * Resize and enabled changes only trigger a repaint.
 */
using System.Windows.Forms;
using System.Drawing;
using ObdeNix.Common.Internationalization;

namespace ObdeNix.ALPR.UserControls.CustomControls.FormControls
{
    public class IconTextButton : Button
    {
        private string _text = "";
        private Image _bgImage;
        /// <summary>
        /// Hides the base property, so the image is stored here and painted only by OnPaint.
        /// </summary>
        public Image BackgroundImage
        {
            get { return this._bgImage; }
            set { SetBackgroundImage(value); }
        }
        /// <summary>
        /// The gap between the image and the text when drawing. Width sizing uses a fixed 5
        /// instead.
        /// </summary>
        public int IconMarginRight { get; set; }
        /// <summary>
        /// The stored text is the result of StringResources.Find on the assigned value, not the raw
        /// string.
        /// </summary>
        public string Text
        {
            get { return this._text; }
            set { SetText(value); }
        }
        protected override bool ShowFocusCues
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Set by both setters and cleared by the first paint that follows, so measuring happens
        /// once per change.
        /// </summary>
        private bool _updateSize;
        private StringFormat stringFormat;
        public IconTextButton()
        {
            stringFormat = new StringFormat();
            stringFormat.LineAlignment = StringAlignment.Center;

            this.SetStyle(ControlStyles.UserPaint, true);
            this.SetStyle(ControlStyles.Selectable, false);
            this.Dock = DockStyle.Right;
            this.FlatAppearance.BorderSize = 0;
            this.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.Margin = new Padding(0);
            this.TabIndex = 1;
            // This goes through the hiding Text setter, so _updateSize is already set for the
            // first paint.
            this.Text = "";
            this.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.UseVisualStyleBackColor = true;
        }

        private void SetBackgroundImage(Image value)
        {
            this._bgImage = value;
            this._updateSize = true;
            this.Invalidate();
        }

        private void SetText(string value)
        {
            this._text = StringResources.Find(value);
            this._updateSize = true;
            this.Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            int x = this.Padding.Left;
            // Width = Padding.Left + image width + 5 + measured text width + Padding.Right. For
            // example, padding 4 and 4, a 16 px image and text measured at 50.3 give 4+21+50+4 =
            // 79. Setting Size here raises OnResize, which repaints.
            if (this._updateSize)
            {
                this._updateSize = false;
                SizeF size = e.Graphics.MeasureString(this.Text, this.Font);
                int ox = x;
                if (this._bgImage != null)
                {
                    ox += this._bgImage.Width + 5;
                }
                this.Size = new Size((int)size.Width + ox + this.Padding.Right, this.Height);
            }
            if (this._bgImage != null)
            {
                // The image is centred vertically and lifted by 1 px. With Height 30 and image
                // height 16, y = 15 − 8 − 1 = 6.
                e.Graphics.DrawImage(this._bgImage, new Rectangle(x, this.Height / 2 - this._bgImage.Height / 2 - 1, this._bgImage.Width, this._bgImage.Height));
                x += this._bgImage.Width + this.IconMarginRight;
            }
            if (this.Enabled == true)
            {
                using (SolidBrush brush = new SolidBrush(this.ForeColor))
                {
                    e.Graphics.DrawString(this.Text, this.Font, brush, new RectangleF(x, 0, this.Width - x, this.Height), stringFormat);
                }
            }
            else
            {
                using (SolidBrush brush = new SolidBrush(Color.Gray))
                {
                    e.Graphics.DrawString(this.Text, this.Font, brush, new RectangleF(x, 0, this.Width - x, this.Height), stringFormat);
                }
            }
        }

        protected override void OnResize(System.EventArgs e)
        {
            base.OnResize(e);
            this.Invalidate();
        }

        protected override void OnEnabledChanged(System.EventArgs e)
        {
            base.OnEnabledChanged(e);
            this.Invalidate();
        }

        /// <summary>
        /// Enabled reflects the parent's state, so the gray or ForeColor text must repaint when the
        /// parent changes.
        /// </summary>
        protected override void OnParentEnabledChanged(System.EventArgs e)
        {
            base.OnParentEnabledChanged(e);
            this.Invalidate();
        }
    }
}
