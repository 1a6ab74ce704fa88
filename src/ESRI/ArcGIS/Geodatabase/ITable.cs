/*
 * Declares the COM table operations CyteTia calls. FindField maps a field name to its index, and
 * search treats a negative index as no such field. RowCount counts rows passing a filter, and
 * Search opens a cursor over them.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace ESRI.ArcGIS.Geodatabase
{
    [ComImport]
    [Guid("FCB01CB5-9F0B-11D0-BEC7-00805F7C4268")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ITable : IClass
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        int FindField([In][MarshalAs(UnmanagedType.BStr)] string Name);

        [MethodImpl(MethodImplOptions.InternalCall)]
        int RowCount([In][MarshalAs(UnmanagedType.Interface)] IQueryFilter QueryFilter);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ICursor Search([In][MarshalAs(UnmanagedType.Interface)] IQueryFilter QueryFilter, [In] bool Recycling);
    }
}
