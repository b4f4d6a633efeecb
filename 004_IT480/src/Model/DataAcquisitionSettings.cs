/*
 * Keeps one shared set of data acquisition conditions, built on the first read of Instance. It
 * starts with a sampling rate of 1, a sampling time of 30 in seconds, and the software version as
 * read at that moment. CopyData writes the three sampling values onto another object and SetData
 * reads them from one; neither touches Version, so each side keeps its own. A null argument to
 * either raises ArgumentException.
 */
using System;
using System.Xml.Serialization;
using IT_480.Common;

namespace IT_480.Model
{
    //■★取込み条件をシングルトンで独自化
    [Serializable]
    public class DataAcquisitionSettings
    {
        private static DataAcquisitionSettings ownSettings;

        private DataAcquisitionSettings()
        {
            this.SamplingRate = 1;
            this.SamplingTime = 30;
            this.SamplingTimeUnit = DataAcqSettingEnum.AcqTimeUnit.Sec;
            // Utility.GetSoftwareVersion is called once, when the singleton is created; Instance
            // does not call it again on later reads.
            this.Version = Utility.GetSoftwareVersion();
        }

        /// <summary>
        /// Singletonオブジェクトを返すプロパティ
        /// </summary>
        public static DataAcquisitionSettings Instance
        {
            get
            {
                if (ownSettings == null)
                {
                    ownSettings = new DataAcquisitionSettings();
                }

                return ownSettings;
            }
        }

        public string Version { get; set; }

        public int SamplingRate { get; set; }

        public int SamplingTime { get; set; }

        public DataAcqSettingEnum.AcqTimeUnit SamplingTimeUnit { get; set; }

        /// <summary>
        /// 取り込み条件値を外部にコピーする時に使用する関数
        /// </summary>
        public void CopyData(DataAcquisitionSettings target)
        {
            if (target == null)
            {
                throw new ArgumentException();
            }

            target.SamplingRate = this.SamplingRate;
            target.SamplingTime = this.SamplingTime;
            target.SamplingTimeUnit = this.SamplingTimeUnit;
        }

        /// <summary>
        /// 取り込み条件値をSingleton外から更新する時に使用する関数
        /// </summary>
        /// <param name="source"></param>
        public void SetData(DataAcquisitionSettings source)
        {
            if (source == null)
            {
                throw new ArgumentException();
            }

            this.SamplingRate = source.SamplingRate;
            this.SamplingTime = source.SamplingTime;
            this.SamplingTimeUnit = source.SamplingTimeUnit;
        }
    }
}
