/*
 * Shows playback bookmarks as a two-level tree, with one node per day and one leaf per bookmark.
 * The data comes from the PlaybackBookmarkViewModel singleton, and the tree is paged by the parent
 * control's Pagination and filtered by its SearchKey. LoadBookmarks rebuilds the tree, or brings
 * the empty-data label to the front, and then asks the parent to re-measure. The hierarchy
 * control's context-menu event stores the clicked day or bookmark in _contextMenuItemSelected;
 * Edit and Delete act on it and reload. Selecting a leaf passes that bookmark to the parent and
 * keeps it in _selectedPbBookmark.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ObdeNix.ALPR.UserControls.Base;
using ObdeNix.ALPR.UserControls.CustomControls.FormControls;
using ObdeNix.ALPR.UserControls.Forms;
using ObdeNix.ALPR.UserControls.Models.Playback;
using ObdeNix.ALPR.UserControls.ViewModels.Playback;
using ObdeNix.Common.Helpers;
using ObdeNix.Common.Internationalization;

namespace ObdeNix.ALPR.UserControls.Views.Playback
{
    public class PlaybackBookmarkListUserControl : UserControl
    {
        /// <summary>
        /// Parent control that supplies SearchKey and Pagination and receives the content-changed
        /// and selection-changed callbacks.
        /// </summary>
        private PlaybackBookmarkUserControl _playbackBookmarkUserControl;
        private HierarchyControl _bookmarkListHierarchyControl;

        private ContextMenuStrip _contextMenu;
        /// <summary>
        /// Holds a DateTime for a day node or a PlaybackBookmarkModel for a leaf; it is set just
        /// before the menu is shown, and the Edit and Delete handlers branch on its runtime type.
        /// </summary>
        private object _contextMenuItemSelected;
        /// <summary>
        /// Last bookmark passed to the parent on selection; ResetSelectedBookmark clears it.
        /// </summary>
        private PlaybackBookmarkModel _selectedPbBookmark;
        private IContainer components;
        private SettingGroupTitleLabel emptyDataLabel;
        public HierarchyControl BookmarkListHierarchyControl { get { return _bookmarkListHierarchyControl; } }
        /// <summary>
        /// Starts true, so GetContentHeight returns the empty-label height until the first load
        /// finds data.
        /// </summary>
        private bool _emptyData = true;

        public PlaybackBookmarkListUserControl(PlaybackBookmarkUserControl playbackBookmarkUserControl)
        {
            _playbackBookmarkUserControl = playbackBookmarkUserControl;
            Dock = DockStyle.Fill;
            // InitializeComponent must run first because InitializeBookmarkListHierarchyControl
            // calls emptyDataLabel.BringToFront, and the label does not exist before then.
            InitializeComponent();
            InitializeAll();
        }

        private void InitializeAll()
        {
            InitializeBookmarkListHierarchyControl();
            InitializeContextMenu();
            AssignEventHandle();
        }

        private void InitializeContextMenu()
        {
            _contextMenu = new ContextMenuStrip();
        }

        private void InitializeBookmarkListHierarchyControl()
        {
            _bookmarkListHierarchyControl = new HierarchyControl();
            _bookmarkListHierarchyControl.Dock = DockStyle.Fill;
            _bookmarkListHierarchyControl.Padding = new Padding(5, 5, 5, 5);
            _bookmarkListHierarchyControl.DescriptionWidth = 60;
            this.Controls.Add(_bookmarkListHierarchyControl);
            // The label and the tree both fill this control, so z-order alone decides which one is
            // visible; the label starts in front, and LoadBookmarks swaps the two.
            emptyDataLabel.BringToFront();
        }

        private void AssignEventHandle()
        {
            _bookmarkListHierarchyControl.ContentChanged += _bookmarkListHierarchyControl_ContentChanged;
            _bookmarkListHierarchyControl.ShowContextMenuStrip += _bookmarkListHierarchyControl_ShowContextMenuStrip;
            _bookmarkListHierarchyControl.SelectionChanged += _bookmarkListHierarchyControl_SelectionChanged;
        }

        public void LoadBookmarks()
        {
            var bookmarks = PlaybackBookmarkViewModel.Instance.Bookmarks;
            // empty data
            if (bookmarks == null || bookmarks.Count == 0)
            {
                _emptyData = true;
                emptyDataLabel.BringToFront();
                // With no data, the tree is not cleared but stays behind the label, paging is
                // disabled, and the parent is asked to re-measure, which gives the fixed empty
                // height.
                _playbackBookmarkUserControl.Pagination.Enabled = false;
                _playbackBookmarkUserControl.OnContentChanged();
            }
            else
            {
                _emptyData = false;
                _bookmarkListHierarchyControl.BringToFront();
                _playbackBookmarkUserControl.Pagination.Enabled = true;
                ShowHierarchyBookmarks(bookmarks);
            }
            // Runs after every load; the parent receives null only if a bookmark was selected.
            ResetSelectedBookmark();
        }

        private void ShowHierarchyBookmarks(List<PlaybackBookmarkModel> bookmarks)
        {
            // Expansion state is captured before ClearAll so it can be restored after the rebuild,
            // though only when not searching.
            var expanedList = _bookmarkListHierarchyControl.GetExpanedItems();
            _bookmarkListHierarchyControl.ClearAll();
            var displayDateFormat = StringResources.Find("DISPLAY_DATE_FORMAT");
            var allDateTimes = new Dictionary<string, List<PlaybackBookmarkModel>>();
            var dates = new List<DateTime>();
            bool isSearching;
            int i;
            bool isFirstDay;
            // Collects the distinct calendar days of FromTime and sorts them newest first; the
            // grouping loop adds dictionary keys in this order, so the pages list the most recent
            // days first.
            foreach (PlaybackBookmarkModel bookmark in bookmarks)
            {
                if (!dates.Contains(bookmark.FromTime.Date))
                {
                    dates.Add(bookmark.FromTime.Date);
                }
            }
            dates = dates.OrderByDescending(x => x).ToList();
            foreach (DateTime date in dates)
            {
                var dateString = date.ToString(displayDateFormat);
                // Scans every bookmark for each day. A bookmark is skipped unless its Content,
                // normalised by StringHelper.ToSearchText, contains SearchKey. A day with no match
                // never gets a key, so with three days of which only two match, TotalItem becomes
                // 2.
                foreach (PlaybackBookmarkModel bookmark in bookmarks)
                {
                    if (!string.IsNullOrEmpty(_playbackBookmarkUserControl.SearchKey) && !StringHelper.ToSearchText(bookmark.Content, true).Contains(_playbackBookmarkUserControl.SearchKey))
                    {
                        continue;
                    }
                    if (bookmark.FromTime.Date == date)
                    {
                        if (!allDateTimes.ContainsKey(dateString))
                        {
                            allDateTimes.Add(dateString, new List<PlaybackBookmarkModel>());
                        }
                        allDateTimes[dateString].Add(bookmark);
                    }
                }
            }
            // paginations
            isSearching = !string.IsNullOrEmpty(_playbackBookmarkUserControl.SearchKey);
            i = 0;
            isFirstDay = true;
            foreach (KeyValuePair<string, List<PlaybackBookmarkModel>> keyValuePair in allDateTimes)
            {
                // Pages by day group, not by bookmark, and EndIndex is exclusive. For example,
                // StartIndex 5 and EndIndex 10 show groups 5 to 9; i counts every group, including
                // the skipped ones.
                if (i < _playbackBookmarkUserControl.Pagination.StartIndex || i >= _playbackBookmarkUserControl.Pagination.EndIndex)
                {
                    i++;
                    continue;
                }
                var item = new HierarchyItem();
                // On a day node the icon text is the number of bookmarks that day; on a leaf it is
                // the 1-based position within the day.
                item.IconText = keyValuePair.Value.Count.ToString();
                item.Text = keyValuePair.Key;
                item.Type = RenderType.NODE;
                // Only the first day shown on the page starts expanded. isFirstDay turns false after the
                // first group that is added.
                item.IsCollapse = !isFirstDay;
                // The handlers tell a day node from a bookmark leaf by Tag type: a day's display
                // string here, or the bookmark Id checked as a Guid on leaves.
                item.Tag = keyValuePair.Key;
                // While searching, every shown day is expanded, which overrides the first-day
                // rule, and the saved expansion state is not restored.
                if (isSearching)
                {
                    item.IsCollapse = false;
                }
                var j = 1;
                foreach (PlaybackBookmarkModel bookmark in keyValuePair.Value)
                {
                    var subItem = new HierarchyItem();
                    subItem.IconText = (j++).ToString();
                    subItem.Text = bookmark.Content;
                    // A bookmark whose time record is deleted shows the DELETED text in place of
                    // its time.
                    subItem.Description = bookmark.IsTimeRecordDeleted ? StringResources.Find("DELETED") : bookmark.FromTime.ToString("HH:mm:ss");
                    subItem.Tag = bookmark.Id;
                    item.AddSubItem(subItem);
                }
                _bookmarkListHierarchyControl.AddItem(item);
                isFirstDay = false;
                i++;
            }
            // The total counts the filtered day groups, not the bookmarks.
            _playbackBookmarkUserControl.Pagination.TotalItem = allDateTimes.Count;
            if (!isSearching)
            {
                _bookmarkListHierarchyControl.SetExpanedItems(expanedList);
            }
            // The parent is notified after the rebuild so it can size itself with
            // GetContentHeight.
            _playbackBookmarkUserControl.OnContentChanged();
        }

        public int GetContentHeight()
        {
            // The result follows _emptyData as set by the last LoadBookmarks, not the tree's
            // current item count.
            if (!_emptyData)
            {
                return _bookmarkListHierarchyControl.GetHeight() + 38;
            }
            else
            {
                return 80;
            }
        }

        public void UpdateWhenCamerasChanged()
        {
            if (_selectedPbBookmark == null) { return; }
            // Passes the bookmark's day in display format, the same string used as the day node's
            // Text and Tag; the parent then receives null while _selectedPbBookmark stays set.
            _bookmarkListHierarchyControl.SetSelectedItem(_selectedPbBookmark.FromTime.ToString(StringResources.Find("DISPLAY_DATE_FORMAT")));
            _playbackBookmarkUserControl.OnBookmarkSelectionChanged(null);
        }

        public void ResetSelectedBookmark()
        {
            // The early return keeps repeated resets from notifying the parent again.
            if (_selectedPbBookmark == null) { return; }
            _selectedPbBookmark = null;
            _playbackBookmarkUserControl.OnBookmarkSelectionChanged(null);
        }

        private void ShowContextMenu(Point location, bool isBookmarkDate)
        {
            // The menu is rebuilt on each show with new items and handlers; day nodes get Delete
            // only, and bookmarks get Edit and Delete.
            _contextMenu.Items.Clear();
            if (!isBookmarkDate)
            {
                var editMenuItem = new ToolStripMenuItem();
                editMenuItem.Text = StringResources.Find("EDIT");
                editMenuItem.Click += EditMenuItem_Click;
                _contextMenu.Items.Add(editMenuItem);
            }
            var deleteMenuItem = new ToolStripMenuItem();
            deleteMenuItem.Text = StringResources.Find("DELETE");
            deleteMenuItem.Click += DeleteMenuItem_Click;
            _contextMenu.Items.Add(deleteMenuItem);
            _contextMenu.Show(_bookmarkListHierarchyControl, location);
        }

        private void HandleShowContextMenuBookmarkDate(string date, Point location)
        {
            DateTime dateTime;
            var displayDateFormat = StringResources.Find("DISPLAY_DATE_FORMAT");
            // Parses the day string back with the same display format that built it; if parsing
            // fails, no menu is shown.
            var success = ObdeNix.Common.Helpers.Utils.ConvertStringToDateTime(date, displayDateFormat, out dateTime);
            if (!success) { return; }
            _contextMenuItemSelected = dateTime;
            ShowContextMenu(location, true);
        }

        private void HandleShowContextMenuBookmark(string id, Point location)
        {
            Guid uid;
            // The Guid Tag is round-tripped through ToString and TryParse, and a bookmark no
            // longer in the view model shows no menu.
            bool success = Guid.TryParse(id, out uid);
            if (!success) { return; }
            var pbBookmark = PlaybackBookmarkViewModel.Instance.FindBookmarkById(uid);
            if (pbBookmark == null) { return; }
            _contextMenuItemSelected = pbBookmark;
            ShowContextMenu(location, false);
        }

        private void _bookmarkListHierarchyControl_ContentChanged(object sender, int e)
        {
            _playbackBookmarkUserControl.OnContentChanged();
        }

        private void _bookmarkListHierarchyControl_ShowContextMenuStrip(object sender, MouseEventArgs e)
        {
            // The sender is the clicked HierarchyItem, not the control, and any other sender is
            // ignored.
            var item = sender as HierarchyItem;
            if (item == null) { return; }
            if (item.Tag is string)
            {
                HandleShowContextMenuBookmarkDate(item.Tag.ToString(), e.Location);
                return;
            }
            if (item.Tag is Guid)
            {
                HandleShowContextMenuBookmark(item.Tag.ToString(), e.Location);
                return;
            }
        }

        private void DeleteMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // Both branches reload only after a confirmed delete that succeeds; a date delete
                // that returns 0 gives no message and no reload.
                if (_contextMenuItemSelected != null && _contextMenuItemSelected is PlaybackBookmarkModel)
                {
                    var pbBookmark = _contextMenuItemSelected as PlaybackBookmarkModel;
                    var confirmResult = CustomMessageBox.ConfirmYesNo(StringResources.Find("DELETE_BOOKMARK_CONFIRM", pbBookmark.Content));
                    if (confirmResult == true)
                    {
                        var success = PlaybackBookmarkViewModel.Instance.DeleteBookmarkById(pbBookmark.Id);
                        if (success)
                        {
                            Notification.Success(StringResources.Find("DELETE_BOOKMARK_SUCCESSFUL", pbBookmark.Content));
                            LoadBookmarks();
                        }
                    }
                }
                else if (_contextMenuItemSelected != null && _contextMenuItemSelected is DateTime)
                {
                    DateTime date = (DateTime)_contextMenuItemSelected;
                    var confirmResult = CustomMessageBox.ConfirmYesNo(StringResources.Find("DELETE_BOOKMARK_DATE_CONFIRM", date.ToString(StringResources.Find("DISPLAY_DATE_FORMAT"))));
                    if (confirmResult == true)
                    {
                        // The returned count goes into the success message with the formatted day.
                        int deletedNumber = PlaybackBookmarkViewModel.Instance.DeleteBookmarkByDate(date);
                        if (deletedNumber > 0)
                        {
                            Notification.Success(StringResources.Find("DELETE_BOOKMARK_DATE_SUCCESSFUL", deletedNumber, date.ToString(StringResources.Find("DISPLAY_DATE_FORMAT"))));
                            LoadBookmarks();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors from the confirm, delete or reload steps are logged and shown rather than
                // leaving the click handler.
                Global.WriteLog(ex, 277, "DeleteMenuItem_Click");
                Notification.ErrorInvoke(ex);
            }
        }

        private void EditMenuItem_Click(object sender, EventArgs e)
        {
            PlaybackBookmarkModel selectedBookmar = null;
            if (_contextMenuItemSelected != null && _contextMenuItemSelected is PlaybackBookmarkModel)
            {
                selectedBookmar = _contextMenuItemSelected as PlaybackBookmarkModel;
            }
            // Edit is only added for bookmark leaves, but a stored DateTime still ends here
            // without action.
            if (selectedBookmar == null) { return; }
            var editBookmarkUC = new PlaybackBookmarkEditUserControl(selectedBookmar);
            var editBookmarkForm = new DialogForm(editBookmarkUC);
            editBookmarkForm.ShowDialog();
            editBookmarkForm.Dispose();
            // The edit control outlives the disposed dialog form, and its IsSaved flag decides
            // whether to reload.
            if (editBookmarkUC.IsSaved)
            {
                LoadBookmarks();
            }
        }

        private void _bookmarkListHierarchyControl_SelectionChanged(object sender, EventArgs e)
        {
            // Cleared first, so selecting a day node or a bookmark the view model no longer has
            // leaves nothing stored, and the parent is not told.
            _selectedPbBookmark = null;
            if (_bookmarkListHierarchyControl.SelectedItem != null &&
                _bookmarkListHierarchyControl.SelectedItem.Tag != null &&
                _bookmarkListHierarchyControl.SelectedItem.Tag is Guid)
            {
                // The Guid Tag is turned back into an id through its string form before the
                // lookup.
                var bookmarkId = Guid.Parse(_bookmarkListHierarchyControl.SelectedItem.Tag.ToString());
                var pbBookmark = PlaybackBookmarkViewModel.Instance.FindBookmarkById(bookmarkId);
                if (pbBookmark == null)
                {
                    return;
                }
                if (_selectedPbBookmark != null && pbBookmark.Id == _selectedPbBookmark.Id)
                {
                    return;
                }
                // The parent receives the model before it is stored as the current selection.
                _playbackBookmarkUserControl.OnBookmarkSelectionChanged(pbBookmark);
                _selectedPbBookmark = pbBookmark;
            }
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: the label fills the control and shows the literal NO_DATA, and the tree
        /// is added later by InitializeBookmarkListHierarchyControl.
        /// </summary>
        private void InitializeComponent()
        {
            this.emptyDataLabel = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingGroupTitleLabel();
            this.SuspendLayout();
            //
            // emptyDataLabel
            //
            this.emptyDataLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.emptyDataLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold);
            this.emptyDataLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(210)))), ((int)(((byte)(210)))));
            this.emptyDataLabel.Location = new System.Drawing.Point(0, 0);
            this.emptyDataLabel.Name = "emptyDataLabel";
            this.emptyDataLabel.Size = new System.Drawing.Size(293, 217);
            this.emptyDataLabel.TabIndex = 0;
            this.emptyDataLabel.Text = "NO_DATA";
            this.emptyDataLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            //
            // PlaybackBookmarkListUserControl
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.emptyDataLabel);
            this.Name = "PlaybackBookmarkListUserControl";
            this.Size = new System.Drawing.Size(293, 217);
            this.ResumeLayout(false);
        }
    }
}
