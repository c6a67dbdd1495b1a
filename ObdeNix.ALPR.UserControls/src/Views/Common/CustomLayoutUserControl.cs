/*
 * Lets the user design a grid layout. Row and column counts typed into two boxes, each 1 to 10,
 * produce a preview with one panel per layout item. Ctrl+click selects cells, and a right-click
 * menu merges or unmerges them. _customLayoutModel is the source of truth: every edit rewrites its
 * LayoutItems, and RenderLayoutPreview then rebuilds every panel from it. The control also serves
 * as the content of a modal DialogForm. FormOpening and FormClosing set _isLoaded, which gates the
 * size boxes' TextChanged handling. CancelClicked and CloseClicked null the model, which
 * ShowCustomDialog reports as false. In parking mode (Global.IsParking) it starts from a different
 * default and shows a required lane name box.
 */
using ObdeNix.ALPR.UserControls.Base;
using ObdeNix.ALPR.UserControls.CustomControls.BufferControls;
using ObdeNix.ALPR.UserControls.Forms;
using ObdeNix.ALPR.UserControls.Interfaces;
using ObdeNix.ALPR.UserControls.Models.Common;
using ObdeNix.ALPR.UserControls.Styles;
using ObdeNix.Common.Internationalization;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace ObdeNix.ALPR.UserControls.Views.Common
{
    public partial class CustomLayoutUserControl : System.Windows.Forms.UserControl, IDialogContentUserControl, ISettingFooterToolbarAction
    {
        /// <summary>
        /// Starts a new layout. The field initializer has already created the model, so Reset can
        /// be called on it here.
        /// </summary>
        public CustomLayoutUserControl()
        {
            InitializeComponent();
            // Outside parking mode, the designer's default text of "2" in both size boxes already
            // matches Reset(2, 2), so neither box needs updating.
            if (!Global.IsParking)
            {
                _customLayoutModel.Reset(2, 2);
            }
            else
            {
                // Parking default: three rows by two columns. The fifth layout item is given a
                // two-column span and the sixth is removed. Only the row box needs updating,
                // because the column box still holds the designer's "2".
                _customLayoutModel.Reset(3, 2);
                _customLayoutModel.LayoutItems[4].MergeColumn = 2;
                _customLayoutModel.LayoutItems.RemoveAt(5);
                layoutRowTextBox.Text = _customLayoutModel.TotalRow.ToString();
            }
            // The size boxes' TextChanged handlers are attached inside InitializeAll, after this
            // point, so setting their text in the constructors never triggers UpdateLayoutPreview.
            InitializeAll();
        }

        /// <summary>
        /// Edits an existing layout. The caller's model is used directly, not copied, so merge and
        /// unmerge change the caller's object.
        /// </summary>
        public CustomLayoutUserControl(CustomLayoutModel customLayoutModel)
        {
            InitializeComponent();
            _customLayoutModel = customLayoutModel;
            layoutColumnTextBox.Text = customLayoutModel.TotalColumn.ToString();
            layoutRowTextBox.Text = customLayoutModel.TotalRow.ToString();
            // Edit mode keeps the lane name passed in and makes FormOpening switch the title to
            // EDIT_LAYOUT.
            _isEditMode = true;
            InitializeAll();
        }

        public CustomLayoutUserControl(CustomLayoutModel customLayoutModel, string name)
        {
            InitializeComponent();
            _customLayoutModel = customLayoutModel;
            layoutColumnTextBox.Text = customLayoutModel.TotalColumn.ToString();
            layoutRowTextBox.Text = customLayoutModel.TotalRow.ToString();
            laneNameTextBox.Text = name;
            _isEditMode = true;
            InitializeAll();
        }

        #region Public property

        /// <summary>
        /// Get created custom layout from user control.
        /// </summary>
        public CustomLayoutModel CustomLayoutModel
        {
            // Null after CancelClicked or CloseClicked. Otherwise it holds the last layout that
            // was rendered: invalid size text never changes it.
            get => _customLayoutModel;
        }

        public string LaneName
        {
            get
            {
                // Trimmed, the same test SaveClicked applies when it requires a name in parking
                // mode.
                return laneNameTextBox.Text.Trim();
            }
        }
        #endregion

        #region Public method

        /// <summary>
        /// return True when user click Save, otherwise return False
        /// </summary>
        /// <returns></returns>
        public bool ShowCustomDialog()
        {
            this.Dock = DockStyle.Fill;
            // ShowDialog blocks until the dialog closes. The control's result is then read from
            // CustomLayoutModel, which CancelClicked and CloseClicked set to null.
            var dialog = new DialogForm(this, "SAVE", true, false);
            dialog.ShowDialog();
            dialog.Dispose();
            // False when the dialog was cancelled or closed through CancelClicked or CloseClicked.
            return CustomLayoutModel != null;
        }

        /// <summary>
        /// showCustomDialog
        /// </summary>
        /// <param name="title">Update Title for popup</param>
        /// <returns></returns>
        public bool ShowCustomDialog(string title)
        {
            this.Dock = DockStyle.Fill;
            var dialog = new DialogForm(this, "SAVE", true, false);
            // Relies on Dialog having been assigned by this point; a null Dialog would throw here.
            Dialog.UpdateTitle(title, false);
            dialog.ShowDialog();
            dialog.Dispose();
            return CustomLayoutModel != null;
        }

        #endregion

        #region Initialize Control

        /// <summary>
        /// Initialize Control
        /// </summary>
        private void InitializeAll()
        {
            // Order matters: the menu must exist before any right-click, the grid is built from
            // the model, and the event handlers are attached last.
            InitializeContextMenu();
            RenderLayoutPreview();
            UpdateLayoutForParking();
            AssignEventHandle();
        }


        private void UpdateLayoutForParking()
        {
            if (!Global.IsParking) return;
            laneNameLabel.Visible = true;
            // The "(*)" marks the lane name as required, which SaveClicked enforces in parking
            // mode.
            laneNameLabel.Text = $"{StringResources.Find("LANE_NAME")} (*)"; ;
            laneNameTextBox.Visible = true;
            if (!_isEditMode)
            {
                // A new layout gets a default lane name; in edit mode the name from the
                // constructor is kept.
                laneNameTextBox.Text = StringResources.Find("LANE", 1);
            }
        }
        #endregion

        private void InitializeContextMenu()
        {
            //Add Merge Menu 
            var mergeMenuItemContext = new ToolStripMenuItem();
            // The menu's item order is relied on: ContentPanel_MouseClick enables Items[0] as
            // Merge and Items[1] as Unmerge.
            mergeMenuItemContext.Text = StringResources.Find("MERGE_LAYOUT");
            mergeMenuItemContext.Click += ToolStripMenuItem_Click;
            _contextMenu.Items.Add(mergeMenuItemContext);
            //Add UnMerge Menu
            var unMergeMenuItemContext = new ToolStripMenuItem();
            unMergeMenuItemContext.Text = StringResources.Find("UNMERGE_LAYOUT");
            unMergeMenuItemContext.Click += ToolStripMenuItem_Click1;
            _contextMenu.Items.Add(unMergeMenuItemContext);
        }

        #region UnMergePanel

        /// <summary>
        /// UnMergePanel
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ToolStripMenuItem_Click1(object sender, System.EventArgs e)
        {
            // Reached only when IsUnMergeValid has allowed it, so exactly one selected panel
            // exists and it spans more than one cell.
            int col = mainPanel.GetColumn(_activedControls[0]);
            int row = mainPanel.GetRow(_activedControls[0]);
            int colSpan = mainPanel.GetColumnSpan(_activedControls[0]);
            int rowSpan = mainPanel.GetRowSpan(_activedControls[0]);
            mainPanel.Controls.Remove(_activedControls[0]);
            // When the panel spans more than one column, the nested loops refill its whole
            // rectangle with 1x1 panels. For example, a panel at (0,0) with two-by-two spans is
            // replaced by panels at (0,0), (0,1), (1,0) and (1,1).
            if (colSpan > 1 && colSpan > 1)
            {
                for (int y = row; y < row + rowSpan; y++)
                {
                    for (int x = col; x < col + colSpan; x++)
                    {
                        var panel = GetLayoutPanelItem();
                        mainPanel.Controls.Add(panel, x, y);
                    }
                }
            }
            else if (rowSpan > 1)
            {
                // Column span is 1 here, so the cells are refilled down the single column.
                for (int y = row; y < row + rowSpan; y++)
                {
                    var panel = GetLayoutPanelItem();
                    mainPanel.Controls.Add(panel, col, y);
                }
            }
            else if (colSpan > 1)
            {
                for (int x = col; x < col + colSpan; x++)
                {
                    var panel = GetLayoutPanelItem();
                    mainPanel.Controls.Add(panel, x, row);
                }
            }
            // The model is rebuilt from the panels now in the grid. A span of 1 is stored as -1,
            // the value RenderLayoutPreview treats as no span.
            _customLayoutModel.LayoutItems.Clear();

            foreach (System.Windows.Forms.Panel control in mainPanel.Controls)
            {
                int r = mainPanel.GetRow(control);
                int c = mainPanel.GetColumn(control);
                int cs = mainPanel.GetColumnSpan(control);
                int rs = mainPanel.GetRowSpan(control);
                _customLayoutModel.LayoutItems.Add(new LayoutInfo(r, c, cs > 1 ? cs : -1, rs > 1 ? rs : -1));
            }
            //Clear Select
            _activedControls.Clear();
            // Re-rendering discards the panels built above and recreates them from the model,
            // which also resets every selection color.
            RenderLayoutPreview();
        }
        #endregion UnMergePanel

        #region Merge Panel
        /// <summary>
        /// Merge Panel 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            // Bounding box of the selection with exclusive maximums (row + span). For example,
            // single cells at (0,0) and (0,1) give rows 0 to 1 and columns 0 to 2, so the merged
            // panel gets a column span of 2 and a row span of 1.
            var minRow = 100000;
            var minColumn = 100000;
            var maxRow = -1;
            var maxColumn = -1;
            foreach (var control in _activedControls)
            {
                var column = mainPanel.GetColumn(control);
                var row = mainPanel.GetRow(control);
                var colSpan = mainPanel.GetColumnSpan(control);
                var rowSpan = mainPanel.GetRowSpan(control);
                if (row < minRow) minRow = row;
                if (row + rowSpan > maxRow) maxRow = row + rowSpan;
                if (column < minColumn) minColumn = column;
                if (column + colSpan > maxColumn) maxColumn = column + colSpan;
            }
            // Spans of the selected panels are first reset to 1. This includes the start panel,
            // whose span is set next.
            foreach (var control in _activedControls
                                    .Where(x => mainPanel.GetColumnSpan(x) > 1))
                mainPanel.SetColumnSpan(control, 1);

            foreach (var control in _activedControls
                                    .Where(x => mainPanel.GetRowSpan(x) > 1))
                mainPanel.SetRowSpan(control, 1);

            var columnSpan = maxColumn - minColumn;
            var mergeRowSpan = maxRow - minRow;
            // _startMergePanel is the top-left selected panel chosen by IsMergeValid, which is
            // checked before the Merge item is enabled.
            mainPanel.SetColumnSpan(_startMergePanel, columnSpan);
            mainPanel.SetRowSpan(_startMergePanel, mergeRowSpan);

            _customLayoutModel.LayoutItems.Clear();

            foreach (Panel control in mainPanel.Controls)
            {
                // Every selected panel except the start panel is left out of the model, so its
                // cells are absorbed by the merged item.
                if (control != _startMergePanel &&
                    _activedControls.Find(x => x == control) != null) continue;
                int r = mainPanel.GetRow(control);
                int c = mainPanel.GetColumn(control);
                int cs = mainPanel.GetColumnSpan(control);
                int rs = mainPanel.GetRowSpan(control);
                _customLayoutModel.LayoutItems.Add(
                    new LayoutInfo(
                        r,
                        c,
                        cs > 1 ? cs : -1,
                        rs > 1 ? rs : -1));
            }

            //Clear Select
            _activedControls.Clear();
            RenderLayoutPreview();
        }

        #endregion

        #region Event Handle
        /// <summary>
        /// Assign Event Handle
        /// </summary>
        private void AssignEventHandle() 
        {
            // Both size boxes share one TextChanged handler and one GotFocus handler.
            layoutRowTextBox.TextChanged += LayoutRowTextBox_TextChanged;
            layoutColumnTextBox.TextChanged += LayoutRowTextBox_TextChanged;
            layoutRowTextBox.GotFocus += LayoutColumnTextBox_GotFocus;
            layoutColumnTextBox.GotFocus += LayoutColumnTextBox_GotFocus;
        }

        /// <summary>
        /// BeginInvoke queues SelectAll to run after the current focus and click processing has
        /// finished, rather than inside the focus event.
        /// </summary>
        private void LayoutColumnTextBox_GotFocus(object sender, System.EventArgs e)
        {
            (sender as CustomControls.FormControls.CustomTextBox).BeginInvoke((System.Action)(sender as CustomControls.FormControls.CustomTextBox).SelectAll);
        }

        private void LayoutRowTextBox_TextChanged(object sender, System.EventArgs e)
        {
            // Ignored outside the window between FormOpening and FormClosing.
            if (!_isLoaded) return;
            UpdateLayoutPreview();
        }


        private void UpdateLayoutPreview()
        {
            // Validation runs first. It shows or hides the error label, so a box that goes invalid
            // and then returns to the current size redisplays the existing preview unchanged.
            if (!GetLayoutSize(out var row, out var column)) return;
            // An unchanged size returns early, which keeps existing merges. Any real size change
            // resets the model to a plain grid and drops every merge and the selection.
            if (row == _customLayoutModel.TotalRow &&
                column == _customLayoutModel.TotalColumn) return;
            _activedControls.Clear();
            _customLayoutModel.Reset(row, column);
            RenderLayoutPreview();
        }

        /// <summary>
        /// Render Layout Preview
        /// </summary>
        private void RenderLayoutPreview()
        {
            // Every panel and style is rebuilt from the model. Each row and column gets an equal
            // percentage; for example, 3 rows get 33.33% each.
            mainPanel.Controls.Clear();
            mainPanel.ColumnStyles.Clear();
            mainPanel.RowStyles.Clear();
            mainPanel.ColumnCount = _customLayoutModel.TotalColumn;
            mainPanel.RowCount = _customLayoutModel.TotalRow;

            for (var i = 0; i < _customLayoutModel.TotalRow; i++)
            {
                var rowStyle = new RowStyle(SizeType.Percent,
                    100F / _customLayoutModel.TotalRow);
                mainPanel.RowStyles.Add(rowStyle);
            }
            for (var i = 0; i < _customLayoutModel.TotalColumn; i++)
            {
                var columnStyle = new ColumnStyle(SizeType.Percent,
                    100F / _customLayoutModel.TotalColumn);
                mainPanel.ColumnStyles.Add(columnStyle);
            }

            foreach (var layoutItem in _customLayoutModel.LayoutItems)
            {
                var panel = GetLayoutPanelItem();
                mainPanel.Controls.Add(panel, layoutItem.Column, layoutItem.Row);
                // -1 means no span, matching the values that the merge and unmerge handlers store.
                if (layoutItem.MergeColumn > -1)
                    mainPanel.SetColumnSpan(panel, layoutItem.MergeColumn);
                if (layoutItem.MergeRow > -1)
                    mainPanel.SetRowSpan(panel, layoutItem.MergeRow);
            }
        }

        private Panel GetLayoutPanelItem()
        {
            // The outer panel's 1-pixel padding lets its background show as a border around the
            // inner content panel.
            var outerPanel = new Panel
            {
                Margin = new System.Windows.Forms.Padding(0),
                Padding = new Padding(1),
                Dock = DockStyle.Fill,
                BackColor = StyleManager.CurrentStyle.ControlDisabledForeColor
            };
            Panel contentPanel = new Panel();
            contentPanel.Dock = DockStyle.Fill;
            contentPanel.Margin = new Padding(0);
            contentPanel.BackColor = StyleManager.CurrentStyle.DialogFooterColor;
            outerPanel.Controls.Add(contentPanel);
            // Clicks arrive on the inner panel. The grid position and the selection list use the
            // outer panel, which is its Parent.
            contentPanel.MouseClick += ContentPanel_MouseClick; ;
            return outerPanel;
        }

        private void ContentPanel_MouseClick(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // A left click without Ctrl only clears the selection and restores each panel's color;
            // it never selects a cell. Ctrl+left toggles the clicked cell in and out of the
            // selection.
            if (e.Button == System.Windows.Forms.MouseButtons.Left)
            {
                if (!ModifierKeys.HasFlag(System.Windows.Forms.Keys.Control))
                {
                    foreach (var panel in _activedControls)
                        panel.Controls[0].BackColor = StyleManager.CurrentStyle.DialogFooterColor;
                    _activedControls.Clear();
                    return;
                }
                var panel2 = (sender as Panel).Parent as Panel;
                if (_activedControls.Find(x => x == panel2) != null)
                {
                    _activedControls.Remove(panel2);
                    (sender as Panel).BackColor = StyleManager.CurrentStyle.DialogFooterColor;
                    return;
                }
                (sender as Panel).BackColor = Color.FromArgb(120, StyleManager.CurrentStyle.DialogFooterColor);
                _activedControls.Add(panel2);
            }
            else if (e.Button == System.Windows.Forms.MouseButtons.Right)
            {
                // IsMergeValid also sets _startMergePanel as a side effect. A right click leaves
                // the selection as it is.
                _contextMenu.Items[0].Enabled = IsMergeValid();
                _contextMenu.Items[1].Enabled = IsUnMergeValid();
                _contextMenu.Show((sender as Panel), e.Location);
            }
        }

        private bool GetLayoutSize(out int row, out int column)
        {
            // The out parameters are assigned up front because every path returns early through
            // ShowErrorMessage.
            row = column = 0;
            // Row is checked before column, so when both boxes are invalid only the row error is
            // shown.
            if (!int.TryParse(layoutRowTextBox.Text.Trim(), out row))
            {
                return ShowErrorMessage("LAYOUT_ROW_INVALID");
            }
            if (row <= 0)
            {
                return ShowErrorMessage("LAYOUT_ROW_INVALID");
            }
            if (!int.TryParse(layoutColumnTextBox.Text.Trim(), out column))
            {
                return ShowErrorMessage("LAYOUT_COLUMN_INVALID");
            }
            if (column <= 0)
            {
                return ShowErrorMessage("LAYOUT_COLUMN_INVALID");
            }

            // Both counts must lie between 1 and 10 inclusive.
            if (row > maxRowSupport || column > maxColumnSupport)
            {
                return ShowErrorMessage("LAYOUT_OUTOF_MAXSIZE_SUPPORT");
            }
            // Success hides the error label and returns true.
            return HideErrorMessage();
        }
        #endregion

        #region Show Validate Message
        /// <summary>
        /// The label and the grid both fill panel1, so showing one means hiding the other. The
        /// method always returns false, which lets GetLayoutSize return its result directly.
        /// </summary>
        private bool ShowErrorMessage(string errorMessage)
        {
            mainPanel.Visible = false;
            errorMessageLabel.Visible = true;
            errorMessageLabel.Text = errorMessage;
            errorMessageLabel.BackColor = StyleManager.CurrentStyle.DialogFooterColor;
            return false;
        }

        private bool HideErrorMessage()
        {
            if (mainPanel.Visible) return true;
            mainPanel.Visible = true;
            errorMessageLabel.Visible = false;
            return true;
        }
        #endregion

        #region MergeMenuItem
        /// <summary>
        /// Enables Merge only when at least two panels, but not all of them, are selected and
        /// together they cover every cell of the box spanned by their cells, spans included. As a side
        /// effect it picks the selected panel at the box's top-left corner as _startMergePanel,
        /// which the Merge handler relies on; Merge is reachable only through this check.
        /// </summary>
        private bool IsMergeValid()
        {
            // Merging every panel in the grid is refused, as is a selection of fewer than two.
            if (_activedControls.Count < 2 ||
                _activedControls.Count == mainPanel.Controls.Count)
                return false;
            var minRow = 100000;
            var minColumn = 100000;
            var maxRow = -1;
            var maxColumn = -1;

            foreach (var control in _activedControls)
            {
                var row = mainPanel.GetRow(control);
                if (row < minRow) minRow = row;
                // Inclusive maximum: a panel at row 1 with a row span of 2 gives maxRow 2.
                if (row + mainPanel.GetRowSpan(control) - 1 > maxRow) maxRow = row + mainPanel.GetRowSpan(control) - 1;

                var column = mainPanel.GetColumn(control);
                if (column < minColumn) minColumn = column;
                if (column + mainPanel.GetColumnSpan(control) - 1 > maxColumn) maxColumn = column + mainPanel.GetColumnSpan(control) - 1;
            }

            for (var r = minRow; r <= maxRow; r++)
            {
                for (var c = minColumn; c <= maxColumn; c++)
                {
                    if (!HasCellSelected(r, c)) return false;
                }
            }
            // Since every cell of the box is covered, the cell at (minRow, minColumn) lies inside
            // a selected panel. That panel's origin cannot be smaller than the minimums, so it
            // starts exactly there.
            _startMergePanel = null;

            foreach (var control in _activedControls)
            {
                var r = mainPanel.GetRow(control);
                var c = mainPanel.GetColumn(control);
                if (r == minRow && c == minColumn)
                {
                    _startMergePanel = control;
                    break;
                }
            }

            return _startMergePanel != null;
        }

        /// <summary>
        /// Kiểm tra một cell có đang được chọn hay không
        /// </summary>
        /// <param name="r"></param>
        /// <param name="c"></param>
        /// <returns></returns>
        private bool HasCellSelected(int r, int c)
        {
            // A cell counts as selected when it lies inside any selected panel's span rectangle.
            // For example, a panel at (0,1) with a column span of 2 covers (0,1) and (0,2).
            foreach (var control in _activedControls)
            {
                var row = mainPanel.GetRow(control);
                var column = mainPanel.GetColumn(control);
                if (r == row && c == column) return true;
                var rowSpan = mainPanel.GetRowSpan(control);
                var colSpan = mainPanel.GetColumnSpan(control);
                if (r >= row && r < row + rowSpan &&
                    c >= column && c < column + colSpan)
                    return true;
            }
            return false;
        }

        private bool IsUnMergeValid()
        {
            // Unmerge needs exactly one selected panel that spans more than one cell.
            if (_activedControls.Count != 1) return false;

            int colSpan = mainPanel.GetColumnSpan(_activedControls[0]);
            int rowSpan = mainPanel.GetRowSpan(_activedControls[0]);
            return colSpan > 1 || rowSpan > 1;
        }
        #endregion

        #region IDialogContentUserControl

        public string DialogTitle => StringResources.Find("ADD_LAYOUT");

        /// <summary>
        /// Starting size only; FormOpening resizes the dialog with UpdateSize.
        /// </summary>
        public int DialogWidth => 500;

        public int DialogHeight => 400;

        public IDialog Dialog
        {
            get => _dialog;
            set => _dialog = value;
        }

        public void ApplyButtonClicked()
        {

        }

        public void CancelClicked()
        {
            // A null model makes ShowCustomDialog return false.
            _customLayoutModel = null;
        }

        public void CloseClicked()
        {
            _customLayoutModel = null;
        }

        public void FormClosing()
        {
            // Stops the size boxes from re-rendering while the dialog is closed.
            _isLoaded = false;
        }

        public void FormOpening()
        {
            System.Windows.Forms.Screen currentScreen = Screen.FromControl(Global.mainForm.FormControl);
            // Sized to the screen showing the main form: 90% of the working width, capped at 1220,
            // and 85% of the height, capped at 610. For example, a 1920x1040 working area gives
            // 1728 and 884, which are capped to 1220 and 610.
            int desiredWidth = (int)(currentScreen.WorkingArea.Width * 0.9);
            int desiredHeight = (int)(currentScreen.WorkingArea.Height * 0.85);
            _dialog.UpdateSize(desiredWidth > 600 * 2 + 20 ? 600 * 2 + 20 : desiredWidth, desiredHeight > 610 ? 610 : desiredHeight);
            if (_isEditMode)
            {
                _dialog.UpdateTitle(StringResources.Find("EDIT_LAYOUT"), false);
            }
            // Set last, so that nothing earlier in opening re-renders the layout through the text
            // handlers.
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

        public bool SaveClicked()
        {
            // In parking mode an empty or all-blank lane name makes this return false.
            if (Global.IsParking && laneNameTextBox.Text.Trim().Length == 0)
            {
                return false;
            }
            return true;
        }
        #endregion

        #region Private field
        /// <summary>
        /// Created by the field initializer so the default constructor can Reset it; becomes null
        /// after cancel or close.
        /// </summary>
        private CustomLayoutModel _customLayoutModel = new CustomLayoutModel();

        /// <summary>
        /// the value that the loaded event has been registered
        /// </summary>
        private bool _isLoaded;
        /// <summary>
        /// True only when a constructor received an existing model.
        /// </summary>
        private bool _isEditMode;
        /// <summary>
        /// use to keep panel click when merge panel
        /// </summary>
        private Panel _startMergePanel;

        /// <summary>
        /// List Active Control
        /// </summary>
        private System.Collections.Generic.List<Panel> _activedControls = new System.Collections.Generic.List<Panel>();

        /// <summary>
        /// Items are added in InitializeContextMenu; index 0 is Merge and index 1 is Unmerge.
        /// </summary>
        private ContextMenuStrip _contextMenu = new ContextMenuStrip();
        /// <summary>
        /// Upper bounds enforced by GetLayoutSize.
        /// </summary>
        private const int maxRowSupport = 10;
        private const int maxColumnSupport = 10;

        /// <summary>
        /// Used by FormOpening for resizing and retitling, so it must be set before that runs.
        /// </summary>
        private ObdeNix.ALPR.UserControls.Interfaces.IDialog _dialog;
        #endregion


    }
}
