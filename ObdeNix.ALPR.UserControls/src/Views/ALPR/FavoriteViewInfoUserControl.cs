/*
 * Lets the user name a favorite view or group inside a host dialog, either editing an existing
 * FavoriteViewModel or building a new one. The host sets Dialog and then calls FormOpening, which
 * picks the working model, retitles the dialog and lays out the label and text box. SaveClicked
 * checks the typed name and writes it into the working model, which the caller reads back through
 * FavoriteViewModel. Cancel and close set that model to null, so the property then returns
 * nothing.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ObdeNix.ALPR.UserControls.Base;
using ObdeNix.ALPR.UserControls.CustomControls.FormControls;
using ObdeNix.ALPR.UserControls.Forms;
using ObdeNix.ALPR.UserControls.Interfaces;
using ObdeNix.ALPR.UserControls.Models.Favorite;
using ObdeNix.ALPR.UserControls.ViewModels.ALPR;
using ObdeNix.Common.Internationalization;

namespace ObdeNix.ALPR.UserControls.Views.ALPR
{

    public class FavoriteViewInfoUserControl : UserControl, IDialogContentUserControl, ISettingFooterToolbarAction
    {
        private FavoriteViewModel _favoriteViewModel = null;
        private Guid _parentId = Guid.Empty;
        private bool _isPrivate = true;

        /// <summary>
        /// The editing constructor never sets this, so it stays GROUP in that case, which affects
        /// the Enter shortcut and SetDefaultInfo.
        /// </summary>
        private FAVORITE_VIEW_TREEVIEW_ITEM_TYPE_ENUM _type = FAVORITE_VIEW_TREEVIEW_ITEM_TYPE_ENUM.GROUP;
        

        #region Properties
        public FavoriteViewModel FavoriteViewModel
        {
            get { return _favoriteViewModel; }
        }
        #endregion

        #region Constructors
        public FavoriteViewInfoUserControl(FavoriteViewModel favoriteViewModel)
        {
            _favoriteViewModel = favoriteViewModel;            
            InitializeComponent();
        }

        /* For creating new instance of FavoriteViewModel */
        public FavoriteViewInfoUserControl(Guid parentId, bool isPrivate, FAVORITE_VIEW_TREEVIEW_ITEM_TYPE_ENUM type)
        {
            _favoriteViewModel = null;

            _parentId = parentId;
            _isPrivate = isPrivate;
            _type = type;

            InitializeComponent();
        }
        #endregion

        #region Overide Members
        #region IDialogContentUserControl Members
        public string DialogTitle
        {
            get { return StringResources.Find("FAVORITE_VIEW"); }
        }

        public int DialogWidth
        {
            get { return 400; }
        }

        public int DialogHeight
        {
            get { return 140; }
        }

        private IDialog _dialog = null;
        public IDialog Dialog
        {
            get { return this._dialog; }
            set { this._dialog = value; }
        }

        public void ApplyButtonClicked()
        {
        }

        public void CancelClicked()
        {
            // After a cancel, the FavoriteViewModel property returns null, so a caller reading it
            // gets no result.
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
            // Dialog must be assigned before this runs, because both branches call
            // _dialog.UpdateTitle.
            if(_favoriteViewModel == null)
            {
                _favoriteViewModel = new FavoriteViewModel();
                _favoriteViewModel.Type = _type;

                _dialog.UpdateTitle(StringResources.Find(_favoriteViewModel.Type == FAVORITE_VIEW_TREEVIEW_ITEM_TYPE_ENUM.VIEW ? "ADD_FAVORITE_VIEW" : "ADD_FAVORITE_VIEW_GROUP"), true);
                favoriteViewNameLabel.Text = StringResources.Find(_favoriteViewModel.Type == FAVORITE_VIEW_TREEVIEW_ITEM_TYPE_ENUM.VIEW ? "FAVORITE_VIEW_NAME" : "FAVORITE_GROUP_VIEW_NAME");
            }
            else
            {
                // The working model becomes the result of Clone, so later edits go to that object
                // and not to the one passed to the constructor.
                _favoriteViewModel = _favoriteViewModel.Clone();

                _dialog.UpdateTitle(StringResources.Find(_favoriteViewModel.Type == FAVORITE_VIEW_TREEVIEW_ITEM_TYPE_ENUM.VIEW ? "EDIT_FAVORITE_VIEW" : "EDIT_FAVORITE_VIEW_GROUP"), true);
                favoriteViewNameLabel.Text = StringResources.Find(_favoriteViewModel.Type == FAVORITE_VIEW_TREEVIEW_ITEM_TYPE_ENUM.VIEW ? "FAVORITE_VIEW_NAME" : "FAVORITE_GROUP_VIEW_NAME");
                favoriteNameTextBox.Text = _favoriteViewModel.Name;
            }

            // The text box starts 20 px after the label and ends 25 px short of DialogWidth. For
            // example, a label 150 px wide gives Left 170 and Width 400 - 150 - 45 = 205.
            Size nameLabelSize = TextRenderer.MeasureText(favoriteViewNameLabel.Text, favoriteViewNameLabel.Font);
            favoriteNameTextBox.Left = nameLabelSize.Width + 20;
            favoriteNameTextBox.Width = (DialogWidth - nameLabelSize.Width) - 45;

            // Focus and caret placement go through Global.AsyncThread with 100. The caret lands
            // after any existing name.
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
            return SaveFavoriteViewGroup();
        }
        #endregion        

        private bool SaveFavoriteViewGroup()
        {
            // Empty or whitespace-only names are rejected with an error notice, and the method
            // returns false.
            if (string.IsNullOrWhiteSpace(favoriteNameTextBox.Text))
            {
                Notification.Error(StringResources.Find("PLEASE_ENTER_FAVORITE_VIEW_GROUP_NAME"), 5000);
                return false;                
            }

            // If no favorite with this Id and Type is found, the model is treated as new and gets
            // a fresh Guid, the trimmed name, _type, the parent id and the privacy flag. Otherwise
            // only the name changes.
            if(FavoriteViewViewModel.Instance.FindFavoriteView(_favoriteViewModel.Id, _favoriteViewModel.Type) == null)
            {
                _favoriteViewModel.SetDefaultInfo(Guid.NewGuid(), favoriteNameTextBox.Text.Trim(), _type, _parentId, _isPrivate);                
            }            
            else
            {
                _favoriteViewModel.Name = favoriteNameTextBox.Text.Trim();                
            }

            return true;
        }
        #endregion

        #region Event Handlers
        private void favoriteNameTextBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            // '\r' is the character that the Enter key sends. Enter saves and closes only while
            // _type is GROUP, and a failed save leaves the dialog open.
            if (e.KeyChar == '\r')
            {
                if (_type == FAVORITE_VIEW_TREEVIEW_ITEM_TYPE_ENUM.GROUP && SaveClicked())
                    _dialog.Close();
            }
        }
        #endregion

        #region Component Designer generated code
        private IContainer components = null;
        private CustomTextBox favoriteNameTextBox;
        private SettingSubGroupTitleLabel favoriteViewNameLabel;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// FormOpening replaces the label text and the box's Left and Width set here.
        /// </summary>
        private void InitializeComponent()
        {
            this.favoriteNameTextBox = new CustomTextBox();
            this.favoriteViewNameLabel = new SettingSubGroupTitleLabel();
            this.SuspendLayout();
            // 
            // favoriteNameTextBox
            // 
            this.favoriteNameTextBox.BackColor = Color.FromArgb(32, 32, 32);
            this.favoriteNameTextBox.BorderStyle = BorderStyle.FixedSingle;
            this.favoriteNameTextBox.ForeColor = Color.FromArgb(210, 210, 210);
            this.favoriteNameTextBox.IsFloat = false;
            this.favoriteNameTextBox.IsNumeric = false;
            this.favoriteNameTextBox.Location = new Point(134, 16);
            this.favoriteNameTextBox.Name = "favoriteNameTextBox";
            this.favoriteNameTextBox.PlaceHolder = "";
            this.favoriteNameTextBox.Size = new Size(135, 20);
            this.favoriteNameTextBox.TabIndex = 3;
            this.favoriteNameTextBox.KeyPress += new KeyPressEventHandler(this.favoriteNameTextBox_KeyPress);
            // 
            // favoriteViewNameLabel
            // 
            this.favoriteViewNameLabel.AutoSize = true;
            this.favoriteViewNameLabel.ForeColor = Color.FromArgb(180, 180, 180);
            this.favoriteViewNameLabel.Location = new Point(9, 18);
            this.favoriteViewNameLabel.Name = "favoriteViewNameLabel";
            this.favoriteViewNameLabel.Size = new Size(176, 13);
            this.favoriteViewNameLabel.TabIndex = 2;
            this.favoriteViewNameLabel.Text = "FAVORITE_GROUP_VIEW_NAME";
            // 
            // FavoriteViewInfoUserControl
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.favoriteNameTextBox);
            this.Controls.Add(this.favoriteViewNameLabel);
            this.Name = "FavoriteViewInfoUserControl";
            this.Size = new Size(407, 150);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
        
    }
}
