/*
 * Computes the average, minimum, maximum and peak-to-peak for two lists held by one shared
 * instance: the whole-range Data and the cursor-range CursorData. A caller sets a list, then calls
 * the matching calculation, which first rounds each value in place to one decimal and then fills
 * the four result properties. Each helper returns NaN for an empty list. The two calculations
 * touch only their own list and results, so either may run first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using IT_480.Common;

namespace IT_480.Model
{
    /// <summary>統計編集エリア用クラス</summary>
    public class StatisticalCalculation
    {
        /// <summary>統計編集 のシングルトンインスタンス</summary>
        private static StatisticalCalculation statisticalCalcData;

        /// <summary>
        /// シンギルトン
        /// 統計編集クラスのコンストラクタ
        /// </summary>
        private StatisticalCalculation() //コンストラクタ
        {
        }

        /// <summary>
        /// シンギルトンインスタンスを取得
        /// </summary>
        public static StatisticalCalculation Instance
        {
            get
            {
                // Created on first access; the private constructor makes this the only source of
                // the instance.
                if (statisticalCalcData == null)
                {
                    statisticalCalcData = new StatisticalCalculation();
                }
                return statisticalCalcData;
            }
        }

        #region プロパティ

        /// <summary>全体の計算結果</summary>
        public List<double> Data { get; set; }

        /// <summary>カーソル上下の計算結果</summary>
        public List<double> CursorData { get; set; }

        /// <summary>平均</summary>
        public double Average { get; set; }

        /// <summary>ピーク値</summary>
        public double PeakToPeak { get; set; }

        /// <summary>最小値</summary>
        public double Minimum { get; set; }

        /// <summary>最大値</summary>
        public double Maximum { get; set; }

        /// <summary>カーソルの平均</summary>
        public double CursorAverage { get; set; }

        /// <summary>カーソルのピーク値</summary>
        public double CursorPeakToPeak { get; set; }

        /// <summary>カーソルの最小値</summary>
        public double CursorMinimum { get; set; }

        /// <summary>カーソルの最大値</summary>
        public double CursorMaximum { get; set; }

        #endregion プロパティ

        #region メソッド

        /// <summary>
        /// 計算を開始する
        /// </summary>
        public void Calcurate()
        {
            // Rounding writes back into Data, so the list the caller assigned is changed too, e.g.
            // 20.25 becomes 20.3 and -20.25 becomes -20.3 under AwayFromZero.
            for (int i = 0; i < Data.Count; i++)
            {
                Data[i] = Math.Round(Data[i], 1, MidpointRounding.AwayFromZero);
            }

            // The statistics use the rounded values: for 20.3, 21.0 and 22.5 the average is about
            // 21.27, the minimum 20.3, the maximum 22.5 and the peak-to-peak about 2.2.
            Average = CalcAverate(Data);
            Minimum = CalcMin(Data);
            Maximum = CalcMax(Data);
            PeakToPeak = CalcPeakToPeak(Data);
        }

        /// <summary>
        /// カーソルの計算を開始する
        /// </summary>
        public void CursorCalcurate()
        {
            // The same one-decimal rounding as Calcurate, applied in place to CursorData.
            for (int i = 0; i < CursorData.Count; i++)
            {
                CursorData[i] = Math.Round(CursorData[i], 1, MidpointRounding.AwayFromZero);
            }

            CursorAverage = CalcAverate(CursorData);
            CursorMinimum = CalcMin(CursorData);
            CursorMaximum = CalcMax(CursorData);
            CursorPeakToPeak = CalcPeakToPeak(CursorData);
        }

        /// <summary>
        /// 計算を実行できるかチェック
        /// </summary>
        /// <param name="data">リスト</param>
        /// <returns>チェック結果</returns>
        private bool CalcDataCheck(List<double> data)
        {
            bool retc = false;

            // Nullの場合
            if (data == null)
            {
                retc = false;
            }

            // 件数が0の場合
            if (data.Count == 0)
            {
                // An empty list gives false, which makes every helper return NaN instead of
                // letting Average, Min or Max throw on an empty sequence.
                retc = false;
            }
            else
            {
                retc = true;
            }

            return retc;
        }

        /// <summary>
        /// 平均算出
        /// </summary>
        /// <param name="data">リスト</param>
        /// <returns>チェック結果</returns>
        private double CalcAverate(List<double> data)
        {
            if (CalcDataCheck(data))
            {
                // 平均算出
                return data.AsParallel().Average();
            }
            else
            {
                // This NaN flows straight into the result properties, so an empty list shows up as
                // NaN results rather than zero.
                return double.NaN;
            }
        }

        /// <summary>
        /// ピーク値算出
        /// </summary>
        /// <param name="data">リスト</param>
        /// <returns>チェック結果</returns>
        private double CalcPeakToPeak(List<double> data)
        {
            // Peak-to-peak is the spread of the list, maximum minus minimum, taken in two separate
            // passes.
            if (CalcDataCheck(data))
            {
                // ピーク値算出
                return data.AsParallel().Max() - data.AsParallel().Min();
            }
            else
            {
                return double.NaN;
            }
        }

        /// <summary>
        /// 最小値算出
        /// </summary>
        /// <param name="data">リスト</param>
        /// <returns>チェック結果</returns>
        private double CalcMin(List<double> data)
        {
            if (CalcDataCheck(data))
            {
                // 最小値算出
                return data.AsParallel().Min();
            }
            else
            {
                return double.NaN;
            }
        }

        /// <summary>
        /// 最大値算出
        /// </summary>
        /// <param name="data">リスト</param>
        /// <returns>チェック結果</returns>
        private double CalcMax(List<double> data)
        {
            if (CalcDataCheck(data))
            {
                // 最大値算出
                return data.AsParallel().Max();
            }
            else
            {
                return double.NaN;
            }
        }
        #endregion メソッド
    }
}
