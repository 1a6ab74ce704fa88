// Stand-in for ArcGIS Engine's runtime binding (ESRI.ArcGIS.RuntimeManager), which can't be had
// here. The stand-in's controls can only be created once a product is bound.
using System;

namespace ESRI.ArcGIS
{
    public enum ProductCode
    {
        Engine
    }

    public static class RuntimeManager
    {
        private static ProductCode? bound;

        public static bool Bind(ProductCode product)
        {
            bound = product;
            return true;
        }

        internal static void RequireBinding()
        {
            if (bound == null)
                throw new InvalidOperationException("No ArcGIS runtime is bound: call RuntimeManager.Bind before creating the controls.");
        }
    }
}
