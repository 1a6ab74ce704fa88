/*
 * Checks the export of map features into a drawing document. Each test loads shapefiles into a
 * CyteTia and hands its map control to EsriBkgrnd with a list of layer names. It then calls
 * createBackgroundVdf through IMapBkgrnd with the window (0,0)-(10,10). The returned count and the
 * entities left in the AxVDPro document show which features were kept and how they were converted:
 * their layer names, vertices, text settings and extra properties. Status messages are gathered
 * through add_statusUpdate.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AxVDProLib5;
using Brimeto.BELLENO.BellenoGisMapControls;
using VDProLib5;
using Xunit;
using static MapData;

public class EsriBkgrndTests
{
    private static readonly ItpsMapControl.Extents Window = new ItpsMapControl.Extents(0, 0, 10, 10);

    // As a host joins them: the map control of a CyteTia holding the layer file goes into EsriBkgrnd.
    private static EsriBkgrnd Exporter(MapData data, string layerXml, params string[] layers)
    {
        var map = new CyteTia();
        map.addLayerFromFile(data.File("map.mxd", "<map>" + layerXml + "</map>"));
        var exporter = new EsriBkgrnd(map.BellenoGetMapControl());
        exporter.set_LayerList(layers);
        return exporter;
    }

    /// <summary>
    /// Every export uses this same window, so a point at (50,50) or a vertex past x 10 falls
    /// outside it.
    /// </summary>
    private static int Export(EsriBkgrnd exporter, AxVDPro vd) => ((IMapBkgrnd)exporter).createBackgroundVdf(vd, Window);

    /// <summary>
    /// Entities are read back in the order they were added, which is the export order.
    /// </summary>
    private static List<vdFigure> Entities(AxVDPro vd) => Enumerable.Range(0, vd.ActiveDocument.Entities.Count).Select(i => vd.ActiveDocument.Entities[i]).ToList();

    private static string[] PropertyNames(vdFigure figure) => figure.XProperties.Items.Select(p => p.Key).ToArray();

    /// <summary>
    /// VertexList holds an object array of per-vertex object arrays of x and y, turned into doubles
    /// here so they can be compared.
    /// </summary>
    private static double[][] Vertices(vdPolyline line) => ((object[])line.VertexList).Select(v => ((object[])v).Cast<double>().ToArray()).ToArray();

    [Fact]
    public void PointLayerExportsPointsInTheWindowWithTheFixedFieldsItHas()
    {
        var data = new MapData().Shapefile("towns", new[] { Pt(1, 2), Pt(3, 4), Pt(50, 50) }, i => new object[] { "T" + i, "Places", "Town" + i }, "TOID", "THEME", "NAME");
        var vd = new AxVDPro();

        // Only two of the three points lie in the window; the one at (50,50) is neither exported
        // nor counted.
        int count = Export(Exporter(data, "<layer name=\"Towns\" source=\"towns.shp\"/>", "Towns"), vd);

        Assert.Equal(2, count);
        var points = Entities(vd).Cast<vdPoint>().ToList();
        Assert.Equal(new[] { new object[] { 1.0, 2.0 }, new object[] { 3.0, 4.0 } }, points.Select(p => (object[])p.Point));
        Assert.All(points, p => Assert.Equal("Towns", p.Layer));
        Assert.Equal("Towns", vd.ActiveDocument.ActiveLayer);
        Assert.Contains("Towns", vd.ActiveDocument.Layers.Names);
        // Of the three fields only TOID and THEME become properties; NAME is left out while
        // all-fields export is off.
        Assert.Equal(new[] { "TOID", "THEME" }, PropertyNames(points[0]));
        Assert.Equal("T0", points[0].XProperties.Items[0].Value);
    }

    [Fact]
    public void PathsAndRingsBecomePolylinesUnlessTheirMiddleVertexIsOutside()
    {
        // The shell is the square (0,0)-(8,8) and the hole is (2,2)-(4,4), both closed, so each
        // ring has five vertices.
        var shell = Factory.CreateLinearRing(Coordinates(new double[] { 0, 0, 0, 8, 8, 8, 8, 0, 0, 0 }));
        var hole = Factory.CreateLinearRing(Coordinates(new double[] { 2, 2, 4, 2, 4, 4, 2, 4, 2, 2 }));
        var data = new MapData()
            .Shapefile("roads", new[] { Line(1, 1, 5, 5, 9, 1), Line(5, 5, 20, 5, 30, 5) }, i => new object[] { "R" + i }, "TOID")
            .Shapefile("parks", new[] { Factory.CreatePolygon(shell, new[] { hole }) }, i => new object[] { "P" }, "TOID");
        var vd = new AxVDPro();

        // The first road's middle vertex (5,5) is inside the window, so it is exported whole. The
        // second road's middle vertex (20,5) is outside, so it is dropped even though its first
        // vertex (5,5) is inside. The park's shell and hole each become one polyline.
        int count = Export(Exporter(data, "<layer name=\"Roads\" source=\"roads.shp\"/><layer name=\"Parks\" source=\"parks.shp\"/>", "Roads", "Parks"), vd);

        Assert.Equal(3, count);
        var lines = Entities(vd).Cast<vdPolyline>().ToList();
        Assert.Equal(new[] { "Roads", "Parks", "Parks" }, lines.Select(l => l.Layer));
        Assert.Equal(new[] { new[] { 1.0, 1 }, new[] { 5.0, 5 }, new[] { 9.0, 1 } }, Vertices(lines[0]));
        Assert.Equal(new[] { 5, 5 }, lines.Skip(1).Select(l => Vertices(l).Length));
        // The hole ring's middle vertex (4,4) lies inside the window, as does the shell's (8,8).
        Assert.Contains(new[] { 4.0, 4 }, Vertices(lines[2]));
        Assert.All(lines, l => Assert.Equal(new[] { "TOID" }, PropertyNames(l)));
    }

    [Fact]
    public void TextFieldMakesCentredTextAtTheMidpointOfTheFirstTwoVertices()
    {
        var data = new MapData().Shapefile("labels", new[] { Line(0, 0, 4, 2, 6, 6) }, i => new object[] { "High St", 2.5, 90.0 }, "TEXT_", "TEXTHEIGHT", "TEXTANGLE");
        var vd = new AxVDPro();

        Assert.Equal(1, Export(Exporter(data, "<layer name=\"Labels\" source=\"labels.shp\"/>", "Labels"), vd));

        // A feature with a TEXT_ field yields only a text entity, no polyline. Its insertion point
        // (2,1) is the midpoint of (0,0) and (4,2); the third vertex plays no part.
        var text = Assert.IsType<vdText>(Assert.Single(Entities(vd)));
        Assert.Equal("High St", text.TextString);
        Assert.Equal(new object[] { 2.0, 1.0 }, (object[])text.InsPoint);
        Assert.Equal(VdConstHorJust.VdTextJustifyCenter, text.HorJustify);
        Assert.Equal(2.5, text.Height);
        // A TEXTANGLE of 90 degrees is stored as π/2 radians.
        Assert.Equal(Math.PI / 2, text.Rotation, 10);
    }

    [Fact]
    public void ExportAllFieldsAddsEveryOtherFieldOnce()
    {
        var data = new MapData().Shapefile("towns", new[] { Pt(1, 1) }, i => new object[] { "Ashby", "T1", 12.0 }, "NAME", "TOID", "POP");
        var exporter = Exporter(data, "<layer name=\"Towns\" source=\"towns.shp\"/>", "Towns");
        exporter.set_ExportAllFields(true);
        var vd = new AxVDPro();

        Export(exporter, vd);

        // TOID comes first, then the remaining fields in table order, and TOID is not repeated.
        Assert.Equal(new[] { "TOID", "NAME", "POP" }, PropertyNames(Entities(vd).Single()));
    }

    [Fact]
    public void LineOfMoreThan32000PointsIsThinned()
    {
        // x rises by 0.0001 per point and y alternates between 1 and 1.1, so the x of a kept
        // vertex shows which source point it was.
        var xy = Enumerable.Range(0, 70000).SelectMany(i => new[] { i / 10000.0, 1 + i % 2 / 10.0 }).ToArray();
        var data = new MapData().Shapefile("long", new[] { Line(xy) }, i => new object[] { "L" }, "TOID");
        var vd = new AxVDPro();

        Export(Exporter(data, "<layer name=\"Long\" source=\"long.shp\"/>", "Long"), vd);

        var vertices = Vertices(Assert.IsType<vdPolyline>(Assert.Single(Entities(vd))));
        Assert.Equal(23335, vertices.Length);
        // Vertex 1 at x 0.0003 is source point 3, so every third point is kept; the last vertex is
        // source point 69999 at (6.9999, 1.1).
        Assert.Equal(new[] { 0.0003, 1.1 }, vertices[1]);
        Assert.Equal(new[] { 6.9999, 1.1 }, vertices[23334]);
    }

    [Fact]
    public void GroupLayerExportsEachMemberUnderItsOwnName()
    {
        var data = new MapData()
            .Shapefile("towns", new[] { Pt(1, 1) }, i => new object[] { "T" }, "TOID")
            .Shapefile("roads", new[] { Line(1, 1, 2, 2, 3, 3) }, i => new object[] { "R" }, "TOID");
        var vd = new AxVDPro();

        int count = Export(Exporter(data, "<group name=\"All\"><layer name=\"Towns\" source=\"towns.shp\"/><layer name=\"Roads\" source=\"roads.shp\"/></group>", "All"), vd);

        Assert.Equal(2, count);
        // Members are exported in group order, each under its own layer name, and the group name
        // All does not become a document layer.
        Assert.Equal(new[] { "Towns", "Roads" }, Entities(vd).Select(e => e.Layer));
        Assert.Equal(new[] { "Towns", "Roads" }, vd.ActiveDocument.Layers.Names);
    }

    [Fact]
    public void GroupMemberThatIsNoFeatureLayerIsPassedOver()
    {
        var data = new MapData().Shapefile("towns", new[] { Pt(1, 1), Pt(2, 2) }, i => new object[] { "T" }, "TOID");
        var exporter = Exporter(data, "<layer name=\"Towns\" source=\"towns.shp\"/><group name=\"Outer\"><group name=\"Inner\"/><layer name=\"Towns\" source=\"towns.shp\"/></group>", "Towns", "Outer", "Towns");
        var messages = new List<string>();
        exporter.add_statusUpdate(messages.Add);

        // Towns is listed twice, so its two points are exported twice. Outer adds them a third
        // time through its Towns member while the Inner group is skipped: 2 + 2 + 2 = 6.
        Assert.Equal(6, Export(exporter, new AxVDPro()));
        // With StatusMessage unset, the start and complete messages carry nothing after Exporting.
        Assert.Equal(new[] { "Exporting ", "Exporting  (Complete)" }, messages);
    }

    [Fact]
    public void StatusUpdateHandlersReceiveTheStartAndCompleteMessages()
    {
        var data = new MapData().Shapefile("towns", new[] { Pt(1, 1) }, i => new object[] { "T" }, "TOID");
        var exporter = Exporter(data, "<layer name=\"Towns\" source=\"towns.shp\"/>", "Towns");
        var messages = new List<string>();
        // Handlers join through add_statusUpdate and get one message before the export and one
        // after it.
        exporter.add_statusUpdate(messages.Add);
        exporter.StatusMessage = "background";

        Export(exporter, new AxVDPro());

        Assert.Equal(new[] { "Exporting background", "Exporting background (Complete)" }, messages);
    }
}
