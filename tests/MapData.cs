/*
 * Writes test input into a fresh temporary folder for each instance. Shapefile turns geometries
 * and attribute rows into name.shp through NetTopologySuite.IO.Esri, and File writes layer or map
 * XML. The static helpers build points, lines and coordinate arrays with one shared
 * GeometryFactory. Shapefile returns the instance so calls can chain.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using NetTopologySuite.Features;
using NetTopologySuite.Geometries;
using NetTopologySuite.IO.Esri;

/// <summary>Small shapefiles and layer files that a test writes into a folder of its own.</summary>
public class MapData
{
    public static readonly GeometryFactory Factory = new GeometryFactory();

    /// <summary>
    /// A new GUID per instance keeps tests from sharing files.
    /// </summary>
    public readonly string Folder = Path.Combine(Path.GetTempPath(), "mapdata-" + Guid.NewGuid().ToString("N"));

    public MapData()
    {
        Directory.CreateDirectory(Folder);
    }

    /// <summary>Writes name.shp with one record per shape; each row of attributes pairs field names and values.</summary>
    public MapData Shapefile(string name, IEnumerable<Geometry> shapes, Func<int, object[]> attributes, params string[] fields)
    {
        var features = shapes.Select((shape, i) =>
        {
            var table = new AttributesTable();
            var values = attributes(i);
            // Values pair with field names by index, so each row needs at least as many values as
            // there are fields.
            for (int f = 0; f < fields.Length; f++) table.Add(fields[f], values[f]);
            return (IFeature)new Feature(shape, table);
        }).ToList();
        NetTopologySuite.IO.Esri.Shapefile.WriteAllFeatures(features, Path.Combine(Folder, name + ".shp"));
        return this;
    }

    public string File(string name, string text)
    {
        string path = Path.Combine(Folder, name);
        System.IO.File.WriteAllText(path, text);
        return path;
    }

    public static Point Pt(double x, double y) => Factory.CreatePoint(new Coordinate(x, y));

    public static LineString Line(params double[] xy) => Factory.CreateLineString(Coordinates(xy));

    /// <summary>
    /// Reads xy as x,y pairs; with an odd length the last value is ignored because Length / 2
    /// rounds down, so five values give two coordinates.
    /// </summary>
    public static Coordinate[] Coordinates(double[] xy) => Enumerable.Range(0, xy.Length / 2).Select(i => new Coordinate(xy[2 * i], xy[2 * i + 1])).ToArray();
}
