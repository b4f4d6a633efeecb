namespace IT_480.Model
{
    /// <summary>
    /// Enumクラス
    /// </summary>
    public static class DataAcqSettingEnum
    {
        /// <summary>
        /// データ取得間隔設定範囲enum
        /// </summary>
        public enum AcqTimeUnit
        {
            /// <summary>
            /// The numeric values are stored positions; appending is fine, reordering shifts them.
            /// </summary>
            Sec, // 0:sec
            Min, // 1:min
            Hour  // 2:h 
        }

        /// <summary>
        /// グラフ表示範囲enum
        /// </summary>
        public enum GraphTimeUnit
        {
            /// <summary>
            /// Listed largest first, the reverse of AcqTimeUnit, so values do not match between
            /// them.
            /// </summary>
            Hour,   // 0 : h
            Minitue,    // 1 : min
            Second  //2 :sec
        }
    }
}
