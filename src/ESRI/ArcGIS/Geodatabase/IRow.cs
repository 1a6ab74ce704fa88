/*
 * Declares the COM row that search reads, extending IRowBuffer with a Value indexer keyed by field
 * position and a Fields collection. Values cross as VARIANTs, so a field read arrives as an
 * object, which search turns into text with Convert.ToString.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace ESRI.ArcGIS.Geodatabase
{
    [ComImport]
    [Guid("FCB01CB4-9F0B-11D0-BEC7-00805F7C4268")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IRow : IRowBuffer
    {
        [DispId(1610678272)]
        [IndexerName("Value")]
        object this[[In] int Index]
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Struct)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [param: MarshalAs(UnmanagedType.Struct)]
            set;
        }

        [DispId(1610678274)]
        IFields Fields
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
    }
}
