/*
 * A pager that keeps a total item count, a page size chosen from a combobox list, and a zero-based
 * current page. It shows them as "page / pages" plus a localized item range. Each setter and UI
 * action goes through an Update method that ignores invalid or unchanged values, then calls
 * CalculatePage. CalculatePage recomputes the page count, pulls the current page back to the last
 * page when needed, and refreshes the labels and the page box. User actions raise PageChanged when
 * they change something; setting a property raises it only through that pull-back. A page size of
 * -1 means all items on one page.
 */
using ObdeNix.ALPR.UserControls.Base;
using ObdeNix.ALPR.UserControls.Forms;
using ObdeNix.ALPR.UserControls.Models;
using ObdeNix.ALPR.UserControls.Styles;
using ObdeNix.Common.Internationalization;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace ObdeNix.ALPR.UserControls.CustomControls.FormControls
{
    public partial class CustomPagination : UserControl
    {
        #region Property
        /// <summary>
        /// Set through UpdateTotalItem, which ignores negative and unchanged values.
        /// </summary>
        private int _totalItem;
        public int TotalItem
        {
            get
            {
                return this._totalItem;
            }
            set
            {
                this.UpdateTotalItem(value);
            }
        }

        /// <summary>
        /// The setter accepts only sizes present in the combobox list and returns to the first
        /// page.
        /// </summary>
        private int _itemOnPage = 20;
        public int ItemOnPage
        {
            get
            {
                return this._itemOnPage;
            }
            set
            {
                this.UpdateItemOnPage(value);
            }
        }

        /// <summary>
        /// The setter only accepts a new value in [0, TotalPage), so it has no effect while
        /// TotalPage is 0.
        /// </summary>
        private int _currentPage;
        public int CurrentPage
        {
            get
            {
                return this._currentPage;
            }
            set
            {
                this.UpdateCurrentPage(value);
            }
        }

        /// <summary>
        /// Derived by CalculatePage and read-only from outside.
        /// </summary>
        private int _totalPage;
        public int TotalPage
        {
            get
            {
                return this._totalPage;
            }
        }


        /// <summary>
        /// StartIndex and EndIndex form a half-open range that is not clamped to TotalItem: page
        /// index 2 at size 20 with 45 items gives 40 to 60.
        /// </summary>
        public int StartIndex
        {
            get
            {
                if (this.ItemOnPage == -1)
                {
                    return 0;
                }

                return this.CurrentPage * this.ItemOnPage;
            }
        }

        public int EndIndex
        {
            get
            {
                if (this.ItemOnPage == -1)
                {
                    return this.TotalItem;
                }

                return (this.CurrentPage + 1) * this.ItemOnPage;
            }
        }

        /// <summary>
        /// 0 turns the limit off; otherwise choosing the all-items size is refused while TotalItem
        /// is larger than this value.
        /// </summary>
        private int _maximumDisplayItem = 0;
        public int MaximumDisplayItem
        {
            set
            {
                this._maximumDisplayItem = value;
            }
        }

        /// <summary>
        /// Adds only sizes not already listed, re-sorts the list by value and rebinds the combobox;
        /// this setter never removes an entry.
        /// </summary>
        public List<int> ItemOnPageList
        {
            set
            {
                if (value != null)
                {
                    bool isAdded = false;
                    foreach (var item in value)
                    {
                        if (!this.IsValidItemOnPage(item))
                        {
                            this.itemOnPageList.Add(new ComboboxItem<int>(item, item.ToString()));
                            isAdded = true;
                        }
                    }

                    if (isAdded)
                    {
                        this.itemOnPageList.Sort(delegate (ComboboxItem<int> x, ComboboxItem<int> y)
                        {
                            return (x.Value).CompareTo(y.Value);
                        });

                        SetComboboxData();
                    }
                }
            }
        }

        /// <summary>
        /// Adds or removes the -1 entry at index 0; removal relies on -1 being at index 0, which
        /// holds while every other size is positive.
        /// </summary>
        public bool IsDisplayAllPage
        {
            set
            {
                if (!value)
                {
                    if (this.IsValidItemOnPage(-1))
                    {
                        this.itemOnPageList.RemoveAt(0);
                        SetComboboxData();
                    }
                }
                else if (!this.IsValidItemOnPage(-1))
                {
                    this.itemOnPageList.Insert(0, new ComboboxItem<int>(-1, "Tất cả"));
                    SetComboboxData();
                }
            }
        }

        private bool _simplePagination = false;

        /// <summary>
        /// Simple mode hides the page-size combobox and its label and sets fixed widths on the
        /// remaining parts; turning it off shows them again but keeps those widths.
        /// </summary>
        public bool SimplePagination
        {
            get
            {
                return this._simplePagination;
            }
            set
            {
                this._simplePagination = value;
                this.UpdatePagiationStyle();
            }
        }
        #endregion

        #region Event
        public event EventHandler PageChanged;
        #endregion

        /// <summary>
        /// Page-size choices bound to the combobox; the validity check and the index lookup both
        /// search this list by value.
        /// </summary>
        private List<ComboboxItem<int>> itemOnPageList;
        private bool isSetPageComboboxDataSource = false;

        public CustomPagination()
        {
            // The list is filled before InitializeAll binds it, and the default size of 20 is one
            // of its entries.
            this.itemOnPageList = new List<ComboboxItem<int>>();
            this.itemOnPageList.Add(new ComboboxItem<int>(-1, StringResources.Find("ALL")));
            this.itemOnPageList.Add(new ComboboxItem<int>(10, "10"));
            this.itemOnPageList.Add(new ComboboxItem<int>(20, "20"));
            this.itemOnPageList.Add(new ComboboxItem<int>(50, "50"));
            this.itemOnPageList.Add(new ComboboxItem<int>(100, "100"));
            this.itemOnPageList.Add(new ComboboxItem<int>(200, "200"));
            this.InitializeComponent();
            this.pageSizeLabel.Font = this.Font;
            this.totalItemLabel.Font = this.Font;
            this.totalPageLabel.Font = this.Font;
            this.InitializeAll();
        }

        private void InitializeAll()
        {
            // Binding happens before the SelectedIndexChanged handler is attached, so the first
            // selection does not raise PageChanged.
            this.SetComboboxData();
            this.Load += CustomPagination_Load;
            this.itemOnPageCombobox.SelectedIndexChanged += itemOnPageCombobox_SelectedIndexChanged;
            this.pageSizeLabel.Text = StringResources.Find("PAGINATION_PAGE");
        }

        private void SetComboboxData()
        {
            this.itemOnPageCombobox.DataSource = this.itemOnPageList;
            // Selects the entry for the current page size, or index 0 if that size isn't listed.
            this.itemOnPageCombobox.SelectedIndex = this.FindItemOnPageIndex(this.ItemOnPage);
        }

        private void UpdatePagiationStyle()
        {
            if (this._simplePagination)
            {
                this.itemOnPageCombobox.Visible = false;
                this.pageSizeLabel.Visible = false;
                this.label1.Width = 5;
                this.pageTextBox.Width = 28;
                this.totalPageLabel.Width = 20;
                this.totalItemLabel.Width = 85;
            }
            else
            {
                this.itemOnPageCombobox.Visible = true;
                this.pageSizeLabel.Visible = true;
                this.label1.Visible = true;
            }
        }

        private int FindItemOnPageIndex(int p)
        {
            int index = 0;
            foreach (var item in this.itemOnPageList)
            {
                if (item.Value == p)
                {
                    return index;
                }
                index++;
            }

            return 0;
        }

        private bool UpdateCurrentPage(int value)
        {
            // Returns whether the page changed, so callers raise PageChanged only for real moves.
            if (value != this._currentPage && value >= 0 && value < this._totalPage)
            {
                this._currentPage = value;
                this.CalculatePage();

                return true;
            }

            return false;
        }

        private void UpdateTotalItem(int value)
        {
            if (value == _totalItem || value < 0)
            {
                return;
            }
            this._totalItem = value;
            this.CalculatePage();
        }



        /// <summary>
        /// _itemOnPage is updated before the combobox selection moves; when that move re-enters the
        /// selection handler, the size already matches and no second PageChanged is raised.
        /// </summary>
        private bool UpdateItemOnPage(int value)
        {
            if (value != this._itemOnPage && this.IsValidItemOnPage(value))
            {
                this._currentPage = 0;
                this._itemOnPage = value;
                this.itemOnPageCombobox.SelectedIndex = this.FindItemOnPageIndex(value);
                this.CalculatePage();

                return true;
            }

            return false;
        }

        private void CalculatePage()
        {
            // Page count is rounded up: 45 items at 20 per page gives 2, then 3 because of the
            // remainder.
            if (this.ItemOnPage != -1)
            {
                this._totalPage = this.TotalItem / this.ItemOnPage;
                if (this.TotalItem % this.ItemOnPage != 0)
                {
                    this._totalPage++;
                }

                // If the total has shrunk below the current page, the current page becomes the
                // last page and OnPageChanged is passed to Global.AsyncThread instead of being
                // raised directly.
                if(this._currentPage > 0 && this._currentPage >= this._totalPage && this._totalPage > 0)
                {
                    this._currentPage = this._totalPage - 1;
                    Global.AsyncThread(this, () => { this.OnPageChanged(); }, 100);
                }

                // Zero pages is shown as 1.
                this.totalPageLabel.Text = "/  " + (this._totalPage == 0 ? 1 : this._totalPage);
                // The range uses one-based positions, with the last position clamped to TotalItem:
                // page index 1 at size 20 with 35 items reads 21 to 35 of 35.
                int firstIndex = this.TotalItem == 0 ? 0 : this._currentPage * this.ItemOnPage + 1;
                int lastIndex = this.TotalItem == 0 ? 0 : (this._currentPage + 1) * this.ItemOnPage;
                this.totalItemLabel.Text = StringResources.Find("PAGINATION_SIZE", firstIndex, (lastIndex > this.TotalItem ? this.TotalItem : lastIndex), this.TotalItem);
            }
            else
            {
                this._totalPage = 1;

                if (this._currentPage > 0 && this._currentPage >= this._totalPage && this._totalPage > 0)
                {
                    Global.AsyncThread(this, () => { this.OnPageChanged(); }, 100);
                }

                this.totalPageLabel.Text = "/  " + this._totalPage;
                this.totalItemLabel.Text = StringResources.Find("PAGINATION_SIZE", (this.TotalItem == 0 ? 0 : 1), this.TotalItem, this.TotalItem);
            }

            this.isSetPageComboboxDataSource = false;
            this.pageTextBox.Text = (this.CurrentPage + 1).ToString();
        }

        private void OnPageChanged()
        {
            if (this.PageChanged != null)
            {
                this.PageChanged(this, EventArgs.Empty);
            }
        }

        private bool IsValidItemOnPage(int value)
        {
            foreach (var item in this.itemOnPageList)
            {
                if (item.Value == value)
                {
                    return true;
                }
            }
            return false;
        }

        private void CustomPagination_Load(object sender, EventArgs e)
        {
            this.prePaginationButton.Icon = StyleManager.CurrentStyle.PrevPaginationIcon;
            this.nextPaginationButton.Icon = StyleManager.CurrentStyle.NextPaginationIcon;
        }

        /// <summary>
        /// Asking for all items beyond MaximumDisplayItem shows a warning and puts the selection
        /// back to the current size; that reset re-enters this handler, but UpdateItemOnPage sees
        /// no change.
        /// </summary>
        private void itemOnPageCombobox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.itemOnPageCombobox.SelectedItem != null)
            {
                ComboboxItem<int> item = (ComboboxItem<int>)this.itemOnPageCombobox.SelectedItem;

                if (_maximumDisplayItem > 0 && item.Value == -1 && TotalItem > _maximumDisplayItem)
                {
                    Notification.Warning(StringResources.Find("LARGE_DATA_ERR"), 5000);
                    this.itemOnPageCombobox.SelectedIndex = FindItemOnPageIndex(_itemOnPage);
                    return;
                }

                if (this.UpdateItemOnPage(item.Value))
                {
                    this.OnPageChanged();
                }
            }
        }

        private void nextPaginationButton_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                if (this._currentPage < (this._totalPage - 1) && this.UpdateCurrentPage(this._currentPage + 1))
                {
                    this.OnPageChanged();
                }
            }
        }

        private void prePaginationButton_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                if (this._currentPage > 0 && this.UpdateCurrentPage(this._currentPage - 1))
                {
                    this.OnPageChanged();
                }
            }
        }

        private void pageTextBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                e.Handled = true;
                int page;
                // The typed number is one-based; non-numeric, unchanged or out-of-range input is
                // ignored and the box keeps the typed text.
                if (int.TryParse(this.pageTextBox.Text.Trim(), out page))
                {
                    if (this.UpdateCurrentPage(page - 1))
                    {
                        this.OnPageChanged();
                    }
                }
            }
        }
    }
}
