using System;
using System.Xml.Serialization;

namespace IT_480.Model
{
    /// <summary>
    /// ソフトウェア情報
    /// </summary>
    [Serializable]
    public class SoftwareInformation
    {
        /// <summary>
        /// バージョン
        /// </summary>
        public string Version
        {
            // Both values are fixed and read-only.
            get { return "1.00"; }
        }

        /// <summary>
        /// GZ番号
        /// </summary>
        public string GZNumber
        {
            get { return "GZ0000474985"; }
        }

        /// <summary>
        /// ソフトウェア情報クラスのコンストラクタ
        /// </summary>
        public SoftwareInformation()
        {
        }
    }
}
