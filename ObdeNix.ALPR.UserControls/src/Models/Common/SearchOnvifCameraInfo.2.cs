/*
 * Extends the ONVIF search result with an Action value for a data grid link cell. The conversion
 * constructor copies the base fields through CopyFrom. When the source has add-new text, it also
 * builds a Learn More action tied to the camera's index and MAC address. CopyFrom does not touch
 * Action.
 */
using System;
using ObdeNix.ALPR.UserControls.CustomControls.DataGridViews;

namespace ObdeNix.ALPR.UserControls.Models.Common
{
    public class SearchOnvifCameraInfo : ObdeNix.ALPR.Onvif.Models.SearchOnvifCameraInfo
    {
        public DataGridViewMultiLinkCell.ActionColumnValue Action { get; set; }

        public SearchOnvifCameraInfo()
        {
           
        }

        public SearchOnvifCameraInfo(ObdeNix.ALPR.Onvif.Models.SearchOnvifCameraInfo src)
        {
            CopyFrom(src);
            if (src.AddNewText!=null)
            {
                // The action is keyed by the source row index, and RowId holds the MAC so the
                // clicked row maps back to its camera.
                Action = new DataGridViewMultiLinkCell.ActionColumnValue(src.Index);
                Action.ActionButton = DataGridViewMultiLinkCell.ActionButtonType.LearnMore;
                Action.RowId = src.MAC;
            }
        }

        public void CopyFrom(ObdeNix.ALPR.Onvif.Models.SearchOnvifCameraInfo src)
        {
            Selected = src.Selected;
            Index = src.Index;
            Name = src.Name;
            IpAddress = src.IpAddress;
            OnvifPort = src.OnvifPort;
            MAC = src.MAC;
            IsDVR = src.IsDVR;
            IsSupportPTZ = src.IsSupportPTZ;
            AddNewText = src.AddNewText;
            Username = src.Username;
            Password = src.Password;
            OldUserName = src.OldUserName;
            OldPassword = src.OldPassword;
            IsChangedUserName = src.IsChangedUserName;
            IsChangedPassWord = src.IsChangedPassWord;
            DevicePort = src.DevicePort;
        }

    }
}
