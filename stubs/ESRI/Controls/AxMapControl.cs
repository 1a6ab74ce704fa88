// Stand-in for ArcGIS Engine's map control (ESRI.ArcGIS.Controls.AxMapControl), which can't be had
// here. A plain WinForms Control that holds the map's layers and its extent and draws nothing (a
// renderer isn't rebuilt). Layer files (.lyr) and map documents (.mxd) are the stand-in's own
// plain XML: <layer name="..." source="x.shp"/>, <group name="...">layers</group>, and a <map> of
// any number of them; sources are relative to the file.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using Path = System.IO.Path;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Linq;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geometry;
using Nts = NetTopologySuite.Geometries;

namespace ESRI.ArcGIS.Controls
{
    public class IMapControlEvents2_OnMouseDownEvent
    {
        public int button;

        public IMapControlEvents2_OnMouseDownEvent(int button)
        {
            this.button = button;
        }
    }

    public class IMapControlEvents2_OnMouseMoveEvent
    {
        public int button;

        public IMapControlEvents2_OnMouseMoveEvent(int button)
        {
            this.button = button;
        }
    }

    public class IMapControlEvents2_OnMouseUpEvent
    {
        public int button;

        public IMapControlEvents2_OnMouseUpEvent(int button)
        {
            this.button = button;
        }
    }

    public delegate void IMapControlEvents2_Ax_OnMouseDownEventHandler(object sender, IMapControlEvents2_OnMouseDownEvent e);
    public delegate void IMapControlEvents2_Ax_OnMouseMoveEventHandler(object sender, IMapControlEvents2_OnMouseMoveEvent e);
    public delegate void IMapControlEvents2_Ax_OnMouseUpEventHandler(object sender, IMapControlEvents2_OnMouseUpEvent e);

    public class AxMapControl : Control, ISupportInitialize
    {
        private readonly List<IMapLayer> layers = new List<IMapLayer>();
        private Envelope extent = new Envelope();
        private System.Drawing.Point mouseDownAt;
        // While Pan or TrackRectangle follows the mouse, its input raises no map events.
        private bool tracking;

        public AxMapControl()
        {
            RuntimeManager.RequireBinding();
            MouseDown += (sender, e) =>
            {
                mouseDownAt = e.Location;
                if (!tracking) OnMouseDown?.Invoke(this, new IMapControlEvents2_OnMouseDownEvent(ButtonOf(e)));
            };
            MouseMove += (sender, e) => { if (!tracking) OnMouseMove?.Invoke(this, new IMapControlEvents2_OnMouseMoveEvent(ButtonOf(e))); };
            MouseUp += (sender, e) => { if (!tracking) OnMouseUp?.Invoke(this, new IMapControlEvents2_OnMouseUpEvent(ButtonOf(e))); };
        }

        /// <summary>Raised with button 1 for left, 2 for middle and 4 for right.</summary>
        public new event IMapControlEvents2_Ax_OnMouseDownEventHandler OnMouseDown;
        public new event IMapControlEvents2_Ax_OnMouseMoveEventHandler OnMouseMove;
        public new event IMapControlEvents2_Ax_OnMouseUpEventHandler OnMouseUp;

        public AxHost.State OcxState { get; set; }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        public int LayerCount => layers.Count;

        public ILayer get_Layer(int index) => layers[index];

        public void DeleteLayer(int index) => layers.RemoveAt(index);

        /// <summary>Adds the layer, or group of layers, that a layer file holds.</summary>
        public void AddLayerFromFile(string lyrPath)
        {
            layers.Add(ReadLayer(XElement.Load(lyrPath), Path.GetDirectoryName(Path.GetFullPath(lyrPath))));
        }

        /// <summary>Replaces the map's layers with those of a map document.</summary>
        public void LoadMxFile(string mxPath)
        {
            string folder = Path.GetDirectoryName(Path.GetFullPath(mxPath));
            var read = XElement.Load(mxPath).Elements().Select(e => ReadLayer(e, folder)).ToList();
            layers.Clear();
            layers.AddRange(read);
        }

        private static IMapLayer ReadLayer(XElement element, string folder)
        {
            string name = (string)element.Attribute("name");
            switch (element.Name.LocalName)
            {
                case "layer": return new FeatureLayer(name, Path.Combine(folder, (string)element.Attribute("source")));
                case "group": return new GroupLayer(name, element.Elements().Select(e => ReadLayer(e, folder)));
                default: throw new FormatException("Not a layer: <" + element.Name + ">");
            }
        }

        /// <summary>The map takes its first layer's spatial reference.</summary>
        public ISpatialReference SpatialReference => layers.FirstOrDefault()?.SpatialReference;

        /// <summary>A copy of the extent that all the layers cover.</summary>
        public IEnvelope FullExtent
        {
            get
            {
                var bounds = new Nts.Envelope();
                foreach (var layer in layers) bounds.ExpandToInclude(layer.Extent);
                var full = new Envelope { SpatialReference = SpatialReference };
                if (!bounds.IsNull) full.PutCoords(bounds.MinX, bounds.MinY, bounds.MaxX, bounds.MaxY);
                return full;
            }
        }

        /// <summary>The map's current extent; it hands out and keeps copies.</summary>
        public IEnvelope Extent
        {
            get => extent.Copy();
            set
            {
                extent = new Envelope { SpatialReference = value.SpatialReference };
                extent.PutCoords(value.XMin, value.YMin, value.XMax, value.YMax);
            }
        }

        public void CenterAt(IPoint centerPoint)
        {
            double halfWidth = extent.Width / 2, halfHeight = extent.Height / 2;
            extent.PutCoords(centerPoint.X - halfWidth, centerPoint.Y - halfHeight, centerPoint.X + halfWidth, centerPoint.Y + halfHeight);
        }

        /// <summary>Drags the map with the mouse, from where its button went down, while it is held.</summary>
        public void Pan()
        {
            var start = extent.Copy();
            Follow(at =>
            {
                double dx = (at.X - mouseDownAt.X) * start.Width / Math.Max(1, ClientSize.Width);
                double dy = (at.Y - mouseDownAt.Y) * start.Height / Math.Max(1, ClientSize.Height);
                extent.PutCoords(start.XMin - dx, start.YMin + dy, start.XMax - dx, start.YMax + dy);
            });
        }

        /// <summary>The box dragged with the mouse, from where its button went down to where it is let go.</summary>
        public IEnvelope TrackRectangle()
        {
            var box = new Envelope { SpatialReference = extent.SpatialReference };
            Follow(at =>
            {
                IPoint from = ToMap(mouseDownAt), to = ToMap(at);
                box.PutCoords(from.X, from.Y, to.X, to.Y);
            });
            return box;
        }

        private void Follow(Action<System.Drawing.Point> moveTo)
        {
            tracking = true;
            try
            {
                do
                {
                    moveTo(PointToClient(MousePosition));
                    Application.DoEvents();
                    Thread.Sleep(10);
                } while (MouseButtons != MouseButtons.None && !IsDisposed);
                moveTo(PointToClient(MousePosition));
            }
            finally
            {
                tracking = false;
            }
        }

        private IPoint ToMap(System.Drawing.Point pixel)
        {
            return new Point(extent.XMin + pixel.X * extent.Width / Math.Max(1, ClientSize.Width),
                             extent.YMax - pixel.Y * extent.Height / Math.Max(1, ClientSize.Height));
        }

        private static int ButtonOf(MouseEventArgs e)
        {
            switch (e.Button)
            {
                case MouseButtons.Left: return 1;
                case MouseButtons.Middle: return 2;
                case MouseButtons.Right: return 4;
                default: return 0;
            }
        }
    }
}
