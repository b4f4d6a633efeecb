using SciChart.Core.Framework;

namespace SciChart.Charting3D
{
    public class SciChart3DRenderSurfaceLicenseProvider : RenderSurfaceBaseLicenseProvider, ILicenseProvider
    {
        public SciChart3DRenderSurfaceLicenseProvider()
        {
        }

        /// <summary>
        /// The given parameter is passed on to the shared licence checker together with this
        /// provider.
        /// </summary>
        public void Validate(object parameter)
        {
            LicenseChecker.Validate(parameter, this);
        }
    }
}
