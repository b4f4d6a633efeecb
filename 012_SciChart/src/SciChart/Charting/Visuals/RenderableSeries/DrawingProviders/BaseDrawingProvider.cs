using System;

using SciChart.Charting.Model;
using SciChart.Charting.Numerics.CoordinateCalculators;
using SciChart.Charting.Visuals.Axes;
using SciChart.Core.Extensions;
using SciChart.Data.Model;
using SciChart.Drawing.Common;

namespace SciChart.Charting.Visuals.RenderableSeries.DrawingProviders
{
    /// <summary>
    /// Implements drawing functionality for <see cref="IRenderableSeries"/>
    /// </summary>
    /// <typeparam name="TRenderableSeries">The type of <see cref="IRenderableSeries"/></typeparam>
    public abstract class BaseDrawingProvider<TRenderableSeries> : ISeriesDrawingProvider where TRenderableSeries : IRenderableSeries
    {
        /// <summary>
        /// Set once in the constructor and never replaced, so every render pass of this provider
        /// targets the same series.
        /// </summary>
        private readonly TRenderableSeries _renderableSeries;

        protected BaseDrawingProvider(TRenderableSeries renderableSeries)
        {
            _renderableSeries = renderableSeries;
        }

        /// <summary>
        /// Gets a reference to the renderable series for this drawing provider
        /// </summary>
        public TRenderableSeries RenderableSeries
        {
            get
            {
                return _renderableSeries;
            }
        }

        /// <summary>
        /// Runs before each draw so the X calculator can be swapped for one that maps evenly spaced
        /// indices to pixels.
        /// </summary>
        public virtual void OnBeginRenderPass(IRenderContext2D renderContext)
        {
            var pass = RenderableSeries.CurrentRenderPassData as RenderPassData;
            // Series without pass data of this concrete type skip uniform preparation entirely.
            if (pass == null)
            {
                return;
            }

            var pointSeries = pass.PointSeries as IUniformXyPointSeries;
            if (pointSeries != null)
            {
                SetUniformSeries(pass, pointSeries);
            }
        }

        /// <summary>
        /// Polar, logarithmic and discontinuous X calculators throw here, so such axes must be
        /// rejected before any drawing starts.
        /// </summary>
        private void SetUniformSeries(RenderPassData passData, IUniformXyPointSeries pointSeries)
        {
            var xCoordinateCalculator = passData.XCoordinateCalculator;

            if (xCoordinateCalculator.IsPolarAxisCalculator || xCoordinateCalculator.IsLogarithmicAxisCalculator || xCoordinateCalculator.IsDiscontinuousAxisCalculator)
            {
                throw new NotSupportedException(String.Format(StringResources.GetString(7029), RenderableSeries.XAxis.GetType()));
            }
            
            // A category axis with a FIFO data series is rejected, while other category cases
            // return without replacing the calculator.
            if (xCoordinateCalculator.IsCategoryAxisCalculator && RenderableSeries != null && RenderableSeries.DataSeries != null && RenderableSeries.DataSeries.IsFifo)
            {
                throw new NotSupportedException(StringResources.GetString(6317));
            }
            
            if(xCoordinateCalculator.IsCategoryAxisCalculator)
                return;
            
            // Index calculators keep their own mapping, and native calculators are switched off
            // for this pass.
            if (xCoordinateCalculator is IIndexCoordinateCalculator)
            {
                passData.SupportsNativeCoordinateCalculators = false;
                return;
            }
            
            // The alternate calculator is used when exactly one of IsXAxis and FlipCoordinates is
            // true; if both or neither are set, the plain uniform calculator is used.
            if (RenderableSeries.XAxis.IsXAxis ^ RenderableSeries.XAxis.FlipCoordinates)
            {
                // The original calculator is wrapped rather than discarded, so axis scaling still
                // applies on top of XStart and XStep.
                passData.XCoordinateCalculator = new AlternateUniformCoordinateCalculator(passData.XCoordinateCalculator, pointSeries.XStart, pointSeries.XStep);
            }
            else
            {                
                passData.XCoordinateCalculator = new UniformCoordinateCalculator(passData.XCoordinateCalculator, pointSeries.XStart, pointSeries.XStep);
            }
        }
        /// <summary>
        /// Override to receive property notification changes of the RenderableSeries from the <see cref="IChart"/>
        /// </summary>
        /// <param name="propertyName">The name of the property that changed on the target <see cref="ISeriesDrawingProvider"/></param>
        public virtual void OnNotifySeriesPropertyChanged(string propertyName)
        {
        }

        /// <summary>
        /// Called to execute a render pass for the <see cref="BaseDrawingProvider{TRenderableSeries}" /> with the specified renderContext and renderpassData
        /// </summary>
        /// <remarks>
        /// Implement this method to provide custom rendering to the series. A reference to the <see cref="IRenderContext2D" />
        /// is provided.
        /// </remarks>
        /// <param name="renderContext">The rendering context, used to Draw lines, ellipses and other primitives</param>
        /// <param name="renderPassData">The render pass data. Contains X and Y coordinates for the series to be drawn. Also contains
        /// the underlying SeriesSource data</param>
        public abstract void OnDraw(IRenderContext2D renderContext, IRenderPassData renderPassData);

        /// <summary>
        /// Returns the same array when it already holds expectedCount items, so callers must keep
        /// the returned reference and never assume a fresh array.
        /// </summary>
        public static TVertex[] GetVertexArray<TVertex>(TVertex[] currentArray, int expectedCount)
        {
            // The old contents are not copied; a grown array starts empty.
            if (currentArray == null || expectedCount > currentArray.Length)
            {
                int arrayCount = 0;
                if (currentArray != null)
                {
                    arrayCount = currentArray.Length;
                    ((object)currentArray as IDisposable).SafeDispose();
                }
                // Grows by half to cut reallocations, for example Length 100 and expectedCount 120
                // gives 150, while expectedCount 200 gives 200; a null array gives exactly
                // expectedCount.
                int repaddedCount = Math.Max(arrayCount + (arrayCount / 2), expectedCount);
                return new TVertex[repaddedCount];
            }

            return currentArray;
        }

        /// <summary>
        /// No longer used
        /// </summary>
        [Obsolete("This method is no longer used. Please use GetVertexArray<TVertex>(TVertex[] currentArray, int expectedCount) instead.")]
        public static bool GetVertexArray<TVertex>(int expectedCount, ref TVertex[] currentArray)
        {
            if (currentArray == null || expectedCount > currentArray.Length)
            {
                int arrayCount = 0;
                if (currentArray != null)
                {
                    arrayCount = currentArray.Length;
                    ((object)currentArray as IDisposable).SafeDispose();
                }
                // Uses the same growth rule as the non-obsolete overload.
                int repaddedCount = Math.Max(arrayCount + (arrayCount / 2), expectedCount);                
                currentArray = new TVertex[repaddedCount];
                // True tells the caller that currentArray now refers to a new, empty array.
                return true;
            }

            return false;
        }
    }
}
