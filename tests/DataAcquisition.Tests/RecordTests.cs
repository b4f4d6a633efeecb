/*
 * Exercises recorded data end to end: Record feeds two channels of samples, one second apart, into
 * Manager.DataManager. Each test then reads what that shared Current data yields: statistics,
 * cursor values, CSV and XLSX exports, auto-save names or binary data files. DataManager, Cursors
 * and AutosaveSettings are process-wide, so the tests join the "Program state" collection, which
 * makes xUnit run them one at a time. Each test resets in finally the shared settings it changed.
 * A test must call Record before it reads DataManager.Current, because StartAcquisition and
 * AddResultData are what fill it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using ClosedXML.Excel;
using IT_480.Model;
using Xunit;
using DataSet = IT_480.Model.ChannelData.DataSet;
using DataError = IT_480.Model.ChannelData.DataError;

namespace DataAcquisition.Tests
{
    /// <summary>Recorded data: statistics, cursors, exports and data files.</summary>
    [Collection("Program state")]
    public class RecordTests
    {
        /// <summary>
        /// Fixed start, so exported date strings and cursor times can be compared exactly; sample i
        /// is stamped Start plus i seconds.
        /// </summary>
        private static readonly DateTime Start = new DateTime(2024, 1, 2, 10, 0, 0);

        /// <summary>Records two channels through the DataManager as the acquisition does.</summary>
        internal static ResultData Record(double[] ch1, DataSet[] ch2)
        {
            var result = new ResultData { OldestDateTime = Start, SamplingRate = 1 };
            result.DevInfoList.Add(1, new DevInfo { Id = "A1", Name = "one", Model = "IT-480", Emi = 0.95, Avg = 1 });
            result.DevInfoList.Add(2, new DevInfo { Id = "A2", Name = "two", Model = "IT-480", Emi = 0.9, Avg = 2 });
            // Called once before the loop, as the acquisition does, and the samples are then added
            // in time order.
            Manager.DataManager.StartAcquisition(result);
            for (int i = 0; i < ch1.Length; i++)
            {
                DateTime time = Start.AddSeconds(i);
                var sample = new TempData { Date = time };
                sample.Value.Add(1, new DataSet(time, ch1[i], DataError.NoError));
                sample.Value.Add(2, new DataSet(time, ch2[i].Data, ch2[i].Error));
                // LatestDateTime is moved to each sample's time before the add, so after the loop
                // it equals the last sample's time (Start + 1 s for two samples, as the binary
                // file test checks).
                result.LatestDateTime = time;
                Manager.DataManager.AddResultData(time, sample, result);
            }

            return result;
        }

        /// <summary>
        /// The time given here is discarded by Record, which rebuilds each DataSet with its own
        /// timestamp.
        /// </summary>
        private static DataSet Sample(double value, DataError error = DataError.NoError) => new DataSet(DateTime.MinValue, value, error);

        [Fact]
        public void StatisticsAndCursorStatisticsComeFromTheRecordedSamples()
        {
            // Channel 2 average leaves out the NoData sample and keeps the RangeOver one: (30 + 34
            // + 1200 + 31) / 4 = 323.75, with max 1200, min 30 and peak 1200 - 30 = 1170.
            Record(new[] { 20.0, 21.0, 23.0, 22.0, 24.04 }, new[] { Sample(30), Sample(double.NaN, DataError.NoData), Sample(34), Sample(1200, DataError.RangeOver), Sample(31) });
            var current = Manager.DataManager.Current;
            var one = current.DataList[0].Data;
            var two = current.DataList[1].Data;
            // Channel 1 averages 110.04 / 5 = 22.008, asserted as 22.0, and its max is asserted as
            // 24.0 while LatestData keeps 24.04, so the statistics appear at one decimal; peak is
            // 24.0 - 20.0.
            Assert.Equal((22.0, 24.0, 20.0, 4.0, 24.04, false), (one.Ave, one.Max, one.Min, one.Peak, one.LatestData, one.ErrDataHas));
            Assert.Equal((323.75, 1200.0, 30.0, 1170.0, true), (two.Ave, two.Max, two.Min, two.Peak, two.ErrDataHas));
            // Only two channels were registered, so the third entry has no data.
            Assert.Null(current.DataList[2].Data);

            // Cursors.Instance is shared by every test, hence the reset in finally.
            var cursors = Cursors.Instance;
            try
            {
                cursors.ExsistCursorA = true;
                cursors.ExsistCursorB = true;
                // Cursor values are read straight after setting them, with no UpdateCursor call.
                // Cursors are sample indices and B may lie before A: the range 1..3 of channel 1
                // is 21, 23, 22, giving average 22, max 23, min 21 and peak 2.
                cursors.CursorA = 3;
                cursors.CursorB = 1;
                Assert.Equal((22.0, 21.0, 22.0, 23.0, 21.0, 2.0), (one.CursorA, one.CursorB, one.CursorAve, one.CursorMax, one.CursorMin, one.CursorPeak));
                // Channel 2's sample 3 is RangeOver and the range 1..3 also holds the NoData
                // sample, so both error flags are set.
                Assert.Equal((true, true), (two.CursorAErrHas, two.CursorErrDataHas));
                Assert.Equal(Start.AddSeconds(3), current.CursorATime);
                // Diff time runs from A to B: index 1 minus index 3, at one second each, is -2 s.
                Assert.Equal(TimeSpan.FromSeconds(-2), current.CursorDiffTime);

                // With B gone, UpdateCursor turns its value and the range statistics into NaN and
                // its time into null.
                cursors.ExsistCursorB = false;
                Manager.DataManager.UpdateCursor();
                Assert.True(double.IsNaN(one.CursorAve) && double.IsNaN(one.CursorB));
                Assert.Null(current.CursorBTime);
            }
            finally
            {
                cursors.ExsistCursorA = false;
                cursors.ExsistCursorB = false;
            }
        }

        [Fact]
        public void ExportWritesTheHeaderBlockAndDataTableToCsvAndXlsx()
        {
            // Two rows, the second for channel 2 being RangeOver, to check how an out-of-range
            // value is marked.
            var result = Record(new[] { 25.3, 25.4 }, new[] { Sample(30), Sample(1200, DataError.RangeOver) });
            // A fresh folder under the temp path, deleted with its contents in finally.
            string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            try
            {
                string csv = Path.Combine(folder, "data.csv");
                Assert.True(new FileManager().SaveDataFile(csv, Manager.DataManager.Current.ResData));
                // The CSV is written in Shift JIS, so it is read back with that encoding.
                string[] lines = File.ReadAllLines(csv, Encoding.GetEncoding("shift_jis"));
                Assert.Equal("\"Start\",\"" + Start + "\"", lines[0]);
                Assert.Equal("\"Data count\",\"2\"", lines[2]);
                Assert.Equal("\"Sampling rate\",\"1\",\"s\"", lines[3]);
                Assert.Equal("\"Unit\",\"°C\"", lines[4]);
                Assert.Equal("", lines[6]);
                Assert.Equal("\"CH\",\"ID\",\"Name\",\"Model\",\"Emissivity\",\"AVG\"", lines[7]);
                // ID and Name cells carry a leading tab in the CSV, while the XLSX cell holds
                // plain "A2".
                Assert.Equal("\"CH2\",\"\tA2\",\"\ttwo\",\"IT-480\",\"0.9\",\"2\"", lines[9]);
                Assert.Equal("\"CH8\",\"\",\"\",\"\",\"\",\"\"", lines[15]);
                Assert.Equal("\"No.\",\"Date time\",\"CH1\",\"CH2\",\"CH3\",\"CH4\",\"CH5\",\"CH6\",\"CH7\",\"CH8\"", lines[17]);
                // Each row has a five-digit number, its time, and values right-aligned to seven
                // characters; a RangeOver value gets a leading * in place of padding. Channels 3
                // to 8 stay empty.
                Assert.Equal("\"00002\",\"" + Start.AddSeconds(1) + "\",\"   25.4\",\"*1200.0\",\"\",\"\",\"\",\"\",\"\",\"\"", lines[19]);
                Assert.Equal(20, lines.Length);
                // Checks the raw file bytes for this adjacent pair, which the decoded lines cannot
                // show.
                Assert.Contains(new byte[] { 0x81, 0x8B }, SplitPairs(File.ReadAllBytes(csv)));

                string xlsx = Path.Combine(folder, "data.xlsx");
                Assert.True(new FileManager().SaveDataFile(xlsx, Manager.DataManager.Current.ResData));
                using (var book = new XLWorkbook(xlsx))
                {
                    var sheet = book.Worksheet(1);
                    Assert.Equal("DataAcquisition", sheet.Name);
                    Assert.Equal("Start", sheet.Cell(1, 1).GetString());
                    Assert.Equal(Start, sheet.Cell(1, 2).GetDateTime());
                    Assert.Equal("A2", sheet.Cell(10, 2).GetString());
                    Assert.Equal(2, sheet.Cell(20, 1).GetValue<int>());
                    Assert.Equal(25.4, sheet.Cell(20, 3).GetDouble());
                    Assert.Equal("*1200.0", sheet.Cell(20, 4).GetString());
                }

                // SaveDataFile reports a folder that does not exist by returning false, not by
                // throwing.
                Assert.False(new FileManager().SaveDataFile(Path.Combine(folder, "missing", "data.csv"), result));
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }

        /// <summary>
        /// Every adjacent byte pair, overlapping, so a pair is found at any offset, odd or even.
        /// </summary>
        private static IEnumerable<byte[]> SplitPairs(byte[] bytes) => bytes.Zip(bytes.Skip(1), (a, b) => new[] { a, b });

        [Fact]
        public void AutoSaveNamesFollowTheModeAndTheSerialNumberWrapsAfter9999()
        {
            // AutosaveSettings.Instance is shared; only NameSettings is restored afterwards.
            var settings = AutosaveSettings.Instance;
            var mode = settings.NameSettings;
            try
            {
                settings.UserDefineFolder = "/data";
                settings.UserDefinedName = "run";
                settings.NameSettings = AutosaveSettings.SaveNameMode.Name_DateTime;
                // In the date-time modes the argument is joined to the user name on the side the
                // mode names and .itb is added, inside UserDefineFolder; the folder need not
                // exist.
                Assert.Equal(Path.Combine("/data", "run_20240102.itb"), settings.CreateFileName("_20240102"));
                settings.NameSettings = AutosaveSettings.SaveNameMode.DateTime_Name;
                Assert.Equal(Path.Combine("/data", "20240102_run.itb"), settings.CreateFileName("20240102_"));

                // Number mode ignores the argument and uses the serial padded to four digits: 7
                // gives run0007.
                settings.NameSettings = AutosaveSettings.SaveNameMode.Name_Number;
                settings.NextSerialNumber = 7;
                Assert.Equal(Path.Combine("/data", "run0007.itb"), settings.CreateFileName("_20240102"));
                settings.IncrementFileNumber();
                Assert.Equal(8, settings.NextSerialNumber);
                // 9999 is the last serial; one more wraps to 0.
                settings.NextSerialNumber = 9999;
                settings.IncrementFileNumber();
                Assert.Equal(0, settings.NextSerialNumber);

                // Outside number mode, IncrementFileNumber leaves the serial as it is.
                settings.NameSettings = AutosaveSettings.SaveNameMode.Name_DateTime;
                settings.IncrementFileNumber();
                Assert.Equal(0, settings.NextSerialNumber);
            }
            finally
            {
                settings.NameSettings = mode;
            }
        }

        [Fact]
        public void ASavedDataFileOpensAgainAndAFileOfAnyOtherKindOpensAsNothing()
        {
            // The same two samples as the export test, saved and then read back.
            Record(new[] { 25.3, 25.4 }, new[] { Sample(30), Sample(1200, DataError.RangeOver) });
            // .itb is the extension the auto-save names use.
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".itb");
            try
            {
                Assert.True(FileManager.SaveToBinaryFile(Manager.DataManager.Current, path));
                var data = Assert.IsType<CurrentData>(FileManager.LoadFromBinaryFile(path));
                // The per-sample error code and the latest time survive the round trip, and the
                // statistics are present on load: channel 1 averages (25.3 + 25.4) / 2 = 25.35.
                Assert.Equal((DataError.RangeOver, Start.AddSeconds(1)), (data.ResData.SelectChannleData(2).ChData[1].Error, data.ResData.LatestDateTime));
                Assert.Equal(("A2", 25.35), (data.ResData.DevInfoList[2].Id, data.DataList[0].Data.Ave));

                // Text that is not a data file makes LoadFromBinaryFile return null rather than
                // throw.
                File.WriteAllText(path, "not a data file");
                Assert.Null(FileManager.LoadFromBinaryFile(path));

                // A file holding any type but those of a data file is refused before that type is made.
                Assert.True(FileManager.SaveToBinaryFile(new Version(1, 2), path));
                Assert.Null(FileManager.LoadFromBinaryFile(path));
            }
            finally
            {
                File.Delete(path);
            }
        }
    }
}
