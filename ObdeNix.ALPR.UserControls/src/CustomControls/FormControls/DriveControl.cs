/*
 * A read-only tile for one disk partition, showing its label and root path, a free-of-total text
 * or a lost-connection message, an icon and a used-space bar. The constructor fills the
 * designer-built controls once from a PartitionInfo, and nothing here updates them afterwards.
 * GetSpace scales the gigabyte figures up to TB, PB or EB for the text. The nested
 * CustomProgressBar computes its fill percentage once, when it is built.
 */
using ObdeNix.ALPR.UserControls.Models.Common;
using ObdeNix.ALPR.UserControls.Properties;
using ObdeNix.ALPR.UserControls.Styles;
using ObdeNix.Common.Internationalization;
using System.Drawing;
using System.Windows.Forms;

namespace ObdeNix.ALPR.UserControls.CustomControls.FormControls
{
    public partial class DriveControl : UserControl
    {
        public DriveControl(PartitionInfo partitionInfo)
        {
            InitializeComponent();

            driveNameLabel.Text = $"{partitionInfo.PartitionLabel} ({partitionInfo.PartitionRootPath})";

            descriptionLabel.ForeColor = StyleManager.CurrentStyle.ControlForeColor2;

            // Only a ready partition shows sizes, but the bar below is built from the same figures
            // either way.
            descriptionLabel.Text = partitionInfo.IsReady
                ? GetDescription(partitionInfo.FreeSpaceGB, partitionInfo.TotalSpaceGB)
                : StringResources.Find("DRIVE_LOST_CONNECTION");

            progressBarPanel.Controls.Add(
                new CustomProgressBar(partitionInfo.FreeSpaceGB, partitionInfo.TotalSpaceGB));

            pictureBox1.Image = partitionInfo.IsReady
                ? Resources.drive_icon
                : Resources.drive_lost_connect_icon;
        }

        private string GetDescription(float freeSpaceGB, float totalSpaceGB)
        {
            return StringResources.Find("DRIVE_FREE_SPACE", GetSpace(freeSpaceGB), GetSpace(totalSpaceGB));
        }

        private string GetSpace(float spaceGB)
        {
            var unit = "GB";
            var space = spaceGB;

            // Each step divides by 1024 only when the value is strictly above it, and the steps
            // chain. So 2048 GB becomes 2.00TB, while 1024 GB stays 1024.00GB. The "F" format
            // gives fixed decimals with the current culture's separator.
            if (space > 1024)
            {
                space = space / 1024;
                unit = "TB";
            }
            if(space > 1024)
            {
                space = space / 1024;
                unit = "PB";
            }

            if (space > 1024)
            {
                space = space / 1024;
                unit = "EB";
            }

            return $"{ ((double)space).ToString("F")}{unit}";
        }

        private class CustomProgressBar : Panel
        {
            private float value;

            private static Color FillColor = Color.FromArgb(218, 38, 38);

            private Color _bgColor = Color.FromArgb(0, 157, 247);

            public CustomProgressBar(float freeSpaceGB, float totalSpaceGB)
            {
                this.SetStyle(ControlStyles.UserPaint, true);
                this.Dock = DockStyle.Fill;

                // Used space is clamped into 0..total, and a negative or oversized result counts
                // as a full drive. For example, free 50 with total 40 gives 100%.
                float usedGB = totalSpaceGB - freeSpaceGB;
                if (usedGB < 0 || usedGB > totalSpaceGB)
                {
                    usedGB = totalSpaceGB;
                }

                if (usedGB <= totalSpaceGB)
                {
                    // A zero total would divide by zero, so it shows an empty bar instead.
                    if (totalSpaceGB > 0)
                    {
                        this.value = (usedGB * 100) / totalSpaceGB;
                    }
                    else
                    {
                        this.value = 0;
                    }

                    // Above 80% the bar turns red instead of blue: 42 GB free of 300 GB means
                    // 258/300 = 86% used.
                    if (this.value > 80)
                    {
                        _bgColor = FillColor;
                    }
                }

                this.Paint += CustomProgressBar_Paint;
            }

            private void CustomProgressBar_Paint(object sender, PaintEventArgs e)
            {
                var rect = this.ClientRectangle;

                // The fill is the used fraction of the width, less 2 for the 1px inset on each
                // side; like the height, it is taken from the whole bar, so it matches for any
                // repainted area.
                rect.Width = (int)((float)rect.Width * (value / 100)) - 2;

                // The themed track is drawn under the fill only when visual styles are available.
                if (ProgressBarRenderer.IsSupported)
                {
                    ProgressBarRenderer.DrawHorizontalBar(e.Graphics, new Rectangle(0, 0, this.Width, this.Height));
                }

                rect.Height = this.Height - 2;

                using (var brBg = new SolidBrush(_bgColor))
                {
                    e.Graphics.FillRectangle(brBg, 1, 1, rect.Width, rect.Height);
                }
            }
        }
    }
}
