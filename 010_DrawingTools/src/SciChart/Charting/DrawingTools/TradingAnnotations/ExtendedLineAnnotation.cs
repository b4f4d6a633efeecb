/*
 * Draws a line annotation using two template lines, a visible "Line" and a "GhostLine", which
 * always share the same endpoints. Callers pass pixel coordinates to SetActualCoordinates, which
 * stores them in a field and then places the annotation. Placement copies that stored field onto
 * both lines. GetCoordinates works out coordinates from the annotation canvas and the current axis
 * calculators. OnApplyTemplate must run before any placement, because both lines come from the
 * template.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Shapes;
using SciChart.Charting.Visuals.Annotations;
using SciChart.Charting.Visuals.Axes;
using SciChart.Charting.Common.Extensions;
using SciChart.Core;
using SciChart.Charting.Visuals.RenderableSeries;
using SciChart.Charting.Model.DataSeries;
using SciChart.Charting.Visuals.PointMarkers;
using SciChart.Charting.Common.Helpers;
using SciChart.Charting.Model.ChartSeries;
using System.ComponentModel;
using SciChart.Charting.Common;
using SciChart.Charting.Visuals.Axes.LabelProviders;
using SciChart.Charting.Visuals;
using SciChart.Charting.ChartModifiers;
using SciChart.Charting.Numerics.CoordinateCalculators;
using SciChart.Charting.Numerics.TickProviders;
using System.Windows.Markup;
using SciChart.Data.Model;
using SciChart.Charting.Numerics.CoordinateProviders;
using SciChart.Charting.Licensing;

namespace SciChart.Charting.DrawingTools.TradingAnnotations
{
    [global::LicenseProviderAttribute(typeof(AnnotationQuasaliaLicenseProvider))]
    public class ExtendedLineAnnotation : LineAnnotation
    {
        /// <summary>
        /// Visible line part from the control template; it is null until OnApplyTemplate has run.
        /// </summary>
        protected Line _line;
        /// <summary>
        /// Ghost line part, which is always given the same endpoints as _line.
        /// </summary>
        protected Line _ghostLine;

        public static readonly DependencyProperty IdProperty = DependencyProperty.Register("idProperty", typeof(string), typeof(ExtendedLineAnnotation), new PropertyMetadata(null));

        public ExtendedLineAnnotation()
        {
            // Makes style lookup use this type, so its own template supplies the two named line
            // parts.
            DefaultStyleKey = typeof(ExtendedLineAnnotation);
        }

        public string Id
        {
            get { return (string)GetValue(IdProperty); }
            set { SetValue(IdProperty, value); }
        }


        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            // Both parts are looked up by name here because PlaceAnnotation later uses them
            // directly.
            _line = GetAndAssertTemplateChild<Line>("Line");
            _ghostLine = GetAndAssertTemplateChild<Line>("GhostLine");

        }

        public AnnotationCoordinates GetCoordinates()
        {
            var canvasBounds = GetCanvas(AnnotationCanvas);

            // Without a canvas there is nothing to convert against, so a default
            // AnnotationCoordinates is returned.
            if (canvasBounds != null)
            {
                return GetCoordinates(canvasBounds, XAxis.GetCurrentCoordinateCalculator(), YAxis.GetCurrentCoordinateCalculator());

            }

            return new AnnotationCoordinates();
        }
        /// <summary>
        /// Holds the coordinates most recently passed to SetActualCoordinates; PlaceAnnotation
        /// draws from this field.
        /// </summary>
        AnnotationCoordinates coordinates;
        public void SetActualCoordinates(AnnotationCoordinates coordinates)
        {
            // The field is stored before placing because PlaceAnnotation reads it rather than its
            // argument.
            this.coordinates = coordinates;
            PlaceAnnotation(this.coordinates);
        }
        protected override void MakeInvisible()
        {
            // If the annotation is not hidden, only the adorner markers are hidden and the lines
            // are placed again; a hidden annotation uses the base behaviour.
            if (!IsHidden)
            {
                HideAdornerMarkers();

                var coords = GetCoordinates();
                PlaceAnnotation(coords);
            }
            else
            {
                base.MakeInvisible();
            }
        }

        protected override void PlaceAnnotation(AnnotationCoordinates coordinates)
        {
            // Copies the stored field's endpoints, X1,Y1 to X2,Y2, onto both lines.
            _line.X1 = this.coordinates.X1Coord;
            _line.Y1 = this.coordinates.Y1Coord;
            _line.X2 = this.coordinates.X2Coord;
            _line.Y2 = this.coordinates.Y2Coord;

            _ghostLine.X1 = this.coordinates.X1Coord;
            _ghostLine.Y1 = this.coordinates.Y1Coord;
            _ghostLine.X2 = this.coordinates.X2Coord;
            _ghostLine.Y2 = this.coordinates.Y2Coord;
        }
    }
}
