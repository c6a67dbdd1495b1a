/*
 * Shows a dialog body where the user types a camera search key and picks a screen to show the
 * result on. Saving runs Search, which hands the key to the callback given to the constructor and,
 * on success, keeps the key and the chosen screen's device name for the caller to read.
 * FormOpening must run before the user interacts: it sizes the label column, fills the screen list
 * and attaches the key and selection handlers. The last chosen screen name is kept in a static
 * field, so a later instance preselects it.
 */
using ObdeNix.ALPR.UserControls.Base;
using ObdeNix.ALPR.UserControls.Forms;
using ObdeNix.ALPR.UserControls.Interfaces;
using ObdeNix.ALPR.UserControls.Models;
using ObdeNix.ALPR.UserControls.ViewModels.ALPR;
using ObdeNix.Common.Internationalization;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace ObdeNix.ALPR.UserControls.Views.ALPR
{
    public partial class SearchCameraUserControl : UserControl, IDialogContentUserControl, ISettingFooterToolbarAction
    {
        /// <summary>
        /// Static, so it is shared by every instance and outlives each dialog; it is written only
        /// by the selection handler.
        /// </summary>
        private static string lastSelectScreenName;
        private Func<string, bool> _callback;
        private IDialog _dialog;
        private bool _supportMultiScreen = true;

        /// <summary>
        /// The callback gets the trimmed key and returns whether any camera matched; with
        /// supportMultiScreen false the screen list is disabled and always starts on its first
        /// entry.
        /// </summary>
        public SearchCameraUserControl(Func<string, bool> foundCamera, bool supportMultiScreen = true)
         {

            _callback = foundCamera;
            this._supportMultiScreen = supportMultiScreen;

            Dock = DockStyle.Fill;
            InitializeComponent();
        }

        private bool Search()
        {
            // Cleared first so a failed or empty search leaves no key from an earlier call.
            SearchCameraKey = null;
            string key = searckKeyTextBox.Text.Trim();
            if (key.Length == 0)
            {
                // An empty or whitespace key is treated as success without calling the callback,
                // leaving SearchCameraKey null.
                return true;
            }

            if (_callback(key))
            {
                ComboboxItem<Screen> screen = screenCombobox.SelectedItem as ComboboxItem<Screen>;
                SearchCameraKey = key;
                // No selected item, such as an empty screen list, gives a null screen name.
                SelectedScreenName = screen == null ? null : screen.Value.DeviceName;
                return true;
            }
            Notification.Warning(StringResources.Find("NO_CAMERAS_FOUND"), 5000);
            return false;
        }

        public string SearchCameraKey { get; private set; }
        public string SelectedScreenName { get; private set; }

        public string DialogTitle
        {
            get { return StringResources.Find("SEARCH_CAMERA_TITLE"); }
        }

        public int DialogWidth
        {
            get { return 480; }
        }

        public int DialogHeight
        {
            get { return 180; }
        }

        public IDialog Dialog
        {
            get
            {
                return _dialog;
            }
            set
            {
                _dialog = value;
            }
        }

        public void ApplyButtonClicked()
        {

        }

        public void CancelClicked()
        {

        }

        public void CloseClicked()
        {
        }

        public void FormClosing()
        {
        }

        public void FormOpening()
        {
            try
            {
                //==== Update label width
                Size size1 = TextRenderer.MeasureText(this.searchKeyLabel.Text, this.searchKeyLabel.Font);
                Size size2 = TextRenderer.MeasureText(this.showAtScreenLabel.Text, this.showAtScreenLabel.Font);
                int labelWidth = size1.Width;
                if (size2.Width > labelWidth)
                {
                    labelWidth = size2.Width;
                }
                int col = this.bufferTableLayoutPanel1.GetColumn(searchKeyLabel);
                // The column gets the wider of the two label texts plus 10 pixels; the label
                // column is taken from searchKeyLabel, and both labels sit in it.
                this.bufferTableLayoutPanel1.ColumnStyles[col].Width = labelWidth + 10;
                //The label width at always show at screen is about 10 pixel lesser so add more 10 pixel.

                //==== Update available screen for displaying.
                Dictionary<int, Tuple<string, Screen>> screens = FavoriteViewViewModel.Instance.GetScreens();
                List<ComboboxItem<Screen>> comboboxItems = new List<ComboboxItem<Screen>>();
                foreach (var screen in screens)
                {
                    // Each dictionary entry's Screen and its string label become one item, in the
                    // dictionary's enumeration order.
                    comboboxItems.Add(new ComboboxItem<Screen>(screen.Value.Item2, screen.Value.Item1));
                }
                screenCombobox.DataSource = comboboxItems;
                screenCombobox.Enabled = _supportMultiScreen;
                screenCombobox.SelectedIndex = FindScreenIndexByScreenName(comboboxItems);
                // Subscribed after the initial SelectedIndex is set, so that assignment does not
                // overwrite the stored name; otherwise an unmatched name would be replaced by the
                // first screen's.
                screenCombobox.SelectedIndexChanged += ScreenCombobox_SelectedIndexChanged;

                //==== Add key press listener
                searckKeyTextBox.KeyPress += SearckKeyTextBox_KeyPress;

                //====
                Global.BeginInvoker(this, () => { searckKeyTextBox.Focus(); });

            }
            catch { }
        }

        /// <summary>
        /// Enter calls SaveClick on the dialog, so Dialog must already be set before the user
        /// types.
        /// </summary>
        private void SearckKeyTextBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
            {
                _dialog.SaveClick();
            }
        }

        /// <summary>
        /// Returns the index of the item whose text equals the stored name, else 0, or -1 for an
        /// empty list; for example with items A and B a stored B gives 1 and a stored C gives 0.
        /// Without multi-screen support the stored name is ignored.
        /// </summary>
        private int FindScreenIndexByScreenName(List<ComboboxItem<Screen>> screens)
        {
            if(lastSelectScreenName == null || _supportMultiScreen == false)
            {
                if (screens.Count <= 0)
                {
                    return -1;
                }
                else
                {
                    return 0;
                }
            }

            int idx = 0;
            foreach(var screen in screens)
            {
                if(screen.Text == lastSelectScreenName)
                {
                    return idx;
                }
                idx++;
            }

            if (screens.Count <= 0)
            {
                return -1;
            }
            else
            {
                return 0;
            }
        }

        private void ScreenCombobox_SelectedIndexChanged(object sender, EventArgs e)
        {
            ComboboxItem<Screen> selectedScreen = screenCombobox.SelectedItem as ComboboxItem<Screen>;
            if(selectedScreen == null)
            {
                // A null selection leaves the stored name unchanged.
                return;
            }
            lastSelectScreenName = selectedScreen.Text;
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
        /// Its result is whatever Search returns: false only when a non-empty key found no camera.
        /// </summary>
        public bool SaveClicked()
        {
            return Search();
        }
    }
}
