/*
 * Edits a grid layout in a dialog: the row and column boxes set the grid size, the preview shows
 * one panel per layout item, and Ctrl+left-click picks cells that the right-click menu can merge
 * into one rectangle or split apart again. CustomLayoutModel.LayoutItems is the source of truth:
 * every edit writes the preview's panels back into the model, and RenderLayoutPreview then
 * rebuilds the whole preview from the model. _activedControls holds the current selection and is
 * cleared after each rebuild. Size edits are ignored until FormOpening sets _isLoaded.
 * CancelClicked and CloseClicked set the model to null, which is how ShowCustomDialog reports the
 * outcome.
 */
using ObdeNix.ALPR.UserControls.Base;
using ObdeNix.ALPR.UserControls.Forms;
using ObdeNix.ALPR.UserControls.Interfaces;
using ObdeNix.ALPR.UserControls.Models.Common;
using ObdeNix.ALPR.UserControls.Styles;
using ObdeNix.Common.Internationalization;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace ObdeNix.ALPR.UserControls.Views.Common
{
    public partial class CustomLayoutUserControl : UserControl, IDialogContentUserControl, ISettingFooterToolbarAction
    {
        /// <summary>
        /// Set to null by CancelClicked and CloseClicked; ShowCustomDialog checks for that null to
        /// tell whether the dialog was confirmed.
        /// </summary>
        public CustomLayoutModel CustomLayoutModel { get; private set; } = new CustomLayoutModel();
        /// <summary>
        /// False until FormOpening, so text set on the boxes during construction does not reset the
        /// model through the TextChanged handler.
        /// </summary>
        private bool _isLoaded;
        /// <summary>
        /// Holds the outer wrapper panels created by GetLayoutPanelItem, not the inner content
        /// panels that receive the clicks.
        /// </summary>
        private List<Panel> _activedControls = new List<Panel>();
        private ContextMenuStrip _contextMenu = new ContextMenuStrip();
        private bool _isEditMode;
        /// <summary>
        /// Set by IsMergeValid to the selected panel at the top-left of the selection; the merge
        /// handler relies on IsMergeValid having run when the menu opened.
        /// </summary>
        private Panel _startMergePanel;

        /// <summary>
        /// Upper bounds checked by GetLayoutSize; larger values show an error instead of a preview.
        /// </summary>
        private const int maxRowSupport = 10;
        private const int maxColumnSupport = 10;

        public CustomLayoutUserControl()
        {
            InitializeComponent();
            // A fresh layout starts as 2 by 2, matching the initial "2" in both text boxes.
            CustomLayoutModel.Reset(2,2);
            InitializeAll();
        }

        public CustomLayoutUserControl(CustomLayoutModel customLayoutModel)
        {
            InitializeComponent();
            // Edit mode keeps the caller's model, merges included; the text boxes are filled
            // before the handlers are attached and while _isLoaded is false, so this does not
            // reset the model.
            CustomLayoutModel = customLayoutModel;

            layoutColumnTextBox.Text = customLayoutModel.TotalColumn.ToString();
            layoutRowTextBox.Text = customLayoutModel.TotalRow.ToString();

            _isEditMode = true;
            InitializeAll();
        }

        /// <summary>
        /// Blocks until the dialog closes, then disposes it; returns false when Cancel or Close
        /// cleared the model.
        /// </summary>
        public bool ShowCustomDialog()
        {
            Dock = DockStyle.Fill;
            var dialogForm = new DialogForm(this, "SAVE", true, false);
            dialogForm.ShowDialog();
            dialogForm.Dispose();
            return CustomLayoutModel != null;
        }

        /// <summary>
        /// Handlers are attached last so that building the first preview cannot trigger them.
        /// </summary>
        private void InitializeAll()
        {
            InitializeContextMenu();
            RenderLayoutPreview();
            AssignEventHandle();
        }

        private void InitializeContextMenu()
        {
            ToolStripMenuItem item = new ToolStripMenuItem();
            item.Text = StringResources.Find("MERGE_LAYOUT");
            item.Click += ToolStripMenuItem_Click;
            _contextMenu.Items.Add(item);

            item = new ToolStripMenuItem();
            item.Text = StringResources.Find("UNMERGE_LAYOUT");
            item.Click += ToolStripMenuItem_Click1;
            _contextMenu.Items.Add(item);
        }

        /// <summary>
        /// Unmerge handler; the menu item is enabled only when IsUnMergeValid saw exactly one
        /// selected panel spanning more than one cell. The merged panel is removed and a new
        /// single-cell panel is added for each cell it covered; for example a panel at row 0,
        /// column 1 spanning 2 columns and 2 rows is replaced by panels at (0,1), (0,2), (1,1) and
        /// (1,2).
        /// </summary>
        private void ToolStripMenuItem_Click1(object sender, EventArgs e)
        {
            var column = mainPanel.GetColumn(_activedControls[0]);
            var row = mainPanel.GetRow(_activedControls[0]);
            var columnSpan = mainPanel.GetColumnSpan(_activedControls[0]);
            var rowSpan = mainPanel.GetRowSpan(_activedControls[0]);
            mainPanel.Controls.Remove(_activedControls[0]);

            if (columnSpan > 1 && columnSpan > 1)
            {
                for (int r = row; r < row + rowSpan; r++)
                {
                    for (int c = column; c < column + columnSpan; c++)
                    {
                        var newPanel = GetLayoutPanelItem();
                        mainPanel.Controls.Add(newPanel, c, r);
                    }
                }
            }
            else if (rowSpan > 1)
            {
                for (int r = row; r < row + rowSpan; r++)
                {
                    var newPanel = GetLayoutPanelItem();
                    mainPanel.Controls.Add(newPanel, column, r);
                }
            }
            else if (columnSpan > 1)
            {
                for (int c = column; c < column + columnSpan; c++)
                {
                    var newPanel = GetLayoutPanelItem();
                    mainPanel.Controls.Add(newPanel, c, row);
                }
            }

            // The model is rebuilt from every panel now in the grid; a span of 1 is stored as -1,
            // which RenderLayoutPreview reads as no span. The re-render replaces all panels, so
            // the old selection would point at removed panels and is cleared first.
            CustomLayoutModel.LayoutItems.Clear();

            foreach (Panel control in mainPanel.Controls)
            {
                var rowIndex = mainPanel.GetRow(control);
                var columnIndex = mainPanel.GetColumn(control);
                var columnSp = mainPanel.GetColumnSpan(control);
                var rowSp = mainPanel.GetRowSpan(control);

                CustomLayoutModel.LayoutItems.Add(new LayoutInfo(rowIndex, columnIndex, columnSp > 1 ? columnSp : -1, rowSp > 1 ? rowSp : -1));
            }

            _activedControls.Clear();
            RenderLayoutPreview();
        }

        /// <summary>
        /// Merge handler. The bounding box uses an exclusive end (start plus span), so four single
        /// cells at rows 0 to 1 and columns 0 to 1 give minRow 0 and maxRow 2, hence a row span of
        /// 2.
        /// </summary>
        private void ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            var minRow = 100000;
            var minColumn = 100000;
            var maxRow = -1;
            var maxColumn = -1;

            foreach (Panel control in _activedControls)
            {
                var column = mainPanel.GetColumn(control);
                var row = mainPanel.GetRow(control);
                var columnSpan = mainPanel.GetColumnSpan(control);
                var rowSpan = mainPanel.GetRowSpan(control);

                if (row < minRow)
                {
                    minRow = row;
                }

                if (row + rowSpan > maxRow)
                {
                    maxRow = row + rowSpan;
                }

                if (column < minColumn)
                {
                    minColumn = column;
                }

                if (column + columnSpan > maxColumn)
                {
                    maxColumn = column + columnSpan;
                }
            }

            // Existing spans on the selected panels are collapsed to 1; only _startMergePanel
            // receives the new span below.
            foreach (Panel control in _activedControls)
            {
                if (mainPanel.GetColumnSpan(control) > 1)
                {
                    mainPanel.SetColumnSpan(control, 1);
                }

                if (mainPanel.GetRowSpan(control) > 1)
                {
                    mainPanel.SetRowSpan(control, 1);
                }
            }

            // The end bound is exclusive, so the difference is the span directly, with no +1 as
            // would be needed in IsMergeValid.
            var totalMergeColumns = maxColumn - minColumn;
            var totalMergeRows = maxRow - minRow;
            mainPanel.SetColumnSpan(_startMergePanel, totalMergeColumns);
            mainPanel.SetRowSpan(_startMergePanel, totalMergeRows);

            CustomLayoutModel.LayoutItems.Clear();
            foreach (Panel control in mainPanel.Controls)
            {
                // Selected panels other than the start panel are left out of the model, because
                // their cells now lie under the start panel's span.
                if (control != _startMergePanel && _activedControls.Find(x => x == control) != null)
                {
                    continue;
                }
                {
                    var rowIndex = mainPanel.GetRow(control);
                    var columnIndex = mainPanel.GetColumn(control);
                    var columnSp = mainPanel.GetColumnSpan(control);
                    var rowSp = mainPanel.GetRowSpan(control);

                    CustomLayoutModel.LayoutItems.Add(new LayoutInfo(rowIndex, columnIndex, columnSp > 1 ? columnSp : -1, rowSp > 1 ? rowSp : -1));
                }
            }
            _activedControls.Clear();
            RenderLayoutPreview();
        }

        /// <summary>
        /// Both text boxes share the same two handlers despite the handler names.
        /// </summary>
        private void AssignEventHandle()
        {
            layoutRowTextBox.TextChanged += new System.EventHandler(LayoutRowTextBox_TextChanged);
            layoutColumnTextBox.TextChanged += new System.EventHandler(LayoutRowTextBox_TextChanged);
            layoutRowTextBox.GotFocus += new System.EventHandler(LayoutColumnTextBox_GotFocus);
            layoutColumnTextBox.GotFocus += new System.EventHandler(LayoutColumnTextBox_GotFocus);
        }

        /// <summary>
        /// SelectAll is posted with BeginInvoke so it runs after the focus change completes,
        /// leaving the whole number selected for retyping.
        /// </summary>
        private void LayoutColumnTextBox_GotFocus(object sender, EventArgs e)
        {
            ((CustomControls.FormControls.CustomTextBox)sender).BeginInvoke(new Action(((CustomControls.FormControls.CustomTextBox)sender).SelectAll));
        }

        private void LayoutRowTextBox_TextChanged(object sender, EventArgs e)
        {
            if (!_isLoaded)
            {
                return;
            }
            UpdateLayoutPreview();
        }

        /// <summary>
        /// Invalid input shows an error and keeps the current model. Entering the same size is
        /// ignored, so merges survive; any real size change resets the model to a plain grid,
        /// discarding merges and the selection.
        /// </summary>
        private void UpdateLayoutPreview()
        {
            int row, column;
            if (!GetLayoutSize(out row, out column))
            {
                return;
            }

            if (row == CustomLayoutModel.TotalRow && column == CustomLayoutModel.TotalColumn)
            {
                return;
            }

            _activedControls.Clear();
            CustomLayoutModel.Reset(row, column);
            RenderLayoutPreview();
        }

        /// <summary>
        /// The grid is cleared and rebuilt entirely from the model; each row and column gets an
        /// equal percentage, for example 3 rows at about 33.3 percent each.
        /// </summary>
        private void RenderLayoutPreview()
        {
            mainPanel.Controls.Clear();
            mainPanel.ColumnStyles.Clear();
            mainPanel.RowStyles.Clear();
            mainPanel.ColumnCount = CustomLayoutModel.TotalColumn;
            mainPanel.RowCount = CustomLayoutModel.TotalRow;

            //Add row styles
            for (int i = 0; i < CustomLayoutModel.TotalRow; i++)
            {
                mainPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 100f / CustomLayoutModel.TotalRow));
            }

            //Add column styles
            for (int i = 0; i < CustomLayoutModel.TotalColumn; i++)
            {
                mainPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f/ CustomLayoutModel.TotalColumn ));
            }

            //Render preview content from current layout information
            foreach (var layoutHolder in CustomLayoutModel.LayoutItems)
            {
                // Each layout item becomes a new panel at its column and row; a merge value of -1
                // leaves the span at 1.
                var layoutPanel = GetLayoutPanelItem();
                mainPanel.Controls.Add(layoutPanel, layoutHolder.Column, layoutHolder.Row);
                if (layoutHolder.MergeColumn > -1)
                {
                    mainPanel.SetColumnSpan(layoutPanel, layoutHolder.MergeColumn);
                }

                if (layoutHolder.MergeRow > -1)
                {
                    mainPanel.SetRowSpan(layoutPanel, layoutHolder.MergeRow);
                }
            }
        }

        /// <summary>
        /// The outer panel's 1-pixel padding with a different back color draws a border around the
        /// inner content panel, which receives the mouse clicks.
        /// </summary>
        private Panel GetLayoutPanelItem()
        {
            Panel layoutItem = new Panel()
            {
                Margin = new Padding(0),
                Padding = new Padding(1),
                Dock = DockStyle.Fill,
                BackColor = StyleManager.CurrentStyle.ControlDisabledForeColor
            };

            Panel content = new Panel();
            content.Dock = DockStyle.Fill;
            content.Margin = new Padding(0);
            content.BackColor = StyleManager.CurrentStyle.DialogFooterColor;

            layoutItem.Controls.Add(content);
            content.MouseClick += ContentPanel_MouseClick;

            return layoutItem;
        }

        /// <summary>
        /// A left click without Ctrl clears the whole selection and selects nothing; Ctrl+left
        /// click toggles the clicked cell, marking it with a half-transparent footer color. A right
        /// click enables each menu item according to its validity check before showing the menu.
        /// </summary>
        private void ContentPanel_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                if (!ModifierKeys.HasFlag(Keys.Control))
                {
                    foreach (var c in _activedControls)
                    {
                        // Controls[0] is the inner content panel added by GetLayoutPanelItem.
                        c.Controls[0].BackColor = StyleManager.CurrentStyle.DialogFooterColor;
                    }
                    _activedControls.Clear();
                    return;
                }

                // The selection stores the outer wrapper, which is the panel the table layout
                // positions and spans.
                var parent = (sender as Panel).Parent as Panel;
                var existedItem = _activedControls.Find(x => x == parent);

                if (existedItem != null)
                {
                    _activedControls.Remove(parent);
                    (sender as Panel).BackColor = StyleManager.CurrentStyle.DialogFooterColor;
                }
                else
                {
                    (sender as Panel).BackColor = System.Drawing.Color.FromArgb(120, StyleManager.CurrentStyle.DialogFooterColor);
                    _activedControls.Add(parent);
                }
            }
            else if (e.Button == MouseButtons.Right)
            {
                _contextMenu.Items[0].Enabled = IsMergeValid();
                _contextMenu.Items[1].Enabled = IsUnMergeValid();
                _contextMenu.Show((Panel)sender, e.Location);
            }
        }

        /// <summary>
        /// Row errors are reported before column errors. For example a row of "0" gives
        /// LAYOUT_ROW_INVALID, and a row of "11" with a valid column gives
        /// LAYOUT_OUTOF_MAXSIZE_SUPPORT. Returns false with the error label shown, or true with the
        /// preview shown.
        /// </summary>
        private bool GetLayoutSize(out int row, out int column)
        {
            row = column = 0;
            if (!Int32.TryParse(layoutRowTextBox.Text.Trim(), out row))
            {
                return ShowErrorMessage("LAYOUT_ROW_INVALID");
            }

            if (row <= 0)
            {
                return ShowErrorMessage("LAYOUT_ROW_INVALID");
            }

            if (!Int32.TryParse(layoutColumnTextBox.Text.Trim(), out column))
            {
                return ShowErrorMessage("LAYOUT_COLUMN_INVALID");
            }

            if (column <= 0)
            {
                return ShowErrorMessage("LAYOUT_COLUMN_INVALID");
            }

            if (row > maxRowSupport || column > maxColumnSupport)
            {
                return ShowErrorMessage("LAYOUT_OUTOF_MAXSIZE_SUPPORT");
            }

            return HideErrorMessage();
        }

        /// <summary>
        /// Always returns false so validation can return its result directly; the key is shown as
        /// the label text as it is.
        /// </summary>
        private bool ShowErrorMessage(string errorMessage)
        {
            mainPanel.Visible = false;
            errorMessageLabel.Visible = true;
            errorMessageLabel.Text = errorMessage;
            errorMessageLabel.BackColor = StyleManager.CurrentStyle.DialogFooterColor;
            return false;
        }

        /// <summary>
        /// Always returns true; does nothing when the preview is already visible.
        /// </summary>
        private bool HideErrorMessage()
        {
            if (mainPanel.Visible)
            {
                return true;
            }

            mainPanel.Visible = true;
            errorMessageLabel.Visible = false;
            return true;
        }

        /// <summary>
        /// Merging needs at least two selected panels and not every panel in the grid. The
        /// inclusive bounding box must be fully covered by the selection: selecting (0,0), (0,1)
        /// and (1,0) in a 2 by 2 grid fails because (1,1) is uncovered. On success the panel at the
        /// box's top-left corner becomes _startMergePanel.
        /// </summary>
        private bool IsMergeValid()
        {
            if (_activedControls.Count < 2 || _activedControls.Count == mainPanel.Controls.Count)
            {
                return false;
            }

            var minRow = 100000;
            var minColumn = 100000;
            var maxRow = -1;
            var maxColumn = -1;
            foreach (var control in _activedControls)
            {
                var row = mainPanel.GetRow(control);
                if (row < minRow)
                {
                    minRow = row;
                }
                if (row + mainPanel.GetRowSpan(control) - 1 > maxRow)
                {
                    maxRow = row + mainPanel.GetRowSpan(control) - 1;
                }

                var column = mainPanel.GetColumn(control);
                if (column < minColumn)
                {
                    minColumn = column;
                }
                if (column + mainPanel.GetColumnSpan(control) - 1 > maxColumn)
                {
                    maxColumn = column + mainPanel.GetColumnSpan(control) - 1;
                }
            }

            for (int r = minRow; r <= maxRow; r++)
            {
                for (int c = minColumn; c <=maxColumn; c++)
                {
                    if (!HasCellSelected(r, c))
                    {
                        return false;
                    }
                }
            }

            _startMergePanel = null;
            foreach (var control in _activedControls)
            {
                var row = mainPanel.GetRow(control);
                var column = mainPanel.GetColumn(control);
                if (row == minRow && column == minColumn)
                {
                    _startMergePanel = control;
                    break;
                }
            }
            return _startMergePanel != null;
        }

        /// <summary>
        /// A cell counts as selected when a selected panel starts at it or covers it through its
        /// row and column span.
        /// </summary>
        private bool HasCellSelected(int r, int c)
        {
            foreach(var control in _activedControls)
            {
                var row = mainPanel.GetRow(control);
                var column = mainPanel.GetColumn(control);

                if (r == row && c == column)
                {
                    return true;
                }

                var rowSpan = mainPanel.GetRowSpan(control);
                var columnSpan = mainPanel.GetColumnSpan(control);

                if (r >= row && r < row + rowSpan && c >= column && c < column + columnSpan)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Unmerge is offered only for a single selected panel that spans more than one row or
        /// column.
        /// </summary>
        private bool IsUnMergeValid()
        {
            if (_activedControls.Count != 1)
            {
                return false;
            }

            var columnSpan = mainPanel.GetColumnSpan(_activedControls[0]);
            var rowSpan = mainPanel.GetRowSpan(_activedControls[0]);

            return columnSpan > 1 || rowSpan > 1;
        }

        #region IDialogContentUserControl implementation
        public string DialogTitle => StringResources.Find("ADD_LAYOUT");

        public int DialogWidth => 500;

        public int DialogHeight => 400;

        public IDialog Dialog { get; set; }

        public void ApplyButtonClicked()
        {

        }

        /// <summary>
        /// Nulling the model makes ShowCustomDialog return false.
        /// </summary>
        public void CancelClicked()
        {
            CustomLayoutModel = null;
        }

        public void CloseClicked()
        {
            CustomLayoutModel = null;
        }

        /// <summary>
        /// Stops size edits from resetting the model while the dialog closes.
        /// </summary>
        public void FormClosing()
        {
            _isLoaded = false;
        }

        /// <summary>
        /// The dialog takes 90 percent of the screen's working width and 85 percent of its height,
        /// capped at 1220 by 610; a 1920 by 1080 working area gives 1728 by 918, capped to 1220 by
        /// 610. _isLoaded is set last, so size edits take effect only once the dialog is open.
        /// </summary>
        public void FormOpening()
        {
            var screen = Screen.FromControl(Global.mainForm.FormControl);
            var width = (int)(screen.WorkingArea.Width * 0.9);
            var height = (int)(screen.WorkingArea.Height * 0.85);
            Dialog.UpdateSize(width > 1220 ? 1220 : width, height > 610 ? 610 : height);
            if (_isEditMode)
            {
                Dialog.UpdateTitle(StringResources.Find("EDIT_LAYOUT"), false);
            }
            _isLoaded = true;
        }

        public UserControl GetSelfControl()
        {
            return this;
        }

        public bool IsCancel()
        {
            return true;
        }

        /// <summary>
        /// Unlike CancelClicked and CloseClicked, this leaves CustomLayoutModel in place.
        /// </summary>
        public bool SaveClicked()
        {
            return true;
        }
        #endregion
    }
}
