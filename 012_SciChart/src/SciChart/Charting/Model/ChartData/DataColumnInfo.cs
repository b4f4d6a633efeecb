/*
 * Describes one series' entry in a chart data table: the series it came from, a column name, a
 * colour taken from the series stroke, and the last and hit-test values. Each setter raises
 * OnPropertyChanged with its property name. The static helper returns the final element of a value
 * list, or null.
 */
namespace SciChart.Charting.Model.ChartData
{
    using System;
    using System.Collections;
    using System.Windows.Media;

    using SciChart.Charting.Visuals.RenderableSeries;
    using SciChart.Data.Model;

    public class DataColumnInfo : BindableObject
    {
        private IComparable _lastDataValue;
        private IComparable _hitTestValue;
        private Color _colorSource;
        private string _dataColumnName;

        private readonly IRenderableSeries _rSeries;

        public DataColumnInfo(IRenderableSeries rSeries)
        {
            _rSeries = rSeries;
            // Reads Stroke only once, so later stroke changes are not picked up here; a null
            // rSeries throws at this line.
            ColorSource = rSeries.Stroke;
        }

        public IRenderableSeries RenderableSeries
        {
            get { return _rSeries; }
        }

        public string DataColumnName
        {
            get
            {
                return _dataColumnName;
            }
            set
            {
                // Setters notify on every assignment, even when the value is unchanged.
                _dataColumnName = value;
                OnPropertyChanged("DataColumnName");
            }
        }

        public Color ColorSource
        {
            get
            {
                return _colorSource;
            }
            set
            {
                _colorSource = value;
                OnPropertyChanged("ColorSource");
            }
        }

        public IComparable LastDataValue
        {
            get
            {
                return _lastDataValue;
            }
            set
            {
                _lastDataValue = value;
                OnPropertyChanged("LastDataValue");
            }
        }

        public IComparable HitTestValue
        {
            get
            {
                return _hitTestValue;
            }
            set
            {
                _hitTestValue = value;
                OnPropertyChanged("HitTestValue");
            }
        }

        /// <summary>
        /// Casts the last element, so [1, 5, 9] gives 9. A null or empty list gives null, and a
        /// last element that is not IComparable throws InvalidCastException.
        /// </summary>
        public static IComparable GetLastDataValue(IList values)
        {
            if (values != null && values.Count > 0)
            {
                return (IComparable) values[values.Count - 1];
            }
            return null;
        }
    }
}
