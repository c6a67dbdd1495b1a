/*
 * Copies a null-terminated ANSI native string into a managed string variable; a null pointer gives
 * null.
 */
using System;
using System.Runtime.InteropServices;

public class WrapperFuntions
{
    public static unsafe void WrapperStringCopy(ref string _managedStr, sbyte* _unmanagedStr)
    {
        _managedStr = Marshal.PtrToStringAnsi((IntPtr)_unmanagedStr);
    }
}
