/*
 * Declares opaque value types for native C++ data, each with a StructLayout Size larger than its
 * one declared field.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using LanbeRio;

/// <summary>
/// Size sets the byte footprint, here 40 bytes, regardless of the field.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size=40)]
[NativeCppClass]
internal struct CallDetectJPPlateApiData
{
    long nativeData;
}

[StructLayout(LayoutKind.Sequential, Size=344)]
[UnsafeValueType]
[NativeCppClass]
internal struct JPPlateRecognitionResultStruct
{
    int nativeData;
}

[StructLayout(LayoutKind.Sequential, Size=24)]
[NativeCppClass]
internal struct CombineJPResult
{
    int nativeData;
}

[StructLayout(LayoutKind.Sequential, Size=24)]
[NativeCppClass]
internal struct JPLicensePlateLine
{
    long nativeData;
}
