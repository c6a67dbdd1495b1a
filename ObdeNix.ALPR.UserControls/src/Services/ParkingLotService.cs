using System;
using System.Collections.Generic;
using LanbeRio;
using ObdeNix.ALPR.UserControls.Base;

namespace ObdeNix.ALPR.UserControls.Services
{
    /// <summary>
    /// Checks vehicles out of parking-lot areas. The image processing asks, through the wrapper
    /// message PARKING_LOT_LISTEN_CHECKOUT_CAMERA, to be told when the vehicle parked in an area
    /// (_param3 = its camera, _param4 = the area, _param1 = the plate search text, _param2 = the
    /// check-out camera, or any camera when absent) passes a check-out camera.
    /// </summary>
    public class ParkingLotService
    {
        private readonly object _lockCS = new object();
        private readonly List<CheckoutListener> _listeners = new List<CheckoutListener>();

        private class CheckoutListener
        {
            public int ParkingCameraId;
            public long AreaId;
            public string PlateSearch;
            public int CheckoutCameraId;
        }

        public ParkingLotService()
        {
            CSWrapperClass.CatchEvent += CSWrapperClass_CatchEvent;
        }

        private void CSWrapperClass_CatchEvent(object sender, WrapperEventArgs e)
        {
            if (e._msg != CS_MSG_ENUM.PARKING_LOT_LISTEN_CHECKOUT_CAMERA)
            {
                return;
            }

            var listener = new CheckoutListener
            {
                ParkingCameraId = e._param3,
                AreaId = e._param4,
                PlateSearch = e._param1 as string,
                CheckoutCameraId = e._param2 is int camId ? camId : -1
            };
            lock (_lockCS)
            {
                _listeners.RemoveAll(x => x.ParkingCameraId == listener.ParkingCameraId && x.AreaId == listener.AreaId);
                _listeners.Add(listener);
            }
        }

        /// <summary>
        /// A plate seen by a check-out camera frees every area whose parked vehicle has that
        /// plate.
        /// </summary>
        public void TriggerCheckoutCameraEvent(int camId, string plateSearch)
        {
            if (string.IsNullOrEmpty(plateSearch))
            {
                return;
            }

            List<CheckoutListener> matched;
            lock (_lockCS)
            {
                matched = _listeners.FindAll(x => x.PlateSearch == plateSearch && (x.CheckoutCameraId == -1 || x.CheckoutCameraId == camId));
                _listeners.RemoveAll(matched.Contains);
            }

            foreach (var listener in matched)
            {
                try
                {
                    CameraWrapper.ParkingLotCheckoutArea(listener.ParkingCameraId, listener.AreaId);
                }
                catch (Exception ex)
                {
                    Global.WriteLog(ex);
                }
            }
        }

        #region Singleton

        private static ParkingLotService _instance;

        public static ParkingLotService Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new ParkingLotService();
                }
                return _instance;
            }
        }

        #endregion
    }
}
