/*
 * Writes a list of string rows to an .xlsx file with ClosedXML, as the Excel side of
 * IFileOperation; LoadDataFile only throws NotSupportedException. Every list entry becomes a row
 * of one worksheet named OemSettingFile.SoftwareName, and each array element becomes a cell. Null
 * rows or cells stay empty. Cell text is typed by trying int, double and DateTime in turn, and is
 * kept as text otherwise. Failures while opening, saving or closing the file come back as
 * FileSaveError rather than as exceptions.
 */
using System;
using System.Collections.Generic;
using System.IO;

using IT_480;

using ClosedXML;
using ClosedXML.Excel;



namespace IT_480.Model
{
    /// <summary>
    /// Excel操作を行うための機能
    /// </summary>
    public class ExcelOperation : IFileOperation
    {
        public ErrorManager.Error LoadDataFile()
        {
            throw new NotSupportedException();
        }

        public ErrorManager.Error SaveDataFile(string path, List<string[]> exportData)
        {
            ErrorManager.Error err = ErrorManager.Error.NoError;
            IXLWorksheet ws = null;
            FileStream st = null;
            using (var wb = new XLWorkbook(XLEventTracking.Disabled))
            {
                ws = wb.AddWorksheet(OemSettingFile.SoftwareName);

                // ClosedXML rows and columns start at 1, so y and x run from 1 and index the list
                // with y - 1 and x - 1. A null entry is skipped, which leaves its row or cell
                // blank without shifting the rest.
                for (int y = 1; y <= exportData.Count; y++)
                {
                    if (exportData[y - 1] != null)
                    {
                        for (int x = 1; x <= exportData[y - 1].Length; x++)
                        {
                            if (exportData[y - 1][x - 1] != null)
                            {
                                // ExcelがCSV等と違いスペースをトリミングしない。 左詰セルも右詰されてしまい読みづらい。
                                var s = exportData[y - 1][x - 1].TrimStart();

                                // TrimStart also strips a leading tab, so a tab-prefixed value
                                // from FileManager is parsed like any other.
                                int i;
                                double d;
                                DateTime dt = new DateTime();
                                var row = ws.Row(y);
                                {
                                    // The first parse that succeeds decides the type: "42" becomes
                                    // an int, "3.5" a double, a date text a DateTime, and anything
                                    // else a string. All parsing uses the current culture.
                                    if (Int32.TryParse(s, out i))
                                    {
                                        row.Cell(x).SetValue(i);
                                    }
                                    else if (Double.TryParse(s, out d))
                                    {
                                        row.Cell(x).SetValue(d);
                                    }
                                    else if (DateTime.TryParse(s, out dt))
                                    {
                                        row.Cell(x).SetValue(dt);
                                        row.Cell(x).Style.DateFormat.Format = "yyyy/MM/dd HH:mm:ss";     // 例2014/09/12 12:00:00
                                    }
                                    else
                                    {
                                        row.Cell(x).SetValue(s);
                                    }
                                }
                            }
                        }
                    }
                }

                // FileMode.Create overwrites any existing file at path.
                try
                {
                    st = new FileStream(path, FileMode.Create);
                    wb.SaveAs(st);
                }
                catch
                {
                    err = ErrorManager.Error.FileSaveError;
                }
                finally
                {
                    // wbを明示的に破棄
                    wb.Dispose();

                    try
                    {
                        // If the FileStream constructor threw, st is still null and Close throws;
                        // this catch turns that into FileSaveError as well.
                        st.Close();
                        st.Dispose();
                    }
                    catch
                    {
                        err = ErrorManager.Error.FileSaveError;
                    }
                }
            }

            return err;
        }
    }
}
