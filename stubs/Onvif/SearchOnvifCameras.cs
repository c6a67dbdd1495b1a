// Stand-in for the ONVIF network search of the device library ObdeNix.ALPR.Onvif. A real search
// sends a WS-Discovery probe by multicast to the whole network; this program's machines send
// none, so a search finds no camera and only reports that it has completed. See README
// "Stand-ins".
using System;
using System.ComponentModel;
using ObdeNix.ALPR.Onvif.Models;

namespace ObdeNix.ALPR.Onvif
{
    public class SearchOnvifCameras
    {
        /// <summary>
        /// Raised once for each camera found.
        /// </summary>
        public event EventHandler<SearchOnvifCameraInfo> FindProgressChanged;

        /// <summary>
        /// Raised when the search ends, on the thread (synchronisation context) that started it.
        /// </summary>
        public event EventHandler FindCompleted;

        public void Search()
        {
            AsyncOperation operation = AsyncOperationManager.CreateOperation(null);
            operation.PostOperationCompleted(state => FindCompleted?.Invoke(this, EventArgs.Empty), null);
        }
    }
}
