/*
 * Static helpers that wrap Win32 critical sections, map a window to a display adapter, register
 * codecs once, forward to a shared NIT file reader, and score licence-plate text. The lock helpers
 * work on raw pointers. A ScopedLock's first field holds the critical-section pointer that
 * EnterScopedLock stores and ExitScopedLock reads back, so the two must be paired on the same
 * ScopedLock. The scoring and conversion methods are pure functions of their arguments, except
 * calc_min_va_processing_time, which reads the enabled camera count from GlobalProvider.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Security;

internal partial class Module1
{
    [DllImport("kernel32.dll")]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void EnterCriticalSection(_RTL_CRITICAL_SECTION* criticalSection);

    [DllImport("kernel32.dll")]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void LeaveCriticalSection(_RTL_CRITICAL_SECTION* criticalSection);

    [DllImport("kernel32.dll")]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void DeleteCriticalSection(_RTL_CRITICAL_SECTION* criticalSection);

    [DllImport("user32.dll")]
    [SuppressUnmanagedCodeSecurity]
    internal static extern IntPtr MonitorFromWindow(IntPtr windowHandle, uint flags);

    [DllImport("avformat", CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void av_register_all();

    internal static unsafe void EnterCriticalSectionWithTimeout(MyCriticalSection* lockObject)
    {
        // Waits with a 4000 millisecond limit, passed to TryEnterWithTimeout.
        TryEnterWithTimeout(lockObject, 4000u);
    }

    internal static unsafe void DeleteLockCriticalSection(MyCriticalSection* lockObject)
    {
        // The cast relies on MyCriticalSection beginning with an _RTL_CRITICAL_SECTION, so the
        // start of lockObject is what gets released.
        DeleteCriticalSection((_RTL_CRITICAL_SECTION*)lockObject);
    }

    internal static unsafe ScopedLock* EnterScopedLock(ScopedLock* scopedLock, _RTL_CRITICAL_SECTION* criticalSection)
    {
        *(_RTL_CRITICAL_SECTION**)scopedLock = criticalSection;
        // The pointer is stored before entering, so ExitScopedLock can find the same section later
        // without being told which one it is.
        EnterCriticalSection(criticalSection);
        return scopedLock;
    }

    internal static unsafe void ExitScopedLock(ScopedLock* scopedLock)
    {
        LeaveCriticalSection(*(_RTL_CRITICAL_SECTION**)scopedLock);
    }

    internal static void LogRuntime(string logs)
    {
    }

    internal static unsafe void LogSurfacesStatus(DXVA2Context* ctx, string header)
    {
    }

    internal static unsafe void ResetChannelHandle(ChannelHandle* channel)
    {
    }

    internal static unsafe int FindChannelAdapterIndex(ChannelHandle* channel)
    {
        // The first pointer-sized field of the channel is read as a window handle. Flag 0 asks for
        // no fallback monitor, so a window that lies on no monitor gives a null handle and the
        // method returns -1.
        IntPtr monitor = MonitorFromWindow(*(IntPtr*)channel, 0u);
        if (monitor != IntPtr.Zero)
        {
            return AdapterManagement.FindAdapterIndex(monitor);
        }
        return -1;
    }

    internal static unsafe int RegisterCodecsOnce(_RTL_RUN_ONCE* initOnce, void* parameter, void** context)
    {
        av_register_all();
        // Always reports 1 (nonzero), whatever av_register_all did, so a run-once caller treats
        // registration as done.
        return 1;
    }

    internal static unsafe bool ReadNitFileWithStart(std.bg* path, int wallStartSec, NitFileData* output, std.bf* error)
    {
        // Passes the caller's start second with the flag false, while ReadNitFile passes 0 with
        // the flag true; both use the same internal reader.
        return ReadNitFileInternal(path, wallStartSec, false, output, error);
    }

    internal static unsafe bool ReadNitFile(std.bg* path, NitFileData* output, std.bf* error)
    {
        return ReadNitFileInternal(path, 0, true, output, error);
    }

    internal static unsafe NitSegmentBuilder* InitSegmentBuilder(NitSegmentBuilder* builder, NitRunIndex* index)
    {
        *(NitRunIndex**)builder = index;
        return builder;
    }

    /// <summary>
    /// Snaps a measured rate to the nearest listed rate by relative error, but only within 15
    /// percent. For example, 89000 is about 1.1 percent from 90000 and gives 90000, while 5000 is
    /// at best 80 percent off 1000, so it is rounded to 5000 instead.
    /// </summary>
    internal static int SnapToStandardRate(double raw)
    {
        int[] standardRates = { 1000, 10000, 12800, 15360, 16000, 90000 };
        double bestError = 1e+18;
        int bestRate = 0;
        foreach (int rate in standardRates)
        {
            double error = Math.Abs(rate - raw) / raw;
            // The strict comparison keeps the earlier, smaller rate when two rates tie.
            if (error < bestError)
            {
                bestError = error;
                bestRate = rate;
            }
        }
        if (bestError <= 0.15)
        {
            return bestRate;
        }
        return (int)(raw + 0.5);
    }

    /// <summary>
    /// Maps only the three listed codec ids to names; every other id yields "other".
    /// </summary>
    internal static string GetCodecName(int codecId)
    {
        if (codecId == 28)
        {
            return "h264";
        }
        if (codecId == 174)
        {
            return "hevc";
        }
        if (codecId == 13)
        {
            return "mpeg4";
        }
        return "other";
    }

    internal static int calc_score2(AnalyzeResultCS analyzeResult, int w, int h, bool isUseOtherServerVA)
    {
        // A result with isVN set scores 10 before any other check, including the other-server
        // path.
        if (analyzeResult.isVN)
        {
            return 10;
        }
        if (isUseOtherServerVA)
        {
            return calc_score3(analyzeResult.y, w, h, analyzeResult.licensePlateSearch, true);
        }
        if (analyzeResult.y == 0 || analyzeResult.licensePlateSearch.Length < 3)
        {
            return 0;
        }
        if (w < 5 || h < 2)
        {
            return 0;
        }
        // Counts the run of digits at the end of the string, because any non-digit resets it. For
        // example, "51A12" ends in two digits and scores 6.
        int trailingDigits = 0;
        foreach (char ch in analyzeResult.licensePlateSearch)
        {
            trailingDigits = char.IsDigit(ch) ? trailingDigits + 1 : 0;
        }
        return trailingDigits >= 2 ? 6 : 0;
    }

    internal static int count_sub_string(string str, string subStr)
    {
        int count = 0;
        foreach (char ch in str)
        {
            if (ch == subStr[0])
            {
                count++;
            }
        }
        return count;
    }

    internal static int calc_min_va_processing_time()
    {
        // Enabled-camera counts map to a minimum time: up to 2 gives 20, 3 to 4 gives 40, 5 to 6
        // gives 80, and more than 6 gives 100.
        int cameraCount = GlobalProvider.cameraProvider.GetTotalCameraEnableDetectPlate();
        if (cameraCount <= 2)
        {
            return 20;
        }
        if (cameraCount <= 4)
        {
            return 40;
        }
        return cameraCount > 6 ? 100 : 80;
    }

    /// <summary>
    /// Maps a position linearly onto an angle of plus to minus 55. Positions from 1 to 157 fall
    /// from about 54.65 to 0, and 158 to 320 fall from about -0.34 to -55. For example, 238 gives
    /// -(81*55/163), about -27.3. Values at or below 1 are treated as 1, and values above 320 as
    /// 320.
    /// </summary>
    internal static double convert_cam_pos_to_ang(short camPos)
    {
        if (camPos > 157)
        {
            int clamped = camPos > 320 ? 320 : camPos;
            return -((clamped - 157) * 55d / 163d);
        }
        int position = camPos <= 1 ? 1 : camPos;
        return 55d - position * 55d / 157d;
    }

    internal static unsafe bool is_plate_number(sbyte* plate, float conf)
    {
        if (conf <= 0.4f)
        {
            return false;
        }
        // Reads plate as a null-terminated 8-bit string, so plate must point to terminated memory.
        string text = new string(plate);
        if (text.Length < 2)
        {
            return false;
        }
        int digitCount = 0;
        foreach (char ch in text)
        {
            if (char.IsDigit(ch))
            {
                digitCount++;
            }
        }
        return digitCount > 0;
    }

    internal static int calc_score(List<AnalyzeResultCS> analyzeResultCSList, bool isUseOtherServerVA)
    {
        int score = 0;
        foreach (AnalyzeResultCS result in analyzeResultCSList)
        {
            string search = result.licensePlateSearch;
            if (search.Length < 3)
            {
                continue;
            }
            // The prefix bonus needs a digit first: digit-digit-letter adds 10, and digit-letter
            // adds 5.
            if (char.IsDigit(search[0]))
            {
                if (char.IsDigit(search[1]))
                {
                    if (char.IsLetter(search[2]))
                    {
                        score += 10;
                    }
                }
                else if (char.IsLetter(search[1]))
                {
                    score += 5;
                }
            }
            // With the other-server flag set, each digit in licensePlate (not the search text)
            // adds 5, and the trailing-digit rules below are skipped.
            if (isUseOtherServerVA)
            {
                foreach (char ch in result.licensePlate)
                {
                    if (char.IsDigit(ch))
                    {
                        score += 5;
                    }
                }
            }
            else if (search.Length >= 4)
            {
                int digitCount = 0;
                int trailingDigits = 0;
                foreach (char ch in search)
                {
                    if (char.IsDigit(ch))
                    {
                        digitCount++;
                        trailingDigits++;
                    }
                    else
                    {
                        trailingDigits = 0;
                    }
                }
                // Needs at least four digits overall, then grades on the final digit run. For
                // example, "12A34567" gets 10 from its prefix plus 30 for a trailing run of five,
                // for a total of 40.
                if (digitCount >= 4)
                {
                    if (trailingDigits >= 4)
                    {
                        score += 30;
                    }
                    else if (trailingDigits >= 3)
                    {
                        score += 10;
                    }
                    else
                    {
                        score += 5;
                    }
                }
            }
        }
        return score;
    }

    internal static int calScorePhilipin(string plate)
    {
        if (plate == null)
        {
            return 0;
        }
        // A single Replace pass collapses each pair of spaces, so a run of three spaces still
        // leaves two.
        plate = plate.Replace("  ", " ").Trim();
        // The length check uses the text with spaces, hyphens and dots removed, but the loop below
        // still counts separators in the uncompacted text.
        string compact = plate.Replace(" ", "").Replace("-", "").Replace(".", "");
        if (compact.Length < 6 || compact.Length > 12)
        {
            return 0;
        }
        int score = 0;
        int digits = 0;
        int letters = 0;
        int separators = 0;
        foreach (char ch in plate)
        {
            if (char.IsDigit(ch))
            {
                score += 5;
                digits++;
            }
            else if (char.IsLetter(ch))
            {
                letters++;
            }
            else if (char.IsWhiteSpace(ch) || ch == '-')
            {
                separators++;
            }
        }
        // For example, "ABC 1234" compacts to 7 characters and has 4 digits, 3 letters and 1
        // separator, so it scores 20. Three or more spaces or hyphens give 0.
        if (separators < 3 && digits >= 2 && letters >= 2)
        {
            return score;
        }
        return 0;
    }

    internal static unsafe bool IsApiNull(SimpleLPR_API* api)
    {
        // Treats the API as null when the first byte of the structure is zero.
        return *(byte*)api == 0;
    }
}
