/*
 * Grid that passes mouse movement in column 0 to DataGridViewMultiLinkCell, so the cell's action
 * labels highlight under the pointer and clicks on them become CustomCellClick events. Mouse move
 * asks the cell to hit-test and repaints it only when its hover state changes. Mouse leave clears
 * that state, and click reads the label the cell recorded. Once the data source holds such cells,
 * a vertical scroll also nudges the horizontal offset and sets it back.
 */
using System;
using System.Windows.Forms;

namespace ObdeNix.ALPR.UserControls.CustomControls.DataGridViews
{
    public class MultiLineDataGridView : CustomDataGridView
    {
        /// <summary>
        /// Handlers are attached here, so they run for every instance of this grid.
        /// </summary>
        public MultiLineDataGridView() : base()
        {
            this.CellMouseMove += CustomerListDataGridView_CellMouseMove;
            this.CellMouseLeave += CustomerListDataGridView_CellMouseLeave;
            this.CellMouseClick += MultiLineDataGridView_CellMouseClick;
        }

        /// <summary>
        /// Acts only on left clicks in column 0 of data rows, and only when the cell has a hovered
        /// label recorded by an earlier mouse move.
        /// </summary>
        private void MultiLineDataGridView_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.ColumnIndex == 0 && e.RowIndex != -1)
            {
                if (e.Button == MouseButtons.Left)
                {
                    DataGridViewMultiLinkCell cell = this.Rows[e.RowIndex].Cells[e.ColumnIndex] as DataGridViewMultiLinkCell;
                    if (cell != null)
                    {
                        if (cell.Value is DataGridViewMultiLinkCell.ActionColumnValue)
                        {
                            var mouseLocation = this.PointToClient(Cursor.Position);
                            if (cell.IsMouseEnter)
                            {
                                DataGridViewMultiLinkCell.DG_ACTION_TYPE_ENUM controlEnum = cell.GetMouseEnterControl();
                                if (controlEnum != DataGridViewMultiLinkCell.DG_ACTION_TYPE_ENUM.NONE)
                                {
                                    // Passes the cell's ActionColumnValue as the sender argument
                                    // and the clicked label's type as the event data.
                                    this.CustomCellClick?.Invoke(cell.Value, controlEnum);
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Raised with the clicked cell's value and one of EDIT, REMOVE, LOCK, UNLOCK or SAVE.
        /// </summary>
        public event EventHandler<DataGridViewMultiLinkCell.DG_ACTION_TYPE_ENUM> CustomCellClick;

        /// <summary>
        /// Guards against subscribing the Scroll handler more than once over repeated data source
        /// changes.
        /// </summary>
        bool IsAddScrollEvent = false;
        /// <summary>
        /// Subscribes to Scroll only when the first row's first cell is a
        /// DataGridViewMultiLinkCell; a data source with no rows at that moment does not subscribe.
        /// </summary>
        protected override void OnDataSourceChanged(EventArgs e)
        {
            if (!IsAddScrollEvent && this.Rows.Count > 0 && this.Rows[0].Cells.Count > 0
                && this.Rows[0].Cells[0] is DataGridViewMultiLinkCell)
            {
                IsAddScrollEvent = true;
                this.Scroll += MultiLineDataGridView_Scroll;
            }
            base.OnDataSourceChanged(e);
        }

        /// <summary>
        /// Only vertical scrolls are handled; horizontal scrolling is left to the base grid.
        /// </summary>
        private void MultiLineDataGridView_Scroll(object sender, ScrollEventArgs e)
        {
            if (e.ScrollOrientation == ScrollOrientation.VerticalScroll)
            {
                try
                {
                    // Shifts the horizontal offset by one and back: 50 becomes 51 and then 50,
                    // while 0 becomes 1 and then 0. If the increase does not take effect, the
                    // offset is set to 0, and exceptions from the setter are ignored.
                    this.HorizontalScrollingOffset += 1;
                    if (this.HorizontalScrollingOffset > 0)
                    {
                        this.HorizontalScrollingOffset -= 1;
                    }
                    else
                    {
                        this.HorizontalScrollingOffset = 0;
                    }
                }
                catch { }
            }
        }

        /// <summary>
        /// Hit-tests the pointer against the cell's stored label positions and repaints the cell
        /// only when it switches between hovered and not hovered.
        /// </summary>
        private void CustomerListDataGridView_CellMouseMove(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.ColumnIndex == 0 && e.RowIndex != -1)
            {
                DataGridViewMultiLinkCell cell = this.Rows[e.RowIndex].Cells[e.ColumnIndex] as DataGridViewMultiLinkCell;
                if (cell != null)
                {
                    var mouseLocation = this.PointToClient(Cursor.Position);
                    var mouseOverType = cell.GetMouseOverType(mouseLocation, e.RowIndex);

                    // DID is ignored here, so staying on the same label causes no repaint.
                    if (mouseOverType != DataGridViewMultiLinkCell.MOUSE_OVER_TYPE.NONE)
                    {
                        if (mouseOverType == DataGridViewMultiLinkCell.MOUSE_OVER_TYPE.ENTER)
                        {
                            if (!cell.IsMouseEnter)
                            {
                                cell.IsMouseEnter = true;
                                this.InvalidateCell(cell);
                            }
                        }
                    }
                    else
                    {
                        // Leaving every label clears both hover flags and redraws the labels in
                        // their normal style.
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
        /// When the pointer leaves the cell while a label is hovered, clears the hover state so no
        /// highlight is left behind.
        /// </summary>
        private void CustomerListDataGridView_CellMouseLeave(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex == 0 && e.RowIndex != -1)
            {
                DataGridViewMultiLinkCell cell = this.Rows[e.RowIndex].Cells[e.ColumnIndex] as DataGridViewMultiLinkCell;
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
