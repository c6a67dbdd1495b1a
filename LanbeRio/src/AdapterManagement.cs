/*
 * Maps a monitor handle to the index of the adapter whose connected-monitor list contains it. The
 * list comes from GetAdapters, and the lookup holds the shared static lock.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.ConstrainedExecution;

class AdapterInfo
{
    public int adapterIndex;
    public List<IntPtr> listHMonitorConnected;

    public AdapterInfo()
    {
        // -1 marks an adapter whose index has not been set yet.
        adapterIndex = -1;
        listHMonitorConnected = new List<IntPtr>();
    }
}


partial class AdapterManagement
{
    private static Object lockCS = new Object();
    private static List<AdapterInfo> listAdapter = null;

    public static int FindAdapterIndex(IntPtr hMonitor)

    {
        lock (lockCS)
        {
            // This local hides the static field of the same name, so only the value returned here
            // is searched.
            List<AdapterInfo> listAdapter = GetAdapters();
            if (listAdapter == null)
            {
                // -1 means there are no adapters; a non-empty list with no matching monitor falls
                // through to index 0 instead.
                return -1;
            }
            if (listAdapter.Count == 0)
            {
                return -1;
            }
            foreach (AdapterInfo adapter in listAdapter)
            {
                foreach (IntPtr pMonitor in adapter.listHMonitorConnected)
                {
                    if (hMonitor == pMonitor)
                    {
                        return adapter.adapterIndex;
                    }
                }
            }
            return 0;     // return default index
        }
    }
}
