/*
 * Shows a channel name as a label inside a panel and sizes the panel to fit the text. The outer
 * panel's 1-pixel padding over a DarkGray background forms a border around the inner label, whose
 * color comes from the current style.
 */
using ObdeNix.ALPR.UserControls.Styles;
using System.Drawing;
using System.Windows.Forms;

namespace ObdeNix.ALPR.UserControls.Views.Parking
{
    /// <summary>
    /// Panel chứa tên Channel
    /// </summary>
    public class ParkingChannelNameLabel : Panel
    {
        private Label _nameLabel;

        /// <summary>
        /// Ctor
        /// </summary>
        public ParkingChannelNameLabel()
        {
            Margin = new System.Windows.Forms.Padding(0);
            Padding = new System.Windows.Forms.Padding(1);
            Location = new Point(10,10);
            BackColor = Color.DarkGray;
            _nameLabel = new Label();
            _nameLabel.BackColor = StyleManager.CurrentStyle.ChannelNormalBorderColor;
            _nameLabel.AutoSize = true;
            _nameLabel.Dock = DockStyle.Fill;
            _nameLabel.Padding = new Padding(2);
            Controls.Add(_nameLabel);
        }

        /// <summary>
        /// Set tên
        /// </summary>
        /// <param name="text"></param>
        public void SetText(string text)
        {
            _nameLabel.Text = text;
            
            try
            {
                // The resize is queued on the UI thread after the text change. BeginInvoke throws
                // when the control has no window handle yet, and the catch then resizes
                // immediately instead.
                BeginInvoke(new System.Action(() => 
                {
                    UpdateSize();
                }));
            }
            catch
            {
                UpdateSize();
            }
        }

        /// <summary>
        /// Update size
        /// </summary>
        private void UpdateSize()
        {
            var size = System.Windows.Forms.TextRenderer.MeasureText(_nameLabel.Text, _nameLabel.Font);
            // Adds 6 pixels: 2 for the panel's 1-pixel padding on each side and 4 for the label's
            // 2-pixel padding. A 40x15 text gives a 46x21 panel.
            Width = size.Width + 6;
            Height = size.Height + 6;
        }
    }
}
