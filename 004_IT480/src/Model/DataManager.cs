/*
 * Passes acquisition, file loading and cursor moves on to a CurrentData object, which holds the
 * graph data and does the work. UpdateCursor hands the shared Cursors instance to
 * CurrentData.UpdateCursorPosition, and UpdateCursorHide does exactly the same. AddResultData adds
 * one sample and recomputes statistics over all data on every call.
 */
using System;


namespace IT_480.Model
{
    /// <summary>
    /// グラフデータのマネージャクラス
    /// </summary>
    public class DataManager
    {
        /// <summary>
        /// Taken from Cursors.Instance, the same object whose setters trigger cursor updates.
        /// </summary>
        private Cursors cur = Cursors.Instance;
        private CurrentData current = new CurrentData();

        public CurrentData Current
        {
            get
            {
                return this.current;
            }

            set
            {
                this.current = value;
            }
        }

        /// <summary>
        /// カーソル非表示に更新する必要がある場合、ModelのUpdateを実行
        /// </summary>
        public void UpdateCursorHide()
        {
            this.UpdateCursor();
        }

        /// <summary>
        /// ユーザー操作にてカーソル位置を変更、Modelを更新する
        /// </summary>
        public void UpdateCursor()
        {
            this.Current.UpdateCursorPosition(this.cur);
        }

        /// <summary>
        /// グラフデータ領域を初期化する。
        /// </summary>
        public void StartAcquisition(ResultData data)
        {
            // Old data is cleared before the new ResultData is started, and the file name is set
            // to empty. Statistics are computed last, over the new contents.
            this.Current.ClearResultData();
            this.Current.StartResultData(data);
            this.Current.SetFileName(string.Empty);
            this.Current.AllDataStatistical();
        }

        /// <summary>
        /// 計測データを１つ加える
        /// </summary>
        /// <param name="time"></param>
        /// <param name="latestData"></param>
        /// <param name="data"></param>
        public void AddResultData(DateTime time, TempData latestData, ResultData data)
        {
            this.Current.UpDateResultData(time, latestData, data);
            this.Current.AllDataStatistical();
        }

        /// <summary>
        /// ファイルからロードしたデータを取り込む
        /// </summary>
        /// <param name="loadData"></param>
        public void RoadBinaryData(CurrentData loadData)
        {
            // Unlike StartAcquisition, neither the file name nor the statistics are updated here.
            this.Current.ClearResultData();
            this.Current.LoadResultData(loadData);
        }

        public void CloseDataAcqView()
        {
            this.Current.DataInitialize();
        }

        public void UpdateZoomRate()
        {
        }
    }
}
