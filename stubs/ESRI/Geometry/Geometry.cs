// Stand-in for ArcGIS Engine's geometry library (ESRI.ArcGIS.Geometry), which can't be had here.
// Only the members that CyteTia and EsriBkgrnd call. Shapes are kept as NetTopologySuite
// geometries, which also answer the spatial filters' intersection tests; nothing is reprojected.
using System;
using System.Collections.Generic;
using System.Linq;
using Nts = NetTopologySuite.Geometries;

namespace ESRI.ArcGIS.Geometry
{
    /// <summary>
    /// Wraps NetTopologySuite shapes in ArcGIS-style geometry types. FromNts turns a shape read
    /// from a shapefile into a Point, a Polyline split into Paths, or a Polygon split into Rings,
    /// and gives it the layer's spatial reference. ToNts turns a geometry back into a
    /// NetTopologySuite one for the spatial filters' intersection tests. Envelope keeps each
    /// minimum no greater than its maximum, whatever order its corners are given in.
    /// </summary>
    public enum esriGeometryType
    {
        esriGeometryNull,
        esriGeometryPoint,
        esriGeometryPolyline,
        esriGeometryPolygon,
        esriGeometryEnvelope,
        esriGeometryPath,
        esriGeometryRing,
        esriGeometryBag
    }

    public interface ISpatialReference
    {
        string Name { get; }
        string Abbreviation { get; }
        string Alias { get; }
    }

    public interface IGeometry
    {
        esriGeometryType GeometryType { get; }
        ISpatialReference SpatialReference { get; set; }
        void Project(ISpatialReference newReferenceSystem);
    }

    public interface IPoint : IGeometry
    {
        double X { get; set; }
        double Y { get; set; }
    }

    public interface IEnvelope : IGeometry
    {
        double XMin { get; }
        double YMin { get; }
        double XMax { get; }
        double YMax { get; }
        double Width { get; }
        double Height { get; }
        IPoint LowerLeft { get; }
        IPoint UpperRight { get; }
        void PutCoords(double XMin, double YMin, double XMax, double YMax);
        void Expand(double dx, double dy, bool asRatio);
    }

    public interface IPointCollection
    {
        int PointCount { get; }
        IPoint get_Point(int i);
    }

    public interface IGeometryCollection
    {
        int GeometryCount { get; }
        IGeometry get_Geometry(int Index);
    }

    public interface IRing : IGeometry
    {
    }

    public interface IGeometryBag : IGeometry
    {
    }

    public interface IPolygon4 : IGeometry
    {
        IGeometryBag ExteriorRingBag { get; }
        int get_InteriorRingCount(IRing exteriorRing);
        void SimplifyEx(bool allowReorder, bool allowPathSplitting, bool allowOverlap);
    }

    /// <summary>A spatial reference known by the name that a shapefile's .prj gives it.</summary>
    public class SpatialReference : ISpatialReference
    {
        internal SpatialReference(string name)
        {
            Name = name;
        }

        public string Name { get; }
        public string Abbreviation => "";
        public string Alias => "";
        public override string ToString() => Name;
    }

    public abstract class GeometryBase : IGeometry
    {
        internal static readonly Nts.GeometryFactory Factory = new Nts.GeometryFactory();

        public abstract esriGeometryType GeometryType { get; }

        public ISpatialReference SpatialReference { get; set; }

        /// <summary>Assigns the spatial reference; the stand-in doesn't reproject.</summary>
        public void Project(ISpatialReference newReferenceSystem)
        {
            SpatialReference = newReferenceSystem;
        }

        internal abstract Nts.Geometry ToNts();

        /// <summary>The stand-in's geometry for a shape read from a shapefile.</summary>
        internal static IGeometry FromNts(Nts.Geometry shape, ISpatialReference reference)
        {
            GeometryBase geometry;
            switch (shape)
            {
                case Nts.Point p: geometry = new Point(p.X, p.Y); break;
                case Nts.LineString _:
                case Nts.MultiLineString _: geometry = new Polyline(shape); break;
                case Nts.Polygon _:
                case Nts.MultiPolygon _: geometry = new Polygon(shape); break;
                default: throw new NotSupportedException("The stand-in reads point, line and polygon shapes, not " + shape.GeometryType);
            }
            geometry.SpatialReference = reference;
            return geometry;
        }
    }

    public class Point : GeometryBase, IPoint
    {
        internal Point(double x, double y)
        {
            X = x;
            Y = y;
        }

        public override esriGeometryType GeometryType => esriGeometryType.esriGeometryPoint;
        public double X { get; set; }
        public double Y { get; set; }

        internal override Nts.Geometry ToNts() => Factory.CreatePoint(new Nts.Coordinate(X, Y));
    }

    public class Envelope : GeometryBase, IEnvelope
    {
        public override esriGeometryType GeometryType => esriGeometryType.esriGeometryEnvelope;
        public double XMin { get; private set; }
        public double YMin { get; private set; }
        public double XMax { get; private set; }
        public double YMax { get; private set; }
        public double Width => XMax - XMin;
        public double Height => YMax - YMin;
        public IPoint LowerLeft => new Point(XMin, YMin) { SpatialReference = SpatialReference };
        public IPoint UpperRight => new Point(XMax, YMax) { SpatialReference = SpatialReference };

        public void PutCoords(double XMin, double YMin, double XMax, double YMax)
        {
            this.XMin = Math.Min(XMin, XMax);
            this.YMin = Math.Min(YMin, YMax);
            this.XMax = Math.Max(XMin, XMax);
            this.YMax = Math.Max(YMin, YMax);
        }

        /// <summary>
        /// Grows the envelope around its centre: as a ratio, width and height are multiplied by dx
        /// and dy; otherwise dx and dy are added to them.
        /// </summary>
        public void Expand(double dx, double dy, bool asRatio)
        {
            // When asRatio is false, ArcGIS moves each side out by dx or dy, so the width grows by
            // twice dx. This stub adds dx to the whole width, half on each side. For a width of 10
            // and dx of 2, ArcGIS gives 14 and this stub gives 12.
            double width = asRatio ? Width * dx : Width + dx;
            double height = asRatio ? Height * dy : Height + dy;
            double cx = (XMin + XMax) / 2, cy = (YMin + YMax) / 2;
            PutCoords(cx - width / 2, cy - height / 2, cx + width / 2, cy + height / 2);
        }

        internal Envelope Copy()
        {
            var copy = new Envelope { SpatialReference = SpatialReference };
            copy.PutCoords(XMin, YMin, XMax, YMax);
            return copy;
        }

        internal override Nts.Geometry ToNts() => Factory.ToGeometry(new Nts.Envelope(XMin, XMax, YMin, YMax));
    }

    /// <summary>A line's part: its vertices in order.</summary>
    public class Path : GeometryBase, IPointCollection
    {
        private readonly Nts.Coordinate[] coordinates;

        internal Path(Nts.Coordinate[] coordinates)
        {
            this.coordinates = coordinates;
        }

        public override esriGeometryType GeometryType => esriGeometryType.esriGeometryPath;
        public int PointCount => coordinates.Length;
        public IPoint get_Point(int i) => new Point(coordinates[i].X, coordinates[i].Y) { SpatialReference = SpatialReference };

        internal override Nts.Geometry ToNts() => Factory.CreateLineString(coordinates);
    }

    /// <summary>A polygon's closed part, exterior or interior.</summary>
    public class Ring : Path, IRing
    {
        internal Ring(Nts.Coordinate[] coordinates) : base(coordinates)
        {
        }

        public override esriGeometryType GeometryType => esriGeometryType.esriGeometryRing;
    }

    public class GeometryBag : GeometryBase, IGeometryBag, IEnumGeometry
    {
        private readonly List<IGeometry> items;
        private int next;

        internal GeometryBag(IEnumerable<IGeometry> items)
        {
            this.items = items.ToList();
        }

        public override esriGeometryType GeometryType => esriGeometryType.esriGeometryBag;

        public IGeometry Next() => next < items.Count ? items[next++] : null;

        public void Reset() => next = 0;

        internal override Nts.Geometry ToNts() => Factory.CreateGeometryCollection(items.Select(g => ((GeometryBase)g).ToNts()).ToArray());
    }

    /// <summary>A line of one or more paths.</summary>
    public class Polyline : GeometryBase, IGeometryCollection
    {
        private readonly Nts.Geometry shape;
        private readonly List<Path> paths = new List<Path>();

        internal Polyline(Nts.Geometry shape)
        {
            this.shape = shape;
            for (int i = 0; i < shape.NumGeometries; i++)
                paths.Add(new Path(shape.GetGeometryN(i).Coordinates));
        }

        public override esriGeometryType GeometryType => esriGeometryType.esriGeometryPolyline;
        public int GeometryCount => paths.Count;
        public IGeometry get_Geometry(int Index) => paths[Index];

        internal override Nts.Geometry ToNts() => shape;
    }

    /// <summary>
    /// A polygon of rings: each exterior ring followed by its interior rings, which is also the
    /// order in which the collection hands them out.
    /// </summary>
    public class Polygon : GeometryBase, IPolygon4, IGeometryCollection
    {
        private readonly Nts.Geometry shape;
        private readonly List<Ring> rings = new List<Ring>();
        private readonly Dictionary<Ring, int> interiorRingCounts = new Dictionary<Ring, int>();

        internal Polygon(Nts.Geometry shape)
        {
            this.shape = shape;
            for (int i = 0; i < shape.NumGeometries; i++)
            {
                var part = (Nts.Polygon)shape.GetGeometryN(i);
                var exterior = new Ring(part.Shell.Coordinates);
                interiorRingCounts.Add(exterior, part.NumInteriorRings);
                rings.Add(exterior);
                rings.AddRange(part.Holes.Select(hole => new Ring(hole.Coordinates)));
            }
        }

        public override esriGeometryType GeometryType => esriGeometryType.esriGeometryPolygon;
        public int GeometryCount => rings.Count;
        public IGeometry get_Geometry(int Index) => rings[Index];
        public IGeometryBag ExteriorRingBag => new GeometryBag(rings.Where(interiorRingCounts.ContainsKey));

        public int get_InteriorRingCount(IRing exteriorRing) => interiorRingCounts.TryGetValue((Ring)exteriorRing, out int count) ? count : 0;

        /// <summary>The rings read from a shapefile are simple already, so they stay as they are.</summary>
        public void SimplifyEx(bool allowReorder, bool allowPathSplitting, bool allowOverlap)
        {
        }

        internal override Nts.Geometry ToNts() => shape;
    }
}
