/*
 * Draws a "+" centred on a SettingButton from the control's own Paint handler, in ForeColor when
 * enabled and gray when disabled; anything thrown while drawing is caught so painting goes on.
 */
using System;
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
            try
            {
                using (SolidBrush brush = new SolidBrush(Enabled ? ForeColor : Color.Gray))
                {
                    var size = e.Graphics.MeasureString("+", Font);
                    // Centre minus half the measured glyph: a 40x20 button with a 12x15 glyph
                    // gives (20-6, 10-7.5) = (14, 2.5); Width / 2 is integer division, so a width
                    // of 41 still gives 20.
                    e.Graphics.DrawString("+", Font, brush, new PointF(Width / 2 - size.Width / 2, Height / 2 - size.Height / 2));
                }
            }
            catch (Exception)
            {
            }
        }
    }
}
