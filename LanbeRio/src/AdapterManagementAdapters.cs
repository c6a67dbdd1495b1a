using System.Collections.Generic;

partial class AdapterManagement
{
    /// <summary>
    /// The display adapters and their monitors. They are enumerated through Direct3D on Windows;
    /// no adapter is listed here, so FindAdapterIndex answers -1.
    /// </summary>
    private static List<AdapterInfo> GetAdapters()
    {
        if (listAdapter == null)
        {
            listAdapter = new List<AdapterInfo>();
        }
        return listAdapter;
    }
}
