/*
 * Keeps a single shared set of starting values for the A and B graph cursors. The set is built on
 * the first read of Instance and returned on every later read, so changes made through it are seen
 * by all callers. Both cursors start hidden and unfixed, placed by graph side, with a fixed-time
 * count of 0. A points at the left side, the first sampling time and today at 00:00:00; B points
 * at the right side, the last sampling time and today at 23:59:59. CopyData writes all fourteen
 * values onto a given instance.
 */
using System;

namespace IT_480.Model
{
    /// <summary>
    /// カーソル設定初期値。ModelはSingleton。強制的に独自化
    /// </summary>
    public class CursorSettings
    {
        /// <summary>
        /// Null until Instance is first read; the private constructor leaves Instance as the way to
        /// obtain an object from outside the class.
        /// </summary>
        private static CursorSettings ownSettings;

        /// <summary>
        /// The two fixed times are built from DateTime.Now when the singleton is first read, so
        /// they name that day and not the day a cursor is later fixed.
        /// </summary>
        private CursorSettings()
        {
            this.AHide = true;
            this.AFix = false;
            this.AFixedTime = new System.DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 0, 0, 0);
            this.AFixedTimeCount = 0;
            this.APositionSelect = SelectType.GraphBase;
            this.APositionGraphBase = GraphBase.LeftSide;
            this.APositionTimeBase = TimeBase.FirstSamplingTime;

            this.BHide = true;
            this.BFix = false;
            this.BFixedTime = new System.DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 23, 59, 59);
            this.BFixedTimeCount = 0;
            this.BPositionSelect = SelectType.GraphBase;
            this.BPositionGraphBase = GraphBase.RightSide;
            this.BPositionTimeBase = TimeBase.LastSamplingTime;
        }

        public static CursorSettings Instance
        {
            get
            {
                if (ownSettings == null)
                {
                    ownSettings = new CursorSettings();
                }

                return ownSettings;
            }
        }

        /// <summary>
        /// 設定項目：Aカーソルを非表示にする
        /// </summary>
        public bool AHide { get; set; }

        /// <summary>
        /// 設定項目：Bカーソルを非表示にする
        /// </summary>
        public bool BHide { get; set; }

        /// <summary>
        /// 設定項目：Aカーソルを固定する
        /// </summary>
        public bool AFix { get; set; }

        /// <summary>
        /// 設定項目：Bカーソルを固定する
        /// </summary>
        public bool BFix { get; set; }

        /// <summary>
        /// 設定項目：Aカーソルの固定時刻
        /// </summary>
        public DateTime AFixedTime { get; set; }

        /// <summary>
        /// 設定項目：Bカーソルの固定時刻
        /// </summary>
        public DateTime BFixedTime { get; set; }

        /// <summary>
        /// 設定項目：Aカーソルを固定する際のサンプリング回数
        /// </summary>
        public int AFixedTimeCount { get; set; }

        /// <summary>
        /// 設定項目：Bカーソルを固定する際のサンプリング回数
        /// </summary>
        public int BFixedTimeCount { get; set; }

        /// <summary>
        /// 設定項目：Aカーソルの位置
        /// </summary>
        public SelectType APositionSelect { get; set; }

        /// <summary>
        /// 設定項目：Bカーソルの位置
        /// </summary>
        public SelectType BPositionSelect { get; set; }

        /// <summary>
        /// 設定項目：Aカーソルの位置
        /// </summary>
        public GraphBase APositionGraphBase { get; set; }

        /// <summary>
        /// 設定項目：Bカーソルの位置
        /// </summary>
        public GraphBase BPositionGraphBase { get; set; }

        /// <summary>
        /// 設定項目：Aカーソルの位置
        /// </summary>
        public TimeBase APositionTimeBase { get; set; }
        /// <summary>
        /// 設定項目：Bカーソルの位置
        /// </summary>
        public TimeBase BPositionTimeBase { get; set; }

        /// <summary>
        /// カーソル設定値を外部にコピーする時に使用する関数
        /// クラスのプロパティ追加時は必ず修正。
        /// </summary>
        public void CopyData(CursorSettings target)
        {
            // A null target raises ArgumentException, not ArgumentNullException, and nothing is
            // copied.
            if (target == null)
            {
                throw new ArgumentException();
            }

            // Each line is a plain auto-property set with no side effects, so the order of these
            // assignments does not matter.
            target.AFix = this.AFix;
            target.AFixedTime = this.AFixedTime;
            target.AFixedTimeCount = this.AFixedTimeCount;
            target.AHide = this.AHide;
            target.APositionGraphBase = this.APositionGraphBase;
            target.APositionSelect = this.APositionSelect;
            target.APositionTimeBase = this.APositionTimeBase;
            target.BFix = this.BFix;
            target.BFixedTime = this.BFixedTime;
            target.BFixedTimeCount = this.BFixedTimeCount;
            target.BHide = this.BHide;
            target.BPositionGraphBase = this.BPositionGraphBase;
            target.BPositionSelect = this.BPositionSelect;
            target.BPositionTimeBase = this.BPositionTimeBase;
        }

        /// <summary>
        /// カーソル選択タイプ
        /// </summary>
        public enum SelectType
        {
            /// <summary>
            /// Chooses between the two position kinds below. A GraphBase value and a TimeBase value
            /// are both stored for each cursor whichever is selected, so switching the selection
            /// keeps the other choice.
            /// </summary>
            GraphBase,
            TimeBase
        }

        /// <summary>
        /// 線図ベースのカーソル位置
        /// </summary>
        public enum GraphBase
        {
            /// <summary>
            /// By declaration order RightSide is 0 and LeftSide 1, so a GraphBase left at its
            /// default is RightSide; the constructor sets A to LeftSide explicitly.
            /// </summary>
            RightSide,
            LeftSide
        }

        /// <summary>
        /// 時刻ベースのカーソル位置
        /// </summary>
        public enum TimeBase
        {
            /// <summary>
            /// FirstSamplingTime is 0 and LastSamplingTime 1 by declaration order.
            /// </summary>
            FirstSamplingTime,
            LastSamplingTime
        }
    }
}
