/*
 * Draws a centered plus sign on top of the inherited settings-button rendering, using the fore
 * color when enabled and gray when disabled.
 */
using ObdeNix.ALPR.UserControls.Styles;
using System.Drawing;
using System.Windows.Forms;

namespace ObdeNix.ALPR.UserControls.CustomControls.FormControls
{
    public class SettingAddButton : SettingButton
    {
        public SettingAddButton()
        {
            Paint += SettingAddButton_Paint;
        }

        private void SettingAddButton_Paint(object sender, PaintEventArgs e)
        {
            using (SolidBrush color = new SolidBrush(Enabled ? ForeColor : Color.Gray))
            {
                SizeF textSize = e.Graphics.MeasureString("+", Font);
                // Centering example: a 60x24 button with a 10x14 glyph draws at (30 - 5, 12 - 7) =
                // (25, 5). Width / 2 and Height / 2 use integer division before the float
                // subtraction.
                e.Graphics.DrawString("+", Font, color, new PointF(Width / 2 - textSize.Width / 2, Height / 2 - textSize.Height / 2));
            }
        }
    }
}
