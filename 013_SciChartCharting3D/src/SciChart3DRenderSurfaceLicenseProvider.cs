/*
 * Supplies the licence check for the 3D render surface, passing validation to the shared licence
 * checker along with this provider.
 */
using Quasalia.Licensing.Core;
using SciChart.Charting.Licensing;
using SciChart.Core.Framework;
using SciChart.Drawing.Licensing;

namespace SciChart.Charting3D
{
    public class SciChart3DRenderSurfaceLicenseProvider : RenderSurfaceLicenseProvider, IQuasaliaLicenseProvider
    {
        public SciChart3DRenderSurfaceLicenseProvider()
        {
        }

        /// <summary>
        /// Hidden with new, so a call through a base-class reference runs the base Validate
        /// instead.
        /// </summary>
        public new void Validate(object parameter)
        {
            LicenseChecker.Validate(parameter, this);
        }
    }
}
