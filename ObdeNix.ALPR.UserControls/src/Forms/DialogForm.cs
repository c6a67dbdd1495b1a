/*
 * Wraps a content control in a borderless window with a draggable header and a footer of buttons.
 * The content controls the dialog through `IDialog`. The constructor hands it the dialog before
 * anything else, so it can retitle, resize, change buttons or close at once. Footer and header
 * buttons ask the content, through `ISettingFooterToolbarAction`, whether to close. Every close
 * goes through `IDialog.Close`, which holds back a close asked for during `FormOpening` and runs
 * it after the load. `IsShowing` tracks the dialog from first show to close or dispose, and the
 * backup constructor uses it to move content between dialogs.
 */
using ObdeNix.ALPR.UserControls.Base;
using ObdeNix.ALPR.UserControls.CustomControls.FormControls;
using ObdeNix.ALPR.UserControls.Interfaces;
using ObdeNix.ALPR.UserControls.Styles;
using ObdeNix.Common.Internationalization;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ObdeNix.ALPR.UserControls.Forms
{
    /// <summary>
    /// Borderless dialog that hosts an IDialogContentUserControl: a header with the title (and
    /// the close and maximize buttons when asked for), the content, and a footer with Save,
    /// Cancel and an Apply/other button. The footer buttons go to the content's
    /// ISettingFooterToolbarAction: Save closes only when SaveClicked returns true, Cancel and
    /// Close only when IsCancel returns true. Callers read their results from the content after
    /// ShowDialog, never from DialogResult.
    /// </summary>
    public class DialogForm : Form, IDialog
    {
        /// <summary>
        /// `UpdateSize` adds these three sizes to the content size to get the client size.
        /// </summary>
        private const int HeaderHeight = 36;
        private const int FooterHeight = 44;
        private const int BorderSize = 1;

        private readonly IDialogContentUserControl _content;
        private readonly Panel _headerPanel = new Panel();
        private readonly Label _titleLabel = new Label();
        private readonly Button _closeButton = new Button();
        private readonly Button _maximizeButton = new Button();
        private readonly Panel _contentPanel = new Panel();
        private readonly Panel _footerPanel = new Panel();
        private readonly FlowLayoutPanel _leftFooterPanel = new FlowLayoutPanel();
        private readonly FlowLayoutPanel _rightFooterPanel = new FlowLayoutPanel();
        private readonly CustomButton _saveButton = new CustomButton();
        private readonly CustomButton _cancelButton = new CustomButton();
        private readonly CustomButton _applyButton = new CustomButton();

        /// <summary>
        /// The last size the content asked for, kept so `UpdateVisibleFooter` can recompute the
        /// height without it.
        /// </summary>
        private Size _contentSize;
        /// <summary>
        /// The Apply state asked for outside add mode. `ExitAddMode` restores it, and the backup
        /// constructor copies it.
        /// </summary>
        private bool _isApplyButtonVisible = false;
        private bool _inAddMode = false;
        private string _titleBeforeAddMode;
        /// <summary>
        /// True while the content's `FormOpening` runs. A close asked for then only sets
        /// `_closeAfterOpening`.
        /// </summary>
        private bool _isOpening = false;
        private bool _closeAfterOpening = false;
        /// <summary>
        /// Mouse position, relative to the header control, at the moment the drag began.
        /// </summary>
        private Point _dragStart;
        private bool _isDragging = false;

        /// <summary>
        /// True from Show or ShowDialog until the dialog has closed, also while it is hidden.
        /// </summary>
        public bool IsShowing { get; private set; }

        /// <summary>
        /// `InitializeComponent` runs first because `UpdateTitle` and `UpdateSize` need the header
        /// label and footer panel built.
        /// </summary>
        public DialogForm(IDialogContentUserControl content, string saveButtonText = "SAVE", bool closeButtonVisible = true, bool isMaximizable = false, Form owner = null)
        {
            _content = content;
            InitializeComponent(saveButtonText, closeButtonVisible, isMaximizable);
            if (owner != null)
            {
                Owner = owner;
            }

            // The content may use its Dialog at once, even before the dialog is shown.
            _content.Dialog = this;
            UpdateTitle(_content.DialogTitle, true);
            UpdateSize(_content.DialogWidth, _content.DialogHeight);

            UserControl contentControl = _content.GetSelfControl();
            // Content shown before in another dialog is still that dialog's child. It is taken out
            // so only this dialog hosts it.
            if (contentControl.Parent != null)
            {
                contentControl.Parent.Controls.Remove(contentControl);
            }
            contentControl.Dock = DockStyle.Fill;
            _contentPanel.Controls.Add(contentControl);
        }

        /// <summary>
        /// Hosts content that an earlier dialog showed; that dialog gives the content up, with the
        /// Apply button as the content left it, and is disposed.
        /// </summary>
        public DialogForm(IDialogContentUserControl content, DialogForm backupDialogForm, string saveButtonText, bool closeButtonVisible = true, bool isMaximizable = false)
            : this(content, saveButtonText, closeButtonVisible, isMaximizable)
        {
            // Because the content was already taken out of the backup's panel, disposing the
            // backup does not dispose the content control.
            if (backupDialogForm != null && backupDialogForm != this)
            {
                SetVisibleApplyButton(backupDialogForm._isApplyButtonVisible);
                if (backupDialogForm.IsShowing)
                {
                    // A backup still showing is closed through its own path, so its content hears
                    // `FormClosing` unless the close is cancelled.
                    backupDialogForm.CloseDialog();
                }
                backupDialogForm.Dispose();
            }
        }

        /// <summary>
        /// Setting a location places the dialog there instead of centring it.
        /// </summary>
        public new Point Location
        {
            get { return base.Location; }
            set
            {
                StartPosition = FormStartPosition.Manual;
                base.Location = value;
            }
        }

        /// <summary>
        /// Builds the window. The form's back colour, showing through the 1-pixel padding, forms
        /// the border. The close and maximize buttons dock right in reverse order of adding, so
        /// close is rightmost and the title fills what is left. `KeyPreview` lets the form see keys
        /// before its children.
        /// </summary>
        private void InitializeComponent(string saveButtonText, bool closeButtonVisible, bool isMaximizable)
        {
            SuspendLayout();
            IStyle style = StyleManager.CurrentStyle;

            FormBorderStyle = FormBorderStyle.None;
            StartPosition = FormStartPosition.CenterScreen;
            ShowIcon = false;
            KeyPreview = true;
            Font = new Font(style.FontFamily, style.FontSize);
            BackColor = style.DialogBorderThicknessColor;
            Padding = new Padding(BorderSize);

            _headerPanel.Dock = DockStyle.Top;
            _headerPanel.Height = HeaderHeight;
            _headerPanel.BackColor = style.DialogHeaderColor;
            _headerPanel.ForeColor = style.DialogHeaderForeColor;
            _headerPanel.MouseDown += Header_MouseDown;
            _headerPanel.MouseMove += Header_MouseMove;
            _headerPanel.MouseUp += Header_MouseUp;

            _titleLabel.Dock = DockStyle.Fill;
            _titleLabel.TextAlign = ContentAlignment.MiddleLeft;
            _titleLabel.Padding = new Padding(10, 0, 0, 0);
            _titleLabel.AutoEllipsis = true;
            _titleLabel.MouseDown += Header_MouseDown;
            _titleLabel.MouseMove += Header_MouseMove;
            _titleLabel.MouseUp += Header_MouseUp;
            _titleLabel.DoubleClick += (s, e) => { if (_maximizeButton.Visible) ToggleMaximize(); };

            InitializeHeaderButton(_closeButton, style.CloseWindowIcon);
            _closeButton.Visible = closeButtonVisible;
            _closeButton.Click += (s, e) => CloseButtonClick();
            InitializeHeaderButton(_maximizeButton, style.MaximizeWindowIcon);
            _maximizeButton.Visible = isMaximizable;
            _maximizeButton.Click += (s, e) => ToggleMaximize();

            _headerPanel.Controls.Add(_titleLabel);
            _headerPanel.Controls.Add(_maximizeButton);
            _headerPanel.Controls.Add(_closeButton);

            _contentPanel.Dock = DockStyle.Fill;
            _contentPanel.BackColor = style.DialogContentColor;
            _contentPanel.ForeColor = style.DialogContentForeColor;

            _footerPanel.Dock = DockStyle.Bottom;
            _footerPanel.Height = FooterHeight;
            _footerPanel.BackColor = style.DialogFooterColor;

            _rightFooterPanel.Dock = DockStyle.Right;
            _rightFooterPanel.FlowDirection = FlowDirection.RightToLeft;
            _rightFooterPanel.AutoSize = true;
            _rightFooterPanel.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            _rightFooterPanel.WrapContents = false;
            _rightFooterPanel.Padding = new Padding(0, 6, 6, 0);

            _leftFooterPanel.Dock = DockStyle.Fill;
            _leftFooterPanel.FlowDirection = FlowDirection.LeftToRight;
            _leftFooterPanel.WrapContents = false;
            _leftFooterPanel.Padding = new Padding(6, 0, 0, 0);

            InitializeFooterButton(_cancelButton, "CANCEL", ButtonStyle.NORMAL, style);
            _cancelButton.Click += (s, e) => CancelButtonClick();
            InitializeFooterButton(_saveButton, saveButtonText, ButtonStyle.SUCCESS, style);
            _saveButton.Click += (s, e) => SaveClick();
            InitializeFooterButton(_applyButton, "APPLY", ButtonStyle.PRIMARY, style);
            _applyButton.Visible = false;
            _applyButton.Click += (s, e) => ApplyButtonClick();

            // RightToLeft flow: Cancel ends up on the right, then Save, then Apply.
            _rightFooterPanel.Controls.Add(_cancelButton);
            _rightFooterPanel.Controls.Add(_saveButton);
            _rightFooterPanel.Controls.Add(_applyButton);
            _footerPanel.Controls.Add(_leftFooterPanel);
            _footerPanel.Controls.Add(_rightFooterPanel);

            // Docking order: the last added docks first, so header and footer take their strips
            // before the content fills the rest.
            Controls.Add(_contentPanel);
            Controls.Add(_footerPanel);
            Controls.Add(_headerPanel);
            ResumeLayout(false);
        }

        /// <summary>
        /// Square buttons as wide as the header is tall, flat and without a tab stop, so keyboard
        /// focus stays in the content.
        /// </summary>
        private void InitializeHeaderButton(Button button, Image icon)
        {
            button.Dock = DockStyle.Right;
            button.Width = HeaderHeight;
            button.FlatStyle = FlatStyle.Flat;
            button.FlatAppearance.BorderSize = 0;
            button.BackColor = _headerPanel.BackColor;
            button.Image = icon;
            button.TabStop = false;
        }

        /// <summary>
        /// The buttons grow with their text but are never smaller than 90 by 30.
        /// </summary>
        private void InitializeFooterButton(CustomButton button, string text, ButtonStyle buttonStyle, IStyle style)
        {
            button.ButtonStyle = buttonStyle;
            button.ForeColor = style.ControlForeColor;
            button.Text = text;
            button.AutoSize = true;
            button.MinimumSize = new Size(90, 30);
            button.Margin = new Padding(4, 0, 4, 0);
        }

        #region Footer buttons

        /// <summary>
        /// Null when the content does not implement the interface. Save, Cancel and close then
        /// close the dialog without asking, and Apply does nothing.
        /// </summary>
        private ISettingFooterToolbarAction FooterAction
        {
            get { return _content as ISettingFooterToolbarAction; }
        }

        /// <summary>
        /// Runs the Save button; the dialog closes only when the content accepts.
        /// </summary>
        public void SaveClick()
        {
            // `SaveClick` is public, so it can run without the button. This check keeps a disabled
            // Save from saving.
            if (!_saveButton.Enabled)
            {
                return;
            }
            ISettingFooterToolbarAction footerAction = FooterAction;
            if (footerAction == null || footerAction.SaveClicked())
            {
                CloseDialog();
            }
        }

        private void CancelButtonClick()
        {
            ISettingFooterToolbarAction footerAction = FooterAction;
            if (footerAction != null)
            {
                // When `IsCancel` refuses, the dialog stays open and `CancelClicked` is not
                // called.
                if (!footerAction.IsCancel())
                {
                    return;
                }
                footerAction.CancelClicked();
            }
            CloseDialog();
        }

        /// <summary>
        /// The X button: like Cancel, but the content hears CloseClicked.
        /// </summary>
        private void CloseButtonClick()
        {
            ISettingFooterToolbarAction footerAction = FooterAction;
            if (footerAction != null)
            {
                if (!footerAction.IsCancel())
                {
                    return;
                }
                footerAction.CloseClicked();
            }
            CloseDialog();
        }

        private void ApplyButtonClick()
        {
            // Apply never closes the dialog.
            FooterAction?.ApplyButtonClicked();
        }

        /// <summary>
        /// Goes through `IDialog.Close` so a close asked for during `FormOpening` is held back too.
        /// </summary>
        private void CloseDialog()
        {
            ((IDialog)this).Close();
        }

        private Button GetButton(DIALOG_BUTTON_ENUM button)
        {
            switch (button)
            {
                case DIALOG_BUTTON_ENUM.SAVE:
                    return _saveButton;
                case DIALOG_BUTTON_ENUM.CANCEL:
                    return _cancelButton;
                case DIALOG_BUTTON_ENUM.APPLY:
                    return _applyButton;
                default:
                    // Any other value gives null. `SetEnableButton` then does nothing, and the
                    // accept or cancel button is cleared.
                    return null;
            }
        }

        #endregion

        #region IDialog

        public void UpdateTitle(string title, bool updateFormText)
        {
            _titleLabel.Text = title;
            // With `updateFormText` false only the header label changes, unless the form has no
            // `Text` yet. Add mode uses this to keep the form's `Text`.
            if (updateFormText || string.IsNullOrEmpty(Text))
            {
                Text = title;
            }
        }

        public void UpdateSize(int width, int height)
        {
            _contentSize = new Size(width, height);
            int footerHeight = _footerPanel.Visible ? FooterHeight : 0;
            // For content of 400×300 with the footer, the client size is 402×382 (300 + 36 + 44 +
            // 2). With the footer hidden, it is 402×338.
            ClientSize = new Size(width + 2 * BorderSize, height + HeaderHeight + footerHeight + 2 * BorderSize);
            // Re-centres only a dialog already showing, not placed through `Location`, and not
            // maximized.
            if (IsShowing && StartPosition != FormStartPosition.Manual && WindowState == FormWindowState.Normal)
            {
                // Keeps the dialog centred on its screen when the content resizes it.
                Rectangle area = Screen.FromControl(this).WorkingArea;
                // `Math.Max` keeps the top-left corner on the working area when the dialog is
                // bigger than it.
                base.Location = new Point(area.X + Math.Max(0, (area.Width - Width) / 2), area.Y + Math.Max(0, (area.Height - Height) / 2));
            }
        }

        public void SetEnableButton(DIALOG_BUTTON_ENUM button, bool enabled)
        {
            Button b = GetButton(button);
            if (b != null)
            {
                b.Enabled = enabled;
            }
        }

        void IDialog.Close()
        {
            // FormOpening may close the dialog; that close waits until the opening is over.
            if (_isOpening)
            {
                _closeAfterOpening = true;
                return;
            }
            // A close that arrives after disposal, for example the one posted from `OnLoad`, is
            // ignored.
            if (!IsDisposed)
            {
                Close();
            }
        }

        public void SetSaveButtonText(string text)
        {
            // CustomButton looks the text up; a text with no table entry shows as it is.
            _saveButton.Text = text;
        }

        public void SetAcceptButton(DIALOG_BUTTON_ENUM button)
        {
            // Null, for a value `GetButton` does not know, removes the accept button.
            AcceptButton = GetButton(button);
        }

        public void SetCancelButton(DIALOG_BUTTON_ENUM button)
        {
            CancelButton = GetButton(button);
        }

        public void SetTopMost(bool topMost)
        {
            TopMost = topMost;
        }

        public Form GetForm()
        {
            return this;
        }

        public void SetVisibleOtherButton(bool visible, string text)
        {
            // `_isApplyButtonVisible` is left as it was, so a later `SetVisibleApplyButton` or
            // `ExitAddMode` puts back the Apply text and state.
            _applyButton.Text = text;
            _applyButton.Visible = visible;
        }

        public void AddControlToLeftFooter(Control control, int width = -1)
        {
            if (width > 0)
            {
                control.Width = width;
            }
            // The top margin centres the control in the footer: a control 24 high gets (44 − 24) /
            // 2 = 10.
            control.Margin = new Padding(4, (FooterHeight - control.Height) / 2, 4, 0);
            _leftFooterPanel.Controls.Add(control);
        }

        /// <summary>
        /// Shows the content's own header (such as tabs) in place of the title; the header's
        /// strip still drags the dialog.
        /// </summary>
        public void SetCustomHeader(Control header)
        {
            _titleLabel.Visible = false;
            header.Dock = DockStyle.Fill;
            // Only a `CustomHistoryTabHeader` is wired for dragging. Other header controls cover
            // the strip without moving the dialog.
            if (header is CustomHistoryTabHeader tabHeader)
            {
                tabHeader.MouseDownEvent += (s, e) => Header_MouseDown(s, e);
                tabHeader.MouseMoveEvent += (s, e) => Header_MouseMove(s, e);
                tabHeader.MouseUpEvent += (s, e) => Header_MouseUp(s, e);
            }
            _headerPanel.Controls.Add(header);
            // Docked last, so it fills what the header buttons leave.
            header.BringToFront();
        }

        public void HideDialog()
        {
            Hide();
        }

        public void UpdateVisibleFooter(bool visible)
        {
            _footerPanel.Visible = visible;
            UpdateSize(_contentSize.Width, _contentSize.Height);
        }

        #endregion

        #region Setting dialog helpers

        public void SetVisibleApplyButton(bool visible)
        {
            _isApplyButtonVisible = visible;
            // In add mode the wish is only remembered, because the button currently serves as the
            // other button.
            if (!_inAddMode)
            {
                _applyButton.Text = "APPLY";
                _applyButton.Visible = visible;
            }
        }

        /// <summary>
        /// Add mode: the title shows what is being added, Cancel is shown as asked, and the
        /// Apply button becomes the other button (hidden without a text).
        /// </summary>
        public void EnterAddMode(string title, bool showCancelButton = true, string otherButtonText = null)
        {
            // The title is saved only on the first entry, so repeated `EnterAddMode` calls still
            // return to the title from before add mode.
            if (!_inAddMode)
            {
                _titleBeforeAddMode = _titleLabel.Text;
            }
            _inAddMode = true;
            UpdateTitle(title, false);
            _cancelButton.Visible = showCancelButton;
            // A null text hides the button and leaves its text as "APPLY".
            SetVisibleOtherButton(otherButtonText != null, otherButtonText ?? "APPLY");
        }

        public void ExitAddMode()
        {
            if (!_inAddMode)
            {
                return;
            }
            _inAddMode = false;
            UpdateTitle(_titleBeforeAddMode, false);
            // Cancel is always shown again, whatever add mode was given.
            _cancelButton.Visible = true;
            SetVisibleApplyButton(_isApplyButtonVisible);
        }

        #endregion

        #region Form events

        protected override void SetVisibleCore(bool value)
        {
            if (value)
            {
                // Only showing sets the flag. `Hide` keeps it true, and only close or dispose
                // clears it.
                IsShowing = true;
            }
            base.SetVisibleCore(value);
        }

        protected override void OnLoad(EventArgs e)
        {
            _isOpening = true;
            // The `finally` ends the opening state even when `FormOpening` throws, so later closes
            // are not held back for good.
            try
            {
                _content.FormOpening();
            }
            finally
            {
                _isOpening = false;
            }
            base.OnLoad(e);
            if (_closeAfterOpening)
            {
                _closeAfterOpening = false;
                // Posted to the message queue rather than run here, so the close happens after the
                // load has finished.
                BeginInvoke(new Action(() => ((IDialog)this).Close()));
            }
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            (_content as IShownDialog)?.FormShown();
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // `base` runs first so `FormClosing` handlers can cancel. The content hears
            // `FormClosing` only for a close that goes ahead.
            base.OnFormClosing(e);
            if (!e.Cancel)
            {
                _content.FormClosing();
            }
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            IsShowing = false;
            base.OnFormClosed(e);
        }

        /// <summary>
        /// A dialog disposed without its closed event (Mono's Application.Exit) is closed too.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Cleared here as well, so a backup dialog or caller never sees `IsShowing` on a
            // disposed dialog.
            IsShowing = false;
            base.Dispose(disposing);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            using (Pen pen = new Pen(StyleManager.CurrentStyle.DialogBorderColor))
            {
                // Draws the outer 1-pixel frame over the padding colour.
                e.Graphics.DrawRectangle(pen, 0, 0, Width - 1, Height - 1);
            }
        }

        #endregion

        #region Header

        private void ToggleMaximize()
        {
            WindowState = WindowState == FormWindowState.Maximized ? FormWindowState.Normal : FormWindowState.Maximized;
            // The button shows the restore icon while maximized and the maximize icon otherwise.
            _maximizeButton.Image = WindowState == FormWindowState.Maximized ? StyleManager.CurrentStyle.NormalWindowIcon : StyleManager.CurrentStyle.MaximizeWindowIcon;
        }

        private void Header_MouseDown(object sender, MouseEventArgs e)
        {
            // Dragging starts only with the left button and in the normal state, so a maximized
            // dialog cannot be dragged.
            if (e.Button == MouseButtons.Left && WindowState == FormWindowState.Normal)
            {
                _isDragging = true;
                _dragStart = e.Location;
            }
        }

        private void Header_MouseMove(object sender, MouseEventArgs e)
        {
            if (_isDragging)
            {
                // The header moves with the form, so `e` stays relative to the same control.
                // Adding how far the mouse moved since the press keeps the grabbed point under the
                // cursor.
                base.Location = new Point(base.Location.X + e.X - _dragStart.X, base.Location.Y + e.Y - _dragStart.Y);
            }
        }

        private void Header_MouseUp(object sender, MouseEventArgs e)
        {
            _isDragging = false;
        }

        #endregion
    }
}
