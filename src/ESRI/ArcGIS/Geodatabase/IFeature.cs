/*
 * Declares the COM feature interface, which extends IObject with a Shape geometry that can be read
 * and set. search casts a row to it and centers the map when the shape is a point.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace ESRI.ArcGIS.Geodatabase
{
    [ComImport]
    [Guid("D4803EE9-79F4-11D0-97FC-0080C7F79481")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IFeature : IObject
    {
        [DispId(1610874881)]
        ESRI.ArcGIS.Geometry.IGeometry Shape
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [param: MarshalAs(UnmanagedType.Interface)]
            set;
        }
    }
}
