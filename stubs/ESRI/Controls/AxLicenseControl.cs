// Stand-in for ArcGIS Engine's licence control (ESRI.ArcGIS.Controls.AxLicenseControl), which
// can't be had here. Its licence manager always refuses: no licence is ever granted, and the
// dialogs say so.
using System.ComponentModel;
using System.Windows.Forms;

namespace ESRI.ArcGIS.Controls
{
    public class AxLicenseControl : Control, ISupportInitialize
    {
        private string status = "not initialised";

        public AxLicenseControl()
        {
            RuntimeManager.RequireBinding();
        }

        public AxHost.State OcxState { get; set; }

        public void BeginInit()
        {
        }

        /// <summary>Asks the licence manager for an Engine licence, which it refuses.</summary>
        public void EndInit()
        {
            status = LicenseManager.CheckOut(ProductCode.Engine) ? "licensed" : "no licence was granted";
        }

        public void ShowPropertyPages()
        {
            MessageBox.Show("Product: ArcGIS Engine\nLicence: " + status, "Licence control properties");
        }

        public void ShowStatusDialog()
        {
            MessageBox.Show("ArcGIS Engine: " + status + ".", "Licence status");
        }

        /// <summary>The licence manager behind the control: it refuses every request.</summary>
        private static class LicenseManager
        {
            public static bool CheckOut(ProductCode product) => false;
        }
    }
}
