/*
 * Gathers the application's graph channel, graph display, custom colour, display, cursor, autosave
 * and acquisition settings into one singleton, together with a settings directory and the software
 * version. The fields start out referring to the other settings singletons themselves, so reading
 * a setting through this object reads that shared instance until a setter replaces it. CopyData
 * pushes every part into a target by passing the target's matching part to each part's own
 * CopyData, then assigns the directory string.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace IT_480.Model
{

    /// <summary>
    /// 収録用の設定クラス
    /// Singleton
    /// </summary>
    public sealed class DataAcqDisplaySettings
    {
        /// <summary>データ収録･グラフ設定のシングルトンインスタンス</summary>
        private static DataAcqDisplaySettings dataAcqDispSettings;

        /// <summary>チャネル表示設定オブジェクト</summary>
        private GraphChSettings channel = GraphSettings.Instance.Channel;
        /// <summary>グラフ表示オプション設定オブジェクト</summary>
        private GraphDispSettings graphDisp = GraphSettings.Instance.Display;
        /// <summary>グラフカラー設定オブジェクト</summary>
        private GraphCustomColorSettings customCols = GraphSettings.Instance.CustomColor;
        /// <summary>表示設定オブジェクト</summary>
        private DisplaySettings disp = DisplaySettings.Instance;
        /// <summary>カーソル設定オブジェクト</summary>
        private CursorSettings cursor = CursorSettings.Instance;
        /// <summary>自動保存設定オブジェクト</summary>
        private AutosaveSettings save = AutosaveSettings.Instance;
        /// <summary>データ収録前条件設定オブジェクト</summary>
        private DataAcquisitionSettings acq = DataAcquisitionSettings.Instance;
        /// <summary>データ収録･グラフ設定の保存先ディレクトリ</summary>
        private string dataAcqSettingFileDir = string.Empty;

        /// <summary>
        /// グラフ表示の設定ファイルの作成を行います
        /// Singletonの為、privateにすることにより
        /// 外部からのインスタンス生成を防ぐ
        /// </summary>
        private DataAcqDisplaySettings()
        {
            // The default directory is the user's Personal folder, the My Documents folder on
            // Windows.
            dataAcqSettingFileDir = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            // Version starts as the running software's version from Utility.GetSoftwareVersion;
            // the public setter can overwrite it.
            Version = Common.Utility.GetSoftwareVersion();
        }

        /// <summary>
        /// シンギルトンインスタンスを取得します
        /// </summary>
        public static DataAcqDisplaySettings Instance
        {
            get
            {
                // Created on first access and the same instance is returned afterwards; the
                // private constructor makes this the only way to get one.
                if (dataAcqDispSettings == null)
                {
                    dataAcqDispSettings = new DataAcqDisplaySettings();
                }
                return dataAcqDispSettings;
            }
        }

        /// <summary>ソフトウェアバージョン</summary>
        public string Version { get; set; }

        /// <summary>チャネル表示設定</summary>
        public GraphChSettings Channel
        {
            get { return channel; }
            set { channel = value; }
        }

        /// <summary>グラフ表示オプション設定</summary>
        public GraphDispSettings GraphDisp
        {
            get { return graphDisp; }
            set { graphDisp = value; }
        }

        /// <summary>グラフカラー設定</summary>
        public GraphCustomColorSettings GraphCustomCols
        {
            get { return customCols; }
            set { customCols = value; }
        }

        /// <summary>表示設定</summary>
        public DisplaySettings Disp
        {
            get { return disp; }
            set { disp = value; }
        }

        /// <summary>カーソル設定</summary>
        public CursorSettings Curosr
        {
            get { return cursor; }
            set { cursor = value; }
        }

        /// <summary>自動保存設定</summary>
        public AutosaveSettings AutoSave
        {
            get { return save; }
            set { save = value; }
        }

        /// <summary>データ収録前条件設定</summary>
        public DataAcquisitionSettings DataAcq
        {
            get { return acq; }
            set { acq = value; }
        }

        /// <summary>設定ファイルの保存先ディレクトリ</summary>
        public string DataAcqSettingFileDir
        {
            get { return dataAcqSettingFileDir; }
            set { dataAcqSettingFileDir = value; }
        }

        /// <summary>
        /// メンバー変数のもっているデータをコピーします
        /// singletonでアプリケーション全体で持っている静的フィールドにコピーする場合などに使用します
        /// </summary>
        /// <param name="target">コピー先のグラフ表示設定</param>
        /// <exception cref="ArgumentException">コピー先に <code>null</code> が渡された場合</exception>
        public void CopyData(DataAcqDisplaySettings target)
        {
            // A null target raises ArgumentException, not ArgumentNullException, before anything
            // is copied.
            if (target == null)
            {
                throw new ArgumentException();
            }

            // The target's part objects are never replaced here: each is handed to the CopyData of
            // the matching part of this object.
            Channel.CopyData(target.channel);
            GraphDisp.CopyData(target.graphDisp);
            GraphCustomCols.CopyData(target.GraphCustomCols);
            Disp.CopyData(target.disp);
            Curosr.CopyData(target.cursor);
            AutoSave.CopyData(target.save);
            DataAcq.CopyData(target.acq);
            // The directory is a plain string, so it is assigned directly instead of going through
            // a CopyData call.
            target.DataAcqSettingFileDir = DataAcqSettingFileDir;
        }
    }
}
