using ObdeNix.ALPR.UserControls.Styles;
using System.Drawing;
using System.Windows.Forms;

namespace ObdeNix.ALPR.UserControls.Forms
{
    /// <summary>
    /// Half-transparent window laid over a whole monitor with a large caption, to show which
    /// screen a menu item stands for. It never takes focus, so an open menu stays open.
    /// </summary>
    public class HighLightOverScreenWindown : Form
    {
        private readonly Label _captionLabel = new Label();

        public HighLightOverScreenWindown()
        {
            IStyle style = StyleManager.CurrentStyle;
            FormBorderStyle = FormBorderStyle.None;
            StartPosition = FormStartPosition.Manual;
            ShowInTaskbar = false;
            TopMost = true;
            Opacity = 0.5;
            BackColor = style.ChannelActiveBorderColor;

            _captionLabel.Dock = DockStyle.Fill;
            _captionLabel.TextAlign = ContentAlignment.MiddleCenter;
            _captionLabel.ForeColor = Color.White;
            _captionLabel.Font = new Font(style.FontFamily, 48f, FontStyle.Bold);
            Controls.Add(_captionLabel);
        }

        protected override bool ShowWithoutActivation
        {
            get { return true; }
        }

        /// <summary>
        /// Prepares the window (its handle) without showing anything yet.
        /// </summary>
        public void ShowCustom()
        {
            if (!IsHandleCreated)
            {
                CreateHandle();
            }
        }

        public void HideCustom()
        {
            if (Visible)
            {
                Hide();
            }
        }

        /// <summary>
        /// Covers the given screen and shows the text in its middle.
        /// </summary>
        public void ShowOnScreen(Screen screen, string text)
        {
            _captionLabel.Text = text;
            Bounds = screen.Bounds;
            if (!Visible)
            {
                Show();
            }
        }
    }
}
