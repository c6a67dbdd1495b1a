/*
 * Wraps an Onvif search result for grid display by adding an Action cell value. The copy
 * constructor copies the listed fields through CopyFrom. When AddNewText is set, it builds an
 * action keyed by the source Index, with the add-all-new-cameras button and the MAC as row id.
 * Otherwise Action stays null.
 */
using ObdeNix.ALPR.UserControls.CustomControls.DataGridViews;

namespace ObdeNix.ALPR.UserControls.Models.Common
{
    public class SearchOnvifCameraInfo : Onvif.Models.SearchOnvifCameraInfo
    {
        public DataGridViewMultiLinkCell.ActionColumnValue Action { get; set; }

        public SearchOnvifCameraInfo() { }

        public SearchOnvifCameraInfo(Onvif.Models.SearchOnvifCameraInfo src)
        {
            this.CopyFrom(src);
            if (src.AddNewText != null)
            {
                Action = new DataGridViewMultiLinkCell.ActionColumnValue(src.Index);
                Action.ActionButton = DataGridViewMultiLinkCell.ActionButton.BtnAddAllNewCamera;
                Action.RowId = src.MAC;
            }
        }


        /// <summary>
        /// Overwrites only these inherited properties and leaves Action unchanged.
        /// </summary>
        public void CopyFrom(Onvif.Models.SearchOnvifCameraInfo src)
        {
            this.Selected = src.Selected;
            this.Index = src.Index;
            this.Name = src.Name;
            this.IpAddress = src.IpAddress;
            this.OnvifPort = src.OnvifPort;
            this.MAC = src.MAC;
            this.IsDVR = src.IsDVR;
            this.IsSupportPTZ = src.IsSupportPTZ;
            this.AddNewText = src.AddNewText;
            this.Username = src.Username;
            this.Password = src.Password;
            this.OldUserName = src.OldUserName;
            this.OldPassword = src.OldPassword;
            this.IsChangedUserName = src.IsChangedUserName;
            this.IsChangedPassWord = src.IsChangedPassWord;
            this.DevicePort = src.DevicePort;
        }
    }
}
