/*
 * Holds the time-stamped readings of one channel as a list of DataSet entries, each with a value,
 * an error state and a time. Callers append to ChData and read it back in several ways: whole, as
 * values only, as its last entry, or filtered for statistics. The statistics filter leaves out
 * entries flagged NoData but keeps RangeOver entries.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace IT_480.Model
{
    /// <summary>
    /// チャンネルごとのデータ
    /// </summary>
    [Serializable]
    public class ChannelData
    {
        public ChannelData()
        {
            // データ実態化
            ChData = new List<DataSet>();
        }

        #region データクラス構造 
        /// <summary>
        /// データエラー
        /// </summary>
        public enum DataError
        {
            /// <summary>エラーなし</summary>
            NoError,
            /// <summary>レンジオーバー</summary>
            RangeOver,
            /// <summary>データなし</summary>
            NoData,
        }

        /// <summary>
        /// データの構造
        /// </summary>
        [Serializable]
        public class DataSet
        {
            public DataSet()
            {
                // A default entry holds NaN and no error, so a value that was never set is NaN
                // rather than zero.
                Data = double.NaN;
                Error = DataError.NoError;
            }

            public DataSet(DateTime time, double data, DataError error)
            {
                Time = time;
                Data = data;
                Error = error;
            }

            /// <summary>データ</summary>
            public double Data { get; set; }
            /// <summary>データエラーフラグ</summary>
            public DataError Error { get; set; }
            /// <summary>データとりんこ時間</summary>
            public DateTime Time { get; set; }
        }
        #endregion データクラス構造 

        #region プロパティ

        /// <summary>
        /// 温度データ一覧
        /// </summary>
        public List<double> ChDataList
        {
            // A new list is built on each read, so changes to the returned list never reach
            // ChData.
            get
            {
                // データのみのリストにして返却
                return ChData.Select(n => n.Data).ToList();
            }
        }

        /// <summary>
        /// 温度データ一覧
        /// </summary>
        public List<DataSet> ChData { get; set; }

        /// <summary>
        /// 最新データ
        /// </summary>
        public DataSet LatestData
        {
            get
            {
                // Last() throws InvalidOperationException on an empty ChData, so this needs at
                // least one entry to have been added.
                return ChData.Last();
            }
        }

        #endregion プロパティ

        #region メソッド
        /// <summary>
        /// 計算用に温度データ一覧を取得する
        /// 欠損データを除いて取得する
        /// </summary>
        /// <param name="data">欠損データを除いたデータ</param>
        /// <returns>温度データ</returns>
        public List<double> ChDataListAllForCalc(ref List<double> data)
        {
            // The result is both assigned to data and returned; if one of the caught exceptions
            // occurs, data keeps whatever list the caller passed in.
            try
            {
                // 欠損データを削除したデータのみが温度のリストにして返却
                data = ChData.Where(DataSet => DataSet.Error != DataError.NoData).Select(n => n.Data).ToList();
            }
            catch (ArgumentOutOfRangeException)
            {
            }
            catch (ArgumentException)
            {
            }
            
            return data;
        }

        /// <summary>
        /// カーソル上下にあるデータを取得する
        /// 欠損データを除いて取得する
        /// </summary>
        /// <param name="dataCount">件数</param>
        /// <param name="dataLeft">開始データ</param>
        /// <param name="data">温度に変換したデータ</param>
        /// <returns>温度データ</returns>
        public List<double> ChDataListCursorForCalc(int dataCount, int dataLeft, ref List<double> data)
        {
            // GetRange takes dataCount entries starting at index dataLeft before the NoData ones
            // are dropped, e.g. dataLeft 10 and dataCount 5 cover entries 10 to 14. A negative
            // argument or a range running past the end throws, is caught, and leaves data as
            // passed in.
            try
            {
                // 欠損データを削除したデータのみが温度のリストにして返却
                data = ChData.GetRange(dataLeft, dataCount).Where(DataSet => DataSet.Error != DataError.NoData).Select(n => n.Data).ToList();
            }
            catch (ArgumentOutOfRangeException)
            {
            }
            catch (ArgumentException)
            {
            }

            return data;
        }
        #endregion メソッド
    }
}
