/*
 * Keeps the list of parking actions in memory and writes the whole list back after every insert,
 * update or delete. The list is loaded once from an encrypted local configuration file, when the
 * singleton is first built. Actions are looked up by Guid, listed as combo-box items and executed.
 * Only the IO-control type does anything: the action is handed to the parking device view model
 * with the controller Guid parsed from its "ioctr" value. HasUse tells whether another IO-control
 * action already drives the same controller, contact and output status.
 */
using ObdeNix.ALPR.UserControls.Base;
using ObdeNix.ALPR.UserControls.Forms;
using ObdeNix.ALPR.UserControls.Helpers;
using ObdeNix.ALPR.UserControls.Models;
using ObdeNix.ALPR.UserControls.Models.Parking;
using System;
using System.Collections.Generic;

namespace ObdeNix.ALPR.UserControls.ViewModels.Parking
{
    public class ParkingActionViewModel
    {
        private const string configName = "p_action.cfg";
        private const bool isEncrypt = true;
        /// <summary>
        /// Set only when a load finishes without throwing. SaveSettingForce refuses to write while
        /// it is false, so a failed load can never replace the stored file with an empty list.
        /// </summary>
        private bool _isLoadSetting = false;
        private List<ParkingActionModel> _parkingActions;
        private static ParkingActionViewModel _instance;

        #region Properties

        public List<ParkingActionModel> ParkingActions
        {
            get { return _parkingActions; }
        }

        #endregion Properties

        public ParkingActionViewModel()
        {
            LoadSettingConfig();
        }

        /// <summary>
        /// A null result, meaning nothing is stored, becomes an empty list and still counts as
        /// loaded. An exception is logged and the finally block leaves an empty list with the flag
        /// false, so reads keep working but every save fails.
        /// </summary>
        private void LoadSettingConfig()
        {
            try
            {
                _parkingActions = LocalConfigurationHelper.LoadConfigurationData<List<ParkingActionModel>>(configName, isEncrypt);
                _isLoadSetting = true;
                if (_parkingActions == null)
                {
                    _parkingActions = new List<ParkingActionModel>();
                }
            }
            catch (Exception ex)
            {
                Global.WriteLog(ex);
            }
            finally
            {
                if (!_isLoadSetting)
                {
                    _parkingActions = new List<ParkingActionModel>();
                }
            }
        }

        /// <summary>
        /// Writes the full list. Any failure, including the not-loaded guard, is logged, shown to
        /// the user through Notification.ErrorInvoke and returns false. The insert, update and
        /// delete callers ignore the result, so their in-memory change stays even when it was not
        /// saved.
        /// </summary>
        private bool SaveSettingForce()
        {
            try
            {
                if (!_isLoadSetting)
                {
                    throw new Exception("Load setting fail, please restart app");
                }
                LocalConfigurationHelper.SaveConfigurationData(_parkingActions, configName, isEncrypt);
                return true;
            }
            catch (Exception exception)
            {
                Global.WriteLog(exception);
                Notification.ErrorInvoke(exception);
                return false;
            }
        }

        public List<ComboboxItem<string>> GetActionComboboxItems()
        {
            List<ComboboxItem<string>> comboboxItems = new List<ComboboxItem<string>>();
            foreach (ParkingActionModel parkingAction in _parkingActions)
            {
                // The item value is the Guid as text and the label is Name; ExecuteAction(string)
                // parses that value back into the Guid.
                comboboxItems.Add(new ComboboxItem<string> (parkingAction.Id.ToString(), parkingAction.Name));
            }

            return comboboxItems;
        }

        public ParkingActionModel FindAction(Guid id)
        {
            return _parkingActions.Find(x => x.Id == id);
        }

        /// <summary>
        /// Only ACTIVE_IO_CONTROL actions can clash; every other type returns false. The one whose
        /// Id equals id is skipped so an action being edited does not match itself. Missing values
        /// fall back to "" and status 1, so two actions with no "status" entry both count as 1 and
        /// clash when their controller and contact match.
        /// </summary>
        public bool HasUse(ParkingActionModel actionModel, Guid id)
        {
            if (actionModel.Type == PARKING_ACTION_TYPE_ENUM.ACTIVE_IO_CONTROL)
            {
                string ctrId = actionModel.GetValue("ioctr", "");
                string contactId = actionModel.GetValue("iocont", "");
                ushort outputStatus = actionModel.GetValue<ushort>("status", 1);

                foreach (ParkingActionModel parkingAction in _parkingActions)
                {
                    if(parkingAction.Type != actionModel.Type || parkingAction.Id == id)
                    {
                        continue;
                    }

                    string ctrId2 = parkingAction.GetValue("ioctr", "");
                    string contactId2 = parkingAction.GetValue("iocont", "");
                    ushort outputStatus2 = parkingAction.GetValue<ushort>("status", 1);

                    if (ctrId == ctrId2 && contactId == contactId2 && outputStatus == outputStatus2)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Never throws for bad data: an unparsable controller id or an unsupported type comes back
        /// as a status carrying a message.
        /// </summary>
        public ExecuteActionStatus ExecuteAction(ParkingActionModel action)
        {
            if (action.Type == PARKING_ACTION_TYPE_ENUM.ACTIVE_IO_CONTROL)
            {
                string ctrId = action.GetValue("ioctr", "");
                if (Guid.TryParse(ctrId, out Guid ctrGuid))
                {
                    return ParkingDeviceViewModel.Instance.ExecuteDeviceAction(ctrGuid, action);
                }
                else
                {
                    return new ExecuteActionStatus ("IO control ID Invalid");
                }
            }
            else
            {
                return new ExecuteActionStatus("No support");
            }
        }

        /// <summary>
        /// A string that is not a Guid and a Guid with no matching action both give the same
        /// "Action ID invalid" status.
        /// </summary>
        public ExecuteActionStatus ExecuteAction(string id)
        {
            if(Guid.TryParse(id, out Guid actionId))
            {
                ParkingActionModel action = FindAction(actionId);
                if(action != null)
                {
                    return ExecuteAction(action);
                }
            }

            return new ExecuteActionStatus("Action ID invalid");
        }


        public void InsertAction(ParkingActionModel action)
        {
            // Any Id already on the passed model is replaced, and the caller's own object is
            // stored in the list rather than a copy.
            action.Id = Guid.NewGuid();
            _parkingActions.Add(action);
            SaveSettingForce();
        }

        /// <summary>
        /// The stored instance is updated in place, so other holders of it see the change. Setting
        /// action.Id to id first means whatever CopyFrom takes from action carries the same id. An
        /// unknown id does nothing and saves nothing.
        /// </summary>
        public void UpdateAction(Guid id, ParkingActionModel action)
        {
            ParkingActionModel parkingAction = FindAction(id);
            if (parkingAction == null)
            {
                return;
            }
            action.Id = id;
            parkingAction.CopyFrom(action);
            SaveSettingForce();
        }


        /// <summary>
        /// An unknown id does nothing and saves nothing.
        /// </summary>
        public void DeleteAction(Guid id)
        {
            ParkingActionModel parkingAction = FindAction(id);
            if (parkingAction == null)
            {
                return;
            }
            _parkingActions.Remove(FindAction(id));
            SaveSettingForce();
        }

        /// <summary>
        /// Created lazily on first access, and that first access is what loads the configuration
        /// file.
        /// </summary>
        public static ParkingActionViewModel Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new ParkingActionViewModel();
                }
                return _instance;
            }
        }
    }
}
