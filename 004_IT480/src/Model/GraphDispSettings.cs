/*
 * Holds the graph display settings: whether the X axis shows absolute time, how the X and Y ranges
 * are chosen, the explicit ranges for each mode, the values for the latest-range mode, and theme
 * colours. All properties are plain field accessors that raise no change notification, even though
 * the class derives from BindableBase. The constructor shows all data on both axes and sets
 * LatestIndex and LatestSpan to 1 with unit Minitue. It also covers today from 00:00:00 to
 * 23:59:59 for the absolute range and gives the background, edge and grid colours the same opaque
 * value. CopyData copies all sixteen fields onto another instance.
 */
using Microsoft.Practices.Prism.Mvvm;
using System;
using System.Windows.Media;

namespace IT_480.Model
{
    public class GraphDispSettings : BindableBase
    {
        /// <summary>
        /// By declaration order FixedRange is 0, All 1 and LatestRange 2; the Y axis has no latest
        /// mode.
        /// </summary>
        public enum XRangeType { FixedRange, All, LatestRange };
        public enum YRangeType { FixedRange, All };

        private bool absoluteTime;
        private XRangeType rangeTypeX;
        private YRangeType rangeTypeY;
        private SciChart.Data.Model.IndexRange xRangeMinMax;

        private SciChart.Data.Model.DoubleRange yRangeMinMax;

        private int latestIndex;
        private int latestSpan;
        private DataAcqSettingEnum.GraphTimeUnit latestTimeUnit;

        /// <summary>
        /// The Abs pair holds the X range for absolute time and the Ref pair the range for relative
        /// time. Both pairs are kept, so switching AbsoluteTime does not lose either range.
        /// </summary>
        private System.DateTime xRangeFromAbs;
        private System.DateTime xRangeToAbs;
        private System.DateTime xRangeFromRef;
        private System.DateTime xRangeToRef;

        private bool isThemeDefault;
        private System.Windows.Media.Color backColor;
        private System.Windows.Media.Color edgeColor;
        private System.Windows.Media.Color gridColor;


        public GraphDispSettings()
        {
            this.absoluteTime = true;
            this.rangeTypeX = XRangeType.All;
            this.rangeTypeY = YRangeType.All;
            // XRangeMinMax is a SciChart IndexRange whose bounds are data point indexes, starting
            // at 0 to 0; YRangeMinMax is a value range starting at 0 to 10.
            this.xRangeMinMax = new SciChart.Data.Model.IndexRange(0, 0);
            this.yRangeMinMax = new SciChart.Data.Model.DoubleRange(0, 10);
            this.latestIndex = 1;
            this.latestTimeUnit = DataAcqSettingEnum.GraphTimeUnit.Minitue;
            this.latestSpan = 1;

            // 絶対時刻用 X軸Min, Max
            this.xRangeFromAbs = new System.DateTime(System.DateTime.Now.Year, System.DateTime.Now.Month, System.DateTime.Now.Day, 0, 0, 0);
            // The day is taken when the object is constructed, so an object kept past midnight
            // still shows the earlier day until it is changed.
            this.xRangeToAbs = new System.DateTime(System.DateTime.Now.Year, System.DateTime.Now.Month, System.DateTime.Now.Day, 23, 59, 59);

            // 相対時刻用 X軸Min, Max
            this.xRangeFromRef = new System.DateTime();
            // new DateTime() is DateTime.MinValue, so both relative bounds start at the same
            // instant and the range is empty until set.
            this.xRangeToRef = new System.DateTime();

            this.isThemeDefault = false;
            this.backColor = System.Windows.Media.Color.FromArgb(255, 255, 255, 255);
            this.edgeColor = System.Windows.Media.Color.FromArgb(255, 255, 255, 255);
            this.gridColor = System.Windows.Media.Color.FromArgb(255, 255, 255, 255);
        }

        public bool AbsoluteTime
        {
            get { return this.absoluteTime; }
            set
            {
                this.absoluteTime = value;
            }
        }

        public XRangeType RangeTypeX
        {
            get { return this.rangeTypeX; }
            set { this.rangeTypeX = value; }
        }

        public YRangeType RangeTypeY
        {
            get { return this.rangeTypeY; }
            set { this.rangeTypeY = value; }
        }

        public SciChart.Data.Model.IndexRange XRangeMinMax
        {
            get { return this.xRangeMinMax; }
            set { this.xRangeMinMax = value; }
        }

        public SciChart.Data.Model.DoubleRange YRangeMinMax
        {
            get { return this.yRangeMinMax; }
            set { this.yRangeMinMax = value; }
        }

        public int LatestIndex
        {
            get { return this.latestIndex; }
            set { this.latestIndex = value; }
        }

        public DataAcqSettingEnum.GraphTimeUnit LatestTimeUnit
        {
            get { return this.latestTimeUnit; }
            set { this.latestTimeUnit = value; }
        }

        public int LatestSpan
        {
            get { return this.latestSpan; }
            set { this.latestSpan = value; }
        }

        public System.DateTime XRangeFromAbs
        {
            get { return this.xRangeFromAbs; }
            set { this.xRangeFromAbs = value; }
        }

        public System.DateTime XRangeToAbs
        {
            get { return this.xRangeToAbs; }
            set { this.xRangeToAbs = value; }
        }

        public System.DateTime XRangeFromRef
        {
            get { return this.xRangeFromRef; }
            set { this.xRangeFromRef = value; }
        }

        public System.DateTime XRangeToRef
        {
            get { return this.xRangeToRef; }
            set { this.xRangeToRef = value; }
        }

        public bool IsThemeDefault
        {
            get { return this.isThemeDefault; }
            set { this.isThemeDefault = value; }
        }

        public System.Windows.Media.Color GridColor
        {
            get { return this.gridColor; }
            set { this.gridColor = value; }
        }

        public System.Windows.Media.Color BackColor
        {
            get { return this.backColor; }
            set { this.backColor = value; }
        }

        public System.Windows.Media.Color EdgeColor
        {
            get { return this.edgeColor; }
            set { this.edgeColor = value; }
        }

        public void CopyData(GraphDispSettings target)
        {
            if (target == null)
            {
                throw new ArgumentException();
            }

            // Each value goes through a target setter that only assigns a field, so the order of
            // these lines has no effect.
            target.AbsoluteTime = this.absoluteTime;
            target.LatestIndex = this.latestIndex;
            target.LatestTimeUnit = this.latestTimeUnit;
            target.LatestSpan = this.latestSpan;
            target.RangeTypeX = this.rangeTypeX;
            target.RangeTypeY = this.rangeTypeY;
            target.XRangeFromAbs = this.xRangeFromAbs;
            target.XRangeFromRef = this.xRangeFromRef;
            target.XRangeMinMax = this.xRangeMinMax;
            target.XRangeToAbs = this.xRangeToAbs;
            target.XRangeToRef = this.xRangeToRef;
            target.YRangeMinMax = this.yRangeMinMax;
            target.IsThemeDefault = this.isThemeDefault;
            target.BackColor = this.backColor;
            target.EdgeColor = this.edgeColor;
            target.GridColor = this.gridColor;
        }
    }
}
