/*
 * Declares the COM cursor that search walks with NextRow until it returns null, which marks the
 * end of the result set.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace ESRI.ArcGIS.Geodatabase
{
    [ComImport]
    [Guid("D4803EE7-79F4-11D0-97FC-0080C7F79481")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ICursor
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IRow NextRow();
    }
}
