/*
 * Extends the smart control model with grid-facing state: an action cell value, a status and a
 * status text. Valid with a property name repeats only that property's checks from IsValid, with
 * the same messages. A null or empty key runs the full validation.
 */
using ObdeNix.ALPR.UserControls.Base;
using ObdeNix.ALPR.UserControls.CustomControls.DataGridViews;
using ObdeNix.ALPR.UserControls.ViewModels.ImageProcessing;
using ObdeNix.Common.Internationalization;
using System;

namespace ObdeNix.ALPR.UserControls.Models.ImageProcessing
{
    public class SmartControlModelUI : SmartControlModel
    {
        public DataGridViewMultiLinkCell.ActionColumnValue Action { get; set; }
        public SMART_CONTROL_STATUS_ENUM Status { get; set; }
        public string DeviceStatus
        {
            get
            {
                // Every status value maps to an empty string.
                switch (Status)
                {
                    default:
                        return "";
                }
            }
        }

        public void Valid()
        {
            IsValid();
        }

        /// <summary>
        /// Keys are matched case-sensitively, and any key other than Name, Model or IpAddress
        /// passes with no checks.
        /// </summary>
        public void Valid(string key)
        {
            if (string.IsNullOrEmpty(key))
            {
                Valid();
            }
            else if (key == "Name")
            {
                if (string.IsNullOrWhiteSpace(Name))
                {
                    throw new Exception(StringResources.Find("PLEASE_ENTER_SMART_CONTROL_NAME"));
                }
            }
            else if (key == "Model")
            {
                if (Model == SMART_CONTROL_MODEL_ENUM.NONE)
                {
                    throw new Exception(StringResources.Find("PLEASE_SELECT_SMART_CONTROL_MODEL"));
                }
            }
            else if (key == "IpAddress")
            {
                if (string.IsNullOrWhiteSpace(IpAddress))
                {
                    throw new Exception(StringResources.Find("PLEASE_ENTER_SMART_CONTROL_IP"));
                }

                // As in IsValid, an address the view model reports as existing for this Id is
                // rejected.
                if (SmartControlViewModel.Instance.IsIpAddressExist(Id, IpAddress))
                {
                    throw new Exception(StringResources.Find("SMART_CONTROL_ALREADY_EXIST"));
                }
            }
        }
    }
}
