/*
 * Holds a 48-byte native critical section and releases it through
 * Module1.DeleteLockCriticalSection.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 48), NativeCppClass]
internal struct MyCriticalSection
{
    private long nativeData;

    [SpecialName]
    public static unsafe void Delete(MyCriticalSection* criticalSection)
    {
        Module1.DeleteLockCriticalSection(criticalSection);
    }
}
