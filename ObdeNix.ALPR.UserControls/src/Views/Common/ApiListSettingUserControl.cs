/*
 * Lets a user edit a camera's check-in and check-out API settings inside a dialog host. The
 * constructor only picks the baseline setting and builds the designer controls. FormOpening must
 * run before anything reads or writes the controls, because it creates the combo boxes and proxy
 * checkboxes, fills every control from the baseline and then positions the proxy boxes.
 * SaveClicked reads the controls into a new setting object, validates it and publishes it through
 * ApiSetting only when it differs from the baseline. IsCancel uses the same read to decide whether
 * closing needs a confirmation.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ObdeNix.ALPR.UserControls.Interfaces;
using ObdeNix.ALPR.UserControls.CustomControls.FormControls;
using ObdeNix.Common.Helpers;
using ObdeNix.Common.Internationalization;
using ObdeNix.ALPR.UserControls.Models;
using ObdeNix.Common.Base;
using ObdeNix.ALPR.UserControls.ViewModels.Setting;

namespace ObdeNix.ALPR.UserControls.Views.Common
{
  public partial class ApiListSettingUserControl : UserControl, IDialogContentUserControl, ISettingFooterToolbarAction
  {
    private Camera _camera;
    /// <summary>
    /// Baseline setting. It fills the controls and is the reference for change detection; nothing
    /// here modifies it.
    /// </summary>
    private APIAndServerSetting _apiSetting;
    /// <summary>
    /// These combo boxes are created in code, not by the designer, so they stay null until
    /// FormOpening has run InitializeComboboxs.
    /// </summary>
    private CustomCombobox checkInHttpContentTypeCombobox;
    private CustomCombobox checkInHttpContentEncodingCombobox;
    private CustomCombobox checkOutHttpContentTypeCombobox;
    private CustomCombobox checkOutHttpContentEncodingCombobox;
    /// <summary>
    /// Also created in code. Both start at the same point on panel5 until UpdateUseProxyLocation
    /// moves them.
    /// </summary>
    private SettingCheckBox useProxyCheckInCheckBox;
    private SettingCheckBox useProxyCheckOutCheckBox;

    /// <summary>
    /// Result of a save. It is set when SaveClicked finds a valid change and cleared to null when
    /// reading the controls fails. An unchanged save leaves it as it was.
    /// </summary>
    public APIAndServerSetting ApiSetting { get; private set; }

    public ApiListSettingUserControl(Camera camera)
    {
      _camera = camera;
      // A null camera, or a camera without a setting, falls back to a fresh default object, so
      // later code can read _apiSetting without null checks.
      _apiSetting = camera != null && camera.ApiSetting != null ? camera.ApiSetting : new APIAndServerSetting();
      InitializeComponent();
    }

    /// <summary>
    /// Order matters: SetInfoToControls writes to the combo boxes and proxy checkboxes, so they
    /// must exist first.
    /// </summary>
    private void InitializeAll()
    {
      InitializeComboboxs();
      InitlieUseProxyCheckBox();

      SetInfoToControls();
    }

    /// <summary>
    /// Each combo box is docked to fill its designer panel beside a label docked left. BringToFront
    /// places it first in z-order, so WinForms docks it last and it takes only the width the label
    /// leaves.
    /// </summary>
    private void InitializeComboboxs()
    {
      var checkInHttpContentTypes = APIAndServerSettingViewModel.Instance.GetHttpContentTypes();
      this.checkInHttpContentTypeCombobox = new CustomCombobox();
      this.checkInHttpContentTypeCombobox.DataSource = checkInHttpContentTypes;
      this.checkInHttpContentTypeCombobox.Dock = DockStyle.Fill;
      this.checkInHttpContentTypeContainer.Controls.Add(this.checkInHttpContentTypeCombobox);
      this.checkInHttpContentTypeCombobox.BringToFront();

      var checkInHttpContenEncoding = APIAndServerSettingViewModel.Instance.GetHttpContentEncodings();
      this.checkInHttpContentEncodingCombobox = new CustomCombobox();
      this.checkInHttpContentEncodingCombobox.DataSource = checkInHttpContenEncoding;
      this.checkInHttpContentEncodingCombobox.Dock = DockStyle.Fill;
      this.checkInHttpContentEncContainer.Controls.Add(this.checkInHttpContentEncodingCombobox);
      this.checkInHttpContentEncodingCombobox.BringToFront();


      var checkOutHttpContentTypes = APIAndServerSettingViewModel.Instance.GetHttpContentTypes();
      this.checkOutHttpContentTypeCombobox = new CustomCombobox();
      this.checkOutHttpContentTypeCombobox.DataSource = checkOutHttpContentTypes;
      this.checkOutHttpContentTypeCombobox.Dock = DockStyle.Fill;
      this.checkOutHttpContentTypeContainer.Controls.Add(this.checkOutHttpContentTypeCombobox);
      this.checkOutHttpContentTypeCombobox.BringToFront();

      var checkOutHttpContenEncoding = APIAndServerSettingViewModel.Instance.GetHttpContentEncodings();
      this.checkOutHttpContentEncodingCombobox = new CustomCombobox();
      this.checkOutHttpContentEncodingCombobox.DataSource = checkOutHttpContenEncoding;
      this.checkOutHttpContentEncodingCombobox.Dock = DockStyle.Fill;
      this.checkOutHttpContentEncContainer.Controls.Add(this.checkOutHttpContentEncodingCombobox);
      this.checkOutHttpContentEncodingCombobox.BringToFront();
    }

    /// <summary>
    /// Numbers are shown via ToString, while area confidence is stored and shown as plain text.
    /// </summary>
    private void SetInfoToControls()
    {
      this.checkInApiListTextBox.Text = _apiSetting.CheckInAPIs;
      this.checkInNumOfImgSendToApiTextBox.Text = _apiSetting.NumOfImgSendToCheckInAPI.ToString();
      this.checkInMinConfCheckbox.Text = _apiSetting.MinConfidenceCheckInAPI.ToString();
      this.checkInMinAreaConfCheckbox.Text = _apiSetting.MinConfidencePartsCheckInAPI;
      this.checkInSendIfDetectedCheckBox.Checked = _apiSetting.SendCheckInIfDeteteced;
      this.checkInTrySendIfFailCheckBox.Checked = _apiSetting.TrySendCheckInIfFail;
      this.checkInSendBase64ImgCheckBox.Checked = _apiSetting.SendCheckInImageBase64;
      // SelectedIndex is looked up by value. FindIndex gives -1 when the stored value is not in
      // the list, and -1 leaves the combo box with no selection.
      this.checkInHttpContentTypeCombobox.SelectedIndex = GetHttpContentTypeSelectedIndex(_apiSetting.HttpContentTypeCheckIn);
      this.checkInHttpContentEncodingCombobox.SelectedIndex = GetHttpContentEncodingSelectedIndex(_apiSetting.HttpContentEncodingCheckIn);
      this.useProxyCheckInCheckBox.Checked = _apiSetting.UseProxySendCheckInAPI;


      this.checkOutApiListTextBox.Text = _apiSetting.CheckOutAPIs;
      this.checkOutNumOfImgSendToApiTextBox.Text = _apiSetting.NumOfImgSendToCheckOutAPI.ToString();
      this.checkOutMinConfCheckbox.Text = _apiSetting.MinConfidenceCheckOutAPI.ToString();
      this.checkOutMinAreaConfCheckbox.Text = _apiSetting.MinConfidencePartsCheckOutAPI;
      this.checkOutSendIfDetectedCheckBox.Checked = _apiSetting.SendCheckOutIfDeteteced;
      this.checkOutTrySendIfFailCheckBox.Checked = _apiSetting.TrySendCheckOutIfFail;
      this.checkOutSendBase64ImgCheckBox.Checked = _apiSetting.SendCheckOutImageBase64;
      // The check-out selection uses the same helpers, which search the check-in lists. This
      // relies on both lists holding the same items in the same order.
      this.checkOutHttpContentTypeCombobox.SelectedIndex = GetHttpContentTypeSelectedIndex(_apiSetting.HttpContentTypeCheckOut);
      this.checkOutHttpContentEncodingCombobox.SelectedIndex = GetHttpContentEncodingSelectedIndex(_apiSetting.HttpContentEncodingCheckOut);
      this.useProxyCheckOutCheckBox.Checked = _apiSetting.UseProxySendCheckOutAPI;
    }


    /// <summary>
    /// Builds a new setting from the controls instead of editing the baseline, so the two can be
    /// compared. Any invalid input throws; SaveChanged shows the error and CheckChanged swallows
    /// it.
    /// </summary>
    private APIAndServerSetting GetInfoFromControls()
    {
      APIAndServerSetting apiSetting = new APIAndServerSetting();
      // Whitespace-only text trims to empty and is stored as an empty string without going through
      // ParseUrlList.
      var checkInApiText = this.checkInApiListTextBox.Text.Trim();
      if (string.IsNullOrEmpty(checkInApiText))
      {
        apiSetting.CheckInAPIs = string.Empty;
      }
      else
      {
        apiSetting.CheckInAPIs = APIAndServerSettingViewModel.Instance.ParseUrlList(checkInApiText);
      }

      var checkOutAPIsText = this.checkOutApiListTextBox.Text.Trim();
      if (string.IsNullOrEmpty(checkOutAPIsText))
      {
        apiSetting.CheckOutAPIs = string.Empty;
      }
      else
      {
        apiSetting.CheckOutAPIs = APIAndServerSettingViewModel.Instance.ParseUrlList(checkOutAPIsText);
      }

      apiSetting.SendCheckInIfDeteteced = this.checkInSendIfDetectedCheckBox.Checked;
      apiSetting.SendCheckOutIfDeteteced = this.checkOutSendIfDetectedCheckBox.Checked;
      apiSetting.TrySendCheckInIfFail = this.checkInTrySendIfFailCheckBox.Checked;
      apiSetting.TrySendCheckOutIfFail = this.checkOutTrySendIfFailCheckBox.Checked;
      apiSetting.SendCheckInImageBase64 = this.checkInSendBase64ImgCheckBox.Checked;
      apiSetting.SendCheckOutImageBase64 = this.checkOutSendBase64ImgCheckBox.Checked;


      // int.Parse throws on empty or non-integer text such as "" or "2.5". A parsed 0 or 6 fails
      // the 1..5 range and throws with the localized label plus the range.
      apiSetting.NumOfImgSendToCheckInAPI = int.Parse(this.checkInNumOfImgSendToApiTextBox.Text.Trim());
      if (apiSetting.NumOfImgSendToCheckInAPI < 1 || apiSetting.NumOfImgSendToCheckInAPI > 5)
      {
        throw new Exception(StringResources.Find("NUM_OF_IMG_SEND_TO_API") + " >= 1, <= 5");
      }

      apiSetting.NumOfImgSendToCheckOutAPI = int.Parse(this.checkOutNumOfImgSendToApiTextBox.Text.Trim());
      if (apiSetting.NumOfImgSendToCheckOutAPI < 1 || apiSetting.NumOfImgSendToCheckOutAPI > 5)
      {
        throw new Exception(StringResources.Find("NUM_OF_IMG_SEND_TO_API") + " >= 1, <= 5");
      }

      // The value must lie in 1..100; for example 0 or 101 throws, with only the localized label
      // as the message.
      apiSetting.MinConfidenceCheckInAPI = Utils.ParseInt(this.checkInMinConfCheckbox.Text.Trim(),0);
      if(apiSetting.MinConfidenceCheckInAPI < 1 || apiSetting.MinConfidenceCheckInAPI > 100)
      {
        throw new Exception(StringResources.Find("MIN_CONFIDENCE"));
      }

      apiSetting.MinConfidenceCheckOutAPI = Utils.ParseInt(this.checkOutMinConfCheckbox.Text.Trim(),0);
      if (apiSetting.MinConfidenceCheckOutAPI < 1 || apiSetting.MinConfidenceCheckOutAPI > 100)
      {
        throw new Exception(StringResources.Find("MIN_CONFIDENCE"));
      }

      // Area confidence is kept as trimmed text with no validation.
      apiSetting.MinConfidencePartsCheckInAPI = this.checkInMinAreaConfCheckbox.Text.Trim();
      apiSetting.MinConfidencePartsCheckOutAPI = this.checkOutMinAreaConfCheckbox.Text.Trim();
      // With no selected item, the as cast yields null and reading Value throws. The callers treat
      // that like any other failed read.
      apiSetting.HttpContentTypeCheckIn = (this.checkInHttpContentTypeCombobox.SelectedItem as ComboboxItem<HTTP_CONTENT_TYPE>).Value;
      apiSetting.HttpContentTypeCheckOut = (this.checkOutHttpContentTypeCombobox.SelectedItem as ComboboxItem<HTTP_CONTENT_TYPE>).Value;
      apiSetting.HttpContentEncodingCheckIn = (this.checkInHttpContentEncodingCombobox.SelectedItem as ComboboxItem<HTTP_CONTENT_ENCODING>).Value;
      apiSetting.HttpContentEncodingCheckOut = (this.checkOutHttpContentEncodingCombobox.SelectedItem as ComboboxItem<HTTP_CONTENT_ENCODING>).Value;
      apiSetting.UseProxySendCheckInAPI = this.useProxyCheckInCheckBox.Checked;
      apiSetting.UseProxySendCheckOutAPI = this.useProxyCheckOutCheckBox.Checked;

      return apiSetting;
    }

    /// <summary>
    /// Returns the position of the value in the check-in content type list, or -1 when it is
    /// absent.
    /// </summary>
    private int GetHttpContentTypeSelectedIndex(HTTP_CONTENT_TYPE value)
    {
      var list = this.checkInHttpContentTypeCombobox.DataSource as List<ComboboxItem<HTTP_CONTENT_TYPE>>;
      return list.FindIndex(x => x.Value == value);
    }

    private int GetHttpContentEncodingSelectedIndex(HTTP_CONTENT_ENCODING value)
    {
      var list = this.checkInHttpContentEncodingCombobox.DataSource as List<ComboboxItem<HTTP_CONTENT_ENCODING>>;
      return list.FindIndex(x => x.Value == value);
    }


    /// <summary>
    /// Both boxes get y 986 and tab index 15 here; the final positions come later from
    /// UpdateUseProxyLocation.
    /// </summary>
    private void InitlieUseProxyCheckBox()
    {
      useProxyCheckInCheckBox = new SettingCheckBox();
      useProxyCheckInCheckBox.AutoSize = true;
      useProxyCheckInCheckBox.ForeColor = Color.FromArgb(180, 180, 180);
      useProxyCheckInCheckBox.Location = new Point(149, 986);
      useProxyCheckInCheckBox.Name = "useProxyCheckInCheckBox";
      useProxyCheckInCheckBox.Size = new Size(155, 20);
      useProxyCheckInCheckBox.TabIndex = 15;
      useProxyCheckInCheckBox.Text = "USE_PROXY";
      useProxyCheckInCheckBox.UseVisualStyleBackColor = true;
      panel5.Controls.Add(useProxyCheckInCheckBox);

      useProxyCheckOutCheckBox = new SettingCheckBox();
      useProxyCheckOutCheckBox.AutoSize = true;
      useProxyCheckOutCheckBox.ForeColor = Color.FromArgb(180, 180, 180);
      useProxyCheckOutCheckBox.Location = new Point(149, 986);
      useProxyCheckOutCheckBox.Name = "useProxyCheckOutCheckBox";
      useProxyCheckOutCheckBox.Size = new Size(155, 20);
      useProxyCheckOutCheckBox.TabIndex = 15;
      useProxyCheckOutCheckBox.Text = "USE_PROXY";
      useProxyCheckOutCheckBox.UseVisualStyleBackColor = true;
      panel5.Controls.Add(useProxyCheckOutCheckBox);
    }

    /// <summary>
    /// Places each proxy box 23 px below its base64 checkbox. With the designer values, check-in
    /// lands at (149, 493) and check-out at (149, 989).
    /// </summary>
    private void UpdateUseProxyLocation()
    {
      useProxyCheckInCheckBox.Location = new Point(checkInSendBase64ImgCheckBox.Location.X, checkInSendBase64ImgCheckBox.Location.Y + 23);
      useProxyCheckOutCheckBox.Location = new Point(checkOutSendBase64ImgCheckBox.Location.X, checkOutSendBase64ImgCheckBox.Location.Y + 23);
    }

    /// <summary>
    /// Returns false only when reading the controls throws. In that case the error is shown and
    /// ApiSetting is cleared, so the host cannot pick up an earlier result.
    /// </summary>
    private bool SaveChanged()
    {
      try
      {
        APIAndServerSetting info = GetInfoFromControls();
        if (!info.IsAPIChanged(_apiSetting))
        {
          return true;
        }
        ApiSetting = info;
        return true;
      }
      catch (Exception ex)
      {
        CustomMessageBox.Error(ex);
      }
      ApiSetting = null;
      return false;
    }

    /// <summary>
    /// True means the dialog may close. That happens when nothing changed or the user confirms the
    /// discard. It also happens when the controls cannot be read at all, so invalid input closes
    /// without a prompt.
    /// </summary>
    private bool CheckChanged()
    {
      try
      {
        if (GetInfoFromControls().IsAPIChanged(_apiSetting))
        {
          return CustomMessageBox.ConfirmYesNo(StringResources.Find("CANCEL_SAVE_CONFIRM"));
        }
        return true;

      }
      catch (Exception)
      {
        return true;
      }
    }

    #region IDialogContentUserControl
    /// <summary>
    /// Looked up on every read, so it follows the current language resources.
    /// </summary>
    public string DialogTitle { get { return StringResources.Find("CAMERA_API_SETTING"); } }

    public int DialogWidth { get { return 500; } }

    public int DialogHeight { get { return 550; } }

    public IDialog Dialog { get; set; }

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

    /// <summary>
    /// panel5 is enlarged to a height of 1100 so the check-out proxy box at y 989 fits inside it.
    /// InitializeAll must come before UpdateUseProxyLocation because it creates the boxes being
    /// moved.
    /// </summary>
    public void FormOpening()
    {
      this.Height = 550;
      panel5.Width = 480;
      panel5.Height = 1100;
      InitializeAll();
      UpdateUseProxyLocation();
    }

    public UserControl GetSelfControl()
    {
      return this;
    }

    /// <summary>
    /// Delegates to CheckChanged; true lets the host cancel.
    /// </summary>
    public bool IsCancel()
    {
      return CheckChanged();
    }

    /// <summary>
    /// Delegates to SaveChanged; false keeps the dialog open after an input error.
    /// </summary>
    public bool SaveClicked()
    {
      return SaveChanged();
    }
    #endregion
  }
}
