using System.Collections.Generic;
using IT_480.ViewModel;

namespace IT_480.Model
{
    /// <summary>
    /// ファイル操作機能
    /// </summary>
    public interface IFileOperation
    {
        /// <summary>
        /// ファイル保存処理
        /// </summary>
        /// <param name="path">保存先パス</param>
        /// <param name="exportData">保存データ</param>
        ErrorManager.Error SaveDataFile(string path, List<string[]> exportData);

        /// <summary>
        /// ファイル読み込み処理
        /// </summary>
        ErrorManager.Error LoadDataFile();
    }
}
