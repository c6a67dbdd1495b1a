/*
 * Swaps the button's BackgroundImage to OverImage while the mouse is over it and restores the
 * saved image on leave. The mouse handlers are attached only while OverImage is non-null.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ObdeNix.ALPR.UserControls.CustomControls.FormControls
{
	public class ImageButton : NoFocusCueButton
	{
		private Image _overImage;
		private Image _bgImage;

		public Image OverImage { get { return _overImage; } set { SetOverImage(value); } }


		public ImageButton()
		{
			BackgroundImageLayout = ImageLayout.Stretch;
			FlatAppearance.BorderSize = 0;
			FlatStyle = FlatStyle.Flat;
			UseVisualStyleBackColor = true;
		}

		/// <summary>
		/// Subscribing only on the null-to-image change and unsubscribing on image-to-null keeps
		/// the handlers attached at most once.
		/// </summary>
		void SetOverImage(Image value)
		{
			if (_overImage == null && value != null)
			{
				MouseEnter += ImageButton_MouseEnter;
				MouseLeave += ImageButton_MouseLeave;
			}

			if (_overImage != null && value == null)
			{
				MouseEnter -= ImageButton_MouseEnter;
				MouseLeave -= ImageButton_MouseLeave;
			}

			_overImage = value;
		}

		private void ImageButton_MouseLeave(object sender, EventArgs e)
		{
			if (_bgImage != null)
			{
				BackgroundImage = _bgImage;
			}
		}

		private void ImageButton_MouseEnter(object sender, EventArgs e)
		{
			if (_overImage != null)
			{
				// The current background is saved on every enter, so images set while the mouse is
				// outside are what gets restored.
				_bgImage = BackgroundImage;
				BackgroundImage = _overImage;
			}
		}



	}
}
