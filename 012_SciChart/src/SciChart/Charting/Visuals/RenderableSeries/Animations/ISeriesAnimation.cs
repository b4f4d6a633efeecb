using System;

namespace SciChart.Charting.Visuals.RenderableSeries.Animations
{
    /// <summary>
    /// Defines an animation which can be attached to any <see cref="IRenderableSeries"/> where the <see cref="IRenderableSeries.SeriesAnimation"/> property
    /// determines the instance which will be executed if <see cref="IRenderableSeries.IsVisible"/> is true
    /// </summary>
    /// <remarks>Currently implemented animations are <see cref="MetronomeAnimation"/> <see cref="ColumnAnimation"/> <see cref="SweepAnimation"/> <see cref="ExpandingAnimation"/> and <see cref="FadeAnimation"/></remarks>
    public interface ISeriesAnimation
    {
        /// <summary>
        /// Occurs when the animation progresses <see cref="IAnimationEvent"/>
        /// </summary>
        event EventHandler CurrentProgressChanged;

        /// <summary>
        /// Occurs when an animation has started <see cref="IAnimationEvent"/>
        /// </summary>
        event EventHandler AnimationStarted;

        /// <summary>
        /// Occurs when an animation has ended <see cref="IAnimationEvent"/>
        /// </summary>
        event EventHandler AnimationEnded;

        /// <summary>
        /// Gets a flag indicating whether the animation is running
        /// </summary>
        bool IsRunning { get; }

        /// <summary>
        /// Attaches a <see cref="IRenderableSeries"/> to the <see cref="ISeriesAnimation"/> instance
        /// </summary>
        /// <param name="renderSeries"></param>
        void Attach(IRenderableSeries renderSeries);

        /// <summary>
        /// Detachs the <see cref="ISeriesAnimation"/> (and any <see cref="IRenderableSeries"/>) from the instance
        /// </summary>
        void Detach();

        /// <summary>
        /// The render pass data
        /// </summary>
        /// <param name="rpd"></param>
        /// <returns></returns>
        IRenderPassData OnRender(IRenderPassData rpd);

        /// <summary>
        /// Starts the animation for use
        /// </summary>
        void StartAnimation();

        /// <summary>
        /// Stops the animation early
        /// </summary>
        void StopAnimation();
    }
}
