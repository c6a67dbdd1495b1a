using ObdeNix.ALPR.UserControls.Styles;
using System.Drawing;
using System.Windows.Forms;

namespace ObdeNix.ALPR.UserControls.Forms
{
    /// <summary>
    /// Modal window that shows one image, scaled to fit, under the given title. Esc closes it.
    /// The image stays the caller's.
    /// </summary>
    public class PreviewImageForm : Form
    {
        private readonly PictureBox _pictureBox = new PictureBox();

        public PreviewImageForm(Image image, string title)
        {
            IStyle style = StyleManager.CurrentStyle;
            Text = title;
            StartPosition = FormStartPosition.CenterScreen;
            ShowInTaskbar = false;
            MinimizeBox = false;
            KeyPreview = true;
            BackColor = style.BgColor;
            Font = new Font(style.FontFamily, style.FontSize);

            _pictureBox.Dock = DockStyle.Fill;
            _pictureBox.SizeMode = PictureBoxSizeMode.Zoom;
            _pictureBox.Image = image;
            Controls.Add(_pictureBox);

            // The window takes the image size, within 80% of the screen.
            Rectangle area = Screen.PrimaryScreen.WorkingArea;
            Size imageSize = image != null ? image.Size : new Size(640, 480);
            float scale = System.Math.Min(1f, System.Math.Min(area.Width * 0.8f / imageSize.Width, area.Height * 0.8f / imageSize.Height));
            ClientSize = new Size(System.Math.Max(200, (int)(imageSize.Width * scale)), System.Math.Max(150, (int)(imageSize.Height * scale)));

            KeyDown += (s, e) =>
            {
                if (e.KeyCode == Keys.Escape)
                {
                    Close();
                }
            };
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The image belongs to the caller.
                _pictureBox.Image = null;
            }
            base.Dispose(disposing);
        }
    }
}
