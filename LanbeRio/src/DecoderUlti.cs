/*
 * Keeps a process-wide set of decoder ids behind one lock. Beside it sit static settings flags,
 * which any code reads and writes directly without that lock.
 */
using System.Collections.Generic;

public class DecoderUlti
{
    private static object lockDecoders = new object();
    /// <summary>
    /// Used as a set: only the keys matter, and every stored value is 0.
    /// </summary>
    private static Dictionary<ulong, byte> dicDecoders = new Dictionary<ulong, byte>();
    public static bool isAppExited = false;
    public static bool isActiveDebug = false;
    public static string hwDeviceStr = "dxva2";
    public static int adapterIndex = 0;
    public static bool isRender = true;
    public static bool isUsingHandle = true;
    public static bool isShowApdaterInfo = false;
    public static bool isWindowed = true;

    /// <summary>
    /// Adding an id that is already present, or removing one that is absent, does nothing, so
    /// repeated calls cannot throw a duplicate-key error.
    /// </summary>
    public static void AddDecoder(ulong id)
    {
        lock (lockDecoders)
        {
            if (!dicDecoders.ContainsKey(id))
            {
                dicDecoders.Add(id, 0);
            }
        }
    }

    public static void RemoveDecoder(ulong id)
    {
        lock (lockDecoders)
        {
            if (dicDecoders.ContainsKey(id))
            {
                dicDecoders.Remove(id);
            }
        }
    }

    public static bool IsDecoderExist(ulong id)
    {
        lock (lockDecoders)
        {
            return dicDecoders.ContainsKey(id);
        }
    }
}
