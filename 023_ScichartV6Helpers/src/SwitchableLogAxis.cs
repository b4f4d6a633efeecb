/*
 * Builds a logarithmic and a linear axis for both X and Y, styles them alike, and exposes one axis
 * per direction through XAxis and YAxis according to IsXLog and IsYLog. The constructor stores the
 * X log tick provider and both titles, then InitializeAxes creates all four axes and sets both
 * flags to pick the linear ones. The title setters copy text to every axis that already exists.
 * The flag setters swap the active axis and raise PropertyChanged, so bindings to XAxis or YAxis
 * pick up the new axis.
 */
using SciChart.Charting.Visuals.Axes;
using SciChart.Charting.Visuals.Axes.LabelProviders;
using SciChart.Charting.Visuals.Axes.LogarithmicAxis;
using System;
using System.ComponentModel;
using System.Windows;
using Utils;
using SciChart.Charting.Model.DataSeries;
using SciChart.Charting.Numerics.TickProviders;
using SciChart.Charting;
using SciChart.Data.Model;
using SciChart.Charting.Visuals;
using System.Windows.Controls;
using System.Runtime.CompilerServices;

namespace ScichartV6Helpers
{
    public class SwitchableLogAxis : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;
        protected void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
        public string YAxisTitle
        {
            get => _YAxisTitle;
            // The null checks matter because the constructor assigns titles before InitializeAxes
            // creates any axis; InitializeAxes then copies the stored titles itself.
            set
            {
                _YAxisTitle = value;
                if (YAxisLog != null)
                    YAxisLog.AxisTitle = value;
                if (YAxisNum != null)
                    YAxisNum.AxisTitle = value;
            }
        }
        public string XAxisTitle
        {
            get => _XAxisTitle;
            set
            {
                _XAxisTitle = value;
                if (XAxisLog != null)
                    XAxisLog.AxisTitle = value;
                if (XAxisNum != null)
                    XAxisNum.AxisTitle = value;
            }
        }
        /// <summary>
        /// Supplied by the caller and used only on XAxisLog, whereas the Y log axis always gets its
        /// own CustomLogYTickProvider.
        /// </summary>
        TickProvider<double> XLogTickProvider;
        CustomLogYTickProvider YLogTickProvider = new CustomLogYTickProvider();

        public LabelProviderBase LabelProvider { get; set; } = new CustomLabelProvider();
        string _YAxisTitle, _XAxisTitle;

        /// <summary>
        /// Titles must be stored before InitializeAxes runs, because it reads YAxisTitle and
        /// XAxisTitle when titling the new axes.
        /// </summary>
        public SwitchableLogAxis(TickProvider<double> xAxisTickProvider, string xAxisTitle, string yAxisTitle)
        {
            XLogTickProvider = xAxisTickProvider;
            XAxisTitle = xAxisTitle;
            YAxisTitle = yAxisTitle;
            InitializeAxes();
        }

        public LogarithmicNumericAxis XAxisLog { get; private set; }
        public LogarithmicNumericAxis YAxisLog { get; private set; }
        public NumericAxis XAxisNum { get; private set; }
        public NumericAxis YAxisNum { get; private set; }
        public IAxis XAxis { get; protected set; }
        public IAxis YAxis { get; protected set; }
        bool _isXLog, _isYLog;
        public bool IsXLog
        {
            get => _isXLog;
            set
            {
                _isXLog = value;
                // Unlike IsYLog, this only swaps the reference and leaves both X axes' Visibility
                // as it is.
                XAxis = value ? XAxisLog : XAxisNum;
                OnPropertyChanged(nameof(IsXLog));
                OnPropertyChanged(nameof(XAxis));
            }
        }

        public bool IsYLog
        {
            get => _isYLog;
            set
            {
                _isYLog = value;
                // The chosen axis is made visible and its partner collapsed. The cast to AxisCore
                // gives both branches of the conditional one type. Setting this before the axes
                // exist dereferences a null YAxis.
                YAxis = value ? YAxisLog : (IAxis)YAxisNum;
                YAxis.Visibility = System.Windows.Visibility.Visible ;
                (value ? YAxisNum : (AxisCore)YAxisLog).Visibility = System.Windows.Visibility.Collapsed;
                OnPropertyChanged(nameof(IsYLog));
                OnPropertyChanged(nameof(YAxis));
            }
        }
        /// <summary>
        /// An override must assign all four axes before setting IsYLog, since that setter reads
        /// YAxis and both Y axes.
        /// </summary>
        protected virtual void InitializeAxes()
        {
            XAxisLog = new LogarithmicNumericAxis();
            StyleAxis(XAxisLog);

            YAxisLog = new LogarithmicNumericAxis();
            StyleAxis(YAxisLog);

            XAxisNum = new NumericAxis();
            StyleAxis(XAxisNum);
            YAxisNum = new NumericAxis();
            StyleAxis(YAxisNum);
            YAxisLog.AxisAlignment = AxisAlignment.Left;
            YAxisNum.AxisAlignment = AxisAlignment.Left;
            // This replaces the AutoRange.Once applied by StyleAxis, so the Y range follows the
            // data on every change while the X axes range only once.
            YAxisLog.AutoRange = AutoRange.Always;
            YAxisNum.AutoRange = AutoRange.Always;
            YAxisLog.AxisTitle = YAxisTitle;
            YAxisNum.AxisTitle = YAxisTitle;
            XAxisLog.AxisTitle = XAxisTitle;
            XAxisNum.AxisTitle = XAxisTitle;
            // This replaces the 0.1 padding from StyleAxis for X only. For example, a linear range
            // of 0 to 100 grows to -5 to 105 instead of -10 to 110.
            XAxisNum.GrowBy = new DoubleRange(0.05, 0.05);
            XAxisLog.GrowBy = new DoubleRange(0.05, 0.05);
            YAxisLog.TickProvider = YLogTickProvider;
            XAxisLog.TickProvider = XLogTickProvider;
            // Setting the flags last selects the linear axes, collapses YAxisLog and raises the
            // change notifications.
            IsXLog = false;
            IsYLog = false;
        }

        /// <summary>
        /// Both overloads apply the same styling and attach whatever LabelProvider holds at call
        /// time. Only the log version also sets ScientificNotation.
        /// </summary>
        protected void StyleAxis(LogarithmicNumericAxis axis)
        {
            axis.FontSize = 15;
            axis.AutoRange = AutoRange.Once;
            axis.FontWeight = FontWeights.SemiBold;
            axis.DrawMajorTicks = false;
            axis.DrawMinorTicks = false;
            axis.GrowBy = new DoubleRange(0.1, 0.1);
            axis.DrawMajorBands = false;
            axis.LabelProvider = LabelProvider;
            axis.TitleFontSize = 15;
            axis.TitleFontWeight = FontWeights.SemiBold;
            axis.ScientificNotation = ScientificNotation.LogarithmicBase;
        }
        protected void StyleAxis(NumericAxis axis)
        {
            axis.FontSize = 15;
            axis.AutoRange = AutoRange.Once;
            axis.FontWeight = FontWeights.SemiBold;
            axis.DrawMajorTicks = false;
            axis.DrawMinorTicks = false;
            axis.GrowBy = new DoubleRange(0.1, 0.1);
            axis.DrawMajorBands = false;
            axis.LabelProvider = LabelProvider;
            axis.TitleFontSize = 15;
            axis.TitleFontWeight = FontWeights.SemiBold;
        }


        /// <summary>
        /// Both the axis labels and the cursor labels go through ToNiceString with the same
        /// arguments. Values must be boxed doubles, so a boxed int fails the cast.
        /// </summary>
        private class CustomLabelProvider : LabelProviderBase
        {
            public override string FormatLabel(IComparable x)
            {
                return doubleToNiceString.ToNiceString((double)x, 4, false);
            }

            public override string FormatCursorLabel(IComparable x)
            {
                return doubleToNiceString.ToNiceString((double)x, 4, false);
            }
        }
    }
}
