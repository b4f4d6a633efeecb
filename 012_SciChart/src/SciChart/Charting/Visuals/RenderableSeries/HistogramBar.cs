using System.Windows;
using System.Windows.Media;
using System.Windows.Shapes;
using SciChart.Charting.Visuals;
using SciChart.Drawing.Extensions;

namespace SciChart.Charting.Visuals.RenderableSeries
{

    /// <summary>
    /// Styleable bar element: changes to its visual properties redraw the series it is attached to,
    /// not itself, since RenderableSeries draws the bars.
    /// </summary>
    public class HistogramBar : FrameworkElement
    {
        /// <summary>
        /// Defines the <see cref="FillProperty"/> DependencyProperty
        /// </summary>
        public static readonly DependencyProperty FillProperty = DependencyProperty.Register("Fill", typeof(Brush), typeof(HistogramBar), new PropertyMetadata(null, OnInvalidateParentSurface));

        /// <summary>
        /// Defines the <see cref="StrokeProperty"/> DependencyProperty
        /// </summary>
        public static readonly DependencyProperty StrokeProperty = DependencyProperty.Register("Stroke", typeof(Brush), typeof(HistogramBar), new PropertyMetadata(null, OnInvalidateParentSurface));

        /// <summary>
        /// Defines the <see cref="StrokeThicknessProperty"/> DependencyProperty
        /// </summary>
        public static readonly DependencyProperty StrokeThicknessProperty = DependencyProperty.Register("StrokeThickness", typeof(double), typeof(HistogramBar), new PropertyMetadata(1.0, OnInvalidateParentSurface));

        /// <summary>
        /// Defines the <see cref="FontSizeProperty"/> DependencyProperty
        /// </summary>
        public static readonly DependencyProperty FontSizeProperty = DependencyProperty.Register("FontSize", typeof(double), typeof(HistogramBar), new PropertyMetadata(12.0, OnInvalidateParentSurface));

        /// <summary>
        /// Defines the <see cref="ForegroundProperty"/> DependencyProperty
        /// </summary>
        public static readonly DependencyProperty ForegroundProperty = DependencyProperty.Register("Foreground", typeof(System.Windows.Media.Color), typeof(HistogramBar), new PropertyMetadata(default(System.Windows.Media.Color), OnInvalidateParentSurface));

        /// <summary>
        /// Defines the <see cref="TextFormattingProperty"/> DependencyProperty
        /// </summary>
        public static readonly DependencyProperty TextFormattingProperty = DependencyProperty.Register("TextFormatting", typeof(string), typeof(HistogramBar), new PropertyMetadata("N2", OnInvalidateParentSurface));

        /// <summary>
        /// Defines the strokeLine
        /// </summary>
        private readonly Line strokeLine;

        /// <summary>
        /// Defines the barScale
        /// </summary>
        private float barScale;

        /// <summary>
        /// Defines the renderableSeries
        /// </summary>
        private IRenderableSeries renderableSeries;

        /// <summary>
        /// Initializes a new instance of the <see cref="HistogramBar"/> class.
        /// </summary>
        public HistogramBar()
        {
            // DefaultStyleKey points at this type so an implicit style for HistogramBar in the
            // theme resources applies to it.
            DefaultStyleKey = typeof(HistogramBar);
            strokeLine = new Line();
            // The internal stroke line binds to Stroke and StrokeThickness by name, so the
            // renderer can draw with the line and always get current values without reading the
            // dependency properties.
            strokeLine.Databind(Shape.StrokeProperty, this, nameof(Stroke));
            strokeLine.Databind(Shape.StrokeThicknessProperty, this, nameof(StrokeThickness));
        }

        /// <summary>
        /// Gets or sets the Foreground
        /// </summary>
        public System.Windows.Media.Color Foreground
        {
            get
            {
                return (System.Windows.Media.Color)GetValue(ForegroundProperty);
            }

            set
            {
                SetValue(ForegroundProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the FontSize
        /// </summary>
        public double FontSize
        {
            get
            {
                return (double)GetValue(FontSizeProperty);
            }

            set
            {
                SetValue(FontSizeProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the StrokeThickness
        /// </summary>
        public double StrokeThickness
        {
            get
            {
                return (double)GetValue(StrokeThicknessProperty);
            }

            set
            {
                SetValue(StrokeThicknessProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the Stroke
        /// </summary>
        public Brush Stroke
        {
            get
            {
                return (Brush)GetValue(StrokeProperty);
            }

            set
            {
                SetValue(StrokeProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the Fill
        /// </summary>
        public Brush Fill
        {
            get
            {
                return (Brush)GetValue(FillProperty);
            }

            set
            {
                SetValue(FillProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the TextFormatting
        /// </summary>
        public string TextFormatting
        {
            get
            {
                return (string)GetValue(TextFormattingProperty);
            }

            set
            {
                SetValue(TextFormattingProperty, value);
            }
        }

        /// <summary>
        /// Gets the stroke line
        /// </summary>
        internal Line StrokeLine
        {
            get
            {
                return this.strokeLine;
            }
        }

        /// <summary>
        /// Gets or sets the bar scale
        /// </summary>
        internal float BarScale
        {
            get
            {
                return this.barScale;
            }
            set
            {
                this.barScale = value;
            }
        }

        /// <summary>
        /// Gets or sets the RenderableSeries
        /// </summary>
        internal IRenderableSeries RenderableSeries
        {
            get
            {
                return this.renderableSeries;
            }
            set
            {
                this.renderableSeries = value;
            }
        }

        /// <summary>
        /// Called when InvalidateParentSurface
        /// </summary>
        /// <param name="d">The d<see cref="DependencyObject"/></param>
        /// <param name="e">The e<see cref="DependencyPropertyChangedEventArgs"/></param>
        protected static void OnInvalidateParentSurface(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // Every visual property uses this one callback; the pattern match skips senders of any
            // other type.
            if (d is HistogramBar bar)
            {
                bar.OnInvalidateParentSurface();
            }
        }

        /// <summary>
        /// The OnInvalidateParentSurface
        /// </summary>
        private void OnInvalidateParentSurface()
        {
            // Nothing happens until RenderableSeries is set, and only when it derives from
            // BaseRenderableSeries, because only that type has the redraw method; changes made
            // before the bar is attached are picked up at the next normal draw.
            if (this.RenderableSeries is BaseRenderableSeries rs)
            {
                rs.OnInvalidateParentSurface(null);
            }
        }
    }
}
