using System.Windows;
using System.Windows.Media;
using SciChart.Charting.Common.Helpers.PropertyAttributes;
using SciChart.Charting.Licensing;
using SciChart.Charting.Model.DataSeries;
using SciChart.Charting.Visuals.RenderableSeries.DrawingProviders;
using SciChart.Charting.Visuals.RenderableSeries.HitTesters;

namespace SciChart.Charting.Visuals.RenderableSeries
{
   /// <summary>
   /// Represents an advanced renderable series which displays a vertical (<see cref="IsVerticalChart"/>true) or horizontal <see cref="IsVerticalChart"/> = false) range
   /// as a stripe filled with <see cref="FastStripeRenderableSeries.Fill"/> brush.
   /// </summary>
   /// <remarks> 
   /// Displays data from the <see cref="BaseRenderableSeries.DataSeries">DataSeries</see>, which is an instance of <see cref="XyyDataSeries{TX,TOy,TOy1}"/> where X-values specify the coordinates of the stripe and the Y values specify the range.
   /// </remarks>
   [LicenseProvider(typeof(RenderableSeriesQuasaliaLicenseProvider))]
   public class FastStripeRenderableSeries : BaseRenderableSeries
   {
      /// <summary>
      /// A <see cref="DependencyProperty"/> that represents how the series look like.
      /// </summary>
      public static readonly DependencyProperty StripeContentTemplateProperty = DependencyProperty.Register("StripeContentTemplate", typeof(DataTemplate), typeof(FastStripeRenderableSeries), new PropertyMetadata(null, OnInvalidateParentSurface));

      /// <summary>
      /// A <see cref="DependencyProperty"/> that represents the <see cref="Brush"/> with which the series will be filled
      /// </summary>
      public static readonly DependencyProperty FillProperty = DependencyProperty.Register("Fill", typeof(Brush), typeof(FastStripeRenderableSeries), new PropertyMetadata(Brushes.White, OnInvalidateParentSurface));

      /// <summary>
      /// A <see cref="DependencyProperty"/> that represents the <see cref="LabelColor"/> for the label displayed on this series
      /// </summary>
      public static readonly DependencyProperty LabelColorProperty = DependencyProperty.Register("LabelColor", typeof(Color), typeof(FastStripeRenderableSeries), new PropertyMetadata(Colors.Black, OnInvalidateParentSurface));

      /// <summary>
      /// A <see cref="DependencyProperty"/> that represents the <see cref="LabelFontSize"/> for the label displayed on this series
      /// </summary>
      public static readonly DependencyProperty LabelFontSizeProperty = DependencyProperty.Register("LabelFontSize", typeof(float), typeof(FastStripeRenderableSeries), new PropertyMetadata(12.0f, OnInvalidateParentSurface));

      /// <summary>
      /// A <see cref="DependencyProperty"/> that represents the <see cref="LabelMinWidth"/> for the label displayed on this series
      /// </summary>
      public static readonly DependencyProperty LabelMinWidthProperty = DependencyProperty.Register("LabelMinWidth", typeof(double), typeof(FastStripeRenderableSeries), new PropertyMetadata(10.0, OnInvalidateParentSurface));

      /// <summary>
      /// A <see cref="DependencyProperty"/> that represents the <see cref="PointLabelProvider"/> which provides labels for this series
      /// </summary>
      public static readonly DependencyProperty PointLabelProviderProperty = DependencyProperty.Register("PointLabelProvider", typeof(IPointLabelProvider), typeof(FastStripeRenderableSeries), new PropertyMetadata(null, OnInvalidateParentSurface));

      /// <summary>
      /// Initializes a new instance of the <see cref="FastStripeRenderableSeries"/> class.
      /// </summary>
      public FastStripeRenderableSeries()
      {
         // This key links the control to its own default style instead of the base series style.
         DefaultStyleKey = typeof(FastStripeRenderableSeries);

         // Anti-aliasing is off by default so the edges of neighbouring stripes stay sharp.
         // SetCurrentValue is used instead of a plain set, so a style or binding can still
         // override this value.
         SetCurrentValue(AntiAliasingProperty, false);

         // Hit testing is matched to the stripe geometry, so hover and selection tools work
         // against each band's range instead of single points.
         HitTestProvider = new StripeSeriesHitTestProvider(this);
         // The drawing provider is created here and replaces anything inherited. It is the only
         // provider in the list, so every stripe is drawn by it.
         DrawingProviders = new ISeriesDrawingProvider[] { new StripeSeriesDrawingProvider(this) };
      }

      /// <summary>
      /// Gets or sets a template that can be used to show rich content for each stripe.
      /// </summary>
      /// <value>A <see cref="DataTemplate"/> to show for each stripe.</value>
      public DataTemplate StripeContentTemplate
      {
         // Each change to this template, and to every other property here, invalidates the parent
         // surface so the chart redraws.
         get { return (DataTemplate)GetValue(StripeContentTemplateProperty); }
         set { SetValue(StripeContentTemplateProperty, value); }
      }

      /// <summary>
      /// Gets or sets the <see cref="Brush"/> with which the geometry will be filled
      /// </summary>
      /// <value>The <see cref="Brush"/> with which the geometry will be filled</value>
      public Brush Fill
      {
         // Defaults to white. Setting it to null removes the fill, and the series then needs a
         // visible stroke or a palette provider to draw.
         get { return (Brush)GetValue(FillProperty); }
         set { SetValue(FillProperty, value); }
      }

      /// <summary>
      /// Gets or sets the label color for this series
      /// </summary>
      public Color LabelColor
      {
         get { return (Color)GetValue(LabelColorProperty); }
         set { SetValue(LabelColorProperty, value); }
      }

      /// <summary>
      /// Gets or sets the font size for the label of this series
      /// </summary>
      public float LabelFontSize
      {
         // This property is registered as float with a 12.0f default, so any value given to it
         // must be a float; a double such as 12.0 is rejected by the property system.
         get { return (float)GetValue(LabelFontSizeProperty); }
         set { SetValue(LabelFontSizeProperty, value); }
      }

      /// <summary>
      /// Gets or sets the min width of a Stripe which determines what labels will show. If zero, then labels are allways shown
      /// </summary>
      public double LabelMinWidth
      {
         // The label shows only when its stripe is at least this wide, so narrow bands stay
         // uncluttered; the default is 10. The property is a double, so the value is in the same
         // units as the stripe width.
         get { return (double)GetValue(LabelMinWidthProperty); }
         set { SetValue(LabelMinWidthProperty, value); }
      }

      /// <summary>
      /// Gets or sets the <see cref="PointLabelProvider"/> which provides labels for this series
      /// </summary>
      [ShouldNotSerialize]
      public IPointLabelProvider PointLabelProvider
      {
         // This property is not serialized, so a provider must be attached again after the series
         // is loaded from saved state.
         get { return (IPointLabelProvider)GetValue(PointLabelProviderProperty); }
         set { SetValue(PointLabelProviderProperty, value); }
      }

      /// <inheritdoc/>
      public override IHitTestProvider HitTestProvider { get; protected set; }

      /// <inheritdoc/>
      public override System.Collections.Generic.IEnumerable<ISeriesDrawingProvider> DrawingProviders { get; protected set; }

      /// <inheritdoc/>
      protected override bool GetIsValidForDrawing()
      {
         // Drawable only if something can be painted: a visible outline (non-zero stroke alpha
         // with positive thickness), a fill brush, or a palette provider that may colour points
         // itself. A transparent stroke with a null Fill and no palette provider makes the series
         // invalid for drawing, on top of the base checks.
         return base.GetIsValidForDrawing() &&
                (Stroke.A != 0 && StrokeThickness > 0
                    || Fill != null || PaletteProvider != null);
      }
   }
}
