/*
 * Declares the COM query filter whose WhereClause string, marshalled as a BSTR both ways, selects
 * rows. search sets it to a case-insensitive LIKE test before passing the filter to ITable.Search.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace ESRI.ArcGIS.Geodatabase
{
    [ComImport]
    [Guid("FDFEBD93-ED75-11D0-9A95-080009EC734B")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IQueryFilter
    {
        [DispId(1610678275)]
        string WhereClause
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
    }
}
