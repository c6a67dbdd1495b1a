/*
 * Hosts the dialog content for creating a favorite view: a name box and a division button whose
 * choice, either a fixed division or a custom layout, is written straight into the held
 * FavoriteViewModel. The dialog host reads the title and size from the properties below and calls
 * FormOpening, then SaveClicked, CancelClicked or CloseClicked. Saving checks the name and stamps
 * the model with a new id, the parent id and the private flag. Cancelling or closing sets the
 * model to null, and FavoriteViewModel exposes whichever result remains.
 */
using ObdeNix.ALPR.UserControls.Base;
using ObdeNix.ALPR.UserControls.CustomControls.FormControls;
using ObdeNix.ALPR.UserControls.Forms;
using ObdeNix.ALPR.UserControls.Interfaces;
using ObdeNix.ALPR.UserControls.Models.Favorite;
using ObdeNix.ALPR.UserControls.Services;
using ObdeNix.Common.Internationalization;
using System;
using System.Windows.Forms;

namespace ObdeNix.ALPR.UserControls.Views.ALPR
{
    public partial class AddFavoriteViewUserControl : UserControl, IDialogContentUserControl, ISettingFooterToolbarAction
    {
        private DivisionButton _divisionButton;
        /// <summary>
        /// The model being built. Division and layout choices go into it at once, and it becomes
        /// null after cancel or close.
        /// </summary>
        private FavoriteViewModel _favoriteViewModel;
        public FavoriteViewModel FavoriteViewModel => _favoriteViewModel;

        /// <summary>
        /// Both values come from the constructor and are used only when saving, as arguments to
        /// SetDefaultInfo.
        /// </summary>
        private Guid _parentId = Guid.Empty;
        private bool _isPrivate = true;

        private IDialog _dialog;

        public AddFavoriteViewUserControl(FavoriteViewModel favoriteViewModel, Guid parentId, bool isPrivate)
        {
            Dock = DockStyle.Fill;
            _favoriteViewModel = favoriteViewModel;
            _parentId = parentId;
            _isPrivate = isPrivate;
            InitializeComponent();
            // This must follow InitializeComponent, because the division button is placed inside
            // the designer's divisionPanel.
            InitializeAll();
        }

        private void InitializeAll()
        {
            InitializeFavoriteViewLayout();
            AssignEventHandle();
        }

        private void InitializeFavoriteViewLayout()
        {
            // The button starts at DIVISION_4 whatever the model holds. It changes only when the
            // picker reports a choice.
            _divisionButton = new DivisionButton
            {
                Division = DIVISION_ENUM.DIVISION_4,
                Width = 28,
                BackColor = System.Drawing.Color.FromArgb(100, 100, 100),
                IsShowText = true
            };
            divisionPanel.Controls.Add(_divisionButton);
        }

        private void AssignEventHandle()
        {
            _divisionButton.Click += _divisionButton_Click;
        }

        private void _divisionButton_Click(object sender, EventArgs e)
        {
            // Opens the picker at the mouse position with the current division. The two callbacks
            // below receive either a fixed division or a request for a custom layout.
            DivisionBoxForm divisionBoxWindow = new DivisionBoxForm(Cursor.Position, _divisionButton.Division, DivisionBoxWindow_DivisionChanged, DivisionBoxWindow_AddCustomLayout, false);
            divisionBoxWindow.Show();
        }

        /// <summary>
        /// A fixed division and a custom layout exclude each other, so choosing a division clears
        /// the model's Layout and the button's count text.
        /// </summary>
        private void DivisionBoxWindow_DivisionChanged(DIVISION_ENUM e)
        {
            _divisionButton.DivisionText = null;
            _divisionButton.Division = e;
            _favoriteViewModel.Layout = null;
            _favoriteViewModel.Division = e;
        }
        private void DivisionBoxWindow_AddCustomLayout()
        {
            // Only a confirmed custom layout dialog changes the model. It sets Division to NONE
            // and shows the layout's item count on the button; for example, a three-item layout
            // shows 3.
            Global.AsyncMainFormProcess(() =>
            {
                Common.CustomLayoutUserControl customLayoutUserControl = new Common.CustomLayoutUserControl();
                if (customLayoutUserControl.ShowCustomDialog())
                {
                    _favoriteViewModel.Division = DIVISION_ENUM.NONE;
                    _favoriteViewModel.Layout = customLayoutUserControl.CustomLayoutModel;
                    _divisionButton.DivisionText = _favoriteViewModel.Layout.LayoutItems.Count.ToString();
                }
            }, 10);
        }

        private bool SaveFavoriteView()
        {
            // A blank or whitespace-only name is rejected with a notification and false, and the
            // model stays unstamped.
            if (string.IsNullOrWhiteSpace(favoriteNameTextBox.Text))
            {
                Notification.Error(StringResources.Find("PLEASE_ENTER_FAVORITE_VIEW_NAME"), 5000);
                return false;
            }
            // Each save gets a fresh Guid. The name is trimmed, and the item is typed as VIEW
            // under _parentId.
            _favoriteViewModel.SetDefaultInfo(Guid.NewGuid(), favoriteNameTextBox.Text.Trim(), FAVORITE_VIEW_TREEVIEW_ITEM_TYPE_ENUM.VIEW, _parentId, _isPrivate);
            return true;
        }

        /// <summary>
        /// IDialogContentUserControl Implementation
        /// </summary>
        public string DialogTitle => StringResources.Find("FAVORITE_VIEW");

        public int DialogWidth => 400;

        public int DialogHeight => 180;

        public IDialog Dialog { get => _dialog; set => _dialog = value; }

        public void ApplyButtonClicked()
        {

        }

        /// <summary>
        /// Leaves FavoriteViewModel null after the dialog is dismissed without saving.
        /// </summary>
        public void CancelClicked()
        {
            _favoriteViewModel = null;
        }

        public void CloseClicked()
        {
            _favoriteViewModel = null;
        }

        public void FormClosing()
        {

        }

        public void FormOpening()
        {
            // A null model, whether passed in or left by an earlier cancel, switches the title to
            // ADD_FAVORITE_VIEW and starts a new empty model.
            if (_favoriteViewModel == null)
            {
                _dialog.UpdateTitle(StringResources.Find("ADD_FAVORITE_VIEW"), true);
                _favoriteViewModel = new FavoriteViewModel();
            }
            // Focus and the caret move are deferred through Global.AsyncThread on this control,
            // which puts the caret after any existing text.
            Global.AsyncThread(this, () =>
            {
                favoriteNameTextBox.Focus();
                favoriteNameTextBox.SelectionStart = favoriteNameTextBox.Text.Length;
            }, 100);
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
            return SaveFavoriteView();
        }
    }
}
