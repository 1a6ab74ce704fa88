/*
 * Declares a COM field interface exposing only its Name, read-only and marshalled from a BSTR into
 * a .NET string.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace ESRI.ArcGIS.Geodatabase
{
    [ComImport]
    [Guid("FCB01CB3-9F0B-11D0-BEC7-00805F7C4268")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IField
    {
        [DispId(1610678272)]
        string Name
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
    }
}
