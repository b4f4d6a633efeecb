/*
 * Keeps program-level settings in one singleton created on first use: the folder for program
 * files, the AutoEmi target and return temperatures, whether the return temperature is used, and
 * the software version. The temperatures are stored as strings, so turning them into numbers is
 * left to whoever reads them.
 */
using System;
using System.Xml.Serialization;

namespace IT_480.Model
{
    /// <summary>
    /// プログラマーの設定情報を持つクラスです
    /// singletonにして必要以外のデータの初期化を防ぎます
    /// </summary>
    public sealed class ProgrammerSettings
    {
        /// <summary>プログラム設定のシングルトンインスタンス</summary>
        private static ProgrammerSettings programmerSettings;

        /// <summary>プログラムファイル置き場</summary>
        private string fileDirectory;

        /// <summary>AutoEmi目標温度</summary>
        private string autoEmiTargetTemp;

        /// <summary>AutoEmi復帰温度</summary>
        private string autoEmiBackTemp;

        /// <summary>AutoEmi復帰温度有効・無効</summary>
        private bool autoEmiBackTempEnable;

        /// <summary>
        /// プログラム情報クラスのコンストラクタ
        /// </summary>
        private ProgrammerSettings()
        {
            // The defaults are the Personal folder for files, a target temperature of "0.0", and a
            // return temperature of "25.0" that starts disabled.
            fileDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            autoEmiTargetTemp = "0.0";
            autoEmiBackTemp = "25.0";
            autoEmiBackTempEnable = false;
            // Version is taken from the running software when the instance is built.
            Version = Common.Utility.GetSoftwareVersion();
        }

        /// <summary>
        /// シンギルトンインスタンスを取得します
        /// </summary>
        public static ProgrammerSettings Instance
        {
            get
            {
                // Built on first access and reused afterwards; the private constructor leaves this
                // as the only way to obtain an instance.
                if (programmerSettings == null)
                {
                    programmerSettings = new ProgrammerSettings();
                }
                return programmerSettings;
            }
        }

        /// <summary>ソフトウェアバージョン</summary>
        public string Version { get; set; }

        /// <summary>プログラムファイル置き場</summary>
        public string FileDirectory
        {
            get
            {
                return fileDirectory;
            }
            set
            {
                fileDirectory = value;
            }
        }

        /// <summary>AutoEmi目標温度</summary>
        public string AutoEmiTargetTemp
        {
            get
            {
                return autoEmiTargetTemp;
            }
            set
            {
                autoEmiTargetTemp = value;
            }
        }

        /// <summary>AutoEmi復帰温度</summary>
        public string AutoEmiBackTemp
        {
            get
            {
                return autoEmiBackTemp;
            }
            set
            {
                autoEmiBackTemp = value;
            }
        }

        /// <summary>AutoEmi復帰温度有効・無効</summary>
        public bool AutoEmiBackTempEnable
        {
            get
            {
                return autoEmiBackTempEnable;
            }
            set
            {
                autoEmiBackTempEnable = value;
            }
        }
    }
}
