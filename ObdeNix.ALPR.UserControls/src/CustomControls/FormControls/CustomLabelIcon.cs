/*
 * A label that paints its own background and text and up to two icons along its top edge, drawing
 * each icon at 70% opacity until the pointer is over it. The constructor makes same-size bitmap
 * copies of the icons and a shared alpha-scaling ImageAttributes, then hooks Paint, MouseMove and
 * Click. Paint recomputes the icon hit rectangles every time it runs. MouseMove tests the pointer
 * against those rectangles to set the hover flags and repaint. Click reads the flags to run Close
 * plus the matching icon callback, or to raise ClickEx.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Imaging;

namespace ObdeNix.ALPR.UserControls.CustomControls.FormControls
{
    public class CustomLabelIcon : Label
    {
        /// <summary>
        /// Icons drawn at full opacity while hovered; either may be null, and a null icon is
        /// neither drawn nor hit-tested.
        /// </summary>
        private Image _icon1;
        private Image _icon2;

        /// <summary>
        /// Same-size copies drawn through _attributes when not hovered; this control creates them
        /// and disposes them.
        /// </summary>
        private Bitmap _normalIcon1;
        private Bitmap _normalIcon2;
        /// <summary>
        /// Created only when at least one icon exists, and shared by both icons.
        /// </summary>
        private ImageAttributes _attributes;

        /// <summary>
        /// Receives the label's Tag when the matching icon is clicked, after Close has run.
        /// </summary>
        public Action<object> Icon1Click { get; set; }
        public Action<object> Icon2Click { get; set; }
        public Action Close { get; set; }

        /// <summary>
        /// Raised only for clicks outside both icons, with the original sender and arguments.
        /// </summary>
        public event EventHandler ClickEx;

        /// <summary>
        /// Client-area hit rectangles written by the paint handler; before the first paint they are
        /// empty and Contains matches nothing.
        /// </summary>
        private Rectangle _icon1Rect;
        private Rectangle _icon2Rect;

        private bool _isOverIcon1;
        private bool _isOverIcon2;

        public CustomLabelIcon(Image icon1, Image icon2)
        {
            this._icon1 = icon1;
            this._icon2 = icon2;
            this.MakeNormalIcons();

            this.SetStyle(ControlStyles.UserPaint, true);
            this.Paint += CustomLabelIcon_Paint;
            this.MouseMove += CustomLabelIcon_MouseMove;
            this.Click += CustomLabelIcon_Click;
        }

        private void CustomLabelIcon_Click(object sender, EventArgs e)
        {
            // Close runs before the icon callback in both branches; icon 1 is checked first, so it
            // wins if both flags are set.
            if (_isOverIcon1)
            {
                if(Close != null)
                {
                    Close();
                }
                if (Icon1Click != null)
                {
                    Icon1Click(this.Tag);
                }
            }
            else if (_isOverIcon2)
            {
                if(Close != null)
                {
                    Close();
                }
                if (Icon2Click != null)
                {
                    Icon2Click(this.Tag);
                }
            }
            else
            {
                if (ClickEx != null)
                {
                    ClickEx(sender, e);
                }
            }
        }

        /// <summary>
        /// Each flag is set and the control invalidated on every move inside its rectangle, and
        /// cleared with one more invalidate on leaving; the repaint swaps the dimmed and full
        /// images.
        /// </summary>
        private void CustomLabelIcon_MouseMove(object sender, MouseEventArgs e)
        {
            if(_icon1 != null && _icon1Rect.Contains(e.Location))
            {
                _isOverIcon1 = true;
                this.Invalidate();
            }
            else if (_isOverIcon1)
            {
                _isOverIcon1 = false;
                this.Invalidate();
            }

            if(_icon2 != null && _icon2Rect.Contains(e.Location))
            {
                _isOverIcon2 = true;
                this.Invalidate();
            }
            else if (_isOverIcon2)
            {
                _isOverIcon2 = false;
                this.Invalidate();
            }
        }

        private void MakeNormalIcons()
        {
            if(_icon1 != null)
            {
                _normalIcon1 = new Bitmap(_icon1, new Size(_icon1.Width, _icon1.Height));
            }

            if(_icon2 != null)
            {
                _normalIcon2 = new Bitmap(_icon2, new Size(_icon2.Width, _icon2.Height));
            }

            if(_icon1 != null || _icon2 != null)
            {
                this._attributes = new ImageAttributes();
                ColorMatrix cm = new ColorMatrix();
                // Matrix33 is the alpha-to-alpha factor; the rest of the default matrix is
                // identity, so colors stay the same and only opacity drops to 0.7.
                cm.Matrix33 = 0.7F;
                this._attributes.SetColorMatrix(cm, ColorMatrixFlag.Default, ColorAdjustType.Bitmap);
            }
        }

        private void CustomLabelIcon_Paint(object sender, PaintEventArgs e)
        {
            // Only the clip rectangle is filled, because the whole control is drawn here rather
            // than by the base label.
            using (SolidBrush brush = new SolidBrush(this.BackColor))
            {
                e.Graphics.FillRectangle(brush, e.ClipRectangle);
            }

            if(this.Text != null)
            {
                using (SolidBrush brush = new SolidBrush(this.ForeColor))
                {
                    // Text starts at the left padding and 3 px from the top, the same fixed y that
                    // the icons use.
                    e.Graphics.DrawString(this.Text, this.Font, brush, this.Padding.Left, 3.0F);
                }
            }

            // Icons are placed right to left with a 3 px gap between them. Example: width 200,
            // right padding 4, two 16 px icons puts icon 2 at x=200-16-4=180, then currentX
            // becomes 23, so icon 1 is at x=161.
            int currentX = this.Padding.Right;

            if(_normalIcon2 != null)
            {
                _icon2Rect = new Rectangle(this.Width - _normalIcon2.Width - currentX, 3, _normalIcon2.Width, _normalIcon2.Height);
                if (_isOverIcon2)
                {
                    e.Graphics.DrawImage(_icon2, _icon2Rect);
                }
                else
                {
                    e.Graphics.DrawImage(_normalIcon2, _icon2Rect, 0, 0, _normalIcon2.Width, _normalIcon2.Height, GraphicsUnit.Pixel, this._attributes);
                }

                currentX += _normalIcon2.Width + 3;
            }

            if(_normalIcon1 != null)
            {
                _icon1Rect = new Rectangle(this.Width - _normalIcon1.Width - currentX, 3, _normalIcon1.Width, _normalIcon1.Height);
                if (_isOverIcon1)
                {
                    e.Graphics.DrawImage(_icon1, _icon1Rect);
                }
                else
                {
                    e.Graphics.DrawImage(_normalIcon1, _icon1Rect, 0, 0, _normalIcon1.Width, _normalIcon1.Height, GraphicsUnit.Pixel, this._attributes);
                }
            }
        }

        /// <summary>
        /// Only the bitmaps and attributes created here are disposed; the Image objects passed to
        /// the constructor are left to their owner.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if(_normalIcon1 != null)
                {
                    _normalIcon1.Dispose();
                }
                if(_normalIcon2 != null)
                {
                    _normalIcon2.Dispose();
                }
                if(_attributes != null)
                {
                    _attributes.Dispose();
                }
            }
            base.Dispose(disposing);
        }
    }
}
