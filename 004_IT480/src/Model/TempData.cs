/*
 * Carries one reading time and, per channel number, the DataSet read at that time;
 * ResultData.AddData splits it into the per-channel lists.
 */
using System;
using System.Collections.Generic;

namespace IT_480.Model
{
    /// <summary>
    /// 取得されたデータ
    /// </summary>
    public class TempData
    {
        /// <summary>取得日時</summary>
        public DateTime Date { get; set; }

        /// <summary>データ格納用Dictionary Key:チャネル　Value:温度</summary>
        public Dictionary<int, ChannelData.DataSet> Value { get; set; }

        /// <summary>
        /// 温度値
        /// </summary>
        public TempData()
            : base()
        {
            Value = new Dictionary<int, ChannelData.DataSet>();
        }
    }
}
