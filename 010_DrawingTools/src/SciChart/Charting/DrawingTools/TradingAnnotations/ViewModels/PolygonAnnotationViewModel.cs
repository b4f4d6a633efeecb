/*
 * Acts as a polygon drawing-tool view model that collects base points before its annotation exists
 * and forwards them to it afterwards. Until the annotation is assigned through the explicit
 * ITradingAnnotationViewModel.Annotation property, SetBasePoint and UpdateBasePoint edit
 * InitialBasePoints, and the read and cache calls do nothing. After assignment, every point call
 * is delegated to that annotation. The annotation's AnnotationCreated event is relayed to this
 * class's own subscribers, which also flips IsCreated.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows.Media;
using SciChart.Charting.ChartModifiers;
using SciChart.Charting.DrawingTools.TradingAnnotations.Models;
using SciChart.Charting.Model.ChartSeries;

namespace SciChart.Charting.DrawingTools.TradingAnnotations.ViewModels
{
    public class PolygonAnnotationViewModel : BaseAnnotationViewModel, ITradingAnnotationViewModel, ITradingAnnotation
    {
        /// <summary>
        /// Becomes true only when the attached annotation reports creation while this view model
        /// has at least one AnnotationCreated subscriber.
        /// </summary>
        private bool isCreated;
        private int basePointsCount;
        private Brush stroke = Brushes.Green;
        private double strokeThickness = 1.0;
        private Brush fill = Brushes.Green;
        private string id = string.Empty;
        /// <summary>
        /// Decides where point calls go: null means they act on InitialBasePoints, non-null means
        /// they are forwarded here.
        /// </summary>
        private ITradingAnnotation annotation;
        /// <summary>
        /// Buffers points entered before an annotation is attached, for example two SetBasePoint
        /// calls give a collection of two points.
        /// </summary>
        private ObservableCollection<ComparablePoint> initialBasePoints = new ObservableCollection<ComparablePoint>();
        public event EventHandler<AnnotationCreationArgs> AnnotationCreated;

        ITradingAnnotation ITradingAnnotationViewModel.Annotation
        {
            get
            {
                return this.annotation;
            }

            set
            {
                // Detaching from the previous annotation stops a replaced annotation from still
                // raising creation events through this view model.
                if (this.annotation != null)
                {
                    this.annotation.AnnotationCreated -= this.OnAnnotationCreated;
                }

                this.annotation = value;

                this.annotation.AnnotationCreated += this.OnAnnotationCreated;
            }
        }

        public int BasePointsCount
        {
            get
            {
                return this.basePointsCount;
            }

            set
            {
                this.SetValue(ref this.basePointsCount, value, nameof(this.BasePointsCount));
            }
        }

        public ObservableCollection<ComparablePoint> InitialBasePoints
        {
            get
            {
                return this.initialBasePoints;
            }

            set
            {
                this.SetValue(ref this.initialBasePoints, value, nameof(this.InitialBasePoints));
            }
        }

        public bool IsCreated
        {
            get
            {
                return this.isCreated;
            }

            private set
            {
                this.SetValue(ref this.isCreated, value, nameof(this.IsCreated));
            }
        }

        public Brush Stroke
        {
            get
            {
                return this.stroke;
            }

            set
            {
                this.SetValue(ref this.stroke, value, nameof(this.Stroke));
            }
        }

        public double StrokeThickness
        {
            get
            {
                return this.strokeThickness;
            }

            set
            {
                this.SetValue(ref this.strokeThickness, value, nameof(this.StrokeThickness));
            }
        }

        public Brush Fill
        {
            get
            {
                return this.fill;
            }

            set
            {
                this.SetValue(ref this.fill, value, nameof(this.Fill));
            }
        }

        public string Id
        {
            get
            {
                return this.id;
            }

            set
            {
                this.SetValue(ref this.id, value, nameof(this.Id));
            }
        }

        /// <summary>
        /// Once an annotation is attached, the point goes only to it and is not also added to
        /// InitialBasePoints.
        /// </summary>
        public void SetBasePoint(IComparable x, IComparable y)
        {
            if (this.annotation != null)
            {
                this.annotation.SetBasePoint(x, y);
                return;
            }

            if (this.InitialBasePoints != null)
            {
                this.initialBasePoints.Add(new ComparablePoint(x, y));
            }
        }
        public void UpdateBasePoint(int index, IComparable x, IComparable y)
        {
            if (this.annotation != null)
            {
                this.annotation.UpdateBasePoint(index, x, y);
                return;
            }

            // While buffering, an index outside 0 to Count - 1 is silently ignored, so updating
            // index 3 of a three-point buffer changes nothing.
            if (this.InitialBasePoints != null && index >= 0 && index < this.InitialBasePoints.Count)
            {
                var comparablePoint = this.InitialBasePoints[index];
                comparablePoint.X = x;
                comparablePoint.Y = y;

                // Writing the point back through the indexer stores the edited value and makes
                // ObservableCollection raise a replace notification for bound listeners.
                this.InitialBasePoints[index] = comparablePoint;
            }
        }
        /// <summary>
        /// Returns null whenever no annotation is attached, even if InitialBasePoints holds
        /// buffered points.
        /// </summary>
        public ComparablePoint[] GetBaseDataValues()
        {
            ComparablePoint[] result = null;
            if (this.annotation != null)
            {
                result = this.annotation.GetBaseDataValues();
            }

            return result;
        }

        /// <summary>
        /// Does nothing without an attached annotation.
        /// </summary>
        public void SetCashedBasePoints()
        {
            if (this.annotation != null)
            {
                this.annotation.SetCashedBasePoints();
            }
        }

        public override Type ViewType
        {
            get
            {
                return typeof(PolygonAnnotationForMvvm);
            }
        }
        
        /// <summary>
        /// Re-raises the event with this view model as sender and fresh args carrying the same
        /// NewAnnotation.
        /// </summary>
        private void OnAnnotationCreated(object sender, AnnotationCreationArgs e)
        {
            var handler = this.AnnotationCreated;
            if (handler != null)
            {
                // IsCreated is set inside the subscriber check, so it stays false if nobody
                // listens when creation happens.
                this.IsCreated = true;
                handler(this, new AnnotationCreationArgs(e.NewAnnotation));
            }
        }
    }
}
