namespace DriverPackaging
{
    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// The two-pointer-wide part of the native PROPVARIANT's value union, so that
    /// <see cref="PropVariant"/> is as large as the native structure.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    internal struct NativeStruct
    {
        IntPtr pointer1;
        IntPtr pointer2;
    }
}
