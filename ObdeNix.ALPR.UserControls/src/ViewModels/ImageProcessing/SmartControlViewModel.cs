using System;
using System.Collections.Generic;
using System.Linq;
using ObdeNix.ALPR.UserControls.Base;
using ObdeNix.ALPR.UserControls.CustomControls.DataGridViews;
using ObdeNix.ALPR.UserControls.Models;
using ObdeNix.ALPR.UserControls.Models.ImageProcessing;
using ObdeNix.ALPR.UserControls.ViewModels.Parking;
using ObdeNix.Common.Internationalization;

namespace ObdeNix.ALPR.UserControls.ViewModels.ImageProcessing
{
    /// <summary>
    /// The smart (I/O) controls list. The controls are the IOControls of the parking device
    /// setting, so they are read and written through ParkingDeviceViewModel.
    /// </summary>
    public class SmartControlViewModel
    {
        /// <summary>
        /// The models to choose from; with includeNone the "none" model comes first.
        /// </summary>
        public List<ComboboxItem<SMART_CONTROL_MODEL_ENUM>> GetSmartControlModels(bool includeNone)
        {
            var models = new List<ComboboxItem<SMART_CONTROL_MODEL_ENUM>>();
            if (includeNone)
            {
                models.Add(new ComboboxItem<SMART_CONTROL_MODEL_ENUM>(SMART_CONTROL_MODEL_ENUM.NONE, StringResources.Find("NONE")));
            }
            models.Add(new ComboboxItem<SMART_CONTROL_MODEL_ENUM>(SMART_CONTROL_MODEL_ENUM.SONOF_DUALR2, "Sonoff Dual R2"));
            models.Add(new ComboboxItem<SMART_CONTROL_MODEL_ENUM>(SMART_CONTROL_MODEL_ENUM.SMART_CONTROL_R8, "Smart Control R8"));
            return models;
        }

        /// <summary>
        /// The controls whose name and IP address contain the given texts (case ignored) and whose
        /// model is listed; a null model list means every model. Each row gets its edit/remove
        /// action.
        /// </summary>
        public List<SmartControlModelUI> GetSmartControlUIs(string name, string ipAddress, List<SMART_CONTROL_MODEL_ENUM> models)
        {
            var result = new List<SmartControlModelUI>();
            foreach (var control in ParkingDeviceViewModel.Instance.Setting.IOControls)
            {
                if (!Contains(control.Name, name) || !Contains(control.IpAddress, ipAddress))
                {
                    continue;
                }
                if (models != null && !models.Contains(control.Model))
                {
                    continue;
                }

                var item = new SmartControlModelUI();
                item.CopyFrom(control);
                item.Action = new DataGridViewMultiLinkCell.ActionColumnValue(result.Count + 1, control.Id.ToString());
                result.Add(item);
            }
            return result;
        }

        private static bool Contains(string value, string search)
        {
            return string.IsNullOrEmpty(search) || (value ?? string.Empty).IndexOf(search, StringComparison.OrdinalIgnoreCase) >= 0;
        }

        /// <summary>
        /// Saves a copy of the control as a new one and returns its new id.
        /// </summary>
        public Guid AddNew(SmartControlModelUI model)
        {
            var control = new SmartControlModel();
            control.CopyFrom(model);
            ParkingDeviceViewModel.Instance.InsertDevice(control);
            return control.Id;
        }

        public void Update(SmartControlModelUI model)
        {
            var control = new SmartControlModel();
            control.CopyFrom(model);
            ParkingDeviceViewModel.Instance.UpdateDevice(model.Id, control);
        }

        public void Remove(Guid id)
        {
            ParkingDeviceViewModel.Instance.DeleteDevice(id);
        }

        /// <summary>
        /// True when another control (not the one with this id) has the IP address.
        /// </summary>
        public bool IsIpAddressExist(Guid id, string ipAddress)
        {
            return ParkingDeviceViewModel.Instance.Setting.IOControls.Any(x => x.Id != id && string.Equals(x.IpAddress?.Trim(), ipAddress?.Trim(), StringComparison.OrdinalIgnoreCase));
        }

        #region Singleton

        private static SmartControlViewModel _instance;

        public static SmartControlViewModel Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new SmartControlViewModel();
                }
                return _instance;
            }
        }

        #endregion
    }
}
