/*
 * Declares an obsolete helper class whose static disposal method has an empty body.
 */
using System;

namespace SciChart.Charting.Visuals.RenderableSeries.DrawingProviders
{
    [Obsolete("BaseDrawingProviderHelper has become obsolete and should not be used any more.")]    
    public class BaseDrawingProviderHelper
    {
        public static void DisposeVertexArrays()
        {
        }
    }
}
