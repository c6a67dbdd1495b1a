/*
 * Base class for smart-control device handlers. It keeps its own clone of the device model, a
 * status, a lock and a background thread field for derived classes. A per-contact status map is
 * used only by the Sonoff Dual R2 model. Update replaces the model settings under the lock and
 * rebuilds the contact map when connection settings change. TriggerContact and Stop are empty
 * virtual hooks here.
 */
using ObdeNix.ALPR.UserControls.Base;
using ObdeNix.ALPR.UserControls.Models.API;
using ObdeNix.ALPR.UserControls.Models.ImageProcessing;
using ObdeNix.Common.Base;
using ObdeNix.Common.Controllers;
using System.Collections.Generic;

namespace ObdeNix.ALPR.UserControls.Controllers
{
    public class SmartControlController
    {
        #region Model
        /// <summary>
        /// Per-contact state keyed by contact index. It is created only for the Sonoff Dual R2
        /// model and stays null for other models.
        /// </summary>
        protected Dictionary<int, SmartControlContactStatus> _contactStatus;
        #endregion

        #region Property
        protected SmartControlModel _smartControl;
        public SmartControlModel SmartControl
        {
            get { return _smartControl; }
        }

        protected SMART_CONTROL_STATUS_ENUM _status;
        public SMART_CONTROL_STATUS_ENUM Status
        {
            get { return _status; }
        }
        #endregion

        #region Field
        /// <summary>
        /// Guards _smartControl and the contact map during Update.
        /// </summary>
        protected object _lockCS = new object();
        protected BackgroundThread _thread;
        #endregion

        #region Contructor
        /// <summary>
        /// Leaves _smartControl null, so InitializeContactStatus and Update need a model assigned
        /// before they are called.
        /// </summary>
        public SmartControlController()
        {
        }

        /// <summary>
        /// Works on a clone so that later changes to the caller's model reach this controller only
        /// through Update.
        /// </summary>
        public SmartControlController(SmartControlModel smartControl)
        {
            _smartControl = smartControl.Clone() as SmartControlModel;
            InitializeContactStatus();
        }
        #endregion

        /// <summary>
        /// Starts a fresh, empty contact map, dropping any tracked contact state, but only for the
        /// Sonoff Dual R2 model.
        /// </summary>
        public virtual void InitializeContactStatus()
        {
            if (_smartControl.Model == SMART_CONTROL_MODEL_ENUM.SONOF_DUALR2) 
            {
                _contactStatus = new Dictionary<int, SmartControlContactStatus>();
            }
        }

        #region Common Method
        public virtual void Update(SmartControlModel smartControl)
        {
            lock (_lockCS)
            {
                // A change in connection settings also resets the contact map, so contact state
                // tracked against the old connection is not kept.
                if (_smartControl.IsChangeConnection(smartControl))// edit smart control is change ip, reconnect to device
                {
                    _smartControl.CopyFrom(smartControl);
                    InitializeContactStatus();
                    return;
                }

                _smartControl.CopyFrom(smartControl);
            }
        }

        /// <summary>
        /// Does nothing here; a contact handler overrides it.
        /// </summary>
        public virtual void TriggerContact(int contactIndex, int turnOffTimeSec)
        {

        }

        public virtual void Stop()
        {

        }
        #endregion
    }

    /// <summary>
    /// Tracks the state of one contact plus counters, in seconds, for its auto-off time, how long
    /// it has been closed and how long errors have lasted.
    /// </summary>
    public class SmartControlContactStatus
    {
        #region Model
        public SMART_CONTROL_CONTACT_STATUS_ENUM Status { get; set; }
        public int AutoTurnOffTimeSec { get; set; }
        public int ContactIndex { get; set; }
        public int CloseTimeSeconds { get; set; }
        public int CountErrorSeconds { get; set; }
        #endregion
    }
}
