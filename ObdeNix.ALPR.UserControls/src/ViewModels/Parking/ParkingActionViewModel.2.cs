/*
 * Keeps the parking actions in memory after loading them from an encrypted local config file, and
 * writes the whole list back after each insert, update or delete. Callers reach one shared, lazily
 * created object through Instance. Actions are found by Guid. An IO-type action is executed by
 * parsing the IO control id stored in its values and passing it to
 * ParkingDeviceViewModel.Instance, while any other type gets a "No support" status. HasUse reports
 * whether another IO action already targets the same control, contact and status.
 */
namespace ObdeNix.ALPR.UserControls.ViewModels.Parking
{
    using ObdeNix.ALPR.UserControls.Base;
    using ObdeNix.ALPR.UserControls.Forms;
    using ObdeNix.ALPR.UserControls.Helpers;
    using ObdeNix.ALPR.UserControls.Models;
    using ObdeNix.ALPR.UserControls.Models.Parking;
    using System;
    using System.Collections.Generic;

    public class ParkingActionViewModel
    {
        /// <summary>
        /// The same file name and encryption flag are passed to both load and save, so the file is
        /// always read and written in the same format.
        /// </summary>
        private const string configName = "p_action.cfg";
        private const bool isEncrypt = true;

        /// <summary>
        /// Set only when the load call returns without throwing. SaveSettingForce refuses to write
        /// while it is false, so a failed load is never replaced on disk by the empty fallback
        /// list.
        /// </summary>
        private bool _isLoadSetting = false;
        private List<ParkingActionModel> _parkingActions;
        private static ParkingActionViewModel _instance;

        #region Public regions

        /// <summary>
        /// Get parking actions
        /// </summary>
        public List<ParkingActionModel> ParkingActions
        {
            get
            {
                return _parkingActions;
            }
        }

        /// <summary>
        /// Init
        /// </summary>
        public ParkingActionViewModel()
        {
            LoadSettingConfig();
        }
        #endregion

        #region Private regions

        /// <summary>
        /// Load setting config
        /// </summary>
        private void LoadSettingConfig()
        {
            try
            {
                // If the helper throws, the flag below is never set and the catch and finally
                // blocks take over.
                _parkingActions = LocalConfigurationHelper.LoadConfigurationData<List<ParkingActionModel>>(configName, isEncrypt);
                _isLoadSetting = true;

                // A null result still counts as a successful load, so it becomes an empty list
                // that may be saved.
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
                // After a failed load the list is still replaced with an empty one, so readers
                // never see null even though saves stay blocked.
                if (!_isLoadSetting)
                {
                    _parkingActions = new List<ParkingActionModel>();
                }
            }
        }

        /// <summary>
        /// Save setting config
        /// </summary>
        /// <returns>Return save status</returns>
        private bool SaveSettingForce()
        {
            // Save
            try
            {
                // Throwing here sends the failure through the same log-and-notify path as a failed
                // write.
                if (!_isLoadSetting)
                {
                    throw new Exception("Load setting fail, please restart app");
                }

                LocalConfigurationHelper.SaveConfigurationData(_parkingActions, configName, isEncrypt);

                return true;
            }
            catch (Exception ex)
            {
                Global.WriteLog(ex);
                // The error is logged and shown to the user, and false is returned. The callers in
                // this file ignore that result, so their in-memory change remains even when the
                // write fails.
                Notification.ErrorInvoke(ex);

                return false;
            }
        }

        #endregion

        #region Public method

        /// <summary>
        /// Return parking actions as combobox items
        /// </summary>
        public List<ComboboxItem<string>> GetActionComboboxItems()
        {
            List<ComboboxItem<string>> results = new List<ComboboxItem<string>>();

            foreach(var item in _parkingActions)
            {
                // The id is stored as a string value; ExecuteAction(string) parses it back into a
                // Guid.
                results.Add(new ComboboxItem<string>(item.Id.ToString(), item.Name));
            }

            return results;
        }

        /// <summary>
        /// Find action
        /// </summary>
        /// <param name="id">Action Id</param>
        /// <returns>Return Action or Null if not found</returns>
        public ParkingActionModel FindAction(Guid id)
        {
            // List.Find returns the first action whose id matches, or null.
            return _parkingActions.Find(x => x.Id == id);
        }

        /// <summary>
        /// Find action is use same status for device
        /// </summary>
        /// <param name="actionModel">Action</param>
        /// <returns>Return is exist</returns>
        public bool HasUse(ParkingActionModel actionModel, Guid id)
        {
            // Only IO actions are compared; every other type returns false.
            if (actionModel.Type == PARKING_ACTION_TYPE_ENUM.IO)
            {
                string ioControlId = actionModel.GetValue<string>("ioctr", "");
                string contractType = actionModel.GetValue<string>("iocont", "");
                // A missing status defaults to 1, so two actions that both lack a status count as
                // the same status.
                ushort status = actionModel.GetValue<ushort>("status", (ushort)1);

                foreach (ParkingActionModel action in _parkingActions)
                {
                    // Skipping the given id stops an action that is being edited from matching its
                    // own stored entry.
                    if (action.Type == actionModel.Type && action.Id != id)
                    {
                        string io = action.GetValue<string>("ioctr", "");
                        string contarctTypeIO = action.GetValue<string>("iocont", "");
                        ushort statusIO = action.GetValue<ushort>("status", (ushort)1);

                        // For example, actions with equal ioctr, an iocont of "1" and status 1 on
                        // both sides make this return true.
                        if (ioControlId == io && contractType == contarctTypeIO && status == statusIO)
                        {
                            return true;
                        }
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Execute action by action model
        /// </summary>
        /// <param name="action">Action model</param>
        public ExecuteActionStatus ExecuteAction(ParkingActionModel action)
        {
            if (action.Type == PARKING_ACTION_TYPE_ENUM.IO)
            {
                Guid ioControlId;
                // A missing ioctr falls back to an empty string, which fails TryParse and gives
                // the "IO control ID Invalid" status.
                if (Guid.TryParse(action.GetValue<string>("ioctr", ""), out ioControlId))
                {
                    return ParkingDeviceViewModel.Instance.ExecuteDeviceAction(ioControlId, action);
                }
                else
                {
                    return new ExecuteActionStatus("IO control ID Invalid");
                }
            }
            else
            {
                return new ExecuteActionStatus("No support");
            }
        }

        /// <summary>
        /// Execute action
        /// </summary>
        /// <param name="id">Action Id</param>
        public ExecuteActionStatus ExecuteAction(string id)
        {
            Guid actionId;
            
            // An unparseable string and an unknown id both end in the same "Action ID invalid"
            // status.
            if (Guid.TryParse(id, out actionId))
            {
                ParkingActionModel action = FindAction(actionId);

                if (action != null)
                {
                    return ExecuteAction(action);
                }
            }

            return new ExecuteActionStatus("Action ID invalid");
        }


        /// <summary>
        /// Insert new action
        /// </summary>
        /// <param name="action">Action model</param>
        public void InsertAction(ParkingActionModel action)
        {
            // Create new id
            action.Id = Guid.NewGuid();

            // Any id the caller set is overwritten with a fresh Guid before the action is stored.
            _parkingActions.Add(action);
            SaveSettingForce();
        }

        /// <summary>
        /// Update action
        /// </summary>
        /// <param name="id">Old action Id</param>
        /// <param name="action">New action model</param>
        public void UpdateAction(Guid id, ParkingActionModel action)
        {
            ParkingActionModel oldAction = FindAction(id);
            if (oldAction == null)
            {
                return;
            }

            // Use old id
            action.Id = id;
            // The fields are copied into the stored object instead of replacing it, so the list
            // entry and any reference to it stay the same. The incoming model is given the old id
            // first.
            oldAction.CopyFrom(action);

            SaveSettingForce();
        }

        /// <summary>
        /// Remove action
        /// </summary>
        /// <param name="id">Action Id</param>
        public void DeleteAction(Guid id)
        {
            ParkingActionModel oldAction = FindAction(id);
            if (oldAction == null)
            {
                return;
            }

            _parkingActions.Remove(oldAction);
            SaveSettingForce();
        }

        public static ParkingActionViewModel Instance
        {
            get
            {
                // Created on first access without locking.
                if (_instance == null)
                {
                    _instance = new ParkingActionViewModel();
                }

                return _instance;
            }
        }

        #endregion
    }
}
