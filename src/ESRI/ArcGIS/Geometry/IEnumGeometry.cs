/*
 * Declares a COM enumerator over geometries: Next returns the following IGeometry as an interface
 * pointer, and Reset rewinds so enumeration can begin again.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;


namespace ESRI.ArcGIS.Geometry
{
    [ComImport]
    [Guid("BD2503EF-DEA7-11D0-867F-0000F8751720")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IEnumGeometry
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IGeometry Next();

        [MethodImpl(MethodImplOptions.InternalCall)]
        void Reset();
    }
}
