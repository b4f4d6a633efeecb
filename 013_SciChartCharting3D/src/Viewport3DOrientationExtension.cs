using SciChart.Charting3D.Interop;

namespace SciChart.Charting3D
{
    /// <summary>
    /// Extension methods for the Viewport3DOrientation. Acceptable values are Y and Z 
    /// </summary>
    internal static class Viewport3DOrientationExtension
    {
        /// <summary>
        /// Convert the Viewport3DOrientation to a BRATETOR eBRATETORUpAxis
        /// </summary>
        public static eBRATETORUpAxis ToBRATETORUpAxis(this Viewport3DOrientation viewport3dOrientation)
        {
            // Only YAxisUp and ZAxisUp have an up-axis counterpart. Any other value throws
            // ArgumentOutOfRangeException rather than falling back to a default axis.
            switch (viewport3dOrientation)
            {
                case Viewport3DOrientation.YAxisUp:
                    return eBRATETORUpAxis.Y_UP;
                case Viewport3DOrientation.ZAxisUp:
                    return eBRATETORUpAxis.Z_UP;
                default:
                    throw new System.ArgumentOutOfRangeException("Viewport3DOrientation");
            }
        }
    }
}
