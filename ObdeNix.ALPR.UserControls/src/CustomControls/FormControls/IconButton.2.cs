/*
 * Paints a Label as an icon button: it draws either an image or centred text inside the padded
 * client area. It can swap in an alternate image while active and draws a faded copy while
 * disabled. Setting Icon rebuilds the faded copy and its colour attributes, and setting IconText
 * rebuilds the centring StringFormat. Mouse enter and leave flip a hover flag and repaint. OnPaint
 * then adds either a rounded green outline or the active image on top, depending on HoverEvent.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace ObdeNix.ALPR.UserControls.CustomControls.FormControls
{
	public class IconButton : Label
	{
		/// <summary>
		/// Written only by the enter and leave handlers and read only by OnPaint; each change
		/// invalidates so the hover effect appears or disappears.
		/// </summary>
		private bool isMouseOver = false;

		private Image _icon;
		private Image _activedIcon;
		private string _iconText;
		private bool _actived = false;
		/// <summary>
		/// A same-size copy of Icon, drawn through attributes only when the control is disabled; it
		/// stays null until Icon is first set to a non-null image.
		/// </summary>
		private Bitmap DisableIcon = null;
		private System.Drawing.Imaging.ImageAttributes attributes = null;
		/// <summary>
		/// Only created in SetIconText, and that always happens before _iconText can become
		/// non-null, so OnPaint has a format whenever it draws text.
		/// </summary>
		private StringFormat _sf;

		public Image Icon { get { return _icon; } set { SetIcon(value); } }
		public Image ActivedIcon { get { return _activedIcon; } set { _activedIcon = value; } }
		public string IconText { get { return _iconText; } set { SetIconText(value); } }
		public bool Actived { get { return _actived; } set { SetActived(value); } }

		private Padding _paddingIcon = new Padding(2);

		public Padding PaddingIcon { get { return _paddingIcon; } set { _paddingIcon = value; } }

		private bool _hoverEvent = true;

		public bool HoverEvent { get { return _hoverEvent; } set { _hoverEvent = value; } }

		public IconButton()
		{
			Margin = new Padding(0);
			this.AutoSize = false;

			// Clearing Text keeps the Label base paint from drawing its own string under the icon
			// or IconText.
			this.Text = string.Empty;

			MouseEnter += IconButton_MouseEnter;
			MouseLeave += IconButton_MouseLeave;
		}

		private void IconButton_MouseLeave(object sender, EventArgs e)
		{
			isMouseOver = false;
			this.Invalidate();
		}

		private void IconButton_MouseEnter(object sender, EventArgs e)
		{
			isMouseOver = true;
			this.Invalidate();
		}

		/// <summary>
		/// Joins four quarter arcs into one closed path; for example bounds (0,0,20,10) with radius
		/// 3 gives 6x6 arc boxes at (0,0), (14,0), (14,4) and (0,4). A radius of 0 returns a plain
		/// rectangle.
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

		/// <summary>
		/// Setting null leaves the old faded copy and attributes alive, but OnPaint never reads
		/// them while Icon is null.
		/// </summary>
		private void SetIcon(Image value)
		{
			_icon = value;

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
				DisableIcon = new Bitmap(value, new Size(value.Width, value.Height));
				attributes = new System.Drawing.Imaging.ImageAttributes();
				System.Drawing.Imaging.ColorMatrix colorMatrix = new System.Drawing.Imaging.ColorMatrix();
				// Matrix33 scales the alpha channel, so the disabled icon is drawn at 40% opacity.
				colorMatrix.Matrix33 = 40.0f / 100;
				attributes.SetColorMatrix(colorMatrix, System.Drawing.Imaging.ColorMatrixFlag.Default,
					System.Drawing.Imaging.ColorAdjustType.Bitmap);

			}

			Invalidate();
		}

		/// <summary>
		/// Repeating the current value returns early; otherwise the old StringFormat is disposed
		/// and replaced by one that centres both ways.
		/// </summary>
		void SetIconText(string value)
		{
			if (value == _iconText)
			{
				return;
			}
			if (_sf != null)
			{
				_sf.Dispose();
			}
			_sf = new StringFormat();
			_sf.Alignment = StringAlignment.Center;
			_sf.LineAlignment = StringAlignment.Center;

			_iconText = value;
			Invalidate();
		}

		void SetActived(bool value)
		{
			if (value == _actived)
			{
				return;
			}
			_actived = value;
			Invalidate();
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);

			if (Icon != null)
			{
				// ActivedIcon is only used when enabled and active. A disabled control always
				// shows the faded icon, whatever Actived is.
				if (Enabled && Actived && ActivedIcon != null)
				{
					e.Graphics.DrawImage(
					ActivedIcon,
					new Rectangle(
						PaddingIcon.Left,
						PaddingIcon.Top,
						Width - (PaddingIcon.Left + PaddingIcon.Right),
						Height - (PaddingIcon.Top + PaddingIcon.Bottom)));
				}
				else if (Enabled)
				{
					e.Graphics.DrawImage(
						Icon,
						new Rectangle(
							PaddingIcon.Left,
							PaddingIcon.Top,
							Width - (PaddingIcon.Left + PaddingIcon.Right),
							Height - (PaddingIcon.Top + PaddingIcon.Bottom)));
				}
				else
				{

					// The whole faded bitmap, in pixels, is stretched into the padded rectangle
					// with the alpha matrix applied.
					e.Graphics.DrawImage(
						DisableIcon,
						new Rectangle(
							PaddingIcon.Left,
							PaddingIcon.Top,
							Width - (PaddingIcon.Left + PaddingIcon.Right),
							Height - (PaddingIcon.Top + PaddingIcon.Bottom)),
						0, 0, DisableIcon.Width, DisableIcon.Height,
						GraphicsUnit.Pixel,
						attributes);
				}
			}
			else if (_iconText != null)
			{
				// The text colour ignores Enabled: it is light green when active and ForeColor
				// otherwise.
				using (SolidBrush brush = new SolidBrush(Actived ? Color.LightGreen : this.ForeColor))
				{
					e.Graphics.DrawString(
						_iconText,
						this.Font,
						brush,
						new Rectangle(
						PaddingIcon.Left,
						PaddingIcon.Top,
						Width - (PaddingIcon.Left + PaddingIcon.Right),
						Height - (PaddingIcon.Top + PaddingIcon.Bottom)),
						_sf
						);
				}
			}

			if (isMouseOver)
			{
				if (HoverEvent)
				{
					// The outline follows e.ClipRectangle, the area being repainted, shrunk by 1
					// so its right and bottom edges stay inside.
					using (var gPath = RoundedRect(
						new Rectangle(e.ClipRectangle.Left, e.ClipRectangle.Top,
						e.ClipRectangle.Width - 1, e.ClipRectangle.Height - 1), 3))
					{
						e.Graphics.DrawPath(Pens.LightGreen, gPath);
					}
				}
				else if (Enabled && ActivedIcon != null)
				{
					// With HoverEvent off, hovering instead draws ActivedIcon over whatever was
					// painted above.
					e.Graphics.DrawImage( //hover
						ActivedIcon,
						new Rectangle(
							PaddingIcon.Left,
							PaddingIcon.Top,
							Width - (PaddingIcon.Left + PaddingIcon.Right),
							Height - (PaddingIcon.Top + PaddingIcon.Bottom)));
				}
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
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
