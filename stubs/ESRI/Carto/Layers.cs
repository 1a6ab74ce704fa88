// Stand-in for ArcGIS Engine's map layers (ESRI.ArcGIS.Carto), which can't be had here. Only the
// members that CyteTia and EsriBkgrnd call: a feature layer over a shapefile, which is also its
// own table, and a group of layers.
using System.Collections.Generic;
using System.Linq;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using Nts = NetTopologySuite.Geometries;

namespace ESRI.ArcGIS.Carto
{
    public interface ILayer
    {
        string Name { get; }
        bool Visible { get; set; }
    }

    /// <summary>What the map control reads of a layer: its extent and spatial reference.</summary>
    internal interface IMapLayer : ILayer
    {
        Nts.Envelope Extent { get; }
        ISpatialReference SpatialReference { get; }
    }

    public class FeatureLayer : Table, IMapLayer
    {
        internal FeatureLayer(string name, string shapefile) : base(shapefile)
        {
            Name = name;
        }

        public string Name { get; }

        public bool Visible { get; set; } = true;

        Nts.Envelope IMapLayer.Extent => Extent;

        ISpatialReference IMapLayer.SpatialReference => SpatialReference;
    }

    public class GroupLayer : IMapLayer, ICompositeLayer
    {
        private readonly List<IMapLayer> layers;

        internal GroupLayer(string name, IEnumerable<IMapLayer> layers)
        {
            Name = name;
            this.layers = layers.ToList();
        }

        public string Name { get; }

        public bool Visible { get; set; } = true;

        public int Count => layers.Count;

        public ILayer this[int Index] => layers[Index];

        Nts.Envelope IMapLayer.Extent
        {
            get
            {
                var extent = new Nts.Envelope();
                foreach (var layer in layers) extent.ExpandToInclude(layer.Extent);
                return extent;
            }
        }

        ISpatialReference IMapLayer.SpatialReference => layers.FirstOrDefault()?.SpatialReference;
    }
}
