/*
 * Turns a CustomTextBox into a search-as-you-type field: each key press restarts a timer, and when
 * it elapses the current text is passed to the OnSearchData callback in a separate task. The
 * results become _dataSource and are shown in a ComboboxDropDown placed at the text box. A click
 * on an item sets the selected index, writes the item's text into the box and raises
 * SelectedIndexChanged. _searchVersion ties each search to the key that started it, so only the
 * latest search's results are applied. On the timer and search paths, changes to controls and to
 * _dataSource go through Invoke.
 */
using ObdeNix.ALPR.UserControls.Base;
using ObdeNix.ALPR.UserControls.Forms;
using ObdeNix.ALPR.UserControls.Models;
using ObdeNix.ALPR.UserControls.Styles;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace ObdeNix.ALPR.UserControls.CustomControls.FormControls
{
    public class CustomAutoCompleteTextBox : CustomTextBox
    {
        private ComboboxDropDown _comboboxDropDown;
        private bool _dropDown = false;
        /// <summary>
        /// Set while an item click is handled, so the focus change that follows does not reopen the
        /// drop-down in GotFocus.
        /// </summary>
        private bool _isNotShowDropDown = false;
        private int _oddSelectedIndex = -1;
        private int _selectedIndex = -1;
        private object _dataSource;
        private MyTimer _timer;
        /// <summary>
        /// Bumped by every search start and by an empty key; a finished search whose captured value
        /// no longer matches is dropped.
        /// </summary>
        private int _searchVersion = 0;
        /// <summary>
        /// Setting the index only updates the displayed text; it does not raise
        /// SelectedIndexChanged.
        /// </summary>
        public int SelectedIndex { get { return _selectedIndex; } set {
                _selectedIndex = value;
                DisplayText();
            }
        }
        public object SelectedItem { get { return GetSelectedItem(); } }
        public Func<string, List<ComboboxItem<object>>> OnSearchData;

        public Button FocusControl;
        public CustomSearchIcon LoadingIcon;
        public event EventHandler SelectedIndexChanged;

        /// <summary>
        /// When true, a selection shows the item's Value instead of its ToString.
        /// </summary>
        public bool DisplayValue = false;

        public CustomAutoCompleteTextBox()
        {
            this.GotFocus += CustomAutoCompleteTextBox_GotFocus;
            this.LostFocus += CustomAutoCompleteTextBox_LostFocus;
            this.KeyDown += CustomAutoCompleteTextBox_KeyDown;
            _timer = new MyTimer(500);
            _timer.RunOnUI = false;
            _timer.Elapsed += _timer_Elapsed;
        }

        /// <summary>
        /// Detaches the focus, key and timer handlers, so the box then acts as a plain
        /// CustomTextBox; nothing here re-attaches them.
        /// </summary>
        public void DisableAutoComplete()
        {
            this.GotFocus -= CustomAutoCompleteTextBox_GotFocus;
            this.LostFocus -= CustomAutoCompleteTextBox_LostFocus;
            this.KeyDown -= CustomAutoCompleteTextBox_KeyDown;
            _timer.Elapsed -= _timer_Elapsed;
        }

        private void CustomAutoCompleteTextBox_KeyDown(object sender, KeyEventArgs e)
        {
            // Stop then Start restarts the wait on every key, so a search runs only after typing
            // pauses; typing a, b, c quickly gives one search for the final text.
            _timer.Stop();
            _timer.Start();
            if (LoadingIcon != null)
            {
                LoadingIcon.IsLoading = true;
            }
        }

        private void CustomAutoCompleteTextBox_LostFocus(object sender, EventArgs e)
        {
            // Focus is checked again inside the delayed action, so the list is closed only if the
            // box has not taken focus back by then.
            Global.AsyncThread(this, () => {
                if (!this.Focused)
                {
                    HideDropDown();
                }
            }, 100);
        }

        private void _timer_Elapsed(object sender, EventArgs e)
        {
            _timer.Stop();
            // The text is read before any Invoke; the old list is cleared and the drop-down hidden
            // before every new search, even one for the same text.
            string key = GetText();
            try
            {
                this.Invoke(new Action(() =>
                 {
                     _dataSource = new List<ComboboxItem<object>>();
                     HideDropDown();
                 }
                ));
                if (string.IsNullOrWhiteSpace(key))
                {
                    // A search still running for an earlier key is outdated now.
                    System.Threading.Interlocked.Increment(ref _searchVersion);
                    this.Invoke(new Action(() =>
                    {
                        if (LoadingIcon != null)
                        {
                            LoadingIcon.IsLoading = false;
                        }
                    }));
                    return;
                }
                // Fire and forget: the async void method returns at its first await and catches
                // errors from the search itself.
                SearchDataAsync(key.Trim());
            }catch
            {

            }
        }

        private async void SearchDataAsync(string key)
        {
            // Searches for "ab" and "abc" get versions 1 and 2; if "ab" finishes last, 1 no longer
            // matches and its results are ignored.
            int version = System.Threading.Interlocked.Increment(ref _searchVersion);
            try
            {
                List<ComboboxItem<object>> searchResults;
                try
                {
                    searchResults = await SearchData(key);
                }
                catch
                {
                    // A failed search counts as no results: _dataSource becomes null, no list is
                    // shown, and the loading icon is still switched off.
                    searchResults = null;
                }
                this.Invoke(new Action(() => {
                    if (version != _searchVersion)
                    {
                        return;
                    }
                    _dataSource = searchResults;
                    _selectedIndex = -1;
                    // The list opens only if there are results and the box still has focus;
                    // results that arrive after focus has left are kept and shown on the next
                    // GotFocus.
                    if (_dataSource != null && (_dataSource as IList).Count>0 && this.Focused)
                    {
                        ShowDropDown();
                    }
                    if (LoadingIcon != null)
                    {
                        LoadingIcon.IsLoading = false;
                    }
                }));
            }
            catch
            {
            }
        }

        private Task<List<ComboboxItem<object>>> SearchData(string key)
        {
            // OnSearchData runs in a task started here, so the callback must not touch controls;
            // with no callback, the result is an empty list.
            return Task.Factory.StartNew(() => {
                if (OnSearchData == null)
                {
                    return new List<ComboboxItem<object>>();
                }
                return OnSearchData(key);
                    
            });
        }

        private void CustomAutoCompleteTextBox_GotFocus(object sender, EventArgs e)
        {
            // Reopens the last search's list on focus unless an item click has just set
            // _isNotShowDropDown; focus is set again after the drop-down form is shown so that
            // keys keep reaching the box.
            if (_dataSource != null && (_dataSource as IList).Count > 0 && !_isNotShowDropDown)
            {
                try
                {
                    this.BeginInvoke(new Action(() =>
                    {
                        ShowDropDown();
                        this.Focus();
                    }));
                }catch
                {
                }
            }
        }

        private void ShowDropDown()
        {
            if (_dataSource == null)
            {
                return;
            }
            // An open drop-down is reused; otherwise a new one is built from the current data and
            // selection, with its top-left corner at the box's screen origin.
            if (_comboboxDropDown == null || !_comboboxDropDown.IsShowing)
            {
                _comboboxDropDown = new ComboboxDropDown(_dataSource, _selectedIndex, this.Size, this.Font, this.Padding, null, false);
                _comboboxDropDown.BackColor = this.BackColor;
                _comboboxDropDown.ForeColor = this.ForeColor;
                _comboboxDropDown.Font = this.Font;
                _comboboxDropDown.ItemClicked += _comboboxDropDown_ItemClicked;
                _comboboxDropDown.FormClosed += _comboboxDropDown_FormClosed;

                Point p = this.PointToScreen(Point.Empty);
                _comboboxDropDown.Show(p);
                _dropDown = true;
            }
        }

        private void HideDropDown()
        {
            if(_comboboxDropDown != null && _comboboxDropDown.IsShowing)
            {
                _comboboxDropDown.TopMost = false;
                _comboboxDropDown.Close();
                // The closed form is disposed, so the next ShowDropDown always builds a new one.
                _comboboxDropDown.Dispose();
                _dropDown = false;
            }
        }

        public void Close()
        {
            HideDropDown();
        }

        private void _comboboxDropDown_FormClosed(object sender, FormClosedEventArgs e)
        {
            _dropDown = false;
        }



        /// <summary>
        /// Matches the clicked item by reference against _dataSource to find its index;
        /// SelectedIndexChanged is raised for any non-null item, even one not found in the list.
        /// </summary>
        private void _comboboxDropDown_ItemClicked(object sender, object e)
        {
            if (e != null)
            {
                var l = _dataSource as IList;
                
                int j = 0;
                foreach (var i in l)
                {
                    if (i == e)
                    {
                        _selectedIndex = j;
                        DisplayText();
                        _isNotShowDropDown = true;
                        // The suppress flag stays set until the delayed action runs; that action
                        // clears it and moves focus to FocusControl if one is set.
                        Global.AsyncThread(this, () =>
                        {
                            _isNotShowDropDown = false;
                            if (FocusControl != null)
                            {
                                FocusControl.Focus();
                            }
                            
                        }, 200);
                        HideDropDown();
                        break;
                    }
                    
                    j++;
                }
                var handler = SelectedIndexChanged;
                if (handler != null)
                {
                    handler(this, EventArgs.Empty);
                }
            }
        }

        private void DisplayText()
        {
            try
            {
                if (SelectedIndex != -1)
                {
                    var l = _dataSource as IList;
                    // An index past the end of the list is reset to -1 and the text is left
                    // unchanged; exceptions, such as a failed cast when DisplayValue is set, are
                    // swallowed.
                    if(_selectedIndex >= l.Count)
                    {
                        _selectedIndex = -1;
                        return;
                    }
                    if (DisplayValue)
                    {
                        this.Text = ((ComboboxItem<object>)l[_selectedIndex]).Value.ToString();
                    }
                    else
                    {
                        this.Text = l[_selectedIndex].ToString();
                    }
                }
            }catch
            {

            }
            
        }

        /// <summary>
        /// Returns null when nothing is selected, when there is no list, or when the index is
        /// beyond the list.
        /// </summary>
        private object GetSelectedItem()
        {
            if (_selectedIndex == -1)
            {
                return null;
            }
            var l = _dataSource as IList;
            if (l == null || SelectedIndex >= l.Count)
            {
                return null;
            }
            return l[SelectedIndex];
        }

    }
}
