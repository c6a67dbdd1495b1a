/*
 * Paints a button showing one of several shapes chosen by ShapeType, coloured by Enabled and
 * IsActived. UserPaint makes OnPaint draw everything: a light gray background, the shape, then a
 * dark gray frame. Setting IsActived or changing Enabled invalidates the control, so the new
 * colours appear on the next paint.
 */
using System.Windows.Forms;
using System.Drawing;

namespace ObdeNix.ALPR.UserControls.CustomControls.FormControls
{
    public class VAShapeButton: Button
    {
        bool _isActived;

        public bool IsActived { get => _isActived; set => SetIsActived(value); }
        public VA_SHAPE_TYPE_ENUM ShapeType { get; set; } = VA_SHAPE_TYPE_ENUM.Rectangle;

        /// <summary>
        /// Inset in pixels between the control's edge and most of the drawn shapes.
        /// </summary>
        private int padding = 5; //default padding

        public VAShapeButton()
        {
            this.FlatStyle = FlatStyle.Flat;
            this.FlatAppearance.BorderSize = 0;            
            this.Text = string.Empty;            
            this.UseVisualStyleBackColor = true;
            this.Size = new Size(40, 20);
            this.SetStyle(ControlStyles.UserPaint, true);
        }

        private void SetIsActived(bool value)
        {
            // Stores and repaints even when the value is unchanged; no event is raised.
            _isActived = value;
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            // Call the OnPaint method of the base class.
            base.OnPaint(e);
            // Clearing wipes whatever base.OnPaint drew, so only the shapes below remain visible.
            e.Graphics.Clear(Color.LightGray);
            switch (ShapeType)
            {
                case VA_SHAPE_TYPE_ENUM.Rectangle:
                    // Colour rule shared by the filled shapes: gray when disabled, otherwise blue
                    // when inactive and green when active.
                    using (Brush brush = new SolidBrush(!Enabled ? Color.Gray : !IsActived ? Color.Blue : Color.Green))
                    {
                        // At the default 40x20 size this fills Rectangle(5, 5, 30, 10).
                        e.Graphics.FillRectangle(brush, new Rectangle(padding, padding, Width - padding * 2, Height - padding * 2));
                    }
                    break;
                case VA_SHAPE_TYPE_ENUM.Square:
                    using (Brush brush = new SolidBrush(!Enabled ? Color.Gray : !IsActived ? Color.Blue : Color.Green))
                    {
                        e.Graphics.FillRectangle(brush, new Rectangle(padding, padding, Width - padding * 2, Height - padding * 2));
                    }
                    // Grid lines are red only while enabled and inactive; black otherwise.
                    using (Pen pen = new Pen(!Enabled ? Color.Black : IsActived ? Color.Black : Color.Red, 1))
                    {
                        // For 40x20, cols = (40-5)/3 = 11, giving vertical lines at x = 12 and 23;
                        // rows = (20-5)/3 = 5, giving horizontal lines at y = 8 and 13, spanning x
                        // 5 to 34.
                        int cols = ((Width - padding) / 3);
                        for (int i = 1; i < 3; ++i)
                        {
                            e.Graphics.DrawLine(pen, cols * i + 1, padding, cols * i+1, Height - padding-1);
                        }

                        int rows = ((Height - padding) / 3);
                        for (int i = 1; i < 3; ++i)
                        {
                            e.Graphics.DrawLine(pen, padding, rows*i+1+2, Width - padding-1, rows * i + 1 + 2);
                        }
                    }
                    break;
                case VA_SHAPE_TYPE_ENUM.Polygon:
                    Brush polygonBrush = new SolidBrush(!Enabled ? Color.Gray : !IsActived ? Color.Blue : Color.Green);

                    // The positions mix fixed pixels with sizes from the client area, and the last
                    // point repeats the first.
                    Point[] points = {
                        new Point(18, 2),
                        new Point(ClientRectangle.Width-10, 10),
                        new Point(ClientRectangle.Width/2+12, ClientRectangle.Height-10),
                        new Point(10, ClientRectangle.Height-3),
                        new Point(18, 2)
                    };
                    e.Graphics.FillPolygon(polygonBrush, points);
                    polygonBrush.Dispose();
                    break;
                case VA_SHAPE_TYPE_ENUM.Vector:
                    SolidBrush vectorBrush = new SolidBrush(!Enabled ? Color.Gray : !IsActived ? Color.Blue : Color.Green);
                    Pen pen2 = new Pen(vectorBrush.Color, 2);
                    // Arrow drawing, for 40x20: a shaft from (5, 9) to (30, 9), a slanted stroke
                    // from (23, 2) to (13, 15), and a head triangle at (28, 3), (35, 8), (28, 14).
                    e.Graphics.DrawLine(pen2, padding, ClientRectangle.Height / 2 - 1, ClientRectangle.Width - padding*2, ClientRectangle.Height / 2 - 1);
                    e.Graphics.DrawLine(pen2, ClientRectangle.Width / 2 + 3, 2, ClientRectangle.Width / 2 - 7, ClientRectangle.Height - padding);
                    Point p1 = new Point(ClientRectangle.Width - 12, ClientRectangle.Height / 2 - 7);
                    Point p2 = new Point(ClientRectangle.Width-5, ClientRectangle.Height / 2 - 2);
                    Point p3 = new Point(ClientRectangle.Width - 12, ClientRectangle.Height / 2 + 4);
                    Point[] points2 = {
                        p1,p2, p3
                    };
                    e.Graphics.FillPolygon(vectorBrush, points2);
                    vectorBrush.Dispose();
                    break;
                case VA_SHAPE_TYPE_ENUM.None:
                    // When active, four L shapes are drawn, each with its corner next to a central
                    // gap. For 40x20 the corners sit at x = 15 and 25 and y = 8 and 13, leaving a
                    // 10x5 gap, and the arms run out to the inset edges.
                    if (IsActived )
                    {
                        using (Brush fill = new SolidBrush(!Enabled ? Color.Gray : Color.Blue))
                        using (Pen border = new Pen(fill, 2))
                        {
                            e.Graphics.DrawLine(border, Width / 2 - padding, Height / 2 - 2, Width / 2 - padding, padding);
                            e.Graphics.DrawLine(border, Width / 2 - padding, Height / 2 - 2, padding+1, Height / 2 - 2);
                            e.Graphics.DrawLine(border, Width / 2 + padding, Height / 2 - 2, Width / 2 + padding, padding);
                            e.Graphics.DrawLine(border, Width / 2 + padding, Height / 2 - 2, Width - padding-1, Height / 2 - 2);

                            e.Graphics.DrawLine(border, Width / 2 - padding, Height / 2 + 3, Width / 2 - padding, Height- padding);
                            e.Graphics.DrawLine(border, Width / 2 - padding, Height / 2 + 3, padding+1, Height / 2 + 3);
                            e.Graphics.DrawLine(border, Width / 2 + padding, Height / 2 + 3, Width / 2 + padding, Height - padding);
                            e.Graphics.DrawLine(border, Width / 2 + padding, Height / 2 + 3, Width - padding-1, Height / 2 + 3);
                        }
                        // Leaves the switch so the inactive corner brackets below are not also
                        // drawn.
                        break;
                    }
                    using (Brush fill = new SolidBrush(!Enabled ? Color.Gray : Color.Blue))
                    using (Pen border = new Pen(fill, 2))
                    {
                        // When inactive, four corner brackets are drawn at the inset edges. For
                        // 40x20 the top-left one runs from (5, 5) to (12, 5) and down to (5, 6).
                        e.Graphics.DrawLine(border, padding, padding, Width/2-padding-3, padding);
                        e.Graphics.DrawLine(border, padding, padding, padding, Height / 2 - 4);
                        e.Graphics.DrawLine(border, Width / 2 + padding + 3, padding, Width - padding, padding);
                        e.Graphics.DrawLine(border, Width - padding, padding, Width - padding, Height / 2 - 4);

                        e.Graphics.DrawLine(border, padding, Height - padding, Width / 2 - padding - 3, Height - padding);
                        e.Graphics.DrawLine(border, padding, Height - padding, padding, Height / 2 + 4);
                        e.Graphics.DrawLine(border, Width / 2 + padding + 3, Height - padding, Width - padding, Height - padding);
                        e.Graphics.DrawLine(border, Width - padding, Height - padding, Width - padding, Height / 2 + 4);
                    }
                    break;
            }
            // Width-1 and Height-1 because DrawRectangle covers one pixel beyond the given size,
            // so a full-size rectangle would lose its right and bottom edges.
            e.Graphics.DrawRectangle(Pens.DarkGray, 0,0,Width-1,Height-1);
        }

        protected override void OnEnabledChanged(System.EventArgs e)
        {
            base.OnEnabledChanged(e);
            // Shape and grid colours depend on Enabled, so the control has to be repainted when
            // Enabled changes.
            Invalidate();
        }        
    }
}
