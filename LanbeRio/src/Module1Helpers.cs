using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Security;
using System.Threading;

internal partial class Module1
{
    [DllImport("kernel32.dll")]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe bool TryEnterCriticalSection(_RTL_CRITICAL_SECTION* criticalSection);

    /// <summary>
    /// Enters the section, trying until ms milliseconds have passed; returns false when it could not.
    /// </summary>
    internal static unsafe bool TryEnterWithTimeout(MyCriticalSection* lockObject, uint ms)
    {
        Stopwatch watch = Stopwatch.StartNew();
        while (!TryEnterCriticalSection((_RTL_CRITICAL_SECTION*)lockObject))
        {
            if (watch.ElapsedMilliseconds >= ms)
            {
                return false;
            }
            Thread.Sleep(1);
        }
        return true;
    }

    internal static unsafe bool ReadNitFileInternal(std.bg* path, int wallStartSec, bool useFileStart, NitFileData* output, std.bf* error)
    {
        return NativeModule.ReadNitFile(path, useFileStart ? -1 : wallStartSec, output, error);
    }

    /// <summary>
    /// Score of a plate read by another server: the same size and trailing-digit rules as
    /// calc_score2; the position y only counts when ignoreY is false.
    /// </summary>
    internal static int calc_score3(int y, int w, int h, string plate, bool ignoreY)
    {
        if ((!ignoreY && y == 0) || plate == null || plate.Length < 3)
        {
            return 0;
        }
        if (w < 5 || h < 2)
        {
            return 0;
        }
        int trailingDigits = 0;
        foreach (char ch in plate)
        {
            trailingDigits = char.IsDigit(ch) ? trailingDigits + 1 : 0;
        }
        return trailingDigits >= 2 ? 6 : 0;
    }
}
