/*
 * Saves and loads measurement data in two ways. SaveToBinaryFile writes any object graph with
 * BinaryFormatter, and LoadFromBinaryFile reads one back through DataFileBinder, which resolves
 * only the listed types and stops on any other. SaveDataFile exports a ResultData as CSV or XLSX.
 * It takes a unit label from the shared DisplaySettings and builds string rows with
 * CreateExportList, which calls SetDataInLine once per ExportItem. It then passes the rows to
 * CsvOperation or ExcelOperation according to the file extension. Most failures come back as false
 * or null.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using IT_480.Properties;
using IT_480.Common;
using System.Xml.Serialization;


namespace IT_480.Model
{
    /// <summary>
    /// ファイル管理クラス。保存・ロード時に使用される
    /// </summary>
    public class FileManager
    {
        /// <summary>
        /// The numbers only select a case in the SetDataInLine switch; NoData, and any value
        /// without a case, adds a single null row.
        /// </summary>
        public enum ExportItem
        {
            Start = 1,    // 解析開始日時
            End,          // 解析終了日時
            DataNum,         // データ点数
            SamplingRate,     // サンプリングレート
            Unit,         // 表示単位
            SoftVer,      // ソフトウェアバージョン
            ChInfo = 7,    // CH情報
            ChData,       // CH情報内容
            DataInfo,     // 取込データ
            AcqData,      // 取込データ値
            NoData = 100    // データ無し
        };

        /// <summary>
        /// LoadDataFile sets this to the name part of its path; for example, "logs/run1.csv" gives
        /// "run1.csv".
        /// </summary>
        public string LoadedFileName { get; set; }

        /// <summary>
        /// Admits only the types a data file holds, CurrentData and what it is made of; a file that
        /// names any other type is refused before that type is made.
        /// </summary>
        private sealed class DataFileBinder : SerializationBinder
        {
            /// <summary>
            /// An open generic definition admits a closed type only if every type argument is also
            /// allowed, so List&lt;ChannelData&gt; passes and List&lt;string&gt; fails because
            /// string is not listed. SimpleMonitor is found by reflection because it is non-public.
            /// The default int comparer is listed by its runtime type, which is the concrete type a
            /// file names.
            /// </summary>
            private static readonly HashSet<Type> Allowed = new HashSet<Type>
            {
                typeof(object), typeof(int), typeof(DateTime), typeof(TimeSpan), EqualityComparer<int>.Default.GetType(),
                typeof(Nullable<>), typeof(List<>), typeof(Dictionary<,>), typeof(KeyValuePair<,>), typeof(ObservableCollection<>),
                typeof(ObservableCollection<>).GetNestedType("SimpleMonitor", BindingFlags.NonPublic),
                typeof(CurrentData), typeof(ResultData), typeof(SoftwareInformation), typeof(StatisticalData), typeof(ChannelTableData),
                typeof(ChannelData), typeof(ChannelData.DataSet), typeof(ChannelData.DataError), typeof(DevInfo),
            };

            /// <summary>
            /// The resolver maps an assembly name to the loaded assembly of an allowed type with
            /// the same simple name. With throwOnError false, an unknown type or assembly gives
            /// null, which IsAllowed refuses.
            /// </summary>
            public override Type BindToType(string assemblyName, string typeName)
            {
                // Assemblies are matched by name alone, as the formatter does by default, so files
                // saved by another build still load.
                Type type = Type.GetType(typeName + ", " + assemblyName,
                    name => Allowed.Select(t => t.Assembly).FirstOrDefault(a => a.GetName().Name == name.Name), null, false);
                // A refused name throws SerializationException carrying the type name, which stops
                // deserialization before that object is built; LoadFromBinaryFile catches it and
                // returns null.
                if (!IsAllowed(type))
                {
                    throw new SerializationException(typeName);
                }

                return type;
            }

            /// <summary>
            /// An array is judged by its element type, recursively, so ChannelData[] passes. A
            /// generic type needs its definition and each argument to pass; for example,
            /// Dictionary&lt;int, DevInfo&gt; checks Dictionary&lt;,&gt;, int and DevInfo.
            /// </summary>
            private static bool IsAllowed(Type type)
            {
                if (type != null && type.IsArray)
                {
                    return IsAllowed(type.GetElementType());
                }

                return type != null && (Allowed.Contains(type)
                    || (type.IsGenericType && Allowed.Contains(type.GetGenericTypeDefinition()) && type.GetGenericArguments().All(IsAllowed)));
            }
        }

        /// <summary>
        /// Returns the object read, or null when the content is unreadable or names a refused type,
        /// so the caller must check for null and cast. The stream is opened before the try, so a
        /// missing or locked file throws to the caller instead of returning null.
        /// </summary>
        public static object LoadFromBinaryFile(string path)
        {
            object obj = null;
            FileStream fs = new FileStream(path, FileMode.Open, FileAccess.Read);
            BinaryFormatter bf = new BinaryFormatter { Binder = new DataFileBinder() };
            try
            {
                if (fs != null)
                    obj = bf.Deserialize(fs);
            }
            catch
            {
                obj = null;
            }
            finally
            {
                // Runs on success and failure alike, so the file handle is released either way.
                fs.Close();
            }

            return obj;
        }

        /// <summary>
        /// シリアライズオブジェクトをファイル保存する
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="path"></param>
        public static bool SaveToBinaryFile(object obj, string path)
        {
            // A null object or an empty path returns false before any file is created; otherwise
            // FileMode.Create overwrites any existing file. No binder is set for writing. Any
            // exception, such as one for a type not marked serializable, is caught and returned as
            // false.
            if (string.IsNullOrEmpty(path) || obj == null)
            {
                return false;
            }

            try
            {
                FileStream fs = new FileStream(path, FileMode.Create, FileAccess.Write);
                BinaryFormatter bf = new BinaryFormatter();
                if (fs != null)
                {
                    using (fs)
                    {
                        bf.Serialize(fs, obj);
                    }
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// 計測データファイルをロードする。現在未実装。
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        public ResultData LoadDataFile(string path)
        {
            this.LoadedFileName = Path.GetFileName(path);

            return new ResultData();
        }

        /// <summary>
        /// 計測データファイル（CSV/XLSX）形式で保存する。
        /// 温度単位を指定して、絶対変換した値で保存する。
        /// </summary>
        /// <param name="path"></param>
        /// <param name="data"></param>
        /// <returns></returns>
        public bool SaveDataFile(string path, ResultData data)
        {
            IFileOperation wb = null;

            // 拡張子で、CSVまたはXLSXを振り分ける
            string[] pathParts = path.Split('.');
            string extType = string.Empty;
            // path must not be null. The text after the last dot picks the format and is compared
            // case-sensitively. "out.xlsx" goes to ExcelOperation and "out.csv" to CsvOperation,
            // while "out.CSV" or any other extension leaves wb null, so the method returns false.
            extType = pathParts[pathParts.Length - 1];

            List<string[]> exportData = null;
            // The unit label in the header follows the shared DisplaySettings at the moment of
            // saving.
            if (DisplaySettings.Instance.Unit == DisplaySettings.TempUnitMode.Celsius)
            {
                exportData = this.CreateExportList(data, Resources.CSVStringC);
            }
            else if (DisplaySettings.Instance.Unit == DisplaySettings.TempUnitMode.Fahrenheit)
            {
                exportData = this.CreateExportList(data, Resources.CSVStringF);
            }

            if (extType == "xlsx")
            {
                wb = new ExcelOperation();
            }
            else if (extType == "csv")
            {
                wb = new CsvOperation();
            }

            // Short-circuiting means nothing is written unless both a row list and a writer exist.
            // Any error code other than NoError gives false.
            if (exportData != null && wb != null && wb.SaveDataFile(path, exportData) == ErrorManager.Error.NoError)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// ファイル保存用リスト　CSV、Excel両方対応
        /// </summary>
        /// <param name="exportData"></param>
        /// <param name="unitType"></param>
        /// <returns></returns>
        private List<string[]> CreateExportList(ResultData exportData, string unitType)
        {
            // Rows come out in this order: six header rows, a null row, the channel heading, the
            // channel rows, another null row, the data heading, and one row per sample. Row widths
            // differ: 2 or 3 cells in the header, 6 for channels and 10 for data.
            List<string[]> listData = new List<string[]>();

            // ヘッダ部  １行目で列数を決めているので数を変更時は注意
            this.SetDataInLine(ExportItem.Start, exportData.OldestDateTime, ref listData, 0);
            this.SetDataInLine(ExportItem.End, exportData.LatestDateTime, ref listData, 0);
            this.SetDataInLine(ExportItem.DataNum, exportData.DataCount, ref listData, 0);
            this.SetDataInLine(ExportItem.SamplingRate, exportData.SamplingRate, ref listData, 0);
            this.SetDataInLine(ExportItem.Unit, unitType, ref listData, 0);
            // exportData.SoftInfo must be non-null, or this line throws NullReferenceException.
            this.SetDataInLine(ExportItem.SoftVer, exportData.SoftInfo.Version, ref listData, 0);            // ソフトウェアバージョン
            this.SetDataInLine(ExportItem.NoData, null, ref listData, 0);

            // CH情報関連
            this.SetDataInLine(ExportItem.ChInfo, null, ref listData, 0);
            this.SetDataInLine(ExportItem.ChData, exportData.DevInfoList, ref listData, 0);

            this.SetDataInLine(ExportItem.NoData, null, ref listData, 0);

            // 取込みデータ
            this.SetDataInLine(ExportItem.DataInfo, null, ref listData, 0);
            // Only this call passes a count: DataCount sets how many sample rows are written,
            // whatever the number of points in each channel.
            this.SetDataInLine(ExportItem.AcqData, exportData.AcqData, ref listData, exportData.DataCount);

            return listData;
        }

        /// <summary>
        /// List([][])に要素を格納するために呼び出す関数。
        /// </summary>
        /// <param name="item"></param>
        /// <param name="param"></param>
        /// <param name="list"></param>
        /// <param name="dataCount"></param>
        private void SetDataInLine(ExportItem item, object param, ref List<string[]> list, int dataCount)
        {
            // Each case appends one or more rows to list, which is only added to and never
            // replaced. Dates and ints are formatted with ToString in the current culture, and a
            // null param leaves the value cell null.
            string[] values = null;

            switch (item)
            {
                case ExportItem.Start:
                    values = new string[2];
                    values[0] = Resources.CSVStringStart;
                    values[1] = param != null ? ((DateTime)param).ToString() : null;
                    list.Add(values);
                    break;
                case ExportItem.End:
                    values = new string[2];
                    values[0] = Resources.CSVStringEnd;
                    values[1] = param != null ? ((DateTime)param).ToString() : null;
                    list.Add(values);
                    break;
                case ExportItem.DataNum:
                    values = new string[2];
                    values[0] = Resources.CSVStringDataNum;
                    // (int)param unboxes, so param must be a boxed int; a boxed long or double
                    // would throw InvalidCastException.
                    values[1] = param != null ? ((int)param).ToString() : null;
                    list.Add(values);
                    break;
                case ExportItem.SamplingRate:
                    values = new string[3];
                    values[0] = Resources.CSVStringSamplingRate;
                    values[1] = param != null ? ((int)param).ToString() : null;
                    values[2] = Resources.Second;
                    list.Add(values);
                    break;
                case ExportItem.Unit:
                    values = new string[2];
                    values[0] = Resources.CSVStringUnit;
                    values[1] = (string)param;
                    list.Add(values);
                    break;
                case ExportItem.SoftVer:
                    values = new string[2];
                    values[0] = Resources.CSVStringSoftVer;
                    values[1] = (string)param;
                    list.Add(values);
                    break;
                case ExportItem.ChInfo:
                    values = new string[6];
                    values[0] = Resources.CSVStringCH;
                    values[1] = Resources.CSVStringID;
                    values[2] = Resources.CSVStringName;
                    values[3] = Resources.CSVStringModel;
                    values[4] = Resources.CSVStringEmissivity;
                    values[5] = Resources.CSVStringAVG;
                    list.Add(values);
                    break;
                case ExportItem.ChData:
                    // n is the next channel number to pad and rises once per entry, and empty rows
                    // then fill up to CH8. For example, three entries leave n at 4 and add rows
                    // CH4 to CH8, whatever keys the entries had.
                    int n = 1;
                    if (param != null)
                    {
                        foreach (KeyValuePair<int, DevInfo> kvp in (Dictionary<int, DevInfo>)param)
                        {
                            values = new string[6];
                            values[0] = Resources.CSVStringCH + kvp.Key;
                            // A tab is put before the ID and the name; the TrimStart in
                            // ExcelOperation removes it again before typing the cell.
                            values[1] = "\t" + kvp.Value.Id;
                            values[2] = "\t" + kvp.Value.Name;
                            values[3] = kvp.Value.Model;
                            values[4] = kvp.Value.Emi.ToString();
                            values[5] = kvp.Value.Avg.ToString();
                            list.Add(values);
                            n++;
                        }

                        for (int i = n; i <= 8; i++)
                        {
                            values = new string[6];
                            values[0] = Resources.CSVStringCH + i;
                            values[1] = string.Empty;
                            values[2] = string.Empty;
                            values[3] = string.Empty;
                            values[4] = string.Empty;
                            values[5] = string.Empty;
                            list.Add(values);
                        }
                    }
                    else
                    {
                        // Without a device dictionary, one null row replaces the eight channel
                        // rows.
                        values = null;
                        list.Add(values);
                    }

                    break;
                case ExportItem.DataInfo:
                    values = new string[10];
                    values[0] = Resources.CSVStringNo;
                    values[1] = Resources.CSVStringDateTime;
                    values[2] = Resources.CSVStringCH1;
                    values[3] = Resources.CSVStringCH2;
                    values[4] = Resources.CSVStringCH3;
                    values[5] = Resources.CSVStringCH4;
                    values[6] = Resources.CSVStringCH5;
                    values[7] = Resources.CSVStringCH6;
                    values[8] = Resources.CSVStringCH7;
                    values[9] = Resources.CSVStringCH8;
                    list.Add(values);
                    break;
                case ExportItem.AcqData:
                    string tmpStr = string.Empty;
                    // Rows are numbered from 1 in five digits; for example, 7 gives "00007". For
                    // row i, every channel with at least i points writes its value at index Key +
                    // 1, so key 1 fills the CH1 column at index 2. Keys must be 1 to 8: 0 would
                    // overwrite the time, and 9 is past the end of the array. The time comes from
                    // the last such channel, and channels with fewer points leave their cell null.
                    for (int i = 1; i <= dataCount; i++)
                    {
                        values = new string[10];
                        values[0] = i.ToString("00000");
                        if (param != null)
                        {
                            foreach (KeyValuePair<int, ChannelData> kvp in (System.Collections.ObjectModel.ObservableCollection<KeyValuePair<int, ChannelData>>)param)
                            {
                                if (i <= kvp.Value.ChData.Count)
                                {
                                    values[1] = kvp.Value.ChData[i - 1].Time.ToString();
                                    tmpStr = TempConverterCalc.TempConvertRoundWithErrorMark(kvp.Value.ChData[i - 1], 1);
                                    // {0, 7} right-aligns the text in seven characters, so "23.4"
                                    // becomes "   23.4"; ExcelOperation trims that padding off
                                    // again.
                                    values[kvp.Key + 1] = string.Format("{0, 7}", tmpStr);
                                    tmpStr = string.Empty;
                                }
                            }
                        }

                        list.Add(values);
                    }

                    break;
                case ExportItem.NoData:
                    values = null;
                    list.Add(values);
                    break;
                default:
                    values = null;
                    list.Add(values);
                    break;
            }
        }
    }
}
