using ObdeNix.ALPR.UserControls.Properties;
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace ObdeNix.ALPR.UserControls.CustomControls.FormControls
{
    /// <summary>
    /// Label showing a static search image, or an animated loading image while IsLoading is true.
    /// </summary>
    public class CustomSearchIcon : Label
    {
        private bool _isLoading;
        public bool IsLoading
        {
            get { return _isLoading; }
            set
            {
                SetIsLoading(value);
            }
        }
        /// <summary>
        /// The animated image that we will display while the animation is running.
        /// </summary>
        private Bitmap animatedImage = Resources.loading_icon;

        /// <summary>
        /// The boolean that will tell us if we are currently animating the image.
        /// </summary>
        private bool currentlyAnimating = false;

        public CustomSearchIcon()
        {
            this.Image = Resources.sidebar_search_icon;
            
        }

        private void SetIsLoading(bool value)
        {
            // The early return stops ImageAnimator.Animate from registering the same handler
            // twice.
            if(value == _isLoading)
            {
                return;
            }
            _isLoading = value;
            if (_isLoading)
            {
                this.Image = null;
                if (!currentlyAnimating)
                {
                    ImageAnimator.Animate(animatedImage, OnFrameChanged);
                    currentlyAnimating = true;
                }
            }
            else
            {
                ImageAnimator.StopAnimate(animatedImage, OnFrameChanged);
                currentlyAnimating = false;
                // The static image is set again once loading has been switched off; loading clears
                // this.Image, and the not-loading paint path draws this.Image.
                this.Image = Resources.sidebar_search_icon;
            }
        }

        private void OnFrameChanged(object o, EventArgs e)
        {
            this.Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            if (!IsLoading)
            {
                e.Graphics.DrawImage(this.Image, new Point(0, 0));
                return;
            }
            // UpdateFrames moves the animation on to its current frame; OnFrameChanged only
            // invalidates the control.
            ImageAnimator.UpdateFrames();
            // The loading image is drawn 3 pixels inside each edge; the static image is drawn at
            // its natural size from the top-left corner.
            e.Graphics.DrawImage(animatedImage, new Rectangle(3, 3, this.Width - 6, this.Height - 6));
        }
    }
}
