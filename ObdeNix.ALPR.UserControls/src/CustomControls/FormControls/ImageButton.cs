/*
 * Swaps a flat, stretched button's BackgroundImage for OverImage while the mouse is over it, and
 * restores it on leave. SetOverImage attaches the enter and leave handlers only on a null to
 * non-null change and detaches them only on a non-null to null change, so each handler is attached
 * at most once. On enter the current background is saved in _bgImage before being replaced.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace ObdeNix.ALPR.UserControls.CustomControls.FormControls
{
    public class ImageButton : NoFocusCueButton
    {
        private Image _overImage;
        /// <summary>
        /// The background that was showing before the last mouse enter. Leave restores it only if
        /// one was saved.
        /// </summary>
        Image _bgImage;
        public Image OverImage
        {
            get { return this._overImage; }
            set
            {
                SetOverImage(value);
            }
        }

        public ImageButton()
        {
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.FlatAppearance.BorderSize = 0;
            this.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.UseVisualStyleBackColor = true;
        }

        private void SetOverImage(Image value)
        {
            if (this._overImage == null && value != null)
            {
                this.MouseEnter += ImageButton_MouseEnter;
                this.MouseLeave += ImageButton_MouseLeave;
            }
            if (this._overImage != null && value == null)
            {
                this.MouseEnter -= ImageButton_MouseEnter;
                this.MouseLeave -= ImageButton_MouseLeave;
            }
            this._overImage = value;
        }

        void ImageButton_MouseLeave(object sender, EventArgs e)
        {
            if (this._bgImage != null)
            {
                this.BackgroundImage = this._bgImage;
            }
        }

        void ImageButton_MouseEnter(object sender, EventArgs e)
        {
            if (this._overImage != null)
            {
                // The background is saved on each enter, so a BackgroundImage set while the mouse
                // is away is what returns after leave.
                this._bgImage = this.BackgroundImage;
                this.BackgroundImage = this._overImage;
            }
        }
    }
}
