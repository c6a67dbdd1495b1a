/*
 * Builds and runs a dialog for editing a list of HTTP targets that text-to-speech output can be
 * sent to, plus one flag about speaking locally. The constructor keeps a copy of the incoming
 * list, and FormOpening then calls LoadApps, which turns each setting into a bordered item panel
 * from MakeItem and stores that setting in the panel's Tag. While the dialog is open, the handlers
 * climb two Parent levels from the control that raised the event to reach the item panel, then
 * read or toggle its named row panels. The header and body editors write straight into the Tag
 * object. SaveClicked runs SaveChange, which rebuilds OtherApps from the panels through ParseItem
 * and sets IsSaveClick, so callers should read the results only after a successful save.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ObdeNix.ALPR.UserControls.Base;
using ObdeNix.ALPR.UserControls.CustomControls.FormControls;
using ObdeNix.ALPR.UserControls.Forms;
using ObdeNix.ALPR.UserControls.Interfaces;
using ObdeNix.ALPR.UserControls.Models;
using ObdeNix.ALPR.UserControls.Services;
using ObdeNix.ALPR.UserControls.Styles;
using ObdeNix.ALPR.UserControls.ViewModels.Setting;
using ObdeNix.ALPR.UserControls.Views.Setting;
using ObdeNix.Common.Base;
using ObdeNix.Common.Internationalization;


namespace ObdeNix.ALPR.UserControls.Views.ALPR
{
    public partial class SendTTSToOtherServerUserControl : UserControl, IDialogContentUserControl, ISettingFooterToolbarAction
    {
        /// <summary>
        /// Host dialog, assigned through the Dialog property. The custom header and body buttons
        /// use its form as the owner of their popup, so it has to be set before either button is
        /// clicked.
        /// </summary>
        private IDialog _dialog;

        /// <summary>
        /// Working copy of the targets. It is null rather than empty when there are none, both on
        /// entry and after a save that keeps no valid item; LoadApps reads it and SaveChange
        /// replaces it.
        /// </summary>
        public List<SendToOtherAppSetting> OtherApps { get; private set; }
        /// <summary>
        /// Set only by a SaveChange that completes; it stays false if saving throws or never
        /// happens.
        /// </summary>
        public bool IsSaveClick { get; private set; }
        /// <summary>
        /// Holds the checkbox state as of construction or the last save, so unsaved clicks on the
        /// checkbox are not reflected here.
        /// </summary>
        public bool NoSpeakInThisComputer { get; private set; }

        /// <summary>
        /// Copies the list so that edits in the dialog do not reach the caller's list. The item
        /// panels are not built here; they appear when FormOpening calls LoadApps.
        /// </summary>
        public SendTTSToOtherServerUserControl(List<SendToOtherAppSetting> otherApps, bool noSpeakInThisComputer)
        {
            OtherApps = CloneOtherApps(otherApps);
            NoSpeakInThisComputer = noSpeakInThisComputer;

            // The checkbox exists only after InitializeComponent, so its state is set from the
            // stored flag afterwards.
            InitializeComponent();

            noSpeakInThisComputerCheckBox.Checked = NoSpeakInThisComputer;

            AssignEventHandler();
        }

        private List<SendToOtherAppSetting> CloneOtherApps(List<SendToOtherAppSetting> otherApps)
        {
            // An empty input yields null, not an empty list, and LoadApps relies on that null to
            // show one blank item. Example: a list of two settings returns a new list holding the
            // two Clone() results in the same order.
            if (otherApps == null || otherApps.Count == 0)
            {
                return null;
            }
            var results = new List<SendToOtherAppSetting>();
            foreach (var item in otherApps)
            {
                results.Add(item.Clone());
            }
            return results;
        }

        /// <summary>
        /// Only the add button is wired here; the controls inside each item get their handlers in
        /// MakeItem as each panel is built.
        /// </summary>
        private void AssignEventHandler()
        {
            settingButton1.Click += SettingButton1_Click;
        }

        private bool SaveChange()
        {
            try
            {
                // The flag is taken before the items are parsed, so it is already updated if
                // parsing throws further down.
                NoSpeakInThisComputer = noSpeakInThisComputerCheckBox.Checked;
                var apps = new List<SendToOtherAppSetting>();
                // Item panels are visited in display order. Panels that ParseItem rejects are
                // dropped without a message, so a half-filled item is gone after the save.
                foreach (Control control in flowLayoutPanel1.Controls)
                {
                    var info = ParseItem(control);
                    if (info != null)
                    {
                        apps.Add(info);
                    }
                }
                // The parsed settings are cloned again before they are stored. If no item
                // survived, OtherApps becomes null.
                OtherApps = CloneOtherApps(apps);
                IsSaveClick = true;
                return true;
            }
            catch (Exception ex)
            {
                // The error is shown and false is returned, which leaves OtherApps and IsSaveClick
                // as they were before this call.
                CustomMessageBox.Error(ex.Message);
                return false;
            }
        }


        /// <summary>
        /// Rebuilds a setting from one item panel by matching names. Only the Panel children are
        /// scanned, and inside each one the control's type, plus its own name or its row's name,
        /// decides which field it fills. If a row or control is renamed in MakeItem without
        /// updating this mapping, that field silently keeps its default.
        /// </summary>
        private SendToOtherAppSetting ParseItem(Control control)
        {
            var info = new SendToOtherAppSetting();
            // The Tag holds the headers and bodies edited through the popup editors. Those values
            // have no controls of their own, so they are taken from here at the end.
            var oldInfo = control.Tag as SendToOtherAppSetting;
            foreach (Control childControl in control.Controls)
            {
                if (childControl is Panel)
                {
                    foreach (Control control1 in childControl.Controls)
                    {
                        // The active checkbox sits in the action row, which is also a Panel, so
                        // this same scan reaches it.
                        if (control1 is CheckBox)
                        {
                            // Checkboxes are told apart by their own Name. Any checkbox not named
                            // activeCheckBox or useProxy is taken as the send-text box, which
                            // MakeItem leaves unnamed.
                            if (control1.Name == "activeCheckBox")
                            {
                                info.IsActive = (control1 as CheckBox).Checked;
                            }
                            else if (control1.Name == "useProxy")
                            {
                                info.UseProxy = (control1 as CheckBox).Checked;
                            }
                            else
                            {
                                info.SendText = (control1 as CheckBox).Checked;
                            }
                        }
                        else if (control1 is CustomTextBox)
                        {
                            var customTxt = control1 as CustomTextBox;
                            // Text boxes are told apart by their row's Name. The address and login
                            // URL rows hold one box each, while the username and password rows
                            // hold two, split by the key box's Name.
                            if (childControl.Name == "address")
                            {
                                info.Address = customTxt.GetText().Trim();
                            }
                            else if (childControl.Name == "username")
                            {
                                if (customTxt.Name == "keyUsername")
                                {
                                    info.KeyUserName = customTxt.GetText().Trim();
                                }
                                else
                                {
                                    info.Username = customTxt.GetText().Trim();
                                }
                            }
                            else if (childControl.Name == "password")
                            {
                                if (customTxt.Name == "keyPassword")
                                {
                                    info.KeyPassword = customTxt.GetText().Trim();
                                }
                                else
                                {
                                    info.Password = customTxt.GetText().Trim();
                                }
                            }
                            else if (childControl.Name == "loginApi")
                            {
                                info.LoginApi = customTxt.GetText().Trim();
                            }
                        }
                        else if (control1 is CustomCombobox)
                        {
                            var combox = control1 as CustomCombobox;
                            if (childControl.Name == "method")
                            {
                                // The selected position is stored, not the item's Value. This
                                // round-trips only because every list in MakeItem uses the values
                                // 0, 1, 2 and so on, matching the positions. With nothing
                                // selected, -1 is stored.
                                info.Method = (short)combox.SelectedIndex;
                            }
                            else if (childControl.Name == "authType")
                            {
                                info.AuthType = (short)combox.SelectedIndex;
                            }
                            else if (childControl.Name == "contentType")
                            {
                                info.ContentType = (short)combox.SelectedIndex;
                            }
                            else if (childControl.Name == "contentEncoding")
                            {
                                info.ContentEncoding = (short)combox.SelectedIndex;
                            }
                        }
                    }
                }
            }
            // IsEmpty and IsValid decide whether the item is kept. A rejected item returns null
            // and is skipped both by SaveChange and by the test button.
            if (!info.IsEmpty() && info.IsValid())
            {
                if (info.Address.EndsWith("/") ||
                    info.Address.EndsWith("?") ||
                    info.Address.EndsWith("#"))
                {
                    info.Address = info.Address.Substring(0, info.Address.Length - 1);
                }
                // Both lists are assigned from the Tag object as they are; this method does not
                // copy them.
                info.Headers = oldInfo.Headers;
                info.Bodys = oldInfo.Bodys;
                return info;
            }
            return null;
        }

        private void LoadApps()
        {
            // A null OtherApps shows one blank item, and a non-null one always holds at least one
            // setting, so the dialog never opens with zero items. Each setting object itself
            // becomes its panel's Tag.
            if (OtherApps == null)
            {
                var pnl = MakeItem(new SendToOtherAppSetting());
                flowLayoutPanel1.Controls.Add(pnl);
                return;
            }
            foreach (var item in OtherApps)
            {
                var pnl = MakeItem(item);
                flowLayoutPanel1.Controls.Add(pnl);
            }
        }

        private Panel MakeItem(SendToOtherAppSetting info)
        {
            // x is the running top of the next row. It starts at 3 for the action row, is reset to
            // 35 for the address row, then grows by 30 per row and by 10 for the divider. The row
            // panels carry the Names that ParseItem and the handlers search for.
            var x = 3;

            var pnl = new Panel();
            pnl.BorderStyle = BorderStyle.FixedSingle;
            // The panel keeps the original setting object. The header and body editors modify this
            // object, and ParseItem reads it back.
            pnl.Tag = info;

            //Action
            var pnlAction = new Panel();
            // Rows are DialogWidth - 40 wide, which is 460 at the width of 500, inside an item
            // panel that is DialogWidth - 20 wide.
            pnlAction.Size = new Size(DialogWidth - 40, 25);
            pnlAction.Location = new Point(0, x);
            pnl.Controls.Add(pnlAction);

            //Is Activate
            var isActiveCheckbox = new SettingCheckBox();
            isActiveCheckbox.Location = new Point(15, x);
            isActiveCheckbox.Text = "ACTIVE";
            isActiveCheckbox.Checked = info.IsActive;
            isActiveCheckbox.CheckedChanged += ActiveCheckbox_CheckedChanged;
            isActiveCheckbox.Name = "activeCheckBox";
            pnlAction.Controls.Add(isActiveCheckbox);

            //Send Test
            var testButton = new Label();
            // These positions are provisional. The deferred block at the end of this method moves
            // both labels to the right edge once their text widths can be measured.
            testButton.Location = new Point(333, x + 5);
            testButton.Text = StringResources.Find("SEND_TEST");
            testButton.AutoSize = true;
            testButton.ForeColor = StyleManager.CurrentStyle.ControlForeColor2;
            testButton.Cursor = Cursors.Hand;
            testButton.FlatStyle = FlatStyle.Flat;
            testButton.Name = "testButton";
            testButton.MouseEnter += DelButton_MouseEnter;
            testButton.MouseLeave += DelButton_MouseLeave;
            testButton.Click += TestButton_Click; ;
            pnlAction.Controls.Add(testButton);

            //Delete
            var delButton = new Label();
            delButton.Location = new Point(383, x);
            delButton.Text = StringResources.Find("DELETE");
            delButton.AutoSize = true;
            delButton.ForeColor = StyleManager.CurrentStyle.ControlForeColor2;
            delButton.Cursor = Cursors.Hand;
            delButton.FlatStyle = FlatStyle.Flat;
            delButton.MouseEnter += DelButton_MouseEnter;
            delButton.MouseLeave += DelButton_MouseLeave;
            delButton.Click += DelButton_Click; ;
            delButton.Name = "delButton";
            pnlAction.Controls.Add(delButton);



            //Address
            x = 35;

            // The address row starts at a fixed 35, whatever the action row's height. In each row
            // the input is added first with Fill docking and its title afterwards with Left
            // docking. WinForms lays out docked controls starting from the last one added, so the
            // title takes the left edge and the input fills the rest.
            var pnlAddress = new Panel();
            pnlAddress.Size = new Size(DialogWidth - 40, 30);
            pnlAddress.Location = new Point(0, x);
            pnlAddress.Name = "address";
            pnl.Controls.Add(pnlAddress);
            x += 30;


            var address = new CustomTextBox();
            address.Dock = DockStyle.Fill;
            address.Text = info.Address;
            address.PlaceHolder = "EX: http://localhost:6060/api/tts";
            address.Enabled = info.IsActive;
            address.TabIndex = 1;
            pnlAddress.Controls.Add(address);


            var addressLabel = new SettingSubGroupTitleLabel();
            addressLabel.Text = "API_ADDRESS";
            addressLabel.Padding = new Padding(15, 3, 3, 3);
            addressLabel.Dock = DockStyle.Left;
            pnlAddress.Controls.Add(addressLabel);

            //Method
            var pnlMethod = new Panel();
            pnlMethod.Size = new Size(DialogWidth - 40, 30);
            pnlMethod.Location = new Point(0, x);
            pnlMethod.Padding = new Padding(0, 0, 0, 7);
            pnlMethod.Name = "method";
            pnl.Controls.Add(pnlMethod);
            x += 30;

            var methodComboBox = new CustomCombobox();
            methodComboBox.Dock = DockStyle.Fill;
            // The values 0 to 3 equal their positions. Because ParseItem stores the position,
            // reordering or inserting entries changes the meaning of stored Method values.
            methodComboBox.DataSource = new List<ComboboxItem<short>>()
                {
                    new ComboboxItem<short>(0, "GET"),
                    new ComboboxItem<short>(1, "POST"),
                    new ComboboxItem<short>(2, "PUT"),
                    new ComboboxItem<short>(3, "PATCH"),
                };
            // An info.Method that matches no entry gives -1, which leaves the combo box with no
            // selection.
            methodComboBox.SelectedIndex = FindComboboxSelectedIndex(methodComboBox.DataSource, info.Method);
            methodComboBox.Enabled = info.IsActive;
            // The handler is attached after the initial selection, so building the row does not
            // run it.
            methodComboBox.SelectedIndexChanged += MethodComboBox_SelectedIndexChanged;
            pnlMethod.Controls.Add(methodComboBox);

            var methodLabel = new SettingSubGroupTitleLabel();
            methodLabel.Text = "METHOD";
            methodLabel.Padding = new Padding(15, 3, 3, 3);
            methodLabel.Dock = DockStyle.Left;
            pnlMethod.Controls.Add(methodLabel);

            //Send text
            var pnlSendText = new Panel();
            pnlSendText.Size = new Size(DialogWidth - 40, 30);
            pnlSendText.Location = new Point(0, x);
            pnlSendText.Name = "sendText";
            pnl.Controls.Add(pnlSendText);
            x += 30;

            // This checkbox gets no Name. ParseItem classifies it as SendText by elimination, and
            // CustomBodyButton_Click reaches it as the first control of the sendText row, so it
            // must stay the first control added there.
            var sendTextCheckBox = new SettingCheckBox();
            sendTextCheckBox.Dock = DockStyle.Fill;
            sendTextCheckBox.Location = new Point(15, x);
            sendTextCheckBox.Text = "SEND_ONLY_TTS_TEXT";
            sendTextCheckBox.Checked = info.SendText;
            sendTextCheckBox.Enabled = info.IsActive;
            sendTextCheckBox.Padding = new Padding(0, 0, 0, 5);
            pnlSendText.Controls.Add(sendTextCheckBox);

            // This empty title is given a width together with the other titles by the label-width
            // pass at the end of MakeItem. As a result, the checkbox starts at the same x as the
            // inputs of the rows with a single input.
            var sendTextLabel = new SettingSubGroupTitleLabel();
            sendTextLabel.Text = "";
            sendTextLabel.Padding = new Padding(15, 3, 3, 3);
            sendTextLabel.Dock = DockStyle.Left;
            pnlSendText.Controls.Add(sendTextLabel);

            // Use proxy
            var pnlUseProxy = new Panel();
            pnlUseProxy.Size = new Size(DialogWidth - 40, 30);
            pnlUseProxy.Location = new Point(0, x);
            pnlUseProxy.Name = "useProxyPanel";
            pnl.Controls.Add(pnlUseProxy);
            x += 30;

            var useProxyCheckox = new SettingCheckBox();
            useProxyCheckox.Dock = DockStyle.Fill;
            useProxyCheckox.Location = new Point(15, x);
            useProxyCheckox.Text = "USE_PROXY";
            useProxyCheckox.Checked = info.UseProxy;
            useProxyCheckox.Enabled = info.IsActive;
            useProxyCheckox.Padding = new Padding(0, 0, 0, 5);
            useProxyCheckox.Name = "useProxy";
            pnlUseProxy.Controls.Add(useProxyCheckox);

            var useProxyLbl = new SettingSubGroupTitleLabel();
            useProxyLbl.Text = "";
            useProxyLbl.Padding = new Padding(15, 3, 3, 3);
            useProxyLbl.Dock = DockStyle.Left;
            pnlUseProxy.Controls.Add(useProxyLbl);

            //Authentication type
            var pnlAuthType = new Panel();
            pnlAuthType.Size = new Size(DialogWidth - 40, 30);
            pnlAuthType.Location = new Point(0, x);
            pnlAuthType.Padding = new Padding(0, 0, 0, 7);
            pnlAuthType.Name = "authType";
            pnl.Controls.Add(pnlAuthType);
            x += 30;


            var authTypeComboBox = new CustomCombobox();
            authTypeComboBox.Dock = DockStyle.Fill;
            // Positions: 0 disables the credential rows; 1 enables username and password; 2 also
            // enables the login URL; 3 uses the username row for a refresh token and enables the
            // login URL without the password. The same rules are repeated in MakeItem,
            // AuthTypeComboBox_SelectedIndexChanged and ActiveCheckbox_CheckedChanged, and they
            // must be kept in step.
            authTypeComboBox.DataSource = new List<ComboboxItem<short>>()
                {
                    new ComboboxItem<short>(0, "NONE"),
                    new ComboboxItem<short>(1, "Basic Auth"),
                    new ComboboxItem<short>(2, "Bearer Token"),
                    new ComboboxItem<short>(3, "Bearer Refresh Token"),
                };
            authTypeComboBox.SelectedIndex = FindComboboxSelectedIndex(authTypeComboBox.DataSource, info.AuthType);
            authTypeComboBox.Enabled = info.IsActive;
            authTypeComboBox.SelectedIndexChanged += AuthTypeComboBox_SelectedIndexChanged;
            pnlAuthType.Controls.Add(authTypeComboBox);

            var authTypeLabel = new SettingSubGroupTitleLabel();
            authTypeLabel.Text = "AUTHENTICATION_TYPE";
            authTypeLabel.Padding = new Padding(15, 3, 3, 3);
            authTypeLabel.Dock = DockStyle.Left;
            pnlAuthType.Controls.Add(authTypeLabel);

            //UserName
            var pnlUserName = new Panel();
            pnlUserName.Size = new Size(DialogWidth - 40, 30);
            pnlUserName.Location = new Point(0, x);
            pnlUserName.Name = "username";
            pnl.Controls.Add(pnlUserName);
            x += 30;


            var userName = new CustomTextBox();
            userName.Dock = DockStyle.Fill;
            userName.Text = info.Username;
            // After docking, this row reads from left to right: usernameLabel, the Key title, the
            // 100-wide key box, the Value title, and this value box filling the rest.
            userName.Enabled = info.IsActive && (authTypeComboBox.SelectedIndex != 0);
            userName.TabIndex = 3;
            pnlUserName.Controls.Add(userName);

            var userNameValueLael = new SettingSubGroupTitleLabel();
            userNameValueLael.Text = "Value";
            userNameValueLael.Padding = new Padding(5, 3, 3, 3);
            userNameValueLael.Dock = DockStyle.Left;
            userNameValueLael.AutoSize = true;
            pnlUserName.Controls.Add(userNameValueLael);

            var userNameKey = new CustomTextBox();
            userNameKey.Dock = DockStyle.Left;
            userNameKey.Text = info.KeyUserName;
            userNameKey.Enabled = info.IsActive && (authTypeComboBox.SelectedIndex != 0);
            userNameKey.Width = 100;
            // ParseItem tells the key box from the value box by this Name.
            userNameKey.Name = "keyUsername";
            userNameKey.TabIndex = 2;
            pnlUserName.Controls.Add(userNameKey);

            var userNameKeyLael = new SettingSubGroupTitleLabel();
            userNameKeyLael.Text = "Key";
            userNameKeyLael.Padding = new Padding(10, 3, 3, 3);
            userNameKeyLael.Dock = DockStyle.Left;
            userNameKeyLael.AutoSize = true;
            pnlUserName.Controls.Add(userNameKeyLael);

            var usernameLabel = new SettingSubGroupTitleLabel();
            // Auth type 3 titles the row REFRESH_TOKEN. The auth handler retitles it on later
            // changes.
            usernameLabel.Text = authTypeComboBox.SelectedIndex == 3 ? "REFRESH_TOKEN" : "USERNAME";
            usernameLabel.Padding = new Padding(15, 3, 3, 3);
            usernameLabel.Dock = DockStyle.Left;
            usernameLabel.Name = "usernameLabel";
            pnlUserName.Controls.Add(usernameLabel);

            //Password
            var pnlPassword = new Panel();
            pnlPassword.Size = new Size(DialogWidth - 40, 30);
            pnlPassword.Location = new Point(0, x);
            pnlPassword.Name = "password";
            pnl.Controls.Add(pnlPassword);
            x += 30;


            var password = new CustomTextBox();
            password.Dock = DockStyle.Fill;
            password.PasswordChar = '*';
            password.Text = info.Password;
            // Example: an active item with auth type 1 or 2 enables both password boxes, while
            // type 0 or 3 disables them.
            password.Enabled = info.IsActive && (authTypeComboBox.SelectedIndex != 0 && authTypeComboBox.SelectedIndex != 3);
            password.TabIndex = 5;
            pnlPassword.Controls.Add(password);

            var passwordValueLbl = new SettingSubGroupTitleLabel();
            passwordValueLbl.Text = "Value";
            passwordValueLbl.Padding = new Padding(5, 3, 3, 3);
            passwordValueLbl.Dock = DockStyle.Left;
            passwordValueLbl.AutoSize = true;
            pnlPassword.Controls.Add(passwordValueLbl);

            var passwordKey = new CustomTextBox();
            passwordKey.Dock = DockStyle.Left;
            passwordKey.Text = info.KeyPassword;
            passwordKey.Enabled = info.IsActive && (authTypeComboBox.SelectedIndex != 0 && (authTypeComboBox.SelectedIndex != 3));
            passwordKey.Width = 100;
            passwordKey.TabIndex = 4;
            passwordKey.Name = "keyPassword";
            pnlPassword.Controls.Add(passwordKey);

            var passwordKeyLbl = new SettingSubGroupTitleLabel();
            passwordKeyLbl.Text = "Key";
            passwordKeyLbl.Padding = new Padding(10, 3, 3, 3);
            passwordKeyLbl.Dock = DockStyle.Left;
            passwordKeyLbl.AutoSize = true;
            pnlPassword.Controls.Add(passwordKeyLbl);

            var passwordLabel = new SettingSubGroupTitleLabel();
            passwordLabel.Text = "PASSWORD";
            passwordLabel.Padding = new Padding(15, 3, 3, 3);
            passwordLabel.Dock = DockStyle.Left;
            passwordLabel.Name = "passwordLabel";
            pnlPassword.Controls.Add(passwordLabel);

            //API Login
            var pnlLoginApi = new Panel();
            pnlLoginApi.Size = new Size(DialogWidth - 40, 30);
            pnlLoginApi.Location = new Point(0, x);
            pnlLoginApi.Name = "loginApi";
            pnl.Controls.Add(pnlLoginApi);
            x += 30;


            var loginApi = new CustomTextBox();
            loginApi.Dock = DockStyle.Fill;
            loginApi.Text = info.LoginApi;
            loginApi.PlaceHolder = "EX: http://localhost:6060/api/login";
            // Only auth types 2 and 3 enable the login URL.
            loginApi.Enabled = info.IsActive && ((authTypeComboBox.SelectedIndex == 2) || (authTypeComboBox.SelectedIndex == 3));
            loginApi.TabIndex = 6;
            pnlLoginApi.Controls.Add(loginApi);

            var loginApiLabel = new SettingSubGroupTitleLabel();
            loginApiLabel.Text = "LOGIN_API_URL";
            loginApiLabel.Padding = new Padding(15, 3, 3, 3);
            loginApiLabel.Dock = DockStyle.Left;
            pnlLoginApi.Controls.Add(loginApiLabel);

            //Split
            var pnlSplit = new Panel();
            pnlSplit.Size = new Size(DialogWidth - 40, 10);
            pnlSplit.Location = new Point(0, x);
            pnlSplit.BackColor = this.BackColor;
            pnl.Controls.Add(pnlSplit);
            x += 10;

            var split = new Label();
            split.Size = new Size(40, 1);
            split.BackColor = StyleManager.CurrentStyle.ControlForeColor2;
            // A 40 by 1 line near the middle of the item. At a DialogWidth of 500 it starts at 500
            // / 2 - 15 = 235.
            split.Location = new Point((DialogWidth / 2) - 15, 0);
            split.AutoSize = false;
            pnlSplit.Controls.Add(split);


            //Content type
            var pnlContentType = new Panel();
            pnlContentType.Size = new Size(DialogWidth - 40, 30);
            pnlContentType.Location = new Point(0, x);
            pnlContentType.Padding = new Padding(0, 0, 0, 7);
            pnlContentType.Name = "contentType";
            pnl.Controls.Add(pnlContentType);
            x += 30;

            var contentTypeComboBox = new CustomCombobox();
            contentTypeComboBox.Dock = DockStyle.Fill;
            // The rule that value equals position, described for the method list, applies to these
            // three entries and to the encoding list below. Neither of these two combo boxes has a
            // change handler.
            contentTypeComboBox.DataSource = new List<ComboboxItem<short>>()
                {
                    new ComboboxItem<short>(0, "application/json"),
                    new ComboboxItem<short>(1, "multipart/form-data"),
                    new ComboboxItem<short>(2, "application/x-www-form-urlencoded"),
                };
            contentTypeComboBox.SelectedIndex = FindComboboxSelectedIndex(contentTypeComboBox.DataSource, info.ContentType);
            contentTypeComboBox.Enabled = info.IsActive;
            pnlContentType.Controls.Add(contentTypeComboBox);

            var contentTypeLabel = new SettingSubGroupTitleLabel();
            contentTypeLabel.Text = "HTTP_CONTENT_TYPE";
            contentTypeLabel.Padding = new Padding(15, 3, 3, 3);
            contentTypeLabel.Dock = DockStyle.Left;
            pnlContentType.Controls.Add(contentTypeLabel);

            //contentEncoding
            var pnlContentEncoding = new Panel();
            pnlContentEncoding.Size = new Size(DialogWidth - 40, 30);
            pnlContentEncoding.Location = new Point(0, x);
            pnlContentEncoding.Padding = new Padding(0, 0, 0, 7);
            pnlContentEncoding.Name = "contentEncoding";
            pnl.Controls.Add(pnlContentEncoding);
            x += 30;

            var contentEncodingComboBox = new CustomCombobox();
            contentEncodingComboBox.Dock = DockStyle.Fill;
            contentEncodingComboBox.DataSource = new List<ComboboxItem<short>>()
                {
                    new ComboboxItem<short>(0, "UTF-8"),
                    new ComboboxItem<short>(1, "ASCII"),
                    new ComboboxItem<short>(2, "Shift-JIS"),
                };
            contentEncodingComboBox.SelectedIndex = FindComboboxSelectedIndex(contentEncodingComboBox.DataSource, info.ContentEncoding);
            contentEncodingComboBox.Enabled = info.IsActive;
            pnlContentEncoding.Controls.Add(contentEncodingComboBox);

            var contentEncodingLabel = new SettingSubGroupTitleLabel();
            contentEncodingLabel.Text = "HTTP_CONTENT_ENCODING";
            contentEncodingLabel.Padding = new Padding(15, 3, 3, 3);
            contentEncodingLabel.Dock = DockStyle.Left;
            pnlContentEncoding.Controls.Add(contentEncodingLabel);

            //Custom header
            var pnlCustomHeader = new Panel();
            pnlCustomHeader.Size = new Size(DialogWidth - 40, 30);
            pnlCustomHeader.Location = new Point(0, x);
            pnlCustomHeader.Padding = new Padding(0, 0, 0, 5);
            pnlCustomHeader.Name = "customHeader";
            pnl.Controls.Add(pnlCustomHeader);
            x += 30;


            var customHeaderButton = new SettingButton();
            customHeaderButton.Dock = DockStyle.Left;
            customHeaderButton.Text = "SETTING";
            customHeaderButton.Enabled = info.IsActive;
            customHeaderButton.AutoSize = true;
            customHeaderButton.Click += CustomHeaderButton_Click;
            pnlCustomHeader.Controls.Add(customHeaderButton);

            var customHeaderLabel = new SettingSubGroupTitleLabel();
            customHeaderLabel.Text = "CUSTOM_HEADER";
            customHeaderLabel.Padding = new Padding(15, 3, 3, 3);
            customHeaderLabel.Dock = DockStyle.Left;
            pnlCustomHeader.Controls.Add(customHeaderLabel);

            //Custom body
            var pnlCustomBody = new Panel();
            pnlCustomBody.Size = new Size(DialogWidth - 40, 30);
            pnlCustomBody.Location = new Point(0, x);
            pnlCustomBody.Padding = new Padding(0, 0, 0, 5);
            pnlCustomBody.Name = "customBody";
            pnl.Controls.Add(pnlCustomBody);
            x += 30;


            var customBodyButton = new SettingButton();
            customBodyButton.Dock = DockStyle.Left;
            customBodyButton.Text = "SETTING";
            customBodyButton.Enabled = info.IsActive;
            customBodyButton.AutoSize = true;
            customBodyButton.Click += CustomBodyButton_Click;
            pnlCustomBody.Controls.Add(customBodyButton);

            var customBodyLabel = new SettingSubGroupTitleLabel();
            // Method value 0, GET, titles the parameters as query, and any other method titles
            // them as body. MethodComboBox_SelectedIndexChanged keeps the title in step
            // afterwards.
            customBodyLabel.Text = (info.Method == 0 ? "CUSTOM_QUERY" : "CUSTOM_BODY");
            customBodyLabel.Padding = new Padding(15, 3, 3, 3);
            customBodyLabel.Dock = DockStyle.Left;
            customBodyLabel.Name = "customBodyLabel";
            pnlCustomBody.Controls.Add(customBodyLabel);



            //Set size
            pnl.Size = new Size(DialogWidth - 20, x + 10);


            // With twelve 30-pixel rows and the divider, x ends at 405, so the panel is 415 tall.
            // Label widths and the right-aligned action labels depend on measured text, so that
            // work is handed to Global.AsyncThreadSafe, with the panel and the value 50, instead
            // of being done inline.
            Global.AsyncThreadSafe(pnl, () =>
            {

                AutoFixLabelWidth(pnl);

                var pnlDelSize = TextRenderer.MeasureText(delButton.Text, delButton.Font).Width;
                var pnlTestSize = TextRenderer.MeasureText(testButton.Text, testButton.Font).Width;
                // Places delete 38 pixels in from DialogWidth and the test label 10 pixels to its
                // left. Example: with delete text 40 wide and test text 60 wide, delete goes to
                // 500 - 38 - 40 = 422 and test to 500 - 38 - 40 - 60 - 10 = 352.
                delButton.Location = new Point(DialogWidth - 38 - pnlDelSize, 5);
                testButton.Location = new Point(DialogWidth - 38 - pnlDelSize - pnlTestSize - 10, 5);



            }, 50);

            return pnl;
        }

        string GetTextTest()
        {
            // Picks the sample sentence for a plain-text test by the configured language. Any
            // language other than the two checked falls back to the English sentence.
            if (AppSettingViewModel.Instance.Setting.Language == LANGUAGE_ENUM.JAPANESE)
            {
                return "ただ今、車両課さん担当の、テストさま、ごらいてんです。";
            }
            else if (AppSettingViewModel.Instance.Setting.Language == LANGUAGE_ENUM.VIETNAMESE)
            {
                return "Khách hàng Nguyễn Văn A vừa tới showroom";
            }
            return "Customer David just arrived at the showroom";
        }

        string GetDataTest()
        {
            string wk = "";
            if (AppSettingViewModel.Instance.Setting.Language == LANGUAGE_ENUM.JAPANESE)
            {
                wk = "トさま";
            }
            else if (AppSettingViewModel.Instance.Setting.Language == LANGUAGE_ENUM.VIETNAMESE)
            {
                wk = "Nguyễn Văn A";
            }
            else
            {
                wk = "David";
            }
            string wkPlate = "1 2 3 4";
            string wkNumberPlat = "1 2 3 4";
            // Builds the JSON sample by joining strings. Its customer, numberPlate and inDirection
            // fields are the ones that the default body entries in CustomBodyButton_Click refer to
            // as {data.customer}, {data.numberPlate} and {data.inDirection}.
            var json = "{\"customer\":\"" + wk + "\",\"plate\":\"" + wkPlate + "\", \"numberPlate\":\"" + wkNumberPlat + "\",\"inDirection\":true}";
            return json;
        }

        private void TestButton_Click(object sender, EventArgs e)
        {
            try
            {
                // The test label sits in the action row, so two Parent steps reach the item panel.
                // The test uses the item's current field values even if they have not been saved.
                var pnl = (sender as Control)?.Parent?.Parent as Panel;

                if (pnl == null)
                {
                    return;
                }

                // An empty or invalid item is ignored without a message.
                var info = ParseItem(pnl);
                if (info == null)
                {
                    return;
                }

                // When SendText is set, the plain sample sentence is sent; otherwise the JSON
                // sample is sent.
                if (info.SendText)
                {
                    TTSService.Instance.SendToTTSAppProc(info, GetTextTest(), "test", true);
                }
                else
                {
                    TTSService.Instance.SendToTTSAppProc(info, GetDataTest(), "test", true);
                }
                // Reached only when SendToTTSAppProc returns without throwing; a thrown error goes
                // to the error box instead.
                Forms.Notification
                    .ISuccess("REGISTER_SUCCESSFUL", 5000);
            }
            catch (Exception ex)
            {
                CustomMessageBox.Error(ex);
            }
        }

        private void MethodComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The combo box sits in the method row, so two Parent steps reach the item panel. The
            // title label is then searched for through the whole item, including nested controls.
            var pnl = (sender as Control)?.Parent?.Parent as Panel;
            if (pnl == null)
            {
                return;
            }

            var control = pnl.Controls.Find("customBodyLabel", true);
            if (control.Length == 0)
            {
                return;
            }
            var pnlCustomParams = control[0] as SettingSubGroupTitleLabel;

            // Position 0 (GET) shows CUSTOM_QUERY, and any other position shows CUSTOM_BODY.
            pnlCustomParams.Text = ((sender as CustomCombobox).SelectedIndex == 0 ? "CUSTOM_QUERY" : "CUSTOM_BODY");
        }

        private void CustomBodyButton_Click(object sender, EventArgs e)
        {
            var pnl = (sender as Control)?.Parent?.Parent as Panel;

            if (pnl == null)
            {
                return;
            }

            // The parameters are edited directly on the Tag object, so ParseItem picks up the
            // changes on the next save or test.
            var info = pnl.Tag as SendToOtherAppSetting;

            if (info.Bodys.Count == 0)
            {
                // Looks up the sendText row among the item's direct children and takes its first
                // control as the checkbox. Example: with send-text on, the first default is text =
                // {data.text}; with it off, the first default is data = {data}. The same three
                // further entries follow either way.
                var controls = pnl.Controls.Find("sendText", false);
                var sendTextCheckbox = controls[0].Controls[0] as CheckBox;
                var textIsVariant = sendTextCheckbox.Checked;
                info.Bodys.Add(new CustomParams(textIsVariant ? "text" : "data", textIsVariant ? "{data.text}" : "{data}", false));
                info.Bodys.Add(new CustomParams("customer", "{data.customer}", false));
                info.Bodys.Add(new CustomParams("numberPlate", "{data.numberPlate}", false));
                info.Bodys.Add(new CustomParams("inDirection", "{data.inDirection}", false));
            }


            // The title is read from the button's own row, so the editor's heading matches the
            // currently selected method.
            var panel = ((sender as Control)?.Parent as Panel);


            var customBodyLabel = panel.Controls.Find("customBodyLabel", false)[0].Text;

            var panelCustomParams =
                new CustomParamsUserControl(customBodyLabel, info.Bodys);
            var form = new DialogForm(panelCustomParams, "SAVE", true, false) { Owner = _dialog.GetForm() };
            // The editor is modeless. The Tag's list is replaced only when CustomParamsList is
            // non-null as the editor closes, and the defaults added above stay in the Tag either
            // way.
            form.FormClosing += (s, ev) =>
            {
                if (panelCustomParams.CustomParamsList != null)
                {
                    info.Bodys = panelCustomParams.CustomParamsList;
                }
            };
            form.Show();
        }

        private void CustomHeaderButton_Click(object sender, EventArgs e)
        {
            // Same flow as the body editor, with a single Cache-Control default and a title looked
            // up through StringResources instead of read from the row label.
            var pnl = (sender as Control)?.Parent?.Parent as Panel;

            if (pnl == null)
            {
                return;
            }

            var info = pnl.Tag as SendToOtherAppSetting;

            if (info.Headers.Count == 0)
            {
                info.Headers.Add(new CustomParams("Cache-Control", "no-cache", true));
            }


            var panelCustomParams =
                new CustomParamsUserControl(StringResources.Find("CUSTOM_HEADER"), info.Headers);
            var form = new DialogForm(panelCustomParams, "SAVE", true, false) { Owner = _dialog.GetForm() };
            form.FormClosing += (s, ev) =>
            {
                if (panelCustomParams.CustomParamsList != null)
                {
                    info.Headers = panelCustomParams.CustomParamsList;
                }
            };
            form.Show();
        }

        private void AuthTypeComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            var combobox = sender as CustomCombobox;
            // Applies the auth rules again to the username, password and login URL rows whenever
            // the type changes; other rows are skipped by name. The active flag is not consulted,
            // because the combo box itself is disabled while its item is inactive.
            var pnl = (combobox)?.Parent?.Parent as Panel;

            if (pnl == null)
            {
                return;
            }

            foreach (Control control in pnl.Controls)
            {
                if (!(control is Panel))
                {
                    continue;
                }
                if (control.Name != "username" &&
                     control.Name != "password" &&
                     control.Name != "loginApi")
                {
                    continue;
                }

                //Enable username, password, login api
                var pnlSub = control as Panel;
                foreach (Control s in pnlSub.Controls)
                {
                    // Only TextBox children are toggled. The titles keep their state, and only the
                    // one named usernameLabel is retitled. Example: switching to 3 enables the
                    // username and login URL boxes, disables the password boxes and retitles the
                    // username row REFRESH_TOKEN.
                    if (s is TextBox)
                    {
                        if (control.Name == "loginApi")
                        {
                            s.Enabled = (combobox.SelectedIndex == 2 || combobox.SelectedIndex == 3);
                        }
                        else if (control.Name == "username")
                        {
                            s.Enabled = (combobox.SelectedIndex != 0);
                        }
                        else
                        {
                            s.Enabled = (combobox.SelectedIndex != 0 && combobox.SelectedIndex != 3);
                        }
                    }
                    else if (s.Name == "usernameLabel")
                    {
                        s.Text = (combobox.SelectedIndex == 3 ? "REFRESH_TOKEN" : "USERNAME");
                    }
                }
            }
        }

        /// <summary>Finds the index of the element box.</summary>
        /// <param name="dataSource">The data source.</param>
        /// <param name="value">The value.</param>
        /// <returns></returns>
        private int FindComboboxSelectedIndex<T>(object dataSource, T value)
        {
            // A null source, or a source of another type, gives -1. T is inferred from value, so
            // the cast succeeds only when the list's item type matches, for example short values
            // with List<ComboboxItem<short>>.
            if (dataSource == null)
            {
                return -1;
            }
            var items = dataSource as List<ComboboxItem<T>>;

            if (items == null)
            {
                return -1;
            }

            for (int i = 0; i < items.Count; i++)
            {
                // Returns the first match by Equals. No match gives -1, which leaves the combo box
                // with no selection.
                if (items[i].Value.Equals(value))
                {
                    return i;
                }
            }
            return -1;
        }

        /// <summary>Automatics the fix label width.</summary>
        /// <param name="pnl">The PNL.</param>
        private void AutoFixLabelWidth(Panel pnl)
        {
            // The first pass finds the widest text among all title labels that sit one level
            // inside the row panels. This includes the Key, Value and empty titles, and it uses
            // their Text as it stands when this runs.
            int labelWidth = 0;

            foreach (Control control in pnl.Controls)
            {
                if (!(control is Panel))
                {
                    continue;
                }

                foreach (Control subControl in control.Controls)
                {
                    if (subControl is SettingSubGroupTitleLabel)
                    {
                        var subLabel = subControl as SettingSubGroupTitleLabel;
                        var labelWidth1 = TextRenderer.MeasureText(subLabel.Text, subLabel.Font).Width;
                        if (labelWidth1 > labelWidth)
                        {
                            labelWidth = labelWidth1;
                        }

                    }
                }
            }

            foreach (Control control in pnl.Controls)
            {
                if (!(control is Panel))
                {
                    continue;
                }

                foreach (Control subControl in control.Controls)
                {
                    if (subControl is SettingSubGroupTitleLabel)
                    {
                        var subLabel = subControl as SettingSubGroupTitleLabel;
                        // Example: a widest text of 120 gives 120 + 15 + 10 = 145 for titles with
                        // left padding 15, 140 for Key, and 135 for Value. The username and
                        // password titles get 120 - 18 = 102, since they share their row with the
                        // Key and Value titles. Every title is made 30 tall.
                        if (subLabel.Name == "usernameLabel" || subLabel.Name == "passwordLabel")
                        {
                            subLabel.Size = new Size(labelWidth - 18, 30);
                        }
                        else
                        {
                            subLabel.Size = new Size(labelWidth + subLabel.Padding.Left + 10, 30);
                        }

                    }
                }
            }
        }

        private void DelButton_Click(object sender, EventArgs e)
        {
            // Only the panel is removed. OtherApps does not change until the next successful save,
            // which rebuilds it from the panels that remain.
            var dialogResult = CustomMessageBox.ConfirmYesNo(StringResources.Find("DELETE_CONFIRM"));
            if (dialogResult)
            {
                var pnl = ((sender as Label).Parent.Parent as Panel);
                flowLayoutPanel1.Controls.Remove(pnl);
            }
        }

        private void DelButton_MouseLeave(object sender, EventArgs e)
        {
            ((Label)sender).ForeColor = StyleManager.CurrentStyle.ControlForeColor2;
        }

        private void DelButton_MouseEnter(object sender, EventArgs e)
        {
            var lb = sender as Label;
            // The hover colour is chosen by Name: red for delButton, and steel blue for everything
            // else, which here means the test label.
            if (lb.Name == "delButton")
            {
                lb.ForeColor = Color.Red;
            }
            else
            {
                lb.ForeColor = Color.SteelBlue;
            }
        }

        private void ActiveCheckbox_CheckedChanged(object sender, EventArgs e)
        {
            var checkbox = sender as CheckBox;
            // The active checkbox sits in the action row, so two Parent steps reach the item
            // panel.
            var pnl = (checkbox)?.Parent?.Parent as Panel;

            if (pnl == null)
            {
                return;
            }
            bool usingAuth = false;
            bool usingLogin = false;
            bool usingRefreshLogin = false;

            // The auth flags are set while the rows are walked in order. They are correct only
            // because MakeItem adds the authType row before the username, password and login URL
            // rows; if that row moved later, those rows would be evaluated with every flag false.
            foreach (Control control in pnl.Controls)
            {
                if (!(control is Panel))
                {
                    continue;
                }

                if (control.Name == "authType")
                {
                    // Controls[0] is the combo box, because it is the first control added to the
                    // authType row.
                    var combobox = control.Controls[0] as CustomCombobox;
                    if (combobox.SelectedIndex != 0)
                    {
                        usingAuth = true;
                    }

                    if (combobox.SelectedIndex == 2)
                    {
                        usingLogin = true;
                    }
                    if (combobox.SelectedIndex == 3)
                    {
                        usingRefreshLogin = true;
                    }
                }

                foreach (Control s in control.Controls)
                {
                    if (s is TextBox || s is CustomCombobox)
                    {
                        // Example: an active item with auth type 3 sets usingAuth and
                        // usingRefreshLogin, so the username and login URL boxes are enabled and
                        // the password boxes disabled. Text boxes and combo boxes in other rows
                        // simply follow the checkbox.
                        bool isEnabled = checkbox.Checked;
                        if (control.Name == "username")
                        {
                            isEnabled = isEnabled && usingAuth;
                        }
                        else if (control.Name == "password")
                        {
                            isEnabled = isEnabled && (usingAuth && !usingRefreshLogin);
                        }
                        else if (control.Name == "loginApi")
                        {
                            isEnabled = isEnabled && (usingLogin || usingRefreshLogin);
                        }

                        s.Enabled = isEnabled;
                    }
                    else if ((s is CheckBox || s is Button) && s.Name != "activeCheckBox")
                    {
                        // Checkbox and Button children also follow the checkbox, except the active
                        // checkbox itself. The test and delete controls are Labels, so they stay
                        // usable while the item is inactive.
                        s.Enabled = checkbox.Checked;
                    }


                }


            }
        }

        private void SettingButton1_Click(object sender, EventArgs e)
        {
            var pnl = MakeItem(new SendToOtherAppSetting());
            flowLayoutPanel1.Controls.Add(pnl);
            // The scroll area is set to count × (panel height + 6) + 100. With two items 415 tall,
            // that is 2 × 421 + 100 = 942.
            flowLayoutPanel1.AutoScrollMinSize = new Size(DialogWidth - 20, flowLayoutPanel1.Controls.Count * (pnl.Height + 6) + 100);

            // Scrolls to 50 short of the maximum, near the bottom where the new item was appended.
            flowLayoutPanel1.VerticalScroll.Value = flowLayoutPanel1.VerticalScroll.Maximum - 50;

        }

        #region IDialogContentUserControl

        public string DialogTitle => StringResources.Find("SEND_TO_ANOTHER_APP");
        /// <summary>
        /// DialogWidth drives the layout arithmetic in MakeItem, in the label-width pass and in the
        /// scroll sizing, so changing it moves and resizes every row.
        /// </summary>
        public int DialogWidth => 500;
        public int DialogHeight => 600;
        public IDialog Dialog { get { return _dialog; } set { _dialog = value; } }
        /// <summary>
        /// These hooks do nothing; edits stay in the panels until SaveClicked reads them.
        /// </summary>
        public void ApplyButtonClicked() { }

        public void CancelClicked() { }

        public void CloseClicked() { }

        public void FormClosing() { }

        public void FormOpening()
        {

            // The item panels are built only now, as the dialog opens, not in the constructor.
            LoadApps();

            Global.AsyncThread(this, () =>
            {
                // Handed to Global.AsyncThread with the value 500. It places the add button 30
                // pixels in from DialogWidth, for example 500 - 135 - 30 = 335 for a button 135
                // wide.
                settingButton1.Location = new Point(DialogWidth - settingButton1.Width - 30, settingButton1.Location.Y);
                // Sized at 391 per item plus 100, so three items give 1273.
                flowLayoutPanel1.AutoScrollMinSize = new Size(DialogWidth - 20, flowLayoutPanel1.Controls.Count * 391 + 100);

            }, 500);

        }

        public UserControl GetSelfControl() { return this; }

        public bool IsCancel() { return true; }

        /// <summary>
        /// Returns SaveChange's result, which is false when reading the panels threw.
        /// </summary>
        public bool SaveClicked() { return SaveChange(); }
        #endregion

    }
}
