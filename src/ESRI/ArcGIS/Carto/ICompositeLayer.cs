/*
 * Declares the COM interface through which getNumEntities reads a group layer's child count and
 * each child layer by zero-based index; both members are read-only.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace ESRI.ArcGIS.Carto
{
    [ComImport]
    [Guid("BA119BC4-939A-11D2-A2F4-080009B6F22B")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ICompositeLayer
    {
        [DispId(1610678272)]
        int Count { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(1610678273)]
        [IndexerName("Layer")]
        ILayer this[[In] int Index] { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
    }
}
