/*
 * Gives DataGridView a fixed look taken from StyleManager.CurrentStyle when it is built:
 * read-only, single full-row selection, no row headers, wrapped and padded cells. After each data
 * source change it colours rows alternately, and after each binding it grows bound rows to fit
 * their text. Columns are not generated from the source, so callers must add them.
 */
using ObdeNix.ALPR.UserControls.Styles;
using System.Windows.Forms;

namespace ObdeNix.ALPR.UserControls.CustomControls.DataGridViews
{
    public class CustomDataGridView : DataGridView
    {
        public CustomDataGridView()
        {
            // With this off, binding a source adds no columns; only columns the caller defines are
            // shown.
            this.AutoGenerateColumns = false;
            this.BackgroundColor = StyleManager.CurrentStyle.DialogContentColor;
            this.CellBorderStyle = DataGridViewCellBorderStyle.None;
            this.ColumnHeadersDefaultCellStyle.BackColor = StyleManager.CurrentStyle.DialogHeaderColor;
            this.ColumnHeadersDefaultCellStyle.ForeColor = StyleManager.CurrentStyle.ControlForeColor;
            this.ColumnHeadersDefaultCellStyle.Padding = new Padding(5);
            this.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
            this.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;
            this.RowHeadersVisible = false;
            this.DefaultCellStyle.SelectionBackColor = StyleManager.CurrentStyle.SelectionDataGridViewRowBackGround;
            this.DefaultCellStyle.SelectionForeColor = StyleManager.CurrentStyle.ControlForeColor2;
            this.DefaultCellStyle.Padding = new Padding(5);
            this.DefaultCellStyle.WrapMode = DataGridViewTriState.True;
            // Header colours set above are only drawn when header visual styles are off.
            this.EnableHeadersVisualStyles = false;
            this.AllowUserToAddRows = false;
            this.AllowUserToDeleteRows = false;
            this.BorderStyle = BorderStyle.None;
            this.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.ReadOnly = true;
            this.ForeColor = StyleManager.CurrentStyle.ControlForeColor2;
            this.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.MultiSelect = false;
        }

        /// <summary>
        /// Stripes rows by position: index 0, 2, 4 get the even colour and 1, 3, 5 the odd one, so
        /// a re-bound grid restarts at the even colour.
        /// </summary>
        protected override void OnDataSourceChanged(System.EventArgs e)
        {
            base.OnDataSourceChanged(e);
            try
            {
                // The striping is queued with BeginInvoke, so it runs after the current message
                // has been handled rather than inside the change notification. BeginInvoke throws
                // when the control has no window handle yet, and the catch covers that case.
                this.BeginInvoke(new System.Action(() =>
                {
                    int i = 0;
                    foreach (DataGridViewRow row in this.Rows)
                    {
                        if (i % 2 == 0)
                        {
                            row.DefaultCellStyle.BackColor = StyleManager.CurrentStyle.EvenDataGridViewRowBackgroundColor;
                        }
                        else
                        {
                            row.DefaultCellStyle.BackColor = StyleManager.CurrentStyle.OddDataGridViewRowBackgroundColor;
                        }
                        i++;
                    }
                }));
            }
            catch
            {

            }
        }

        protected override void OnDataBindingComplete(DataGridViewBindingCompleteEventArgs e)
        {
            base.OnDataBindingComplete(e);
            // Bound rows get the height of their text, padding and the cell's 3 px of border and
            // text margin here; Mono does not apply AutoSizeRowsMode to them.
            foreach (DataGridViewRow row in Rows)
            {
                // Starting from the current height means a row only ever grows. Example: a 15 px
                // font with 5 px padding top and bottom needs 15 + 10 + 3 = 28 px, and the tallest
                // cell in the row sets the height.
                int height = row.Height;
                foreach (DataGridViewCell cell in row.Cells)
                    height = System.Math.Max(height, TextRenderer.MeasureText(System.Convert.ToString(cell.FormattedValue), cell.InheritedStyle.Font).Height + cell.InheritedStyle.Padding.Vertical + 3);
                row.Height = height;
            }
        }
    }
}
