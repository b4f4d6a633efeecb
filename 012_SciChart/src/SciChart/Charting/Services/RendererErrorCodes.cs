/*
 * Holds a fixed set of shared renderer status codes that other code returns or compares against
 * instead of building new ones. Each field is created once, when the class is first used. Every
 * code except Success takes its text from StringResources using a numeric key, so the wording
 * lives in the resources and not here.
 */
namespace SciChart.Charting.Services
{
    public class RendererErrorCodes
    {
        /// <summary>
        /// Each resource key must exist in StringResources, or the text this field gets depends on
        /// how GetString handles a missing key.
        /// </summary>
        public static readonly RendererErrorCode BecauseThereAreNoDataSeries = new RendererErrorCode(StringResources.GetString(28979));
        public static readonly RendererErrorCode BecauseThereAreNoRenderableSeries = new RendererErrorCode(StringResources.GetString(30336));
        public static readonly RendererErrorCode BecauseRenderSurfaceIsNull = new RendererErrorCode(StringResources.GetString(31634));
        public static readonly RendererErrorCode BecauseViewportManagerIsNull = new RendererErrorCode(StringResources.GetString(30563));
        public static readonly RendererErrorCode BecauseXAxesOrYAxesIsNull = new RendererErrorCode(StringResources.GetString(31371));
        public static readonly RendererErrorCode BecauseThereAreNoYAxes = new RendererErrorCode(StringResources.GetString(30087));
        public static readonly RendererErrorCode BecauseThereAreNoXAxes = new RendererErrorCode(StringResources.GetString(29965));
        public static readonly RendererErrorCode BecauseViewportSizeIsNotValid = new RendererErrorCode(StringResources.GetString(31230));
        public static readonly RendererErrorCode BecauseVisibleRangeIsNullOrZeroOnOneOrMoreXOrYAxes = new RendererErrorCode(StringResources.GetString(30597));
        public static readonly RendererErrorCode BecauseOneOrMoreWarningsOccurred = new RendererErrorCode(StringResources.GetString(31169));
        public static readonly RendererErrorCode ToEnsureVisibleRangeAtStartupHaveDataSeries = new RendererErrorCode(StringResources.GetString(30677));
        /// <summary>
        /// Success is the only code built from a literal rather than a resource lookup, and
        /// RadarChartRenderer.RenderLoop returns it after every pass.
        /// </summary>
        public static readonly RendererErrorCode Success = new RendererErrorCode("");
        public static readonly RendererErrorCode ToDisableThisMessage = new RendererErrorCode(StringResources.GetString(30832));
        public static readonly RendererErrorCode BecauseUsingCategoryDateTimeAxisAndNoRenderableSeries = new RendererErrorCode(StringResources.GetString(30939));
        public static readonly RendererErrorCode BecauseTickProviderIsNull = new RendererErrorCode(StringResources.GetString(31552));
        public static readonly RendererErrorCode BecauseSciChartSurfaceIsDisposed = new RendererErrorCode(StringResources.GetString(31340));
        public static readonly RendererErrorCode BecauseRenderSurfaceIsInvalid = new RendererErrorCode(StringResources.GetString(30903));
        /// <summary>
        /// Adding a code follows the same pattern: a static readonly field that wraps one resource
        /// string.
        /// </summary>
        public static readonly RendererErrorCode BecauseSciChartSurfaceIsInvisible = new RendererErrorCode(StringResources.GetString(29733));
    }
}
