/*
 * Keeps a snapshot of the connected devices as a list of channel records and moves it to and from
 * the live device list in Manager.DeviceManager. SetData rebuilds the record list from the live
 * devices. CopyData does the reverse: it removes the live devices and recreates one device per
 * record, each with a new ComInfo for its port.
 */
using IT_480.Common;
using System.Collections.Generic;

namespace IT_480.Model
{
    /// <summary>
    /// 測定器の設定情報を持つクラスです
    /// singletonにして必要以外のデータの初期化を防ぎます
    /// </summary>
    public sealed class DeviceSettings
    {
        /// <summary>本クラスのシングルトンインスタンス</summary>
        private static DeviceSettings deviceSettings;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public DeviceSettings()
        {
            // The constructor is public, so Instance is not the only source of objects; the record
            // list starts empty and Version comes from the running software.
            DevInfoList = new List<DeviceManager.DeviceChannelInfo>();
            Version = Utility.GetSoftwareVersion();
        }

        #region プロパティ

        /// <summary>設定ファイル名</summary>
        public static string DeviceSetFileName
        {
            get
            {
                // The leading backslash lets the name be appended straight onto a directory path.
                return "\\DeviceSet.xml";
            }
        }

        /// <summary>
        /// シンギルトンインスタンスを取得します
        /// </summary>
        public static DeviceSettings Instance
        {
            get
            {
                if (deviceSettings == null)
                {
                    deviceSettings = new DeviceSettings();
                }
                return deviceSettings;
            }
        }

        /// <summary>ソフトウェアバージョン</summary>
        public string Version { get; set; }

        /// <summary>デバイス信報</summary>
        public List<DeviceManager.DeviceChannelInfo> DevInfoList { get; set; }

        #endregion プロパティ

        #region メソッド

        /// <summary>
        /// メンバー変数のもっているデータをコピーします
        /// singletonでアプリケーション全体で持っている静的フィールドにコピーする場合などに使用します
        /// </summary>
        public void CopyData()
        {
            // Existing devices are removed before the loop adds one per record, so the live list
            // is rebuilt from DevInfoList in list order.
            Manager.DeviceManager.RemoveAllDevice();
            //追加

            for (int i = 0; i < DevInfoList.Count; i++)
            {
                var com = new ComInfo(DevInfoList[i].PortName);

                // Each record supplies the channel number, the enable flag and the device's info,
                // firmware version and GzNo; the port name carries over only through the new
                // ComInfo.
                Manager.DeviceManager.Devices.Add(
                    new DeviceManager.DeviceChannel
                        (DevInfoList[i].Ch,
                         new Device(com)
                         {
                             DevInfo = DevInfoList[i].DeviceInfo,
                             FirmWareVer = DevInfoList[i].FirmWareVer,
                             GzNo = DevInfoList[i].GzNo
                         },
                         DevInfoList[i].IsEnable)
                );
            }
        }

        /// <summary>
        /// DeviceMangerの保持しているデータから必要なプロパティデータを取得し、自クラスのメンバーへセットします
        /// singletonで保持している静的フィールドからインスタンスプロパティへコピーする場合などに使用します
        /// </summary>
        public void SetData()
        {
            // Clearing first makes the list mirror the live devices at call time, so records of
            // devices no longer present are dropped.
            DevInfoList.Clear();

            foreach (var devCh in Manager.DeviceManager.Devices)
            {
                DeviceManager.DeviceChannelInfo deviceChannelInfo = new DeviceManager.DeviceChannelInfo();
                deviceChannelInfo.Ch = devCh.Ch;
                deviceChannelInfo.PortName = devCh.Device.ComInfo.PortName;
                deviceChannelInfo.DeviceInfo = devCh.Device.DevInfo;
                deviceChannelInfo.IsEnable = devCh.IsEnable;
                deviceChannelInfo.GzNo = devCh.Device.GzNo;
                deviceChannelInfo.FirmWareVer = devCh.Device.FirmWareVer;
                DevInfoList.Add(deviceChannelInfo);
            }
        }

        #endregion メソッド
    }
}
