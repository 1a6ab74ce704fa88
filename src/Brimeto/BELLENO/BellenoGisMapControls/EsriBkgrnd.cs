/*
 * Exports features from named layers of an ArcGIS map control into VD's active document, limited
 * to a rectangular window. createBackgroundVdf builds one intersects filter from the window and
 * finds each listed layer by name, looking one level into group layers. It hands each feature
 * table to DumpToVD, which walks a cursor over the matching rows and passes each feature to
 * CreateVD. CreateVD projects the shape into the map's spatial reference and adds points,
 * polylines or text, and AddXProperties copies attribute values onto each new figure. The VD field
 * is set only by createBackgroundVdf, so the private methods depend on it having run first; the
 * layer list, status message and options are set beforehand through the get_/set_ accessors.
 */
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geometry;
using System.Collections.Generic;
using VDProLib5;

namespace Brimeto.BELLENO.BellenoGisMapControls
{
    public partial class EsriBkgrnd : IMapBkgrnd
    {

        #region Event Declarations

        /// <summary>
        /// Holds the combined status handlers; it is null while none are attached, which is why
        /// every raise uses ?.Invoke.
        /// </summary>
        private IMapBkgrnd.statusUpdateEventHandler statusUpdateEvent;

        #endregion
        private string sVdfFile;
        private string sGrpFile;
        /// <summary>
        /// Assigned at the start of each createBackgroundVdf call and used by DumpToVD and CreateVD
        /// for every entity they create.
        /// </summary>
        private AxVDProLib5.AxVDPro VD;
        /// <summary>
        /// Supplies both the layers that are searched and the spatial reference that the filter and
        /// every shape are put in; set once by the constructor.
        /// </summary>
        private ESRI.ArcGIS.Controls.AxMapControl ESRIMap;
        /// <summary>
        /// When true, CreateVD adds every polyline part without the middle point test against the
        /// tile.
        /// </summary>
        private bool gbEntireDataset;
        /// <summary>
        /// When true, AddXProperties copies every field of a row, not just the six fixed ones.
        /// </summary>
        private bool gbExportAllFields;

        #region IMapBkgrnd Members

        private double dGridSize;

        private int iMaxEntities;

        private bool gbTestPolylineMiddlePoint;

        public void add_statusUpdate(IMapBkgrnd.statusUpdateEventHandler obj)
        {
            // Delegate.Combine accepts a null first argument, so the first handler added simply
            // becomes the event value.
            statusUpdateEvent = (IMapBkgrnd.statusUpdateEventHandler)Delegate.Combine(statusUpdateEvent, obj);
        }

        public void remove_statusUpdate(IMapBkgrnd.statusUpdateEventHandler obj)
        {
            // Removing a handler that was never added leaves the list unchanged; removing the last
            // one sets it back to null.
            statusUpdateEvent = (IMapBkgrnd.statusUpdateEventHandler)Delegate.Remove(statusUpdateEvent, obj);
        }

        public bool get_TestPolylineMiddlePoint()
        {
            return gbTestPolylineMiddlePoint;
        }

        public void set_TestPolylineMiddlePoint(bool value)
        {
            gbTestPolylineMiddlePoint = value;
        }

        #endregion

        #region IMapBkgrnd Members
        /// <summary>
        /// Names of map layers to export, compared exactly with layer names; null entries are
        /// skipped, but the array itself must be set before an export starts.
        /// </summary>
        private string[] sLayerList;

        private string sApplicationPath;
        /// <summary>
        /// Text placed after "Exporting " in every progress message raised during an export.
        /// </summary>
        private string gsStatusMessage;

        public string StatusMessage
        {
            get { return gsStatusMessage; }
            set { gsStatusMessage = value; }
        }

        public string get_ApplicationPath()
        {
            return sApplicationPath;
        }

        public void set_ApplicationPath(string value)
        {
            sApplicationPath = value;
        }

        public string[] get_LayerList()
        {
            return sLayerList;
        }

        public void set_LayerList(string[] value)
        {
            sLayerList = value;
        }

        public double get_gridSize()
        {
            return dGridSize;
        }

        public void set_gridSize(double value)
        {
            dGridSize = value;
        }

        public bool get_ExportAllFields()
        {
            return gbExportAllFields;
        }

        public void set_ExportAllFields(bool value)
        {
            gbExportAllFields = value;
        }
        #endregion

        #region Constructor
        public EsriBkgrnd(ESRI.ArcGIS.Controls.AxMapControl mapControl)
        {
            this.ESRIMap = mapControl;
        }


        #endregion
        #region IMapBkgrnd Members

        /// <summary>
        /// Returns the number of features processed across all listed layers. Any exception ends
        /// the export and is passed on to the caller.
        /// </summary>
        int IMapBkgrnd.createBackgroundVdf(AxVDProLib5.AxVDPro VD, ItpsMapControl.Extents window)
        {
            // Running total of features handed to CreateVD; the checked additions below throw
            // OverflowException instead of wrapping.
            int functionReturnValue = default;

            try
            {
                this.VD = VD;
                // The window becomes an envelope, and the filter keeps only features whose
                // geometry intersects it; the same envelope is later the tile for the polyline
                // middle point test.
                IEnvelope pEnvelope = new Envelope();
                pEnvelope.PutCoords(window.xMin, window.yMin, window.xMax, window.yMax);

                ITable pTable;
                var pFilter = new SpatialFilter();
                pFilter.Geometry = pEnvelope;
                // The filter geometry takes the map's spatial reference so the window coordinates
                // are read in the map's coordinate system.
                pFilter.Geometry.SpatialReference = ESRIMap.SpatialReference;
                pFilter.SpatialRel = esriSpatialRelEnum.esriSpatialRelIntersects;

                statusUpdateEvent?.Invoke("Exporting " + gsStatusMessage);
                Trace.WriteLine("Exporting " + gsStatusMessage);

                // Each listed name is compared with every map layer, so a name shared by two map
                // layers exports both, and a name listed twice exports its layer twice.
                foreach (var sLayer in sLayerList)
                {
                    if (sLayer != null)
                    {
                        Trace.WriteLine("Layer " + sLayer);
                        for (int lcv = 0, loopTo = ESRIMap.LayerCount - 1; lcv <= loopTo; lcv++)
                        {
                            var lyr = ESRIMap.get_Layer(lcv);
                            pTable = null;
                            if ((lyr.Name ?? "") == (sLayer ?? ""))
                            {
                                Trace.WriteLine("Found Layer " + sLayer + " in ESRI");

                                if (lyr is FeatureLayer)
                                {
                                    Trace.WriteLine("Layer cast OK");
                                    // A feature layer is used through ITable so DumpToVD can
                                    // search it with the spatial filter; if the cast gives null
                                    // the layer is passed over.
                                    pTable = lyr as ESRI.ArcGIS.Geodatabase.ITable;
                                    if (pTable is object)
                                    {
                                        Trace.WriteLine("Tab cast OK");
                                        functionReturnValue = checked(functionReturnValue + DumpToVD((ESRI.ArcGIS.Geodatabase.Table)pTable, pFilter, pEnvelope, sLayer));
                                    }
                                }
                                else if (lyr is GroupLayer)
                                {
                                    ICompositeLayer clyr = lyr as ICompositeLayer;
                                    var loopTo1 = checked(clyr.Count - 1);
                                    // Every member of a group layer is cast to FeatureLayer. A
                                    // member of any other kind, such as a nested group, is passed
                                    // over.
                                    for (int lcv2 = 0; lcv2 <= loopTo1; lcv2++)
                                    {
                                        FeatureLayer ftlyr;
                                        ftlyr = clyr[lcv2] as FeatureLayer;
                                        pTable = ftlyr as ESRI.ArcGIS.Geodatabase.ITable;
                                        // Group members go to VD under their own layer names, not
                                        // the group's name.
                                        if (pTable is object)
                                            functionReturnValue = checked(functionReturnValue + DumpToVD((ESRI.ArcGIS.Geodatabase.Table)pTable, pFilter, pEnvelope, ftlyr.Name));
                                    }
                                }
                            }
                        }
                    }
                }
                statusUpdateEvent?.Invoke("Exporting " + StatusMessage + " (Complete)");

                Trace.WriteLine("Exporting " + StatusMessage + " (Complete)");

            }
            catch (Exception)
            {
                throw;
            }

            return functionReturnValue;
        }

        private int DumpToVD(ESRI.ArcGIS.Geodatabase.Table tab, SpatialFilter spfil, IEnvelope Tile, string sLayerName)
        {
            IRow row;
            IFeature ftr;
            int lcv;

            Trace.WriteLine("DumpToVD");
            Trace.WriteLine("Tile Min " + Tile.XMin.ToString() + "," + Tile.YMin.ToString());
            Trace.WriteLine("Tile Max " + Tile.XMax.ToString() + "," + Tile.YMax.ToString());
            // RowCount runs a separate count query with the same filter, used only for the trace.
            Trace.WriteLine("Filtered Entity Count=" + tab.RowCount(spfil).ToString());

            // The second argument asks for a recycling cursor, so each row object stays valid only
            // until the next NextRow; CreateVD and AddXProperties finish with a row before the
            // loop moves on.
            var pCursor = tab.Search(spfil, true);
            // A layer named after the source layer is added to VD's document and made active, so
            // every entity created for this table is placed in it.
            VD.ActiveDocument.Layers.Add(sLayerName);
            VD.ActiveDocument.ActiveLayer = sLayerName;

            // Maps each fixed attribute name to its field index; FindField gives -1 for a field
            // the table lacks, and AddXProperties skips those entries.
            var PropToAddList = new Dictionary<string, int>();
            PropToAddList.Add("TOID", tab.FindField("TOID"));
            PropToAddList.Add("THEME", tab.FindField("THEME"));
            PropToAddList.Add("FEATCODE", tab.FindField("FEATCODE"));
            PropToAddList.Add("MAKE", tab.FindField("MAKE"));
            PropToAddList.Add("DESCGROUP", tab.FindField("DESCGROUP"));
            PropToAddList.Add("DESCTERM", tab.FindField("DESCTERM"));

            lcv = 0;
            row = pCursor.NextRow();

            // Progress is reported at most once per two seconds: once the deadline has passed, a
            // message with the running count is raised and the deadline moves two seconds past the
            // current time.
            var oDumpTime = DateAndTime.Now.AddSeconds(2d);
            string baseStatusMessage = "Exporting " + gsStatusMessage;

            // Step thru all the rows
            while (row is object)
            {
                if (row is IFeature)
                {
                    ftr = (IFeature)row;
                    CreateVD(ftr.Shape, row, PropToAddList, Tile);
                    // Counts every feature handed to CreateVD, including one that adds nothing,
                    // such as a polyline whose middle point lies outside the tile.
                    lcv = checked(lcv + 1);

                    if (oDumpTime.Ticks < DateAndTime.Now.Ticks)
                    {
                        oDumpTime = DateAndTime.Now.AddSeconds(2d);
                        statusUpdateEvent?.Invoke(baseStatusMessage + " (" + lcv.ToString() + ")");
                        Trace.WriteLine(baseStatusMessage + " (" + lcv.ToString() + ")");
                        // DoEvents lets the form process pending messages, so the status update
                        // can be shown during a long export.
                        System.Windows.Forms.Application.DoEvents();
                    }
                }
                else
                {
                    // Rows that are not features are skipped and not counted.
                    Trace.WriteLine("ftr cast failed");
                }
                row = pCursor.NextRow();
            }
            // The cursor is released at once, so that it holds no data source lock until garbage
            // collection.
            if (Marshal.IsComObject(pCursor)) Marshal.ReleaseComObject(pCursor);

            Trace.WriteLine("No of entities created=" + lcv.ToString());
            return lcv;
        }

        /// <summary>
        /// Turns one feature shape into entities. A point becomes one point entity. Each part of a
        /// polyline, polygon or ring becomes one polyline, or, when the row has a TEXT_ or TEXT
        /// field, one text entity per part. Any other geometry type shows a message box and adds
        /// nothing.
        /// </summary>
        private void CreateVD(IGeometry geom, IRow row, Dictionary<string, int> xproplist, IEnvelope tile)
        {
            IPoint pt;

            // Project it to AreaOfInterest
            geom.Project(this.ESRIMap.SpatialReference);

            Trace.WriteLine("Convert EntType:" + Conversions.ToString((int)geom.GeometryType));

            switch (geom.GeometryType)
            {
                case ESRI.ArcGIS.Geometry.esriGeometryType.esriGeometryPoint:
                    {
                        if (geom is IPoint)
                        {
                            pt = (IPoint)geom;
                            // The point entity takes a two element object array holding X then Y.
                            vdPoint vpt = VD.ActiveDocument.Entities.AddPoint(new object[] { pt.X, pt.Y });
                            AddXProperties(vpt, row, xproplist);
                        }

                        break;
                    }

                case ESRI.ArcGIS.Geometry.esriGeometryType.esriGeometryPolyline:
                case ESRI.ArcGIS.Geometry.esriGeometryType.esriGeometryPolygon:
                case ESRI.ArcGIS.Geometry.esriGeometryType.esriGeometryRing:
                    {
                        Trace.WriteLine("PolyAnal");

                        // For a polygon, only the first exterior ring is checked for interior
                        // rings; if it has any, the polygon is simplified in place before its
                        // parts are read.
                        if (geom.GeometryType == esriGeometryType.esriGeometryPolygon)
                        {
                            // Need to export DONUTS
                            IPolygon4 pPoly = (IPolygon4)geom;
                            IGeometryBag pExteriorRingBag = pPoly.ExteriorRingBag;
                            IEnumGeometry pEnumGeometry = (IEnumGeometry)pExteriorRingBag;
                            pEnumGeometry.Reset();
                            var pRing = (IRing)pEnumGeometry.Next();
                            // now we have the parts
                            Trace.WriteLine("DonutCount:" + Conversions.ToString(pPoly.get_InteriorRingCount(pRing)));
                            if (pPoly.get_InteriorRingCount(pRing) > 0)
                            {
                                // simplify donuts
                                pPoly.SimplifyEx(false, true, true);
                                Trace.WriteLine("DonutCount:" + Conversions.ToString(pPoly.get_InteriorRingCount(pRing)));
                            }
                        }

                        // A polygon's parts are its rings, exterior and interior alike, and each
                        // is read as a point collection, so holes come out as separate polylines.
                        var pGeomColl = geom as IGeometryCollection;
                        if (pGeomColl is object)
                        {
                            for (int lcv2 = 0, loopTo = pGeomColl.GeometryCount - 1; lcv2 <= loopTo; lcv2++)
                            {
                                var pLine = pGeomColl.get_Geometry(lcv2);
                                var ptCol = (IPointCollection)pLine;
                                object[] p2d;
                                // Up to 32,000 points, every vertex is copied as a two element X,Y
                                // array.
                                if (ptCol.PointCount <= 32000)
                                {
                                    p2d = new object[ptCol.PointCount];
                                    var loopTo1 = checked(ptCol.PointCount - 1);
                                    for (int lcv3 = 0; lcv3 <= loopTo1; lcv3++)
                                    {
                                        var ptMine = ptCol.get_Point(lcv3);
                                        p2d[lcv3] = new object[] { ptMine.X, ptMine.Y };
                                    }
                                }
                                else
                                {
                                    // A very long polyline with more than 32,000 points is thinned out:
                                    // only every n-th point is kept, n being the number of 32,000 point blocks it spans
                                    int iPolyLineCount = 1;
                                    // Finds the smallest n with PointCount <= 32,000 × n. For
                                    // 70,001 points, 64,000 is too few and 96,000 is enough, so n
                                    // is 3; indices 0, 3, ..., 69,999 give 23,334 points, and the
                                    // last point, index 70,000, is then appended, 23,335 in all.
                                    while (ptCol.PointCount > checked(32000 * iPolyLineCount))
                                        iPolyLineCount = checked(iPolyLineCount + 1);
                                    p2d = new object[1];
                                    int iStep = iPolyLineCount;
                                    int iHiLimit = checked(ptCol.PointCount - 1);
                                    IPoint ptMine;
                                    for (int iPtr = 0; iPtr <= iHiLimit; iPtr += iStep)
                                    {
                                        ptMine = ptCol.get_Point(iPtr);
                                        p2d[checked(p2d.Length - 1)] = new object[] { ptMine.X, ptMine.Y };
                                        // The array always ends one empty slot past the last
                                        // sampled point, and the final point fills that slot
                                        // below.
                                        Array.Resize(ref p2d, checked(p2d.Length + 1));
                                    }

                                    // Add the last point
                                    ptMine = ptCol.get_Point(checked(ptCol.PointCount - 1));
                                    p2d[checked(p2d.Length - 1)] = new object[] { ptMine.X, ptMine.Y };
                                }

                                // we now have an 2d array with our vertexes
                                // Create a polyline in our vdf.
                                int iTextIndex = row.Fields.FindField("TEXT_");
                                // TEXT_ is looked up first, and TEXT only when TEXT_ is absent.
                                if (iTextIndex < 0)
                                    iTextIndex = row.Fields.FindField("TEXT");
                                if (iTextIndex >= 0)
                                {
                                    // Its a text entity
                                    // See if we can find a text_ feature
                                    // if so then add a vd text entity
                                    if (ptCol.PointCount > 1)
                                        p2d[0] = new object[] { (ptCol.get_Point(0).X + ptCol.get_Point(1).X) / 2.0d, (ptCol.get_Point(0).Y + ptCol.get_Point(1).Y) / 2.0d };
                                    // The text is anchored at the first vertex, or at the midpoint
                                    // of the first two when there are at least two; with vertices
                                    // (0,0) and (10,4) it sits at (5,2).
                                    var vdtext = VD.ActiveDocument.Entities.AddText(Conversions.ToString(row[iTextIndex]), p2d[0], 0d);
                                    vdtext.HorJustify = VDProLib5.VdConstHorJust.VdTextJustifyCenter;

                                    // get the text height if any
                                    if (vdtext is object)
                                    {
                                        if (row.Fields.FindField("TEXTHEIGHT") >= 0)
                                            vdtext.Height = Conversions.ToDouble(row[row.Fields.FindField("TEXTHEIGHT")]);
                                        if (row.Fields.FindField("TEXTANGLE") >= 0)
                                        {
                                            // TEXTANGLE is read as degrees and converted to
                                            // radians: 90 becomes 90 × π / 180, about 1.5708.
                                            vdtext.Rotation = Conversions.ToDouble(Operators.DivideObject(Operators.MultiplyObject(row[row.Fields.FindField("TEXTANGLE")], Math.PI), 180));
                                        }
                                    }
                                }
                                else if (this.gbEntireDataset | testPointInsideRectangle(ptCol.get_Point(ptCol.PointCount / 2), tile.LowerLeft.X, tile.LowerLeft.Y, tile.Height, tile.Width))
                                {
                                    // Reached only for rows without a text field. The
                                    // non-short-circuit | evaluates the tile test even when
                                    // gbEntireDataset is true. The test uses the vertex at index
                                    // PointCount / 2, so both 4 and 5 points test index 2.
                                    vdPolyline vPoly = VD.ActiveDocument.Entities.AddPolyLine(p2d);

                                    // Only points and polylines get attribute properties; text
                                    // entities get none.
                                    AddXProperties(vPoly, row, xproplist);
                                }
                            }
                        }

                        break;
                    }

                default:
                    {
                        // Other geometry types, such as multipoints, block with a modal message
                        // for each such feature but do not throw, and the loop then continues.
                        MessageBox.Show(geom.GeometryType.ToString() + "Not handled yet");
                        break;
                    }
            }
        }

        /// <summary>
        /// Inclusive bounds test on the rectangle whose lower left corner is (dX, dY). With (100,
        /// 200), width 50 and height 30, points with X from 100 to 150 and Y from 200 to 230 pass,
        /// edges included.
        /// </summary>
        private bool testPointInsideRectangle(IPoint pt, double dX, double dY, double dHeight, double dWidth)
        {
            if (pt.X < dX)
                return false;
            if (pt.Y < dY)
                return false;
            if (pt.X > dX + dWidth)
                return false;
            if (pt.Y > dY + dHeight)
                return false;
            return true;
        }

        /// <summary>
        /// Adds each fixed field that the table has as a character property, then, if all fields
        /// are exported, every other field under its own name. Values are stored as text via
        /// ToString.
        /// </summary>
        private void AddXProperties(vdFigure fig, IRow row, Dictionary<string, int> XPropList)
        {
            foreach (var xprop in XPropList.Keys)
            {
                if (XPropList[xprop] > -1)
                {
                    fig.XProperties.AddXProperty(xprop, VdConstXPropType.VdXPropTypeCharacter, row[XPropList[xprop]].ToString());
                }
            }

            if (gbExportAllFields)
            {
                var loopTo0 = checked(row.Fields.FieldCount - 1);
                for (int lcv = 0; lcv <= loopTo0; lcv++)
                {
                    // Skipping names already in the dictionary keeps the six fixed fields from
                    // being added twice; the lookup is case sensitive, so a field spelled toid is
                    // still added alongside TOID.
                    if (!XPropList.ContainsKey(row.Fields.get_Field(lcv).Name))
                        fig.XProperties.AddXProperty(row.Fields.get_Field(lcv).Name, VdConstXPropType.VdXPropTypeCharacter, row[lcv].ToString());
                }
            }
        }

        #endregion
    }
}
