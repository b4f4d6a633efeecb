using System;
using System.Windows.Media;
using SciChart.Charting.Model.ChartSeries;
using SciChart.Charting3D.Visuals.RenderableSeries;

namespace SciChart.Charting3D.Model.ChartSeries
{
    public class ColumnRenderableSeries3DViewModel : BaseRenderableSeries3DViewModel
    {
        private Color _fill = Colors.DodgerBlue;

        public Color Fill
        {
            get { return _fill; }
            set { SetValue(ref _fill, value); }
        }

        private Color _selectedDataPointFill = Colors.White;

        public Color SelectedDataPointFill
        {
            get { return _selectedDataPointFill; }
            set { SetValue(ref _selectedDataPointFill, value); }
        }

        /// <summary>
        /// NaN means no base is set, so the view chooses the column base itself. For example, with
        /// ZeroLineY = 2, a Y value of 5 gives a column of height 3.
        /// </summary>
        private double _zeroLineY = double.NaN;
        /// <summary>
        /// DataPointWidth is separate from the per-axis widths X and Z; each is a fraction of the
        /// space between points, so 0.8 leaves a gap of 20%.
        /// </summary>
        private double _dataPointWidth = 0.5;

        /// <summary>
        /// A null ColumnShape selects the cuboid; otherwise it holds the Type of the shape used to
        /// draw each column.
        /// </summary>
        private Type _columnShape;
        private double _dataPointWidthX = 0.8;
        private double _dataPointWidthZ = 0.8;

        /// <summary>
        /// The shape to use for the column. E.g. null for Cuboid, 
        /// </summary>
        public Type ColumnShape
        {
            get { return _columnShape; }
            set { SetValue(ref _columnShape, value); }
        }

        /// <summary>
        /// Gets or sets the Y-position of the base of the column. The column height will be yvalue - ZeroLineY
        /// </summary>
        public double ZeroLineY
        {
            get { return _zeroLineY; }
            set { SetValue(ref _zeroLineY, value); }
        }

        /// <summary>
        /// Gets or sets the current <see cref="ColumnRenderableSeries3D.DataPointWidth"/>
        /// </summary>
        public double DataPointWidth
        {
            get => _dataPointWidth;
            set => SetValue(ref _dataPointWidth, value);
        }

        /// <summary>
        /// Gets or sets the current <see cref="ColumnRenderableSeries3D.DataPointWidthX"/> as a fraction in the X-Direction
        /// </summary>
        public double DataPointWidthX
        {
            get => _dataPointWidthX;
            set => SetValue(ref _dataPointWidthX, value);
        }

        /// <summary>
        /// Gets or sets the current <see cref="ColumnRenderableSeries3D.DataPointWidthZ"/> as a fraction in the Z-Direction
        /// </summary>
        public double DataPointWidthZ
        {
            get => _dataPointWidthZ;
            set => SetValue(ref _dataPointWidthZ, value);
        }

        public override Type ViewType
        {
            get { return typeof(ColumnRenderableSeries3DForMvvm); }
        }
    }
}
