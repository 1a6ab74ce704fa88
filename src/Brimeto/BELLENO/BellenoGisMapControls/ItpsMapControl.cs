namespace Brimeto.BELLENO.BellenoGisMapControls
{
    /// <summary>
    /// The map control surface that CyteTia implements: layers loaded from files, their names and
    /// visibility, attribute search, extents and feature counts.
    /// </summary>
    public interface ItpsMapControl
    {
        string[] search(string sLayer, string sField, string sSearch, bool bPanToFirstResult);
        string getLayerFilterList();
        Extents getFullExtents();
        Extents getCurrentExtents();
        int getNumEntities(Extents window, string[] sLayerlist);
        int layerCount();
        void showHelpInfo();
        void addLayerFromFile(string sFile);
        string getLayerName(int index);
        void deleteLayer(int index);

        /// <summary>Whether the layer at that index is visible.</summary>
        bool this[int index] { get; set; }

        /// <summary>A window in map coordinates.</summary>
        public class Extents
        {
            public double xMin;
            public double yMin;
            public double xMax;
            public double yMax;

            public Extents(double xMin, double yMin, double xMax, double yMax)
            {
                this.xMin = xMin;
                this.yMin = yMin;
                this.xMax = xMax;
                this.yMax = yMax;
            }
        }
    }
}
