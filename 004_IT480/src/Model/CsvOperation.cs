/*
 * Writes tabular rows to a CSV file and supports nothing else of its file-operation interface:
 * Format and LoadDataFile throw NotSupportedException. SaveDataFile has CreateCsv turn each string
 * array into one quoted, comma-joined line. It then writes the lines in Shift_JIS with CRLF
 * endings and reports a write failure as FileSaveError instead of throwing.
 */
using IT_480.Properties;
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace IT_480.Model
{
    public class CsvOperation : IFileOperation
    {
        /// <summary>
        /// 記録ファイルのフォーマット
        /// </summary>
        public ErrorManager.Error Format()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// ファイルの保存
        /// </summary>
        /// <param name="path">ファイル名</param>
        /// <param name="exportData">保存するデータ</param>
        /// <returns>エラーがない場合はErrorManager.Error.NoErrorを返す</returns>
        public ErrorManager.Error SaveDataFile(string path, List<string[]> exportData)
        {
            // Runs outside the try, so a null exportData throws out of this method instead of
            // becoming FileSaveError.
            var csvData = CreateCsv(exportData);
            var result = ErrorManager.Error.NoError;

            StreamWriter writer = null;

            try
            {
                // Append is false, so an existing file at path is overwritten.
                writer = new StreamWriter(path, false, Encoding.GetEncoding("shift_jis"));
                writer.NewLine = "\r\n";

                if (writer != null)
                {
                    using (writer)
                    {
                        for (int i = 0; i < csvData.Count; i++)
                        {
                            writer.WriteLine(csvData[i]);
                        }
                    }
                }
                else
                {
                    result = ErrorManager.Error.FileSaveError;
                }
            }
            catch (Exception)
            {
                // Any exception from opening the file or writing a line is turned into
                // FileSaveError.
                result = ErrorManager.Error.FileSaveError;
            }
            finally
            {
                if (writer != null)
                {
                    writer.Close();
                }
            }
            return result;
        }

        /// <summary>
        /// CSV出力ファイル作成
        /// </summary>
        List<string> CreateCsv(List<string[]> exportData)
        {
            List<string> csvData = new List<string>();

            StringBuilder sb = new StringBuilder();     //"aaa","bbb"
            StringBuilder sbData = new StringBuilder();

            for (int i = 0; i < exportData.Count; i++)
            {
                if (exportData[i] == null)
                {
                    csvData.Add(string.Empty);
                    continue;
                }

                for (int j = 0; j < exportData[i].Length; j++)
                {
                    sbData.Append("\"" + exportData[i][j] + "\"");

                    if (j + 1 < exportData[i].Length)
                    {
                        sbData.Append(",");
                    }
                }
                // sb is always empty at this point, so the added line is just the text of sbData.
                // Both builders are cleared for the next row.
                csvData.Add(sb.Append(sbData).ToString());

                sb.Clear();
                sbData.Clear();
            }
            return csvData;
        }

        /// <summary>
        /// 保存データファイルの読み込み
        /// </summary>
        public ErrorManager.Error LoadDataFile()
        {
            throw new NotSupportedException();
        }
    }
}
