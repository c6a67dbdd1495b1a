/*
 * A grid that drives hover and click for DataGridViewMultiLinkCell cells in column 0. Mouse move
 * asks the cell which link is under the pointer and marks the cell entered, and mouse leave clears
 * that. A left click then raises CustomCellClick with the link recorded by the last move. When a
 * bound data source puts a link cell first, a vertical-scroll handler is also attached once.
 */
using System;
using System.Windows.Forms;

namespace ObdeNix.ALPR.UserControls.CustomControls.DataGridViews
{
    public class MultiLineDataGridView : CustomDataGridView
    {
        /// <summary>
        /// The sender passed is the clicked cell's ActionColumnValue, not the grid, and the
        /// argument is the link type that was entered.
        /// </summary>
        public event EventHandler<DataGridViewMultiLinkCell.DG_ACTION_TYPE_ENUM> CustomCellClick;
        public MultiLineDataGridView()
        {
            CellMouseMove += CustomerListDataGridView_CellMouseMove;
            CellMouseLeave += CustomerListDataGridView_CellMouseLeave;
            CellMouseClick += MultiLineDataGridView_CellMouseClick;
        }

        private void MultiLineDataGridView_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Only left clicks on column 0 outside the header row (-1) are handled.
            if (e.ColumnIndex == 0 && e.RowIndex != -1 && e.Button == MouseButtons.Left)
            {
                DataGridViewMultiLinkCell cell = Rows[e.RowIndex].Cells[e.ColumnIndex] as DataGridViewMultiLinkCell;
                if (cell != null && cell.Value is DataGridViewMultiLinkCell.ActionColumnValue)
                {
                    this.PointToClient(Cursor.Position);
                    // The click uses the link recorded by the last mouse move, not the click
                    // position, so a click with no prior hover raises nothing.
                    if (cell.IsMouseEnter)
                    {
                        var mouseEnterControlType = cell.GetMouseEnterControl();
                        if (mouseEnterControlType != DataGridViewMultiLinkCell.DG_ACTION_TYPE_ENUM.NONE)
                        {
                            CustomCellClick?.Invoke(cell.Value, mouseEnterControlType);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Keeps the Scroll handler from being attached again when the data source is replaced.
        /// </summary>
        private bool IsAddScrollEvent = false;
        protected override void OnDataSourceChanged(EventArgs e)
        {
            // Only the first row's first cell is checked, so an empty source attaches nothing. A
            // later non-empty bind can still attach the handler.
            if (!IsAddScrollEvent && Rows.Count > 0 && Rows[0].Cells.Count > 0 && Rows[0].Cells[0] is DataGridViewMultiLinkCell)
            {
                IsAddScrollEvent = true;
                Scroll += MultiLineDataGridView_Scroll;
            }
            base.OnDataSourceChanged(e);
        }

        /// <summary>
        /// On a vertical scroll, the horizontal offset is moved up 1 and then back. For example, 0
        /// goes to 1 and back to 0, and 5 goes to 6 and back to 5. Exceptions from setting the
        /// offset are swallowed.
        /// </summary>
        private void MultiLineDataGridView_Scroll(object sender, ScrollEventArgs e)
        {
            if(e.ScrollOrientation == ScrollOrientation.VerticalScroll)
            {
                try
                {
                    HorizontalScrollingOffset += 1;
                    if (HorizontalScrollingOffset > 0)
                        HorizontalScrollingOffset -= 1;
                    else
                        HorizontalScrollingOffset = 0;
                }
                catch
                { }
            }
        }

        /// <summary>
        /// The cell is repainted only when its state changes. An ENTER on a cell that is not
        /// entered sets the flag. A NONE on an entered cell resets it. A DID, or an ENTER on a cell
        /// already entered, triggers no repaint here.
        /// </summary>
        private void CustomerListDataGridView_CellMouseMove(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.ColumnIndex == 0 && e.RowIndex != -1)
            {
                DataGridViewMultiLinkCell cell = Rows[e.RowIndex].Cells[e.ColumnIndex] as DataGridViewMultiLinkCell;
                if (cell != null)
                {
                    // The cursor is converted to grid client coordinates, the space the cell
                    // stored its link positions in.
                    var mousePoint = this.PointToClient(Cursor.Position);
                    var type = cell.GetMouseOverType(mousePoint, e.RowIndex);
                    if (type != DataGridViewMultiLinkCell.MOUSE_OVER_TYPE.NONE)
                    {
                        if (type == DataGridViewMultiLinkCell.MOUSE_OVER_TYPE.ENTER)
                        {
                            if (!cell.IsMouseEnter)
                            {
                                cell.IsMouseEnter = true;
                                this.InvalidateCell(cell);
                                return;
                            }
                        }
                    }
                    else
                    {
                        if (cell.IsMouseEnter)
                        {
                            cell.ResetMouseOver();
                            this.InvalidateCell(cell);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Leaving the cell clears its hover state and repaints it, so no highlight box stays
        /// behind.
        /// </summary>
        private void CustomerListDataGridView_CellMouseLeave(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex == 0 && e.RowIndex != -1)
            {
                DataGridViewMultiLinkCell cell = Rows[e.RowIndex].Cells[e.ColumnIndex] as DataGridViewMultiLinkCell;
                if (cell != null)
                {
                    if (cell.IsMouseEnter)
                    {
                        cell.ResetMouseOver();
                        this.InvalidateCell(cell);
                    }
                }
            }
        }
    }
}
