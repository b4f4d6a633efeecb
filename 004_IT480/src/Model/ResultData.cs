/*
 * Collects a measurement run: per-channel data keyed by channel number, device info per channel,
 * the run's start and end times, the sampling rate and software info. AddData takes one
 * time-stamped sample across channels under a lock, creates channel entries when needed, and
 * appends a DataSet to each matching channel. The remaining members count, look up, clear or
 * reorder what was gathered.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections.ObjectModel;

namespace IT_480.Model
{
    /// <summary>
    /// 測定結果データ
    /// </summary>
    [Serializable]
    public class ResultData
    {
        /// <summary>ロック用オブジェクト</summary>
        private object lockObj = new object();

        /// <summary>
        /// 測定結果データクラスのコンストラクタ
        /// </summary>
        public ResultData()
        {
            // 初期化
            OldestDateTime = DateTime.Now;     // 計測開始日時
            // Both times start at construction time, and AddData does not update them.
            LatestDateTime = DateTime.Now;     // 計測終了時
            SamplingRate = 1;                  // サンプリングレート
            SoftInfo = new SoftwareInformation();      // ソフトウェア情報
            // 収録データ実態化
            AcqData = new ObservableCollection<KeyValuePair<int, ChannelData>>();

            DevInfoList = new Dictionary<int, DevInfo>();
        }

        #region プロパティ

        /// <summary>
        /// 測定開始日時
        /// </summary>
        public DateTime OldestDateTime { get; set; }

        /// <summary>
        /// 測定終了日時
        /// </summary>
        public DateTime LatestDateTime { get; set; }

        /// <summary>
        /// サンプリングレート
        /// </summary>
        public int SamplingRate { get; set; }

        /// <summary>
        /// ソフトウェア情報
        /// </summary>
        public SoftwareInformation SoftInfo { get; set; }

        /// <summary>
        /// データ件数
        /// </summary>
        public int DataCount
        {
            get
            {
                if (AcqData != null && AcqData.Count > 0)
                {
                    // The count is that of the longest channel, e.g. channels holding 10 and 8
                    // entries give 10.
                    return AcqData.Select(n => n.Value.ChData.Count).Max();
                }
                else
                {
                    return 0;
                }
            }
        }

        /// <summary>
        /// 測定データ
        /// </summary>
        public ObservableCollection<KeyValuePair<int,ChannelData>> AcqData { get; set; }

        /// <summary>
        /// 測定器の設定情報
        /// </summary>
        public Dictionary<int, DevInfo> DevInfoList { get; set; }

        #endregion プロパティ

        #region メソッド

        /// <summary>
        /// 指定チャネルの温度データ
        /// </summary>
        /// <param name="ch">チャネル</param>
        /// <returns>データ</returns>
        public ChannelData SelectChannleData(int ch)
        {
            var q = AcqData.Where(n => n.Key == ch);
            ChannelData data = null;

            // No match yields null, so the result must be checked before use; if several entries
            // share the key, the first one is returned.
            if (q.Count() > 0)
            {
                data = q.ElementAt(0).Value;
            }

            return data;
        }

        /// <summary>
        /// データクリア
        /// </summary>
        public void RemoveAllData()
        {
            for (int i = AcqData.Count - 1; i >= 0; i--)
            {
                // Each channel's list is cleared before the collection itself, so any ChannelData
                // still held elsewhere, e.g. from SelectChannleData, is emptied too.
                AcqData[i].Value.ChData.Clear();
            }

            AcqData.Clear();
        }

        /// <summary>
        /// データ追加
        /// </summary>
        /// <param name="data">データ</param>
        public void AddData(TempData data)
        {
            // ロック
            lock(lockObj) {

                // チャンネルデータ追加
                if (AcqData.Count < data.Value.Count)
                {
                    // Entries are added only when the collection has fewer entries than the sample
                    // has channels, and then one is added per channel of the sample.
                    foreach (var channel in data.Value)
                    {
                        AcqData.Add(new KeyValuePair<int,ChannelData>(channel.Key,new ChannelData()));
                    }
                }

                // 温度データ追加
                foreach (var channel in data.Value)
                {
                    // Channels of the sample with no entry in AcqData are skipped; the new DataSet
                    // takes its time from the sample and its value and error from the channel.
                    var q = AcqData.Where(n => n.Key == channel.Key);

                    if (q.Count() > 0)
                    {
                        q.ElementAt(0).Value.ChData.Add(new ChannelData.DataSet(data.Date,channel.Value.Data,channel.Value.Error));
                    }
                }

            }
        }

        /// <summary>
        /// 各チャンネルを順番に並び替えらえる
        /// </summary>
        public void ChangeChannel()
        {
            // A new collection replaces the old one, so anything holding or observing the previous
            // AcqData does not see the reordering.
            AcqData = new ObservableCollection<KeyValuePair<int, ChannelData>>(
                    AcqData.OrderBy(n => n.Key));
        }

        #endregion メソッド

    }
}
