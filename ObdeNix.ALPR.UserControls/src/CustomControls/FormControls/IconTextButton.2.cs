/*
 * Shows a flat Button that paints its own icon followed by text and widens itself to fit them.
 * Both setters store the value, raise a resize flag and invalidate. The next OnPaint measures the
 * text with its Graphics and then sets Size. Text is run through StringResources.Find before it is
 * stored, and a disabled button draws its text in gray.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using ObdeNix.Common.Internationalization;

namespace ObdeNix.ALPR.UserControls.CustomControls.FormControls
{
    public class IconTextButton : Button
    {
        private Image _bgImage;
        private string _text = "";
        /// <summary>
        /// Set by both setters and cleared in OnPaint once Size is recomputed, so measuring happens
        /// once per change.
        /// </summary>
        private bool _updateSize;
        StringFormat stringFormat;

        public Image BackgroundImage { get { return _bgImage; } set { SetBackgroundImage(value); } }
        public int IconMarginRight { get; set; }
        /// <summary>
        /// Hides Button.Text, so the string reaches only this class's OnPaint and never the base
        /// button.
        /// </summary>
        public new string Text { get { return _text; } set { SetText(value); } }

        public IconTextButton()
        {
            stringFormat = new StringFormat();
            stringFormat.LineAlignment = StringAlignment.Center;

            // UserPaint lets OnPaint draw the control; Selectable false keeps it from taking
            // focus.
            SetStyle(ControlStyles.UserPaint, true);
            SetStyle(ControlStyles.Selectable, false);

            Dock = DockStyle.Right;

            FlatAppearance.BorderSize = 0;
            FlatStyle = FlatStyle.Flat;
            Margin = new Padding(0);

            TabIndex = 1;
            // Goes through SetText, so even the empty string passes StringResources.Find and
            // raises the resize flag.
            Text = "";
            TextAlign = ContentAlignment.MiddleRight;
            UseVisualStyleBackColor = true;

        }

        private void SetBackgroundImage(Image value)
        {
            _bgImage = value;
            _updateSize = true;
            Invalidate();
        }

        private void SetText(string value)
        {
            // The stored string is the result of the lookup, so reading Text may give a different
            // string than the one assigned.
            _text = StringResources.Find(value);
            _updateSize = true;
            Invalidate();
        }

        protected override bool ShowFocusCues { get { return false; } }

        protected override void OnPaint(PaintEventArgs e)
        {

            base.OnPaint(e);

            int left = Padding.Left;



            // Example: Padding 4/4, a 16-px image and text measuring 50.3 give w = 4+16+5 = 25 and
            // a width of 50+25+4 = 79. The sizing reserves 5 px after the icon, while drawing uses
            // IconMarginRight. Setting Size fires OnResize, which repaints with the flag already
            // cleared.
            if (_updateSize)
            {
                _updateSize = false;
                var z = e.Graphics.MeasureString(Text, Font);
                int w = left;
                if (_bgImage != null)
                {
                    w += _bgImage.Width + 5;
                }
                Size = new Size((int)z.Width + w + Padding.Right, Height);

            }

            // Draw Icon
            if (_bgImage != null)
            {
                // Centres the image vertically, raised by 1 px; for example Height 30 and a 16-px
                // image give y = 15-8-1 = 6.
                e.Graphics.DrawImage(
                    _bgImage,
                    new Rectangle(
                        left,
                        Height / 2 - _bgImage.Height / 2 - 1,
                        _bgImage.Width, _bgImage.Height));

                left = left + _bgImage.Width + IconMarginRight;
            }


            // Draw text
            if (Enabled)
            {
                using (SolidBrush brush = new SolidBrush(ForeColor))
                {
                    e.Graphics.DrawString(Text,
                        Font,
                        brush,
                        new RectangleF(left, 0F, Width - left, Height),

                        stringFormat);
                }
            }
            else
            {
                // A disabled button draws gray text regardless of ForeColor.
                using (SolidBrush brush = new SolidBrush(Color.Gray))
                {
                    e.Graphics.DrawString(Text,
                        Font,
                        brush,

                        new RectangleF(left, 0, Width - left, Height),
                       stringFormat);
                }
            }

        }

        /// <summary>
        /// Repainting on resize and on enabled changes keeps the layout and the gray/normal text
        /// colour current.
        /// </summary>
        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            Invalidate();
        }

        protected override void OnEnabledChanged(EventArgs e)
        {
            base.OnEnabledChanged(e);

            Invalidate();
        }

        protected override void OnParentEnabledChanged(EventArgs e)
        {
            base.OnParentEnabledChanged(e);
            Invalidate();
        }


    }
}
