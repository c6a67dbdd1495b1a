/*
 * A dark-themed MonthCalendar that repaints chosen warning dates in a bold, colored font over the
 * day cells that the native control has already drawn. Visual styles are turned off when the
 * handle is created so that the color properties take effect, and mouse-wheel scrolling is
 * suppressed. After each WM_PAINT, WndProc calls OnPaint itself to draw the overlay. OnPaint finds
 * the day grid by hit-testing a fixed column downward and upward, then derives cell sizes from the
 * grid height and the control width.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace ObdeNix.ALPR.UserControls.CustomControls.FormControls
{
    public class CustomMonthCalendar : MonthCalendar
    {
        /// <summary>
        /// Dates are compared against the displayed range with their time of day included.
        /// </summary>
        private List<DateTime> _warningDates = new List<DateTime>();

        public Color WarningTextColor { get; set; } = Color.FromArgb(39, 215, 3);

        public CustomMonthCalendar()
        {
            this.TitleBackColor = Color.FromArgb(70, 70, 70);
            this.TitleForeColor = Color.FromArgb(245, 245, 245);
            this.TrailingForeColor = System.Drawing.SystemColors.GrayText;
            this.BackColor = Color.FromArgb(30, 30, 30);
            this.ForeColor = Color.FromArgb(235, 235, 235);
            // Marking the wheel event handled stops the calendar from changing months on scroll.
            this.MouseWheel += CustomMonthCalendar_MouseWheel;
        }

        private void CustomMonthCalendar_MouseWheel(object sender, MouseEventArgs e)
        {
            HandledMouseEventArgs he = e as HandledMouseEventArgs;
            if (he != null) he.Handled = true;
        }

        public List<DateTime> WarningDates
        {
            get
            {
                return _warningDates;
            }
            // Replacing the list triggers a repaint; changing the returned list in place does not.
            set
            {
                _warningDates = value;
                this.Invalidate();
            }
        }

        protected static int WM_PAINT = 0x000F;      // Windows message constant
        [DllImport("uxtheme.dll", CharSet = CharSet.Unicode)]
        private static extern int SetWindowTheme(IntPtr hwnd, string pszSubAppName, string pszSubIdList);

        /// <summary>
        /// The overlay is drawn only after the base handler has finished the native WM_PAINT, on a
        /// Graphics taken from the window handle and covering the full client area.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            base.WndProc(ref m);
            if (m.Msg == CustomMonthCalendar.WM_PAINT)
            {
                Graphics gfx = Graphics.FromHwnd(this.Handle);
                PaintEventArgs pea = new PaintEventArgs(gfx, new Rectangle(0, 0, this.Width, this.Height));
                OnPaint(pea);
                gfx.Dispose();
            }
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            // Empty strings passed to SetWindowTheme turn off visual styles for this window, so
            // the title and back colors set in the constructor are used.
            SetWindowTheme(this.Handle, string.Empty, string.Empty);
            base.OnHandleCreated(e);
        }

        /// <summary>
        /// Bold copy of the control font, created on first use and then reused.
        /// </summary>
        private Font _font;

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            int cellWidth = 0, cellHeight = 0;
            int bottom = this.Height;
            int xMargin = 0, yMargin = 0;
            // The range comes from GetDisplayRange(false), so it includes the visible leading and
            // trailing days of the neighboring months.
            if (this.WarningDates.Count > 0)
            {
                SelectionRange range = this.GetDisplayRange(false);

                List<DateTime> displayDates = new List<DateTime>();
                foreach (DateTime date in this.WarningDates)
                {
                    if (date >= range.Start && date <= range.End)
                    {
                        displayDates.Add(date);
                    }
                }
                if (displayDates.Count > 0)
                {
                    // Moves down the column at x=25 until the hit test reports a date cell, which
                    // gives the top of the grid; the scan stops at the control height if no date
                    // cell is found.
                    while (true)
                    {
                        if ((this.HitTest(25, yMargin).HitArea == HitArea.PrevMonthDate) || (this.HitTest(25, yMargin).HitArea == HitArea.Date))
                        {
                            break;
                        }
                        if (yMargin >= this.Height)
                        {
                            break;
                        }
                        yMargin++;
                    }
                    // Moves up from the bottom edge until the hit test reports a date cell, which
                    // gives the bottom of the grid.
                    while (true)
                    {
                        if ((this.HitTest(25, bottom).HitArea == HitArea.NextMonthDate) || (this.HitTest(25, bottom).HitArea == HitArea.Date))
                        {
                            break;
                        }
                        if (bottom < 0)
                        {
                            break;
                        }
                        bottom--;
                    }
                    // The grid is treated as six rows of seven columns, plus one more column when
                    // week numbers are shown. Example: a width of 210 without week numbers gives
                    // 30 px cells, and a grid from y=50 to y=170 gives 20 px rows.
                    if (yMargin > 0 && bottom > 0)
                    {
                        cellWidth = ((this.Width) / (this.ShowWeekNumbers ? 8 : 7));
                        cellHeight = (int)(((bottom - yMargin)) / 6F);

                        using (Brush background = new SolidBrush(this.BackColor))
                        {
                            foreach (DateTime dt in displayDates)
                            {
                                int iRow = 0;
                                int iCol = 0;
                                // Row and column come from the number of days since the first
                                // displayed date, which is the top-left cell; 10 days after it
                                // gives row 1, column 3.
                                TimeSpan ts = dt.Subtract(range.Start);
                                iRow = ts.Days / 7;
                                iCol = ts.Days % 7;

                                // Beyond the plain grid, x gains 6-iCol pixels and y gains iRow+1
                                // pixels. Example: with 30×20 cells, row 1 column 3 is drawn at
                                // x=93, y=yMargin+22.
                                int x = (iCol + (this.ShowWeekNumbers ? 1 : 0)) * cellWidth + (7 - iCol) - 1 + xMargin;
                                int y = yMargin + iRow * cellHeight + iRow + 1;

                                // Clearing the cell with BackColor first hides the native day
                                // number before the bold, colored one is drawn.
                                g.FillRectangle(background, new Rectangle(x, y, cellWidth - 3, cellHeight - 1));
                                if (_font == null)
                                {
                                    _font = new Font(this.Font, FontStyle.Bold);
                                }
                                TextRenderer.DrawText(g, dt.Day.ToString(), _font, new Rectangle(x, y, cellWidth, cellHeight - 1), this.WarningTextColor, (TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter));
                            }
                        }
                    }
                }
            }
        }
    }
}
