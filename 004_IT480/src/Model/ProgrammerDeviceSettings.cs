/*
 * Holds one device's settings for a program: its instrument info, the temperature unit, the
 * program name and the software version, serialized under the XML root name DeviceSettings.
 * CopyData copies all of these into another instance field by field, while SetDevice copies only
 * the instrument fields from a given DevInfo.
 */
using System;
using System.Xml.Serialization;
using IT_480.Common;

namespace IT_480.Model
{
    /// <summary>
    /// プログラマーの設定情報を持つクラスです
    /// singletonにして必要以外のデータの初期化を防ぎます
    /// </summary>
    [XmlRoot("DeviceSettings")]
    public sealed class ProgrammerDeviceSettings
    {

        /// <summary>機器情報</summary>
        private DevInfo devInfo;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ProgrammerDeviceSettings()
        {
            // DevInfo starts as a fresh object so the copy methods can write into target.DevInfo
            // without having to create one.
            devInfo = new DevInfo();
        }

        /// <summary>
        /// 機器情報
        /// </summary>
        public DevInfo DevInfo
        {
            get
            {
                return devInfo;
            }
            set
            {
                devInfo = value;
            }
        }

        /// <summary>温度単位</summary>
        public DisplaySettings.TempUnitMode Unit { get; set; }

        /// <summary>プログラム名</summary>
        public string ProgramName { get; set; }

        /// <summary>ソフトウェアバージョン</summary>
        public string Version { get; set; }

        #region メソッド
        /// <summary>
        /// メンバー変数のもっているデータをコピーします
        /// singletonでアプリケーション全体で持っている静的フィールドにコピーする場合などに使用します
        /// </summary>
        /// <param name="target">コピー先のグラフ表示設定</param>
        /// <exception cref="ArgumentException">コピー先に <code>null</code> が渡された場合</exception>
        public void CopyData(ProgrammerDeviceSettings target)
        {
            if (target == null)
            {
                throw new ArgumentException();
            }

            // The seven DevInfo fields are assigned one by one, so the target's DevInfo object is
            // filled rather than replaced.
            target.DevInfo.Avg  = this.DevInfo.Avg;
            target.DevInfo.Emi  = this.DevInfo.Emi;
            target.DevInfo.Fs   = this.DevInfo.Fs;
            target.DevInfo.Zero = this.DevInfo.Zero;
            target.DevInfo.Id = this.DevInfo.Id;
            target.devInfo.Model = this.DevInfo.Model;
            target.devInfo.Name = devInfo.Name;
            target.Unit = Unit;
            target.ProgramName = ProgramName;
            target.Version = Version;
        }
        #endregion メソッド

        #region メソッド
        /// <summary>
        /// 指定された機器情報をコピー先にセットします
        /// </summary>
        /// <param name="data">機器情報</param>
        /// <param name="target">コピー先の設定</param>
        /// <exception cref="ArgumentException">コピー先に <code>null</code> が渡された場合</exception>
        public void SetDevice(DevInfo data, ProgrammerDeviceSettings target)
        {
            // A null target raises ArgumentException before anything is written.
            if (target == null)
            {
                throw new ArgumentException();
            }

            // Only instrument fields move here; the target's Unit, ProgramName and Version stay as
            // they were.
            target.DevInfo.Avg = data.Avg;
            target.DevInfo.Emi = data.Emi;
            target.DevInfo.Fs = data.Fs;
            target.DevInfo.Zero = data.Zero;
            target.DevInfo.Id = data.Id;
            target.devInfo.Model = data.Model;
            target.devInfo.Name = data.Name;
        }
        #endregion メソッド
    }
}
