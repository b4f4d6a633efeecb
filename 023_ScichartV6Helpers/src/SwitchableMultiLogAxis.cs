/*
 * Adds a right-hand second Y axis to SwitchableLogAxis, available in both logarithmic and linear
 * form. InitializeAxes builds and styles both forms and gives all four Y axes ids. IsY2Log then
 * shows one form, collapses the other, exposes the shown one as Y2Axis and notifies bindings.
 * YAxes holds all four axes, so switching works through visibility rather than by changing the
 * collection.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using SciChart.Charting.Model;
using SciChart.Charting.Numerics.TickProviders;
using SciChart.Charting.Visuals.Axes;
using SciChart.Charting.Visuals.Axes.LogarithmicAxis;

namespace ScichartV6Helpers
{
    public class SwitchableMultiLogAxis : SwitchableLogAxis, INotifyPropertyChanged
    {
        public SwitchableMultiLogAxis(TickProvider<double> xAxisTickProvider, string xAxisTitle, string yAxisTitle, string y2AxisTitle)
            : base(xAxisTickProvider, xAxisTitle, yAxisTitle)
        {
            Y2AxisTitle = y2AxisTitle;
            IsY2Log = false;
        }

        public LogarithmicNumericAxis Y2AxisLog { get; private set; }
        public NumericAxis Y2AxisNum { get; private set; }
        public IAxis Y2Axis { get; protected set; }

        /// <summary>
        /// Only the log form of Y2 gets this tick provider; the linear form keeps its default.
        /// </summary>
        private CustomLogYTickProvider Y2LogTickProvider = new CustomLogYTickProvider();

        private string _y2AxisTitle = string.Empty;

        public string Y2AxisTitle
        {
            get { return _y2AxisTitle; }
            // Updates whichever axes already exist; InitializeAxes copies the stored value, so a
            // title set earlier is not lost.
            set
            {
                _y2AxisTitle = value;
                if (Y2AxisLog != null)
                    Y2AxisLog.AxisTitle = value;
                if (Y2AxisNum != null)
                    Y2AxisNum.AxisTitle = value;
            }
        }

        private bool _isY2Log;

        public bool IsY2Log
        {
            get { return _isY2Log; }
            // Needs both Y2 axes to exist, so it works only after InitializeAxes has created them.
            set
            {
                _isY2Log = value;

                Y2Axis = value ? (IAxis)Y2AxisLog : Y2AxisNum;

                // Together with the next statement, this leaves exactly one Y2 form visible.
                Y2Axis.Visibility = Visibility.Visible;

                (!value ? (UIElement)Y2AxisLog : Y2AxisNum).Visibility = Visibility.Collapsed;

                OnPropertyChanged(nameof(IsY2Log));
                OnPropertyChanged(nameof(Y2Axis));
            }
        }


        protected override void InitializeAxes()
        {
            base.InitializeAxes();           

            // right axis ==========================================================
            Y2AxisLog = new LogarithmicNumericAxis();
            StyleAxis(Y2AxisLog);

            Y2AxisNum = new NumericAxis();
            StyleAxis(Y2AxisNum);

            Y2AxisLog.AxisAlignment = AxisAlignment.Right;
            Y2AxisNum.AxisAlignment = AxisAlignment.Right;

            Y2AxisLog.AutoRange = AutoRange.Always;
            Y2AxisNum.AutoRange = AutoRange.Always;

            Y2AxisLog.AxisTitle = Y2AxisTitle;
            Y2AxisNum.AxisTitle = Y2AxisTitle;

            Y2AxisLog.TickProvider = Y2LogTickProvider;

            // Series pick their axis by these ids. DefaultAxisId is the id a series uses when no
            // YAxisId is set, so such series bind to the linear Y1 axis.
            YAxisNum.Id = "DefaultAxisId";
            YAxisLog.Id = "Y1Log";
            Y2AxisLog.Id = "Y2Log";
            Y2AxisNum.Id = "Y2Num";

            IsY2Log = false;

            YAxes = new AxisCollection(new List<IAxis> { YAxisNum, YAxisLog, Y2AxisNum, Y2AxisLog });
        }

        public AxisCollection YAxes { get; set; }
    }
}
