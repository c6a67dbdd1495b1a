/*
 * Builds a read-only, single-row-selection grid whose colors come from StyleManager.CurrentStyle,
 * then stripes row backgrounds each time a new data source is bound. The style colors are copied
 * once in the constructor, so an existing grid keeps the colors it was created with. Columns must
 * be defined in code or the designer because automatic generation is off.
 */
using ObdeNix.ALPR.UserControls.Styles;
using System;
using System.Windows.Forms;

namespace ObdeNix.ALPR.UserControls.CustomControls.DataGridViews
{
    public class CustomDataGridView : DataGridView
    {
        public CustomDataGridView()
        {

            // With automatic generation off, binding a data source adds no columns; only
            // predefined columns show data.
            AutoGenerateColumns = false;
            this.BackgroundColor = StyleManager.CurrentStyle.DialogContentColor;
            this.CellBorderStyle = DataGridViewCellBorderStyle.None;
            this.ColumnHeadersDefaultCellStyle.BackColor = StyleManager.CurrentStyle.DialogHeaderColor;
            this.ColumnHeadersDefaultCellStyle.ForeColor = StyleManager.CurrentStyle.ControlForeColor;
            this.ColumnHeadersDefaultCellStyle.Padding = new Padding(5);
            this.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
            // AllCells row sizing works with WrapMode True below, so long cell text makes the row
            // taller instead of being clipped.
            this.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;
            this.RowHeadersVisible = false;
            this.DefaultCellStyle.SelectionBackColor = StyleManager.CurrentStyle.SelectionDataGridViewRowBackGround;
            this.DefaultCellStyle.SelectionForeColor = StyleManager.CurrentStyle.ControlForeColor2;
            this.DefaultCellStyle.Padding = new Padding(5); 
            this.DefaultCellStyle.WrapMode = DataGridViewTriState.True;
            this.EnableHeadersVisualStyles = false;
            AllowUserToAddRows = false;
            AllowUserToDeleteRows = false;
            this.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.ReadOnly = true;
            this.ForeColor = StyleManager.CurrentStyle.ControlForeColor2;
            this.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.MultiSelect = false;
        }

        protected override void OnDataSourceChanged(EventArgs e)
        {
            base.OnDataSourceChanged(e);
            // BeginInvoke throws when the grid has no window handle yet; the empty catch swallows
            // that, so that binding gets no striping.
            try
            {
                // BeginInvoke queues the striping on the UI thread to run after this override
                // returns, so it sees the rows the new binding produced.
                this.BeginInvoke(new Action(() => {
                    int i = 0;
                    foreach (DataGridViewRow item in Rows)
                    {
                        // Alternates by position: row 0 gets the even color, row 1 the odd color,
                        // row 2 the even color again.
                        if (i % 2 == 0)
                        {
                            item.DefaultCellStyle.BackColor = StyleManager.CurrentStyle.EvenDataGridViewRowBackgroundColor;
                        }
                        else
                        {
                            item.DefaultCellStyle.BackColor = StyleManager.CurrentStyle.OddDataGridViewRowBackgroundColor;
                        }
                        i++;
                    }
                }));
                
            }
            catch 
            {

            }
            
        }
        
        
    }
}
