/*
 * A user-painted button that draws a fill for its ShapeType: either a solid rectangle or a
 * rectangle split by a three-by-three line grid. The fill is inset five pixels, on a light gray
 * background with a dark gray frame. Green marks an active button, blue an inactive one and gray a
 * disabled one. Setting IsActived or changing Enabled invalidates the button, so the next paint
 * shows the new state.
 */
using ObdeNix.ALPR.UserControls.Styles;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ObdeNix.ALPR.UserControls.CustomControls.FormControls
{
    public class VAShapeButton : Button
    {
        private bool _isActived;
        public bool IsActived
        {
            get
            {
                return _isActived;
            }
            set
            {
                SetIsActived(value);
            }
        }

        public VA_SHAPE_TYPE_ENUM ShapeType { get; set; } = VA_SHAPE_TYPE_ENUM.Rectrangle;

        public VAShapeButton()
        {
            FlatStyle = FlatStyle.Flat;
            FlatAppearance.BorderSize = 0;
            Text = string.Empty;
            UseVisualStyleBackColor = true;
            Size = new Size(40, 20);
            // With UserPaint set, OnPaint draws the whole face, and its Clear call wipes whatever
            // the base painting produced.
            SetStyle(ControlStyles.UserPaint, true);
        }

        private const int padding = 5;

        private void SetIsActived(bool value)
        {
            _isActived = value;

            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            e.Graphics.Clear(Color.LightGray);

            // A ShapeType other than the two handled values leaves only the gray background and
            // the frame.
            switch (ShapeType)
            {
                case VA_SHAPE_TYPE_ENUM.Rectrangle:
                    using (SolidBrush brush_square = new SolidBrush(Enabled ? IsActived ? Color.Green : Color.Blue : Color.Gray))
                    {
                        e.Graphics.FillRectangle(brush_square, new Rectangle(padding, padding, Width - padding * 2, Height - padding * 2));
                    }
                    break;
                case VA_SHAPE_TYPE_ENUM.Grid:
                    using (SolidBrush brush_grid = new SolidBrush(Enabled ? IsActived ? Color.Green : Color.Blue : Color.Gray))
                    {
                        e.Graphics.FillRectangle(brush_grid, new Rectangle(padding, padding, Width - padding * 2, Height - padding * 2));
                    }
                    using (Pen pen = new Pen(Enabled ? IsActived ? Color.Black : Color.Red : Color.Black))
                    {
                        // Grid example: at the default 40x20 size, x = 35 / 3 = 11, giving
                        // vertical lines at 12 and 23, and y = 15 / 3 = 5, giving horizontal lines
                        // at 8 and 13. The pen is black when active or disabled, and red when
                        // enabled but inactive.
                        int x = (Width - padding) / 3;
                        for (int i = 1; i < 3; i++)
                        {
                            e.Graphics.DrawLine(pen, x * i + 1, padding, x * i + 1, Height - padding - 1);
                        }
                        int y = (Height - padding) / 3;
                        for (int i = 1; i < 3; i++)
                        {
                            e.Graphics.DrawLine(pen, padding, y * i + 2 + 1, Width - padding - 1, y * i + 2 + 1);
                        }
                    }
                    break;
            }
            // Width - 1 and Height - 1 keep the right and bottom edges of the one-pixel frame
            // inside the visible client area.
            e.Graphics.DrawRectangle(Pens.DarkGray, 0, 0, Width - 1, Height - 1);
        }

        protected override void OnEnabledChanged(EventArgs e)
        {
            base.OnEnabledChanged(e);
            Invalidate();
        }
    }
}
