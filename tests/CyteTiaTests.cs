/*
 * Exercises the map control through its public calls on small shapefiles written per test. Each
 * test writes data with MapData and loads a layer file (.lyr, which adds) or a map document (.mxd,
 * which replaces the layers) through addLayerFromFile. It then checks layer lists, extents,
 * visibility, attribute search, feature counts in a window and middle-button zoom. The towns lie
 * in (0,0)-(10,10) and the road reaches x 20, so an extent shows which layers are loaded. Search
 * results are read from index 1 up, as index 0 is expected to stay empty.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Brimeto.BELLENO.BellenoGisMapControls;
using ESRI.ArcGIS.Controls;
using Xunit;
using static MapData;

public class CyteTiaTests
{
    // Three towns at (0,0), (10,0) and (10,10), and one road from (0,5) to (20,5).
    private static MapData Towns() => new MapData()
        .Shapefile("towns", new[] { Pt(0, 0), Pt(10, 0), Pt(10, 10) }, i => new object[] { new[] { "O'NEIL", "Oakham", "Ashby" }[i] }, "NAME")
        .Shapefile("roads", new[] { Line(0, 5, 20, 5) }, i => new object[] { "A1" }, "NAME");

    /// <summary>
    /// The extension decides how addLayerFromFile reads the XML; the file is written as map plus
    /// that extension into the data folder.
    /// </summary>
    private static CyteTia Load(MapData data, string xml, string extension)
    {
        var map = new CyteTia();
        map.addLayerFromFile(data.File("map" + extension, xml));
        return map;
    }

    /// <summary>
    /// A group layer holding both layers, for the tests that need one.
    /// </summary>
    private const string Group = "<group name=\"All\"><layer name=\"Towns\" source=\"towns.shp\"/><layer name=\"Roads\" source=\"roads.shp\"/></group>";

    [Fact]
    public void ConstructionCreatesTheMapAndLicenceControls()
    {
        var map = new CyteTia();

        Assert.NotNull(map.BellenoGetMapControl());
        Assert.Same(map.BellenoGetMapControl(), map.getEsriMapControl());
        Assert.Contains(map.Controls.Cast<Control>(), c => c is AxLicenseControl);
        Assert.Contains(map.Controls.Cast<Control>(), c => c is AxMapControl);
    }

    [Fact]
    public void LayerFileAddsAndMapDocumentReplacesThenZoomsToFullExtent()
    {
        var data = Towns();
        var map = Load(data, "<layer name=\"Towns\" source=\"towns.shp\"/>", ".lyr");
        map.addLayerFromFile(data.File("roads.lyr", "<layer name=\"Roads\" source=\"roads.shp\"/>"));
        Assert.Equal(2, map.layerCount());
        Assert.Equal("Roads", map.getLayerName(1));
        Assert.Equal("Layer Files|*.lyr|Document Files|*.mxd|All Files|*.*", map.getLayerFilterList());

        // Loading a map document replaces the two layers added above rather than adding to them,
        // so only the document's All group and Roads remain.
        map.addLayerFromFile(data.File("all.mxd", "<map>" + Group + "<layer name=\"Roads\" source=\"roads.shp\"/></map>"));

        Assert.Equal(new[] { "All", "Roads" }, Enumerable.Range(0, map.layerCount()).Select(map.getLayerName));
        var full = map.getFullExtents();
        var current = map.getCurrentExtents();
        // The full extent is the union of the towns (0,0)-(10,10) and the road along y 5 from x 0
        // to 20, giving (0,0)-(20,10); the current extent matching it shows the load zoomed to
        // full extent.
        Assert.Equal(new[] { 0.0, 0, 20, 10 }, new[] { full.xMin, full.yMin, full.xMax, full.yMax });
        Assert.Equal(new[] { full.xMin, full.yMin, full.xMax, full.yMax }, new[] { current.xMin, current.yMin, current.xMax, current.yMax });
    }

    [Fact]
    public void VisibilityIndexerAndDeleteLayer()
    {
        var data = Towns();
        var map = Load(data, "<map><layer name=\"Towns\" source=\"towns.shp\"/><layer name=\"Roads\" source=\"roads.shp\"/></map>", ".mxd");
        ItpsMapControl control = map;

        Assert.True(control[1]);
        control[1] = false;
        Assert.False(control[1]);
        Assert.True(control[0]);

        // Deleting Towns moves Roads to index 0, and the indexer then reads false there, so the
        // hidden state set above goes with the layer, not the index.
        map.deleteLayer(0);
        Assert.Equal(1, map.layerCount());
        Assert.Equal("Roads", map.getLayerName(0));
        Assert.False(control[0]);
    }

    [Fact]
    public void SearchListsMatchingValuesFromSlotOne()
    {
        var map = Load(Towns(), "<layer name=\"Towns\" source=\"towns.shp\"/>", ".lyr");

        // Layer and field names are matched regardless of case, and the spaces around o are
        // expected not to count: O'NEIL and Oakham match, while Ashby has no o.
        string[] found = map.search("towns", "name", " o ", false);

        Assert.Equal(21, found.Length);
        Assert.Null(found[0]);
        Assert.Equal(new[] { "O'NEIL", "Oakham" }, found.Skip(1).Take(2));
        Assert.All(found.Skip(3), Assert.Null);
        // A quote in the search text must still find O'NEIL.
        Assert.Equal("O'NEIL", map.search("Towns", "NAME", "o'n", false)[1]);
    }

    [Fact]
    public void SearchGivesEmptySlotsForNoLayerFieldOrMatch()
    {
        var map = Load(Towns(), "<layer name=\"Towns\" source=\"towns.shp\"/>", ".lyr");

        // An unknown layer, an unknown field, no matching value and an empty field name all give
        // the same 21 empty slots rather than an error.
        foreach (var found in new[] { map.search("Nowhere", "NAME", "o", false), map.search("Towns", "POP", "o", false), map.search("Towns", "NAME", "zz", false), map.search("Towns", "", "o", false) })
        {
            Assert.Equal(21, found.Length);
            Assert.All(found, Assert.Null);
        }
    }

    [Fact]
    public void SearchGrowsTheArrayPastTwentyHits()
    {
        var data = new MapData().Shapefile("many", Enumerable.Range(0, 21).Select(i => Pt(i, i)), i => new object[] { "P" + i }, "NAME");
        var map = Load(data, "<layer name=\"Many\" source=\"many.shp\"/>", ".lyr");

        // All 21 values P0 to P20 contain p, one more than slots 1 to 20 of the first 21-slot
        // array, so the array must grow; P20, the 21st hit, lands at index 21.
        string[] found = map.search("Many", "NAME", "p", false);

        Assert.Equal(72, found.Length);
        Assert.Equal("P20", found[21]);
    }

    [Fact]
    public void SearchPansToTheFirstPointFound()
    {
        var map = Load(Towns(), "<layer name=\"Towns\" source=\"towns.shp\"/>", ".lyr");

        // With panning on, the call returns null instead of a list.
        Assert.Null(map.search("Towns", "NAME", "ashby", true));

        var current = map.getCurrentExtents();
        // Only the towns are loaded, so the extent was (0,0)-(10,10); Ashby at (10,10) becomes the
        // centre and the width and height of 10 are kept, giving (5,5)-(15,15).
        Assert.Equal(new[] { 5.0, 5, 15, 15 }, new[] { current.xMin, current.yMin, current.xMax, current.yMax });
    }

    [Fact]
    public void NumEntitiesCountsFeatureAndGroupLayersInTheWindow()
    {
        var data = Towns();
        var map = Load(data, "<map>" + Group + "<layer name=\"Towns\" source=\"towns.shp\"/><group name=\"Mixed\"><group name=\"Inner\"/><layer name=\"Roads\" source=\"roads.shp\"/></group></map>", ".mxd");
        // The window (5,-1)-(11,6) holds the town at (10,0) and crosses the road along y 5; the
        // towns at (0,0) and (10,10) lie outside it.
        var window = new ItpsMapControl.Extents(5, -1, 11, 6);

        Assert.Equal(1, map.getNumEntities(window, new[] { "Towns" }));
        Assert.Equal(2, map.getNumEntities(window, new[] { "All" }));
        // All counts 2 and Towns counts 1; the null entry and the lower-case towns add nothing.
        Assert.Equal(3, map.getNumEntities(window, new[] { "All", null, "Towns", "towns" }));
        // A member that is no feature layer, such as a nested group, is passed over.
        Assert.Equal(1, map.getNumEntities(window, new[] { "Mixed" }));
    }

    [Fact]
    public void MiddleButtonReleaseZoomsOutTwiceAroundTheCentre()
    {
        var map = Load(Towns(), "<layer name=\"Towns\" source=\"towns.shp\"/>", ".lyr");
        var mapControl = map.BellenoGetMapControl();

        // OnMouseDown and OnMouseUp are protected on Control, so reflection calls them to act out
        // a middle-button click at (50,50).
        foreach (var name in new[] { "OnMouseDown", "OnMouseUp" })
            typeof(Control).GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(mapControl, new object[] { new MouseEventArgs(MouseButtons.Middle, 1, 50, 50, 0) });

        var current = map.getCurrentExtents();
        // The towns extent (0,0)-(10,10) doubles in width and height around its centre (5,5),
        // giving (-5,-5)-(15,15).
        Assert.Equal(new[] { -5.0, -5, 15, 15 }, new[] { current.xMin, current.yMin, current.xMax, current.yMax });
    }
}
