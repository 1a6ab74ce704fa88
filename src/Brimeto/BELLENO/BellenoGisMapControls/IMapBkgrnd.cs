namespace Brimeto.BELLENO.BellenoGisMapControls
{
    /// <summary>
    /// Exports a map's features in a window into a VectorDraw drawing, with status messages on the
    /// way; the settings choose the layers and the fields.
    /// </summary>
    public interface IMapBkgrnd
    {
        delegate void statusUpdateEventHandler(string sMessage);

        void add_statusUpdate(statusUpdateEventHandler obj);
        void remove_statusUpdate(statusUpdateEventHandler obj);
        bool get_TestPolylineMiddlePoint();
        void set_TestPolylineMiddlePoint(bool value);
        string StatusMessage { get; set; }
        string get_ApplicationPath();
        void set_ApplicationPath(string value);
        string[] get_LayerList();
        void set_LayerList(string[] value);
        double get_gridSize();
        void set_gridSize(double value);
        bool get_ExportAllFields();
        void set_ExportAllFields(bool value);

        /// <summary>Returns the number of features exported from the listed layers in the window.</summary>
        int createBackgroundVdf(AxVDProLib5.AxVDPro VD, ItpsMapControl.Extents window);
    }
}
