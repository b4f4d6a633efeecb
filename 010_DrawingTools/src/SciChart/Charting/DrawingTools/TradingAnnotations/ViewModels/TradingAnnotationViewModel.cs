using System;
using SciChart.Charting.ChartModifiers;
using SciChart.Charting.DrawingTools.TradingAnnotations.Models;
using SciChart.Charting.Model.ChartSeries;

namespace SciChart.Charting.DrawingTools.TradingAnnotations.ViewModels
{
    /// <summary>
    /// The view model of a trading annotation: the annotation made for it sets itself as its
    /// <see cref="ITradingAnnotationViewModel.Annotation"/>, and the points given to the view
    /// model go to that annotation. Its creation is told with the view model as sender.
    /// </summary>
    public abstract class TradingAnnotationViewModel : BaseAnnotationViewModel, ITradingAnnotationViewModel
    {
        private ITradingAnnotation _annotation;
        private bool _isCreated;

        public event EventHandler<AnnotationCreationArgs> AnnotationCreated;

        ITradingAnnotation ITradingAnnotationViewModel.Annotation
        {
            get
            {
                return _annotation;
            }

            set
            {
                if (_annotation != null)
                {
                    _annotation.AnnotationCreated -= OnAnnotationCreated;
                }

                _annotation = value;
                if (_annotation != null)
                {
                    _annotation.AnnotationCreated += OnAnnotationCreated;
                }
            }
        }

        public bool IsCreated
        {
            get { return _isCreated; }
            private set { SetValue(ref _isCreated, value); }
        }

        /// <summary>
        /// Before an annotation is made for the view model there is nowhere to put the point: it
        /// is dropped.
        /// </summary>
        public void SetBasePoint(IComparable x, IComparable y)
        {
            _annotation?.SetBasePoint(x, y);
        }

        public void UpdateBasePoint(int index, IComparable x, IComparable y)
        {
            _annotation?.UpdateBasePoint(index, x, y);
        }

        /// <summary>
        /// The annotation's points; null before an annotation is made for the view model.
        /// </summary>
        public ComparablePoint[] GetBaseDataValues()
        {
            return _annotation?.GetBaseDataValues();
        }

        public void SetCashedBasePoints()
        {
            _annotation?.SetCashedBasePoints();
        }

        private void OnAnnotationCreated(object sender, AnnotationCreationArgs e)
        {
            IsCreated = true;
            AnnotationCreated?.Invoke(this, new AnnotationCreationArgs(e.NewAnnotation));
        }
    }
}
