using ObdeNix.ALPR.UserControls.Styles;
using ObdeNix.Common.Internationalization;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace ObdeNix.ALPR.UserControls.Forms
{
    /// <summary>
    /// The list part of CustomCombobox and CustomAutoCompleteTextBox: a borderless window under
    /// the host control with one row per item of the IList data source. Single mode raises
    /// ItemClicked(true, item) and closes; multiple mode shows check boxes (and an "all" row when
    /// allText is set) and raises ItemClicked(ticked, item) for each change, with item null for the
    /// "all" row. An optional last row runs AddNewItemButtonClick.
    /// </summary>
    public class ComboboxDropDown : Form
    {
        private const int MaxVisibleRows = 10;
        private const int MinRowHeight = 22;

        private readonly IList _dataSource;
        private readonly bool _activateOnShow;
        private readonly int _rowHeight;
        private readonly Panel _itemPanel = new Panel();
        private readonly List<CheckBox> _itemCheckBoxes = new List<CheckBox>();
        private CheckBox _allCheckBox;
        private Label _selectedLabel;
        private bool _isUpdatingChecks = false;

        /// <summary>
        /// Raised with the ticked state (true or false) as sender and the item (null for "all").
        /// </summary>
        public event EventHandler<object> ItemClicked;

        public Action AddNewItemButtonClick { get; set; }

        public bool IsShowing { get; private set; }

        /// <summary>
        /// Multiple mode.
        /// </summary>
        public ComboboxDropDown(object dataSource, object selectedItems, Size size, Font font, Padding padding, string addNewItemText, string allText)
            : this(dataSource, size, font, true)
        {
            IList selected = selectedItems as IList;
            if (allText != null)
            {
                _allCheckBox = CreateCheckBox(allText, padding, selected != null && _dataSource.Count > 0 && selected.Count == _dataSource.Count);
                _allCheckBox.CheckedChanged += AllCheckBox_CheckedChanged;
                AddRow(_allCheckBox);
            }
            foreach (object item in _dataSource)
            {
                CheckBox checkBox = CreateCheckBox(item?.ToString(), padding, Contains(selected, item));
                checkBox.Tag = item;
                checkBox.CheckedChanged += ItemCheckBox_CheckedChanged;
                _itemCheckBoxes.Add(checkBox);
                AddRow(checkBox);
            }
            AddNewItemRow(addNewItemText, padding);
            UpdateFormSize(size.Width);
        }

        /// <summary>
        /// Single mode; activateOnShow false leaves the focus with the host (it closes the list
        /// itself), true lets the list take the focus and close when it loses it.
        /// </summary>
        public ComboboxDropDown(object dataSource, int selectedIndex, Size size, Font font, Padding padding, string addNewItemText, bool activateOnShow)
            : this(dataSource, size, font, activateOnShow)
        {
            int index = 0;
            foreach (object item in _dataSource)
            {
                Label label = CreateLabel(item?.ToString(), padding);
                label.Tag = item;
                if (index == selectedIndex)
                {
                    _selectedLabel = label;
                    label.BackColor = StyleManager.CurrentStyle.SelectionDataGridViewRowBackGround;
                }
                label.Click += ItemLabel_Click;
                AddRow(label);
                index++;
            }
            AddNewItemRow(addNewItemText, padding);
            UpdateFormSize(size.Width);
        }

        private ComboboxDropDown(object dataSource, Size size, Font font, bool activateOnShow)
        {
            _dataSource = dataSource as IList ?? new ArrayList();
            _activateOnShow = activateOnShow;
            _rowHeight = Math.Max(MinRowHeight, size.Height);

            IStyle style = StyleManager.CurrentStyle;
            FormBorderStyle = FormBorderStyle.None;
            StartPosition = FormStartPosition.Manual;
            ShowInTaskbar = false;
            TopMost = true;
            Font = font;
            BackColor = style.ControlBackColor;
            ForeColor = style.ControlForeColor;
            Padding = new Padding(1);

            _itemPanel.Dock = DockStyle.Fill;
            _itemPanel.AutoScroll = true;
            Controls.Add(_itemPanel);
        }

        protected override bool ShowWithoutActivation
        {
            get { return !_activateOnShow; }
        }

        private static bool Contains(IList list, object item)
        {
            if (list == null)
            {
                return false;
            }
            foreach (object selected in list)
            {
                if (selected != null && selected.Equals(item))
                {
                    return true;
                }
            }
            return false;
        }

        private CheckBox CreateCheckBox(string text, Padding padding, bool isChecked)
        {
            CheckBox checkBox = new CheckBox();
            checkBox.Text = text;
            checkBox.Checked = isChecked;
            checkBox.AutoSize = false;
            checkBox.Padding = new Padding(padding.Left, 0, padding.Right, 0);
            checkBox.FlatStyle = FlatStyle.Flat;
            return checkBox;
        }

        private Label CreateLabel(string text, Padding padding)
        {
            Label label = new Label();
            label.Text = text;
            label.AutoSize = false;
            label.AutoEllipsis = true;
            label.TextAlign = ContentAlignment.MiddleLeft;
            label.Padding = new Padding(padding.Left, 0, padding.Right, 0);
            Color normalColor = BackColor;
            Color hoverColor = StyleManager.CurrentStyle.SelectionDataGridViewRowBackGround;
            label.MouseEnter += (s, e) => label.BackColor = hoverColor;
            label.MouseLeave += (s, e) => label.BackColor = label == _selectedLabel ? hoverColor : normalColor;
            return label;
        }

        /// <summary>
        /// Marks the "add new" row so that it is not taken for an item.
        /// </summary>
        private static readonly object AddNewItemTag = new object();

        private void AddNewItemRow(string addNewItemText, Padding padding)
        {
            if (string.IsNullOrEmpty(addNewItemText))
            {
                return;
            }
            Label label = CreateLabel("+ " + StringResources.Find(addNewItemText), padding);
            label.Tag = AddNewItemTag;
            label.Click += (s, e) =>
            {
                Close();
                AddNewItemButtonClick?.Invoke();
            };
            AddRow(label);
        }

        private void AddRow(Control row)
        {
            row.Dock = DockStyle.Top;
            row.Height = _rowHeight;
            row.ForeColor = ForeColor;
            // Dock Top puts the last added control at the top, so rows go in front of the others
            // in reverse: each new row is sent to the back and ends up below the earlier ones.
            _itemPanel.Controls.Add(row);
            row.SendToBack();
        }

        private void UpdateFormSize(int width)
        {
            int rowCount = _itemPanel.Controls.Count;
            int visibleRows = Math.Max(1, Math.Min(MaxVisibleRows, rowCount));
            Size = new Size(width, visibleRows * _rowHeight + Padding.Vertical);
        }

        /// <summary>
        /// Opens the list under the host whose top left corner is at screenPos; when the screen
        /// has no room below, it opens above.
        /// </summary>
        public void Show(Point screenPos)
        {
            Rectangle area = Screen.FromPoint(screenPos).WorkingArea;
            int y = screenPos.Y + _rowHeight;
            if (y + Height > area.Bottom && screenPos.Y - Height >= area.Top)
            {
                y = screenPos.Y - Height;
            }
            int x = Math.Max(area.Left, Math.Min(screenPos.X, area.Right - Width));
            Location = new Point(x, y);
            IsShowing = true;
            Show();
        }

        private void ItemLabel_Click(object sender, EventArgs e)
        {
            object item = ((Control)sender).Tag;
            ItemClicked?.Invoke(true, item);
            Close();
        }

        private void ItemCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            if (_isUpdatingChecks)
            {
                return;
            }
            CheckBox checkBox = (CheckBox)sender;
            ItemClicked?.Invoke(checkBox.Checked, checkBox.Tag);
            if (_allCheckBox != null)
            {
                _isUpdatingChecks = true;
                _allCheckBox.Checked = _itemCheckBoxes.TrueForAll(x => x.Checked);
                _isUpdatingChecks = false;
            }
        }

        private void AllCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            if (_isUpdatingChecks)
            {
                return;
            }
            _isUpdatingChecks = true;
            foreach (CheckBox checkBox in _itemCheckBoxes)
            {
                checkBox.Checked = _allCheckBox.Checked;
            }
            _isUpdatingChecks = false;
            ItemClicked?.Invoke(_allCheckBox.Checked, null);
        }

        protected override void OnDeactivate(EventArgs e)
        {
            base.OnDeactivate(e);
            if (_activateOnShow && IsShowing)
            {
                Close();
            }
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            IsShowing = false;
            base.OnFormClosed(e);
        }
    }
}
