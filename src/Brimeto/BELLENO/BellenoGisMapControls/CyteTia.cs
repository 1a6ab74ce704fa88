/*
 * Wraps an ArcGIS Engine map control in a WinForms user control and implements ItpsMapControl on
 * top of it. The constructor binds the Engine runtime before InitializeComponent creates the
 * license and map ActiveX controls, so that order must hold. Callers can load .mxd documents or
 * layer files, show, hide or delete layers by index, and read the full and current extents. They
 * can also count features that intersect a window across named layers, and search a layer's field
 * for text, with the option of centering on a point hit. The mouse handlers share gDragStatus: a
 * button-1 press and move tracks a zoom rectangle, button 2 pans and zooms out on release, and
 * button 4 pans at once.
 */
using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Brimeto.BELLENO.BellenoGisMapControls
{
    public class CyteTia : UserControl, ItpsMapControl
    {
        /// <summary>
        /// Shared by the three mouse handlers: OnMouseDown sets it from the pressed button, and
        /// OnMouseMove reads it so that a rectangle track or a pan starts only once per press.
        /// </summary>
        private eDragStatus gDragStatus;
        private System.ComponentModel.IContainer components;
        internal ESRI.ArcGIS.Controls.AxLicenseControl AxLicenseControl1;
        internal ESRI.ArcGIS.Controls.AxMapControl ESRIMAP;

        private enum eDragStatus
        {
            NotDragging,
            StartDrag,
            Dragging,
            Panning
        }


        public CyteTia()
        {
            // The Engine runtime must be bound before any ArcObjects or ArcGIS ActiveX control is
            // created, so this runs ahead of InitializeComponent.
            ESRI.ArcGIS.RuntimeManager.Bind(ESRI.ArcGIS.ProductCode.Engine);

            // This call is required by the Windows Form Designer.
            try
            {
                InitializeComponent();
            }
            catch (Exception x)
            {
                // A failure to create the controls is shown in a message box and then passed on, so
                // no CyteTia is left without its map.
                MessageBox.Show("err:" + x.Message);
                throw;
            }
        }


        /// <summary>
        /// Returns matching values from slot 1 onward, and slot 0 is never filled. It returns null
        /// when it pans to a point feature, and an empty array when no layer or field matches. An
        /// error during the search is passed on to the caller.
        /// </summary>
        public string[] search(string sLayer, string sField, string sSearch, bool bPanToFirstResult)
        {
            int i;
            ESRI.ArcGIS.Carto.ILayer pLayer;
            ESRI.ArcGIS.Geodatabase.ITable pTable;
            // Starts with 21 slots, and hits fill slot 1 upward. An empty field name therefore
            // returns 21 nulls.
            string[] sOut = new string[21];
            ESRI.ArcGIS.Geodatabase.IQueryFilter pQfilter;
            ESRI.ArcGIS.Geodatabase.ICursor pRowCursor;
            int iFound;
            ESRI.ArcGIS.Geodatabase.IRow pRow;
            ESRI.ArcGIS.Geodatabase.IFeature pFeature;
            int iIndexId;

            try
            {
                if (sField.Length == 0) return sOut;

                for (i = 0; i <= this.ESRIMAP.LayerCount - 1; i++)
                {
                    pLayer = ESRIMAP.get_Layer(i);

                    // Layer names match case-insensitively. The loop breaks after the first match
                    // even when that layer lacks the field, so a later layer with the same name is
                    // never searched.
                    if (string.Compare(pLayer.Name, sLayer, true) == 0)
                    {
                        pTable = pLayer as ESRI.ArcGIS.Geodatabase.ITable;
                        iIndexId = pTable.FindField(sField);
                        if (iIndexId > -1)
                        {
                            pQfilter = new ESRI.ArcGIS.Geodatabase.QueryFilter();
                            // Builds a case-insensitive substring test: the term is upper-cased,
                            // trimmed and has single quotes doubled. A search for " o'brien " on
                            // field NAME gives UPPER("NAME") Like '%O''BRIEN%'.
                            pQfilter.WhereClause = "UPPER(\"" + sField + "\") Like " + "'%" + sSearch.ToUpper().Trim().Replace("'", "''") + "%'";
                            // Recycling is true, so NextRow may reuse one row object; each value
                            // is turned into a string before the cursor advances.
                            pRowCursor = pTable.Search(pQfilter, true);
                            iFound = 0;
                            pRow = pRowCursor.NextRow();
                            // Panning happens only when the first row is a feature with a point
                            // shape. Any other first row falls through to the listing below and is
                            // still listed, because pRow has not been advanced.
                            if (bPanToFirstResult)
                            {
                                if (pRow != null)
                                {
                                    pFeature = pRow as ESRI.ArcGIS.Geodatabase.IFeature;
                                    if (pFeature != null && pFeature.Shape != null)
                                    {
                                        if (pFeature.Shape.GeometryType == ESRI.ArcGIS.Geometry.esriGeometryType.esriGeometryPoint)
                                        {
                                            ESRIMAP.CenterAt((ESRI.ArcGIS.Geometry.IPoint)pFeature.Shape);
                                            // Released before the early return as well, so the pan
                                            // path also drops the cursor.
                                            if (Marshal.IsComObject(pRowCursor)) Marshal.ReleaseComObject(pRowCursor);
                                            return null;
                                        }
                                    }
                                }
                            }

                            while (pRow != null)
                            {
                                iFound = iFound + 1;
                                // Grows once the next index passes the end: at hit 21 the 21-slot
                                // array becomes 72 slots, and at hit 72 it becomes 123.
                                if (iFound >= sOut.Length) Array.Resize(ref sOut, 50 + iFound + 1);
                                sOut[iFound] = Convert.ToString(pRow[iIndexId]);
                                pRow = pRowCursor.NextRow();
                            }
                            // The cursor is released at once, so that it holds no data source lock
                            // until garbage collection.
                            if (Marshal.IsComObject(pRowCursor)) Marshal.ReleaseComObject(pRowCursor);
                        }
                        break;
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
            return sOut;
        }


        /// <summary>
        /// The description|pattern pairs offer the .lyr and .mxd types that addLayerFromFile tells
        /// apart, plus all files.
        /// </summary>
        public string getLayerFilterList()
        {
            return "Layer Files|*.lyr|Document Files|*.mxd|All Files|*.*";
        }

        public ItpsMapControl.Extents getFullExtents()
        {
            ESRI.ArcGIS.Geometry.IEnvelope Env;
            Env = ESRIMAP.FullExtent;
            Trace.WriteLine("ESRI Window=" + Env.LowerLeft.X.ToString() + "," + Env.LowerLeft.Y.ToString() + " ->" + Env.UpperRight.X.ToString() + "," + Env.UpperRight.Y.ToString());

            return new ItpsMapControl.Extents(Env.LowerLeft.X, Env.LowerLeft.Y, Env.UpperRight.X, Env.UpperRight.Y);
        }

        public ItpsMapControl.Extents getCurrentExtents()
        {
            ESRI.ArcGIS.Geometry.IEnvelope Env;

            Trace.WriteLine("Checking Full Extents");
            // Called only for its trace output; the returned full extents are discarded.
            getFullExtents();

            Env = ESRIMAP.Extent;
            Trace.WriteLine("ESRI Current Window=" + Env.LowerLeft.X.ToString() + "," + Env.LowerLeft.Y.ToString() + " ->" + Env.UpperRight.X.ToString() + "," + Env.UpperRight.Y.ToString());

            return new ItpsMapControl.Extents(Env.LowerLeft.X, Env.LowerLeft.Y, Env.UpperRight.X, Env.UpperRight.Y);
        }

        public int getNumEntities(ItpsMapControl.Extents window, string[] sLayerlist)
        {
            ESRI.ArcGIS.Geometry.Envelope Env;
            ESRI.ArcGIS.Geodatabase.ISpatialFilter pSpatialFlt;
            int cEntities;
            int i;
            ESRI.ArcGIS.Carto.ILayer pLayer;
            cEntities = 0;
            pSpatialFlt = new ESRI.ArcGIS.Geodatabase.SpatialFilter();
            Env = new ESRI.ArcGIS.Geometry.Envelope();
            // The window becomes an envelope in the map's spatial reference, and every counted
            // table uses this one intersects filter, so a feature partly inside the window is
            // counted.
            Env.PutCoords(window.xMin, window.yMin, window.xMax, window.yMax);
            pSpatialFlt.Geometry = Env;
            pSpatialFlt.Geometry.SpatialReference = ESRIMAP.SpatialReference;
            pSpatialFlt.SpatialRel = ESRI.ArcGIS.Geodatabase.esriSpatialRelEnum.esriSpatialRelIntersects;

            // Each name in the list is counted separately, so a name listed twice is counted
            // twice; null or empty names are skipped.
            foreach (string sLayer in sLayerlist)
            {
                if (!string.IsNullOrEmpty(sLayer))
                {
                    Trace.WriteLine(sLayer);
                    for (i = 0; i <= this.ESRIMAP.LayerCount - 1; i++)
                    {
                        pLayer = ESRIMAP.get_Layer(i);

                        // Unlike search, the match here is case-sensitive and does not stop at the
                        // first hit, so every layer with the name adds to the total.
                        if ((pLayer.Name ?? "") == sLayer)
                        {
                            // A FeatureLayer is counted directly. Only when the layer is not one
                            // is it tried as a GroupLayer, whose direct children are each counted.
                            bool HandledLayer = false;
                            if (!HandledLayer)
                            {
                                Trace.WriteLine("About to cast to FeatureLayer");
                                if ((pLayer as ESRI.ArcGIS.Carto.FeatureLayer) != null)
                                {
                                    Trace.WriteLine("About to cast to TABLE");
                                    ESRI.ArcGIS.Geodatabase.ITable theTable = pLayer as ESRI.ArcGIS.Geodatabase.ITable;
                                    if (theTable != null)
                                    {
                                        Trace.WriteLine("About to get Rowcount");
                                        if (pSpatialFlt == null) Trace.WriteLine("Filter is NOTHING");
                                        cEntities += theTable.RowCount(pSpatialFlt);
                                    }
                                    HandledLayer = true;
                                }
                            }
                            if (!HandledLayer)
                            {
                                ESRI.ArcGIS.Carto.GroupLayer theGroupLayer = pLayer as ESRI.ArcGIS.Carto.GroupLayer;
                                if (theGroupLayer != null)
                                {
                                    ESRI.ArcGIS.Carto.ICompositeLayer pCompLayer = theGroupLayer as ESRI.ArcGIS.Carto.ICompositeLayer;
                                    for (int ji = 0; ji <= pCompLayer.Count - 1; ji++)
                                    {
                                        // A child of the group layer that is not a FeatureLayer,
                                        // such as a nested group, is passed over.
                                        ESRI.ArcGIS.Carto.FeatureLayer theFLayer = pCompLayer[ji] as ESRI.ArcGIS.Carto.FeatureLayer;
                                        ESRI.ArcGIS.Geodatabase.ITable theTable = theFLayer as ESRI.ArcGIS.Geodatabase.ITable;
                                        if (theTable != null) cEntities = cEntities + theTable.RowCount(pSpatialFlt);
                                    }
                                }
                                HandledLayer = true;
                            }
                        }
                    }
                }
            }
            return cEntities;
        }

        public ESRI.ArcGIS.Controls.AxMapControl BellenoGetMapControl()
        {
            return this.ESRIMAP;
        }

        public int layerCount()
        {
            return ESRIMAP.LayerCount;
        }

        public void showHelpInfo()
        {
            AxLicenseControl1.ShowPropertyPages();
            AxLicenseControl1.ShowStatusDialog();
        }

        public void addLayerFromFile(string sFile)
        {
            // The extension is lower-cased, so .MXD also loads as a map document, which replaces
            // the map's contents; any other file is added as one layer.
            if (System.IO.Path.GetExtension(sFile).ToLower() == ".mxd")
            {
                ESRIMAP.LoadMxFile(sFile);
            }
            else
            {
                ESRIMAP.AddLayerFromFile(sFile);
            }
            // After either load the view zooms to the full extent of everything now in the map.
            ESRIMAP.Extent = ESRIMAP.FullExtent;
            ESRI.ArcGIS.Geometry.ISpatialReference s;

            s = ESRIMAP.SpatialReference;
            Trace.WriteLine("Spatial Ref=" + s.Abbreviation + " " + s.Name);
            Trace.WriteLine(s.Alias);
            Trace.WriteLine(s.ToString());
        }

        public string getLayerName(int index)
        {
            return this.ESRIMAP.get_Layer(index).Name;
        }

        /// <summary>
        /// Explicit interface implementation, so the visibility of the layer at index is reachable
        /// only through an ItpsMapControl reference.
        /// </summary>
        bool ItpsMapControl.this[int index]
        {
            get
            {
                return ESRIMAP.get_Layer(index).Visible;
            }
            set
            {
                ESRIMAP.get_Layer(index).Visible = value;
            }
        }

        public void deleteLayer(int index)
        {
            ESRIMAP.DeleteLayer(index);
        }

        public ESRI.ArcGIS.Controls.AxMapControl getEsriMapControl()
        {
            return ESRIMAP;
        }

        private void ESRIMap_OnMouseDown(object sender, ESRI.ArcGIS.Controls.IMapControlEvents2_OnMouseDownEvent e)
        {
            // The status is reset on every press, so a Dragging or Panning state from an earlier
            // press never carries over.
            gDragStatus = eDragStatus.NotDragging;
            switch (e.button)
            {
                case 1: //  LEFT BUTTON
                    gDragStatus = eDragStatus.StartDrag;
                    break;

                case 2: // MIDDLE
                    gDragStatus = eDragStatus.Panning;
                    break;

                case 4: // RIGHT
                    ESRIMAP.Pan();
                    break;
            }
        }

        private void ESRIMap_OnMouseMove(object sender, ESRI.ArcGIS.Controls.IMapControlEvents2_OnMouseMoveEvent e)
        {
            switch (e.button)
            {
                case 1: //  LEFT BUTTON
                    if (gDragStatus == eDragStatus.StartDrag)
                    {
                        // TrackRectangle lets the user drag out a box and returns it, and the map
                        // zooms to that box. Setting Dragging afterwards stops further moves in
                        // the same press from tracking again.
                        ESRIMAP.Extent = ESRIMAP.TrackRectangle();
                        gDragStatus = eDragStatus.Dragging;
                    }
                    break;
                case 2: // MIDDLE
                    if (gDragStatus == eDragStatus.Panning)
                    {
                        // Clearing the status before Pan means one pan per press of button 2,
                        // however many move events follow.
                        gDragStatus = eDragStatus.NotDragging;

                        ESRIMAP.Pan();
                    }
                    break;
                case 4: // RIGHT
                    break;
            }
        }

        private void ESRIMap_OnMouseUp(object sender, ESRI.ArcGIS.Controls.IMapControlEvents2_OnMouseUpEvent e)
        {
            ESRI.ArcGIS.Geometry.IEnvelope Env;

            switch (e.button)
            {
                case 2: // MIDDLE
                    Env = ESRIMAP.Extent;
                    // Expanding by 2 as a ratio doubles width and height about the centre, so a
                    // 100 by 50 extent becomes 200 by 100. This zoom out runs on every button-2
                    // release, even after a pan.
                    Env.Expand(2, 2, true);
                    ESRIMAP.Extent = Env;
                    break;
            }
        }

        protected override void Dispose(bool disposing)
        {
            try
            {
                // The designer container is disposed only on an explicit dispose; base.Dispose
                // runs in finally so it happens even if that throws.
                if (disposing && components != null) components.Dispose();
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        /// <summary>
        /// Creates the license and map ActiveX controls and restores their saved state from
        /// resources between BeginInit and EndInit. It then docks the map to fill the control and
        /// hooks the map's mouse events to the three handlers.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CyteTia));
            this.AxLicenseControl1 = new ESRI.ArcGIS.Controls.AxLicenseControl();
            this.ESRIMAP = new ESRI.ArcGIS.Controls.AxMapControl();
            ((System.ComponentModel.ISupportInitialize)this.AxLicenseControl1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.ESRIMAP).BeginInit();
            this.SuspendLayout();
            //
            // AxLicenseControl1
            //
            this.AxLicenseControl1.Enabled = true;
            this.AxLicenseControl1.Location = new System.Drawing.Point(3, 37);
            this.AxLicenseControl1.Margin = new Padding(4);
            this.AxLicenseControl1.Name = "AxLicenseControl1";
            this.AxLicenseControl1.OcxState = (AxHost.State)resources.GetObject("AxLicenseControl1.OcxState");
            this.AxLicenseControl1.Size = new System.Drawing.Size(32, 32);
            this.AxLicenseControl1.TabIndex = 2;
            //
            // ESRIMAP
            //
            this.ESRIMAP.Dock = DockStyle.Fill;
            this.ESRIMAP.Location = new System.Drawing.Point(0, 0);
            this.ESRIMAP.Name = "ESRIMAP";
            this.ESRIMAP.OcxState = (AxHost.State)resources.GetObject("ESRIMAP.OcxState");
            this.ESRIMAP.Size = new System.Drawing.Size(200, 185);
            this.ESRIMAP.TabIndex = 3;
            this.ESRIMAP.OnMouseDown += new ESRI.ArcGIS.Controls.IMapControlEvents2_Ax_OnMouseDownEventHandler(this.ESRIMap_OnMouseDown);
            this.ESRIMAP.OnMouseMove += new ESRI.ArcGIS.Controls.IMapControlEvents2_Ax_OnMouseMoveEventHandler(this.ESRIMap_OnMouseMove);
            this.ESRIMAP.OnMouseUp += new ESRI.ArcGIS.Controls.IMapControlEvents2_Ax_OnMouseUpEventHandler(this.ESRIMap_OnMouseUp);
            //
            // CyteTia
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(8f, 16f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.ESRIMAP);
            this.Controls.Add(this.AxLicenseControl1);
            this.Margin = new Padding(4);
            this.Name = "CyteTia";
            this.Size = new System.Drawing.Size(200, 185);
            ((System.ComponentModel.ISupportInitialize)this.AxLicenseControl1).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.ESRIMAP).EndInit();
            this.ResumeLayout(false);
        }
    }
}
