/*
 * Represents a networked relay controller as a device, with connection settings, contact ids
 * derived from its model, and validation. Contact ids join the device id and a channel index with
 * an underscore, and GetContactName turns such ids back into zone labels. Clone, CopyFrom and the
 * change checks let a caller work on a copy and compare it with the stored instance. IsValid
 * reports problems by throwing localized exceptions, including a duplicate-IP check against the
 * smart control view model singleton.
 */
using ObdeNix.ALPR.UserControls.Base;
using ObdeNix.ALPR.UserControls.Interfaces;
using ObdeNix.ALPR.UserControls.ViewModels.ImageProcessing;
using ObdeNix.Common.Internationalization;
using System;
using System.Collections.Generic;

namespace ObdeNix.ALPR.UserControls.Models.ImageProcessing
{
    public class SmartControlModel : IDevice
    {
        public Guid Id { get; set; } = Guid.Empty;
        public string Name { get; set; } = "";
        public SMART_CONTROL_MODEL_ENUM Model { get; set; }
        public string IpAddress { get; set; } = "";
        public int Port { get; set; } = 80;
        public string Username { get; set; } = "admin";
        public string Password { get; set; } = "";
        public bool SSL { get; set; } = false;

        /// <summary>
        /// SONOF_DUALR2 channels are numbered 1 to 2 and SMART_CONTROL_R8 channels 0 to 7; any
        /// other model yields an empty list.
        /// </summary>
        public List<string> GetContacts()
        {
            List<string> contacts = new List<string>();
            switch (Model)
            {
                case SMART_CONTROL_MODEL_ENUM.SONOF_DUALR2:
                    for (int i = 1; i <= 2; i++)
                    {
                        contacts.Add(Id + "_" + i);
                    }
                    break;
                case SMART_CONTROL_MODEL_ENUM.SMART_CONTROL_R8:
                    for (int i = 0; i < 8; i++)
                    {
                        contacts.Add(Id + "_" + i);
                    }
                    break;
            }

            return contacts;
        }

        public string GetContactName(string contactId)
        {
            switch (Model)
            {
                case SMART_CONTROL_MODEL_ENUM.SONOF_DUALR2:
                    // The text after the underscore is used as is, so channel 1 gives Z1.
                    var zone = contactId.Split('_')[1];
                    return "Z" + zone;
                case SMART_CONTROL_MODEL_ENUM.SMART_CONTROL_R8:
                    var zone1 = contactId.Split('_')[1];
                    // R8 channels are zero-based, so one is added: suffix 0 becomes Z1 and 7
                    // becomes Z8.
                    int ec = Global.ParseInt(zone1, 0);
                    return "Z" + (ec + 1);
            }

            return "";
        }

        /// <summary>
        /// All eight settings are copied into a new instance, which is returned as IDevice.
        /// </summary>
        public IDevice Clone()
        {
            return new SmartControlModel()
            {
                Id = Id,
                Name = Name,
                Model = Model,
                IpAddress = IpAddress,
                Username = Username,
                Password = Password,
                SSL = SSL,
                Port = Port
            };
        }

        public void CopyFrom(SmartControlModel smartControl)
        {
            this.Id = smartControl.Id;
            this.Name = smartControl.Name;
            this.Model = smartControl.Model;
            this.IpAddress = smartControl.IpAddress;
            this.Port = smartControl.Port;
            this.SSL = smartControl.SSL;
            this.Username = smartControl.Username;
            this.Password = smartControl.Password;
        }

        /// <summary>
        /// Compares only connection fields; Id and Name are ignored.
        /// </summary>
        public bool IsChangeConnection(SmartControlModel smartControl)
        {
            return this.Model != smartControl.Model
                || this.IpAddress != smartControl.IpAddress
                || this.Username != smartControl.Username
                || this.Password != smartControl.Password
                || this.Port != smartControl.Port
                || this.SSL != smartControl.SSL;
        }

        /// <summary>
        /// A name change alone counts as a change. src must be a SmartControlModel, because any
        /// other type gives null from the cast and the comparison then throws.
        /// </summary>
        public bool IsChanged(IDevice src)
        {
            if (this.Name != src.Name)
            {
                return true;
            }

            return IsChangeConnection(src as SmartControlModel);
        }

        public void CopyFrom(IDevice device)
        {
            var smartControl = device as SmartControlModel;
            this.CopyFrom(smartControl);
        }

        public string GetDescription()
        {
            return IpAddress;
        }

        public string UniqueInfo()
        {
            return "IP:" + IpAddress + ":" + Port;
        }

        /// <summary>
        /// Checks run in order and the first failure throws, so only one message surfaces; when no
        /// check fails, the result is true.
        /// </summary>
        public bool IsValid()
        {
            if (string.IsNullOrWhiteSpace(Name))
            {
                throw new Exception(StringResources.Find("PLEASE_ENTER_SMART_CONTROL_NAME"));
            }

            if (Model == SMART_CONTROL_MODEL_ENUM.NONE)
            {
                throw new Exception(StringResources.Find("PLEASE_SELECT_SMART_CONTROL_MODEL"));
            }

            if (string.IsNullOrWhiteSpace(IpAddress))
            {
                throw new Exception(StringResources.Find("PLEASE_ENTER_SMART_CONTROL_IP"));
            }

            if (SmartControlViewModel.Instance.IsIpAddressExist(Id, IpAddress))
            {
                throw new Exception(StringResources.Find("SMART_CONTROL_ALREADY_EXIST"));
            }

            return true;
        }
    }
}
