/*
 * A custom-painted drop-down selector that works in one of two modes: it picks one item by index,
 * or, when IsMultiple is set, it keeps a list of picked items. A left click opens a
 * ComboboxDropDown popup built from DataSource and the current selection, and the popup reports
 * each pick through ItemClicked. Each pick updates _selectedIndex or the selected list, then
 * DisplayText rebuilds the caption. In single mode DisplayText raises SelectedIndexChanged, while
 * in multi mode the click handler calls SelectedItemsChanged. OnPaint draws the background, the
 * caption or NoneText, an arrow icon and the border, and GetValues unwraps ComboboxItem<T> values
 * from the selection.
 */
using ObdeNix.ALPR.UserControls.Models;
using ObdeNix.ALPR.UserControls.Styles;
using ObdeNix.ALPR.UserControls.Forms;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ObdeNix.Common.Internationalization;

namespace ObdeNix.ALPR.UserControls.CustomControls.FormControls
{
    public class CustomCombobox : Control
    {
        private string _text = string.Empty;
        /// <summary>
        /// -1 means nothing is selected; any other value is read as an index into DataSource
        /// treated as an IList.
        /// </summary>
        private int _selectedIndex = -1;
        private string _noneText = string.Empty;
        private object _dataSource;
        /// <summary>
        /// While null there is no "all" caption. When set, DisplayText shows it once every item is
        /// selected, and GetValues treats that caption as meaning all items.
        /// </summary>
        private string _allText = null;
        private bool _isCenterText = false;
        private string _addNewItemText = null;
        /// <summary>
        /// These are plain delegate fields, not events. They are invoked only in multi mode, after
        /// a pick changes the list or after select all or select none.
        /// </summary>
        public Action SelectedItemsChanged;
        public Action AddNewItemClick;
        /// <summary>
        /// Used only when IsMultiple is true and expected to hold an IList; it stays null until
        /// something is assigned.
        /// </summary>
        private object _selectedItems;
        private bool _isError = false;


        /// <summary>
        /// Holds the index last reported through SelectedIndexChanged, so DisplayText raises the
        /// event only when the index has really moved.
        /// </summary>
        private int _oddSelectedIndex = -1;
        /// <summary>
        /// True while the popup is shown; OnPaint uses it to choose the arrow icon.
        /// </summary>
        private bool _dropDown = false;
        private const int PaddingLeft = 2;
        protected override bool ShowFocusCues => false;

        /// <summary>
        /// Because it is declared without override, it hides Control.Text, so code that reads the
        /// control through a Control reference gets the base property and not _text.
        /// </summary>
        public string Text
        {
            get
            {
                return _text;
            }
            set
            {
                SetText(value);
            }
        }
        public bool IsTransparent { get; set; }
        public object DataSource
        {
            get
            {
                return _dataSource;
            }
            set
            {
                SetDataSource(value);
            }
        }

        public int SelectedIndex
        {
            get
            {
                return _selectedIndex;
            }
            set
            {
                // The value is not checked here. DisplayText resets an out-of-range index to -1
                // and raises SelectedIndexChanged if the index differs from the last one reported.
                _selectedIndex = value;
                DisplayText();
            }
        }

        public object SelectedItem
        {
            get
            {
                return GetSelectedItem();
            }
        }

        public event EventHandler SelectedIndexChanged;
        public string NoneText
        {
            get
            {
                return _noneText;
            }
            set
            {
                _noneText = value;
                Invalidate();
            }
        }

        public string AllText
        {
            get { return _allText; }
            set
            {
                // No repaint happens here; the new caption shows up on the next DisplayText call.
                _allText = value;
            }
        }

        public bool IsCenterText
        {
            get { return _isCenterText; }
            set
            {
                _isCenterText = value;
                Invalidate();
            }
        }

        public string AddNewItemText
        {
            get => _addNewItemText;
            set => _addNewItemText = value;
        }

        /// <summary>
        /// Chooses which of the two selection paths every other member follows, so it should be set
        /// before a selection is assigned.
        /// </summary>
        public bool IsMultiple { get; set; }

        public object SelectedItems
        {
            get
            {
                return GetSelectedItems();
            }
            set
            {
                SetSelectedItems(value);
            }
        }

        public bool IsError
        {
            get
            {
                return _isError;
            }
            set
            {
                // Besides this setter, SetSelectedItems with a non-empty list and every popup
                // click also clear the flag, without calling Invalidate themselves.
                if (_isError != value)
                {
                    _isError = value;
                    Invalidate();
                }
            }
        }

        private ComboboxDropDown _comboboxDropDown;
        /// <summary>
        /// Shared by both centered DrawString calls in OnPaint. It only sets vertical centering, so
        /// horizontal alignment stays at the default near side.
        /// </summary>
        StringFormat sf = new StringFormat();
        public CustomCombobox()
        {
            SetStyle(ControlStyles.UserPaint, true);
            BackColor = StyleManager.CurrentStyle.ControlBackColor;
            ForeColor = StyleManager.CurrentStyle.ControlForeColor;
            Height = 25;
            Width = 100;
            sf.LineAlignment = StringAlignment.Center; // put the vertical aligned to center
            Padding = new Padding(3, 0, 3, 0);

            this.MouseClick += CustomCombobox_MouseClick;
        }

        /// <summary>
        /// Only the left button opens or closes the popup; other buttons are ignored.
        /// </summary>
        private void CustomCombobox_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                ShowOrHideDropDown();
            }
        }

        private object GetSelectedItem()
        {
            if (_selectedIndex == -1)
            {
                return null;
            }
            // DataSource is read as an IList. An index past the end gives null instead of
            // throwing; for example, index 5 with three items returns null.
            var list = DataSource as IList;
            if (SelectedIndex >= list.Count)
            {
                return null;
            }
            return list[SelectedIndex];
        }

        private object GetSelectedItems()
        {
            if (!IsMultiple)
            {
                // In single mode SelectedItems returns the single selected item, not a list.
                return GetSelectedItem();
            }
            return _selectedItems;
        }

        private void SetSelectedItems(object value)
        {
            if (value == null)
            {
                // Null is ignored and the previous selection is kept, so null cannot be used to
                // clear the selection.
                return;
            }
            var list = value as IList;
            if (list == null)
            {
                throw new Exception("SelectedItems phải là IList");
            }
            // When the caller passes DataSource itself, its items are copied into a new ArrayList.
            // This keeps later Add, Remove and Clear on the selection from changing DataSource.
            if (value == _dataSource)
            {
                var newList = new ArrayList();
                var oldList = value as IList;
                foreach (var item in oldList)
                {
                    newList.Add(item);
                }
                _selectedItems = newList;
            }
            else
            {
                _selectedItems = value;
            }

            // A non-empty selection clears the error flag; the repaint comes from DisplayText,
            // which invalidates in multi mode once DataSource is set.
            if (list.Count > 0)
            {
                _isError = false;
            }

            DisplayText();
        }

        private void ShowOrHideDropDown()
        {
            // Without a data source there is nothing to list, so the click does nothing.
            if (_dataSource == null)
            {
                return;
            }
            Focus();

            // A new popup is built each time it is opened, so it reflects the current selection.
            // Multi mode passes the selected list and AllText, while single mode passes the index.
            if (_comboboxDropDown == null || _comboboxDropDown.IsShowing == false)
            {
                if (IsMultiple)
                {
                    _comboboxDropDown = new ComboboxDropDown(_dataSource, _selectedItems, Size, Font, Padding, AddNewItemText, AllText);
                }
                else
                {
                    _comboboxDropDown = new ComboboxDropDown(_dataSource, _selectedIndex, Size, Font, Padding, AddNewItemText, true);
                }
                _comboboxDropDown.BackColor = BackColor;
                _comboboxDropDown.ForeColor = ForeColor;
                _comboboxDropDown.Font = Font;
                _comboboxDropDown.ItemClicked += _comboboxDropDown_ItemClicked;
                _comboboxDropDown.FormClosed += _comboboxDropDown_FormClosed;
                // The delegate is copied at creation, so changing AddNewItemClick while the popup
                // is open does not reach it.
                _comboboxDropDown.AddNewItemButtonClick = AddNewItemClick;
            }

            // A click while the popup is shown closes and disposes it; the next click builds a
            // fresh one.
            if (_comboboxDropDown.IsShowing)
            {
                _comboboxDropDown.TopMost = false;
                _comboboxDropDown.Close();
                _comboboxDropDown.Dispose();
                _dropDown = false;
            }
            else
            {
                // The popup is placed at the screen position of this control's top-left corner.
                Point pos = PointToScreen(Point.Empty);
                _comboboxDropDown.Show(pos);
                _dropDown = true;
            }
            Invalidate();
        }

        private void _comboboxDropDown_FormClosed(object sender, FormClosedEventArgs e)
        {
            // The popup can close without a click on this control, and this keeps _dropDown and
            // the arrow icon in step.
            _dropDown = false;
            Invalidate();
        }

        private void _comboboxDropDown_ItemClicked(object sender, object e)
        {
            // Any pick clears the error flag.
            _isError = false;
            // A non-null e is a clicked item. A null e with a non-null sender means select all or
            // select none.
            if (e != null)
            {
                if (IsMultiple && SelectedItems == null)
                {
                    // Assigning through the setter stores the new ArrayList and runs DisplayText.
                    SelectedItems = new ArrayList();
                }

                bool isChanged = false;
                IList selectedItems = SelectedItems as IList;
                IList myList = DataSource as IList;
                int selectedIndex = 0;
                foreach (var item in myList)
                {
                    // The clicked item is matched to DataSource by reference, while membership in
                    // the selection is tested with Equals.
                    if (item == e)
                    {
                        if (IsMultiple)
                        {
                            // The sender is compared by its string form: the "True" form adds the
                            // item and the "False" form removes it. Any other value changes
                            // nothing, but the index is still updated.
                            if (sender.ToString() == true.ToString())
                            {
                                var isExists = false;
                                foreach (var item1 in selectedItems)
                                {
                                    if (item1.Equals(item))
                                    {
                                        isExists = true;
                                        break;
                                    }
                                }
                                // The item is only added if it is not already there, so the list
                                // never holds duplicates.
                                if (isExists == false)
                                {
                                    selectedItems.Add(item);
                                    isChanged = true;
                                }
                            }
                            else if (sender.ToString() == false.ToString())
                            {
                                object itemDelete = null;
                                foreach (var item1 in selectedItems)
                                {
                                    if (item1.Equals(item))
                                    {
                                        itemDelete = item1;
                                        break;
                                    }
                                }

                                if (itemDelete != null)
                                {
                                    selectedItems.Remove(itemDelete);
                                    isChanged = true;
                                }
                            }
                        }
                        // The clicked item's position is recorded in both modes. In single mode
                        // DisplayText then sets the caption and may raise SelectedIndexChanged.
                        _selectedIndex = selectedIndex;
                        DisplayText();
                        break;
                    }
                    selectedIndex++;
                }
                // In multi mode the callback fires only when an item was really added or removed.
                if (IsMultiple & isChanged && SelectedItemsChanged != null)
                {
                    SelectedItemsChanged();
                }
            }
            else
            {
                // Nếu có tùy chọn -- chọn tất cả -- hoặc bỏ chọn tất cả
                if (IsMultiple && sender != null)
                {
                    if (SelectedItems == null)
                    {
                        SelectedItems = new ArrayList();
                    }
                    if (sender.ToString() == true.ToString())
                    {
                        // chọn tất cả
                        var selectedItems = SelectedItems as IList;
                        // The list is cleared and then refilled with every DataSource item in
                        // order, so the selection order matches DataSource.
                        selectedItems.Clear();
                        var myList = DataSource as IList;
                        foreach (var item in myList)
                        {
                            selectedItems.Add(item);
                        }
                        DisplayText();
                        if (SelectedItemsChanged != null)
                        {
                            SelectedItemsChanged();
                        }
                    }
                    else if (sender.ToString() == false.ToString())
                    {
                        // bỏ chọn tất cả
                        var selectedItems = SelectedItems as IList;
                        selectedItems.Clear();
                        DisplayText();
                        if (SelectedItemsChanged != null)
                        {
                            SelectedItemsChanged();
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Cài đặt tên hiển thị
        /// </summary>
        private void DisplayText()
        {
            try
            {
                // The multi-mode caption follows three rules. An empty selection shows NoneText,
                // or "NONE" when NoneText is empty. A full selection shows AllText when it is set.
                // Otherwise the items are joined, so A and B picked from A, B, C gives "A, B".
                if (IsMultiple)
                {
                    if (SelectedItems != null && DataSource != null)
                    {
                        var selectedItems = SelectedItems as IList;
                        var allItem = DataSource as IList;
                        if (selectedItems.Count == 0)
                        {
                            if (NoneText != string.Empty)
                            {
                                Text = NoneText;
                            }
                            else
                            {
                                Text = "NONE";
                            }
                        }
                        else if (AllText != null && selectedItems.Count == allItem.Count)
                        {
                            Text = AllText;
                        }
                        else
                        {
                            Text = "";
                            foreach (var item in selectedItems)
                            {
                                Text += $"{item.ToString()}, ";
                            }
                            if(Text != "")
                            {
                                // Removes the trailing ", " left after the last item.
                                Text = Text.Substring(0, Text.Length - 2);
                            }
                        }
                        Invalidate();
                    }
                }
                else
                {
                    if (SelectedIndex != -1)
                    {
                        var myList = DataSource as IList;
                        // An index past the end is reset to -1 and the method returns early. The
                        // finally block below still runs, so the caption is cleared and the change
                        // is reported.
                        if (_selectedIndex >= myList.Count)
                        {
                            _selectedIndex = -1;
                            return;
                        }
                        Text = myList[_selectedIndex].ToString();
                    }
                }
            }
            catch
            {
            }
            finally
            {
                // This runs after an early return or a swallowed exception too. For example, if
                // index 2 is reset to -1 on a two-item list after 1 was last reported,
                // SelectedIndexChanged fires and the caption becomes empty.
                if (IsMultiple == false)
                {
                    if (_oddSelectedIndex != _selectedIndex)
                    {
                        _oddSelectedIndex = _selectedIndex;
                        OnSelectedIndexChanged();
                    }
                }
                if (IsMultiple == false)
                {
                    if (_selectedIndex == -1)
                    {
                        // An empty caption makes OnPaint draw NoneText instead.
                        Text = "";
                    }
                    Invalidate();
                }
            }
        }

        private void OnSelectedIndexChanged()
        {
            // The handler is copied to a local before the null check and is invoked through that
            // copy.
            var hander = this.SelectedIndexChanged;
            if (hander != null)
            {
                hander(this, EventArgs.Empty);
            }
        }

        private void SetText(string value)
        {
            // Assigning the same text does not cause a repaint.
            if (value == _text)
            {
                return;
            }
            _text = value;
            Invalidate();
        }

        private void SetDataSource(object value)
        {
            // The selection is not reset here. An open popup is closed and dropped because it was
            // built from the previous source.
            _dataSource = value;
            if (_comboboxDropDown != null && _comboboxDropDown.IsShowing)
            {
                _comboboxDropDown.Close();
                _comboboxDropDown = null;
                _dropDown = false;
                Invalidate();
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            // The rectangle is one pixel smaller than the control so the border drawn with it
            // stays inside the client area.
            Rectangle r = new Rectangle(0, 0, this.Width - 1, this.Height - 1);
            using (SolidBrush backColorBrush = new SolidBrush(BackColor))
            {
                e.Graphics.FillRectangle(backColorBrush, r);
            }
            // Vẽ tên
            if (string.IsNullOrEmpty(Text))
            {
                // A disabled control draws its text in gray.
                using (SolidBrush foreBrush = new SolidBrush(Enabled ? ForeColor : Color.Gray))
                {
                    if (IsCenterText)
                    {
                        // The layout rectangle stops 20 pixels short of the right edge, which
                        // leaves room for the arrow icon.
                        e.Graphics.DrawString(NoneText, Font, foreBrush, new RectangleF(2, 3, Width - 20, Height - 5), sf);
                    }
                    else
                    {
                        e.Graphics.DrawString(NoneText, Font, foreBrush, PaddingLeft, 3);
                    }

                }
            }
            else
            {
                using (SolidBrush foreBrush = new SolidBrush(Enabled ? ForeColor : Color.Gray))
                {
                    if (IsCenterText)
                    {
                        e.Graphics.DrawString(Text, Font, foreBrush, new RectangleF(PaddingLeft, 3, Width - 20, Height - 5), sf);
                    }
                    else
                    {
                        e.Graphics.DrawString(Text, Font, foreBrush, PaddingLeft, 3);
                    }
                }
            }

            //Vẽ nền icon
            using (SolidBrush backIconBrush = new SolidBrush(BackColor))
            {
                // The right 20-pixel strip is repainted with the back color so that long text does
                // not run under the icon.
                e.Graphics.FillRectangle(backIconBrush, r.Width - 20, 0, 20, r.Height);
            }
            // Vẽ icon

            if (_dropDown && Enabled)
            {
                // The icon is right-aligned inside Padding.Right and centered vertically. For
                // example, with Width 100, right padding 3 and a 10-pixel-wide icon, it is drawn
                // at x = 87.
                e.Graphics.DrawImage(StyleManager.CurrentStyle.ComboboxDropDownDownIcon, Width - (Padding.Right) - StyleManager.CurrentStyle.ComboboxDropDownUpIcon.Width, Height / 2 - StyleManager.CurrentStyle.ComboboxDropDownDownIcon.Height / 2);
            }
            else
            {
                e.Graphics.DrawImage(Enabled ? StyleManager.CurrentStyle.ComboboxDropDownUpIcon : StyleManager.CurrentStyle.ComboboxDropDownDisabledIcon, Width - (Padding.Right) - StyleManager.CurrentStyle.ComboboxDropDownUpIcon.Width, Height / 2 - StyleManager.CurrentStyle.ComboboxDropDownUpIcon.Height / 2);
            }

            if (!IsTransparent)
            {
                // The border is skipped when IsTransparent is set, and it uses the error style
                // while IsError is true.
                e.Graphics.DrawRectangle(_isError ? StyleManager.CurrentStyle.ControlErrorBorderColor : StyleManager.CurrentStyle.ControlBorderColor, r);
            }
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            // Text and icon positions depend on Width and Height, so the control repaints after a
            // resize.
            Invalidate();
        }

        protected override void OnForeColorChanged(EventArgs e)
        {
            base.OnForeColorChanged(e);
            Invalidate();
        }

        /// <summary>
        /// Unwraps ComboboxItem&lt;T&gt;.Value from the selection. Items of any other type make the
        /// foreach casts throw InvalidCastException.
        /// </summary>
        public List<T> GetValues<T>(bool isGetAllItem = false)
        {
            List<T> values = new List<T>();
            if (IsMultiple)
            {
                if (_selectedItems == null)
                {
                    // Multi mode returns null when no selection list has been assigned yet.
                    return null;
                }
                // "All" is detected by the caption matching AllText. Then the result is null
                // unless isGetAllItem is set, in which case every DataSource value is returned.
                if (_allText != null && Text == _allText)
                {
                    if (isGetAllItem)
                    {
                        foreach (ComboboxItem<T> item1 in DataSource as IList)
                        {
                            values.Add(item1.Value);
                        }
                        return values;
                    }
                    else
                    {
                        return null;
                    }
                }
                else
                {
                    foreach (ComboboxItem<T> item in _selectedItems as IList)
                    {
                        values.Add(item.Value);
                    }
                }
                return values;
            }
            else
            {
                // Single mode returns null when nothing is selected, and otherwise a one-element
                // list.
                if (GetSelectedItem() == null)
                {
                    return null;
                }
                values.Add((GetSelectedItem() as ComboboxItem<T>).Value);
                return values;
            }
        }
    }
}
