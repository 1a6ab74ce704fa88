// Does a host program's part for both libraries: a form holding a CyteTia with the layer files
// given on the command line, every layer exported over the full extent into a VectorDraw drawing
// through EsriBkgrnd, and an AfterAddEntity handler attached through VDProLib5's event provider.
using System;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using AxVDProLib5;
using Brimeto.BELLENO.BellenoGisMapControls;
using VDProLib5;

static class Program
{
    [STAThread]
    static void Main(string[] args)
    {
        var form = new Form { Text = "Map", Width = 640, Height = 480 };
        var map = new CyteTia { Dock = DockStyle.Fill };
        form.Controls.Add(map);
        foreach (string file in args) map.addLayerFromFile(file);

        string[] layers = Enumerable.Range(0, map.layerCount()).Select(map.getLayerName).ToArray();
        foreach (string name in layers) Console.WriteLine("Layer: " + name);
        var full = map.getFullExtents();
        Console.WriteLine($"Full extent: {full.xMin},{full.yMin} -> {full.xMax},{full.yMax}");

        // The provider as a COM runtime creates it, with the control as its container.
        var vd = new AxVDPro();
        var provider = typeof(_DVdrawEvents_Event).GetCustomAttribute<ComEventInterfaceAttribute>().EventProvider;
        var events = (_DVdrawEvents_Event)Activator.CreateInstance(provider, vd);
        int added = 0;
        events.AfterAddEntity += () => added++;

        IMapBkgrnd background = new EsriBkgrnd(map.BellenoGetMapControl());
        background.set_LayerList(layers);
        int count = background.createBackgroundVdf(vd, full);
        Console.WriteLine($"Exported {count} features; AfterAddEntity ran {added} times");
        ((IDisposable)events).Dispose();

        Application.Run(form);
    }
}
