// Stand-in for the native engine's own types (the C++ half of the original assembly).
// They are only ever used through pointers by the managed code; see README "Stand-ins".
using System.Runtime.InteropServices;

internal struct _RTL_CRITICAL_SECTION { }
internal struct _RTL_RUN_ONCE { }
internal struct ScopedLock { }
internal struct ChannelHandle { }
internal struct DXVA2Context { }
internal struct NitFileData { }
[StructLayout(LayoutKind.Sequential, Size = 232)]
internal struct NitRunIndex { }
internal struct NitSegmentBuilder { }
internal struct SimpleLPR_API { }

internal static class std
{
    internal struct bg { }
    internal struct bf { }
}
