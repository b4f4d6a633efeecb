using System;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Data;
using System.Windows.Markup;
using System.Windows.Media.Animation;
using System.Xml;
using System.Xml.Schema;
using SciChart.Charting.Common.Helpers;
using SciChart.Charting.Common.Helpers.PropertyAttributes;
using SciChart.Charting.Common.Helpers.XmlSerialization;
using SciChart.Charting.Visuals.RenderableSeries.Animations.AnimationConverters;
using SciChart.Core.Utility;
using System.Xml.Serialization;

namespace SciChart.Charting.Visuals.RenderableSeries.Animations
{
    /// <summary>
    /// Enables a number of animation transformations to be applied on <see cref="RenderableSeriesBase"/>.
    /// </summary>
    /// <remarks>
    /// An easing function can optionally be assigned by setting EasingFunction property allowing transformation 
    /// values to be changed so that the animation accelerates or decelerates, for example simulating motion in the real-world.
    /// </remarks>
    [ContentProperty("Storyboard")]
    public abstract class SeriesAnimationBase : FrameworkElement, ISeriesAnimation, IXmlSerializable
    {
        /// <summary>
        /// Set this to false to disable renderable series animations globally
        /// </summary>
        public static bool GlobalEnableAnimations { get; set; } = true;

        public event EventHandler CurrentProgressChanged;

        public event EventHandler AnimationStarted;

        public event EventHandler AnimationEnded;

        /// <summary>
        /// (private) A stored reference to the RoutedEvent handler, which is attached to the parent surface's Loaded event.
        /// </summary>
        private readonly RoutedEventHandler _loadedHandler;
        private bool _isRunning;
        private bool _isFinished;

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="SeriesAnimationBase"/> class.
        /// </summary>
        protected SeriesAnimationBase()
        {
            DefaultStyleKey = typeof(SeriesAnimationBase);
            _loadedHandler = OnDirectRenderableSeriesAnimationLoaded;
            // The style comes from a resource keyed by this base type, so every derived animation
            // shares one default style.
            SetResourceReference(StyleProperty, typeof(SeriesAnimationBase));
        }

        #endregion

        public static readonly DependencyProperty CurrentProgressProperty = DependencyProperty.Register(nameof(CurrentProgress), typeof(double), typeof(SeriesAnimationBase), new PropertyMetadata(double.NaN, OnCurrentProgressChanged));
        /// <summary>
        /// The default duration is three seconds, with no start delay.
        /// </summary>
        public static readonly DependencyProperty DurationProperty = DependencyProperty.Register("Duration", typeof(TimeSpan), typeof(SeriesAnimationBase), new PropertyMetadata(TimeSpan.FromSeconds(3.0)));
        public static readonly DependencyProperty AnimationDelayProperty = DependencyProperty.Register("AnimationDelay", typeof(TimeSpan), typeof(SeriesAnimationBase), new PropertyMetadata(TimeSpan.FromSeconds(0)));
        public static readonly DependencyProperty EasingFunctionProperty = DependencyProperty.Register("EasingFunction", typeof(IEasingFunction), typeof(SeriesAnimationBase), new PropertyMetadata(null));
        public static readonly DependencyProperty StoryboardProperty = DependencyProperty.Register("Storyboard", typeof(Storyboard), typeof(SeriesAnimationBase), new PropertyMetadata(null, OnStoryboardChanged, CoerceStorybard));

        [ShouldNotSerialize]
        public IEasingFunction EasingFunction
        {
            get { return (IEasingFunction)GetValue(EasingFunctionProperty); }
            set { SetValue(EasingFunctionProperty, value); }
        }

        public TimeSpan AnimationDelay
        {
            get { return (TimeSpan)GetValue(AnimationDelayProperty); }
            set { SetValue(AnimationDelayProperty, value); }
        }

        /// <summary>
        /// Gets or sets the duration.
        /// </summary>
        /// <value>The duration.</value>
        public TimeSpan Duration
        {
            get { return (TimeSpan)GetValue(DurationProperty); }
            set { SetValue(DurationProperty, value); }
        }

        [ShouldNotSerialize]
        public Storyboard Storyboard
        {
            get { return (Storyboard)GetValue(StoryboardProperty); }
            set { SetValue(StoryboardProperty, value); }
        }

        protected double CurrentProgress
        {
            get { return (double)GetValue(CurrentProgressProperty); }
            set { SetValue(CurrentProgressProperty, value); }
        }

        public IRenderableSeries RenderableSeries { get; protected set; }

        public bool IsRunning
        {
            get { return _isRunning; }
            private set { _isRunning = value; }
        }

        protected double InitValue
        {
            get
            {
                // Without a first DoubleAnimation, or without its From value, the start value is
                // 0.
                return Storyboard?.Children?.FirstOrDefault() is DoubleAnimation animation
                    ? animation.From ?? 0d : 0d;
            }
        }

        protected double LastValue
        {
            get
            {
                var x = Storyboard?.Children?.FirstOrDefault();
                // Without a first DoubleAnimation, or without its To value, the end value is 1.
                // This is the value used for the final render.
                return x is DoubleAnimation animation
                    ? animation.To ?? 1d
                    : 1d;
            }
        }

        /// <summary>
        /// Applies the animation to the render pass data for the given progress value.
        /// </summary>
        /// <param name="rpd">The render pass data.</param>
        /// <param name="currentProgress">The current progress of the animation.</param>
        protected abstract IRenderPassData Animate(IRenderPassData rpd, double currentProgress);

        #region Public Methods and Operators

        /// <summary>
        /// Attaches the specified series to the animation
        /// </summary>
        /// <param name="series">The series.</param>
        public virtual void Attach(IRenderableSeries series)
        {
            DataContext = series.DataContext;
            RenderableSeries = series;

            if (RenderableSeries?.Services?.GetService<ISciChartSurface>() is SciChartSurface parentSurface)
            {
                // Removing the handler before adding it keeps a single subscription when Attach is
                // called more than once on the same surface.
                parentSurface.Loaded -= _loadedHandler;
                parentSurface.Loaded += _loadedHandler;
            }
        }

        /// <summary>
        /// Detaches renderable series animation from attached <see cref="IRenderableSeries"/> ( if any )
        /// </summary>
        public virtual void Detach()
        {
            // The animation is stopped before the series is released, so AnimationEnded is raised
            // while RenderableSeries is still set.
            StopAnimation();

            if (RenderableSeries?.Services?.GetService<ISciChartSurface>() is SciChartSurface parentSurface)
            {
                if (_loadedHandler != null) parentSurface.Loaded -= _loadedHandler;
            }

            RenderableSeries = null;
        }
        /// <summary>
        /// Applies the animation to the render pass data while the animation is running, or once more when it has just finished.
        /// </summary>
        /// <param name="rpd">The rpd.</param>
        public IRenderPassData OnRender(IRenderPassData rpd)
        {
            // A series that is not animating gets its data back unchanged, so it stays drawn
            // before, between and after animations.
            var result = rpd;

            // The finished flag gives exactly one more render after completion. That render uses
            // LastValue, so the series is drawn at the end state instead of at the NaN progress
            // the completion handler leaves behind.
            if (IsRunning || _isFinished)
            {
                result = Animate(rpd, _isFinished ? LastValue : CurrentProgress);
                // The flag is cleared at once, so renders after that final one return the data
                // unchanged.
                _isFinished = false;
            }
            return result;
        }

        public virtual void StopAnimation()
        {
            // OnStoryboardCompletedInternal sets IsRunning to false, so this loop body runs at
            // most once.
            while (IsRunning)
            {
                if (Storyboard != null)
                {
                    // The storyboard was begun with this element as its controllable owner, so it
                    // has to be stopped through the same owner.
                    Storyboard.Stop(this);
                }

                // The completion handler is called directly, so a manual stop still raises
                // AnimationEnded and still gets the final LastValue render.
                OnStoryboardCompletedInternal(null, EventArgs.Empty);
            }
        }

        public virtual void StartAnimation()
        {
            // With animations turned off globally, AnimationEnded is raised without
            // AnimationStarted and no storyboard runs.
            if (!GlobalEnableAnimations)
            {
                OnAnimationEnded();
                return;
            }

            var myStoryboard = Storyboard;
            // Nothing happens if there is no storyboard, no attached series, or an animation
            // already running. This stops a repeated Loaded event from restarting an animation
            // part way through.
            if (myStoryboard != null && !IsRunning && RenderableSeries != null)
            {
                // The second argument makes the storyboard controllable, which Stop,
                // GetCurrentState and GetIsPaused need for this owner.
                Storyboard.Begin(this, true);
                OnAnimationStarted();
            }
        }

        #endregion

        #region Methods

        private void StoryboardOnCurrentStateInvalidated(object sender, EventArgs e)
        {
            if (Storyboard != null)
            {
                // A paused storyboard counts as not running, so OnRender stops applying progress
                // while it is paused.
                IsRunning = Storyboard.GetCurrentState(this) != ClockState.Stopped && !Storyboard.GetIsPaused(this);
            }
        }

        private void OnStoryboardCompletedInternal(object sender, EventArgs e)
        {
            // Completion resets every run flag. CurrentProgress goes back to its NaN default, and
            // that change invalidates the surface once more.
            IsRunning = false;
            CurrentProgress = double.NaN;
            _isFinished = true;
            OnAnimationEnded();
        }

        /// <summary>
        /// Raises the <see cref="CurrentProgressChanged"/> event.
        /// </summary>
        /// <param name="currentProgress">The current progress.</param>
        protected virtual void OnCurrentProgressChanged(double currentProgress)
        {
            if (CurrentProgressChanged != null)
            {
                CurrentProgressChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Raises the <see cref="AnimationStarted"/> event.
        /// </summary>
        public virtual void OnAnimationStarted()
        {
            if (AnimationStarted != null)
            {
                AnimationStarted(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Raises the <see cref="AnimationEnded"/> event.
        /// </summary>
        public virtual void OnAnimationEnded()
        {
            if (AnimationEnded != null)
            {
                AnimationEnded(this, EventArgs.Empty);
            }
        }

        #endregion

        private static object CoerceStorybard(DependencyObject d, object baseValue)
        {
            Storyboard value = null;
            var sb = baseValue as Storyboard;
            if (sb != null)
            {
                // The assigned storyboard is cloned, so each animation instance owns its own copy
                // even when several instances share one resource.
                value = sb.Clone();

                // Only the default storyboard gets its first DoubleAnimation bound to Duration,
                // AnimationDelay and EasingFunction. Custom storyboards keep their own timing.
                if (baseValue is DefaultAnimationStoryboard)
                {
                    SetupDefaultAnimationStoryboard(value.Children.FirstOrDefault() as DoubleAnimation, d as SeriesAnimationBase);
                }
            }

            return value;
        }

        private static void OnStoryboardChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var @this = d as SeriesAnimationBase;
            // Each while loop here exits on its first pass, so it acts as a single null check.
            while (@this != null)
            {
                var oldStoryboard = e.OldValue as Storyboard;
                while (oldStoryboard != null)
                {
                    // The old storyboard's clocks for this owner are stopped and removed, and its
                    // handlers unhooked, so a replaced storyboard cannot later end or flip
                    // IsRunning on this instance.
                    oldStoryboard.Stop(@this);
                    oldStoryboard.Remove(@this);
                    oldStoryboard.Completed -= @this.OnStoryboardCompletedInternal;
                    oldStoryboard.CurrentStateInvalidated -= @this.StoryboardOnCurrentStateInvalidated;
                    break;
                }

                var newStoryboard = e.NewValue as Storyboard;
                while (newStoryboard != null)
                {
                    newStoryboard.Completed += @this.OnStoryboardCompletedInternal;
                    newStoryboard.CurrentStateInvalidated += @this.StoryboardOnCurrentStateInvalidated;
                    break;
                }

                break;
            }
        }

        private static void SetupDefaultAnimationStoryboard(DoubleAnimation animation, SeriesAnimationBase value)
        {
            var dur = new Binding("Duration")
            {
                Source = value,
                Mode = BindingMode.OneWay,
                Converter = new AnimationDurationConverter()
            };
            var delay = new Binding("AnimationDelay")
            {
                Source = value,
                Mode = BindingMode.OneWay
            };
            var easing = new Binding("EasingFunction")
            {
                Source = value,
                Mode = BindingMode.OneWay
            };
            // The bindings are one way from this animation, so later changes to Duration,
            // AnimationDelay or EasingFunction reach the timeline. The delay becomes the
            // timeline's BeginTime.
            BindingOperations.SetBinding(animation, Timeline.DurationProperty, dur);
            BindingOperations.SetBinding(animation, Timeline.BeginTimeProperty, delay);
            BindingOperations.SetBinding(animation, DoubleAnimation.EasingFunctionProperty, easing);
        }

        #region Listening to events from the Surface

        /// <summary>
        /// Handles the Loaded event of the parent surface.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="RoutedEventArgs"/> instance containing the event data.</param>
        private void OnDirectRenderableSeriesAnimationLoaded(object sender, RoutedEventArgs e)
        {
            StartAnimation();
        }

        private static void OnCurrentProgressChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var animation = d as SeriesAnimationBase;
            if (animation != null)
            {
                animation.OnCurrentProgressChanged((double)e.NewValue);
            }

            // Each progress change asks the parent surface to redraw, which is what drives
            // OnRender while the storyboard runs.
            var renderableSeriesBase = animation?.RenderableSeries as BaseRenderableSeries;
            while (renderableSeriesBase != null)
            {
                renderableSeriesBase.OnInvalidateParentSurface(null);
                break;
            }
        }
        #endregion

        #region Implementation of IXmlSerializable
        /// <summary>
        /// Gets xml schema for serialization
        /// </summary>
        /// <returns>Xml schema for serialization</returns>
        public XmlSchema GetSchema()
        {
            return null;
        }

        /// <summary>
        /// Generates <see cref="SeriesAnimationBase"/> object from xml
        /// </summary>
        /// <param name="reader">An xml reader</param>
        public void ReadXml(XmlReader reader)
        {
            GenericSerializationHelper<SeriesAnimationBase>.DeserializeProperties(this, reader);
            // The easing function is excluded from generic property serialization and is stored as
            // a XAML string in its own element. The loop ends after the first match.
            while (reader.ReadToDescendant(XmlDataSeries.EasingFunction))
            {
                var easing = LoadEasingFunction(reader.ReadElementContentAsString());
                EasingFunction = easing;
                break;
            }
        }

        private static IEasingFunction LoadEasingFunction(string xaml)
        {
            using (var xamlReader = new System.Xaml.XamlXmlReader(new StringReader(xaml), XamlReader.GetWpfSchemaContext()))
            {
                while (xamlReader.Read())
                {
                    // Every object element in the markup must resolve to a type implementing
                    // IEasingFunction. Otherwise an XmlException is thrown and XamlReader.Load is
                    // never reached.
                    if (xamlReader.NodeType == System.Xaml.XamlNodeType.StartObject &&
                        (xamlReader.Type?.UnderlyingType == null || !typeof(IEasingFunction).IsAssignableFrom(xamlReader.Type.UnderlyingType)))
                    {
                        throw new XmlException("Unexpected type in easing function markup.");
                    }
                }
            }

            return (IEasingFunction)XamlReader.Load(XmlReader.Create(new StringReader(xaml)));
        }

        /// <summary>
        /// Converts <see cref="SeriesAnimationBase"/> object to xml
        /// </summary>
        /// <param name="writer">An xml writer</param>
        public void WriteXml(XmlWriter writer)
        {
            var localStyle = Style;

            // Style is cleared while the generic serializer runs and put back afterwards. If
            // serialization throws, Style stays null.
            Style = null;

            GenericSerializationHelper<SeriesAnimationBase>.SerializeProperties(this, writer);

            Style = localStyle;

            // When no easing function is set, no element is written, and ReadXml then leaves
            // EasingFunction unchanged.
            if (EasingFunction != null)
            {
                string easing = XamlWriter.Save(EasingFunction);
                writer.WriteElementString(XmlDataSeries.EasingFunction, easing);
            }
        }
        #endregion
    }
}
