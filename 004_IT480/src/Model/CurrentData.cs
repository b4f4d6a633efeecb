/*
 * Holds the state of one measurement session: the acquired ResultData, eight per-channel display
 * rows, the file name, and the times of two cursors and their difference. StartResultData or
 * LoadResultData copy data in and fill the rows, UpDateResultData appends each new reading, and
 * AllDataStatistical fills whole-run statistics. UpdateCursorPosition takes the flags from the
 * Cursors passed in and the indices from Cursors.Instance. Channel keys are 1-based and map to row
 * index key minus one. Statistics go through the shared StatisticalCalculation.Instance: set its
 * data, call its calculation, then read the results.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using IT_480.Common;
using System.Collections.ObjectModel;

namespace IT_480.Model
{
    [Serializable]
    public class CurrentData
    {
        /// <summary>
        /// Number of channel slots. The constructor adds exactly this many to DataList, and the
        /// loops index 0 to MaxChaNum - 1 without checking the list's count.
        /// </summary>
        private const int MaxChaNum = 8;

        public String ProgramName { get; set; }

        public String VersionInfo { get; set; }

        /// <summary>
        /// StartResultData and LoadResultData replace this object rather than edit it, assigning a
        /// copy made by Utility.DeepCopy.
        /// </summary>
        public ResultData ResData { get; set; }
        public ObservableCollection<StatisticalData> DataList { get; set; }
        public String FileName { get; set; }

        /// <summary>
        /// Null after CursorADataOFF switches cursor A off; DataInitialize sets DateTime.MinValue
        /// instead.
        /// </summary>
        public DateTime? CursorATime
        {
            get;
            set;
        }

        public DateTime? CursorBTime
        {
            get;
            set;
        }

        /// <summary>
        /// Set to B minus A when both cursors update, and to zero by CursorDiffOFF. The lifted
        /// subtraction gives null when either time is null.
        /// </summary>
        public TimeSpan? CursorDiffTime
        {
            get;
            set;
        }

        /// <summary>
        /// Every slot starts with Data null. Code that writes through DataList[i].Data needs
        /// StartResultData or LoadResultData to have filled that slot first.
        /// </summary>
        public CurrentData()
        {
            ResData = new ResultData();

            DataList = new ObservableCollection<StatisticalData>();
            for (int i = 0; i < MaxChaNum; i++)
            {
                DataList.Add(new StatisticalData());
            }

            this.ProgramName = OemSettingFile.SoftwareName;
            this.VersionInfo = Common.Utility.GetSoftwareVersion();
        }

        /// <summary>
        /// Clears the data and the file name. Cursor times become DateTime.MinValue here, not null.
        /// </summary>
        public void DataInitialize()
        {
            ClearResultData();

            FileName = string.Empty;

            CursorATime = DateTime.MinValue;
            CursorBTime = DateTime.MinValue;
            CursorDiffTime = TimeSpan.Zero;
            
            ResData.OldestDateTime = DateTime.MinValue;
            ResData.LatestDateTime = DateTime.MinValue;
        }

        /// <summary>
        /// Keeps all eight slots but sets each one's Data to null, so DataList.Count stays
        /// MaxChaNum.
        /// </summary>
        public void ClearResultData()
        {
            ResData.RemoveAllData();
            for (int i = 0; i < MaxChaNum; i++)
            {
                DataList[i].Data = null;
            }
        }

        /// <summary>
        /// Only device keys 1 to 8 get a slot; for example, keys 1 and 3 fill slots 0 and 2. Slots
        /// with no device keep whatever Data they held. Each new row starts with both error flags
        /// false and every cursor field at NaN.
        /// </summary>
        public void StartResultData(ResultData data)
        {
            ResData = Common.Utility.DeepCopy<ResultData>(data);

            foreach (KeyValuePair<int, DevInfo> entry in ResData.DevInfoList)
            {
                int chNum = entry.Key - 1;
                if (chNum >= 0 && chNum < MaxChaNum)
                {
                    DataList[chNum].Data = new ChannelTableData();
                    DataList[chNum].Data.Name = entry.Value.Name;
                    DataList[chNum].Data.Model = entry.Value.Model;
                    DataList[chNum].Data.ID = entry.Value.Id;
                    DataList[chNum].Data.AveNum = entry.Value.Avg;
                    DataList[chNum].Data.Emi = entry.Value.Emi;
                    DataList[chNum].Data.LatestDataErrHas = false;
                    DataList[chNum].Data.ErrDataHas = false;

                    DataList[chNum].Data.ClearCursorData();
                }
            }        
        }

        /// <summary>
        /// Copies only the slots that are non-null in loadData and leaves the others unchanged. It
        /// clears the cursor fields of each copied row. loadData.DataList needs at least eight
        /// entries.
        /// </summary>
        public void LoadResultData(CurrentData loadData)
        {
            ResData = Common.Utility.DeepCopy<ResultData>(loadData.ResData);

            for(int i = 0; i < MaxChaNum; i++)
            {
                if(loadData.DataList[i].Data != null)
                {
                    DataList[i].Data = Common.Utility.DeepCopy<ChannelTableData>(loadData.DataList[i].Data);
                    DataList[i].Data.ClearCursorData();
                }
            }

            this.SetFileName(loadData.FileName);
        }

        public void SetFileName(string name)
        {
            this.FileName = name;
        }

        public void AllDataStatistical()
        {
            foreach (KeyValuePair<int, ChannelData> entry in ResData.AcqData)
            {
                int chNum = entry.Key - 1;

                // This mapping differs from the other methods: key 1 gives slot 0, keys 2 to 9
                // give 1 to 8, and other keys fall to slot 0. Key 9 gives index 8, past the last
                // slot, so the indexer throws ArgumentOutOfRangeException and the catch below
                // skips that channel.
                if ( chNum > MaxChaNum || chNum <= 0)
                {
                    chNum = 0;
                }

                // NoData samples are left out of the calculation, yet ErrDataHas turns true if any
                // sample, NoData ones included, is not NoError. Data must be set before Calcurate
                // and the results read after it. An ArgumentException or
                // ArgumentOutOfRangeException skips the rest of this channel only.
                try
                {
                    StatisticalCalculation.Instance.Data = 
                        (from DataSet in entry.Value.ChData where(DataSet.Error != ChannelData.DataError.NoData) select DataSet.Data).ToList();

                    if(entry.Value.ChData.All(DataSet => DataSet.Error == ChannelData.DataError.NoError))
                    {
                        DataList[chNum].Data.ErrDataHas = false;
                    }
                    else
                    {
                        DataList[chNum].Data.ErrDataHas = true;
                    }

                    StatisticalCalculation.Instance.Calcurate();

                    DataList[chNum].Data.Ave = StatisticalCalculation.Instance.Average;
                    DataList[chNum].Data.Max = StatisticalCalculation.Instance.Maximum;
                    DataList[chNum].Data.Min = StatisticalCalculation.Instance.Minimum;
                    DataList[chNum].Data.Peak = StatisticalCalculation.Instance.PeakToPeak;
                }
                catch (ArgumentOutOfRangeException)
                {
                }
                catch (ArgumentException)
                {
                }
            }
        }

        /// <summary>
        /// Appends latestData, then copies each in-range channel's latest value. Only RangeOver
        /// sets LatestDataErrHas, so NoData counts as no error here.
        /// </summary>
        public void UpDateResultData(DateTime time, TempData latestData, ResultData data)
        {
            // Overwritten at the end of the method, so after the call LatestDateTime equals
            // data.LatestDateTime, not time.
            ResData.LatestDateTime = time;
            ResData.AddData(latestData);

            foreach (KeyValuePair<int, ChannelData> entry in ResData.AcqData)
            {
                int chNum = entry.Key - 1;
                if (chNum >= 0 && chNum < MaxChaNum)
                {
                    DataList[chNum].Data.LatestData = entry.Value.LatestData.Data;
                    if(entry.Value.LatestData.Error == ChannelData.DataError.RangeOver)
                    {
                        DataList[chNum].Data.LatestDataErrHas = true;
                    }
                    else
                    {
                        DataList[chNum].Data.LatestDataErrHas = false;
                    }
                }
            }
            
            ResData.OldestDateTime = data.OldestDateTime;
            ResData.LatestDateTime = data.LatestDateTime;

        }

        /// <summary>
        /// Range statistics are computed only when both cursors updated. Otherwise the range is
        /// cleared, together with the values of whichever cursor failed, so that cursor shows NaN
        /// instead of old values.
        /// </summary>
        public void UpdateCursorPosition(Cursors cur)
        {
            var cursorAUpdated = UpdateCursorA(cur);
            var cursorBUpdated = UpdateCursorB(cur);
            if (cursorAUpdated && cursorBUpdated)
            {
                UpdateCursorDiff(cur);
            }
            else
            {
                CursorDiffOFF(cur);
                if (!cursorAUpdated) CursorADataOFF(cur);
                if (!cursorBUpdated) CursorBDataOFF(cur);
            }
        }

        /// <summary>
        /// カーソルAの位置を更新
        /// </summary>
        public bool UpdateCursorA(Cursors cur)
        {
            var result = false;

            if (!cur.ExsistCursorA)
            {
                return result;
            }
            
            int channelCount = ResData.AcqData.Count;

            // The outer catch takes any other exception, such as a slot whose Data is null, and
            // also returns false.
            try
            {
                if (channelCount >= 1)
                {
                    try
                    {
                        foreach (KeyValuePair<int, ChannelData> entry in ResData.AcqData)
                        {
                            int chNum = entry.Key - 1;
                            if (chNum >= 0 && chNum < MaxChaNum)
                            {
                                // The count check uses ChDataList, while time and error come from
                                // ChData. If ChData is the shorter one, ElementAt throws
                                // ArgumentOutOfRangeException and the whole update returns false.
                                if (entry.Value.ChDataList.Count() > Cursors.Instance.CursorA)
                                {
                                    CursorATime = entry.Value.ChData.ElementAt(Cursors.Instance.CursorA).Time;
                                    DataList[chNum].Data.CursorA = entry.Value.ChDataList[Cursors.Instance.CursorA];
                                    if (entry.Value.ChData[Cursors.Instance.CursorA].Error == ChannelData.DataError.RangeOver)
                                    {
                                        DataList[chNum].Data.CursorAErrHas = true;
                                    }
                                    else
                                    {
                                        DataList[chNum].Data.CursorAErrHas = false;
                                    }
                                }
                                else
                                {
                                    DataList[chNum].Data.CursorA = Double.NaN;
                                    DataList[chNum].Data.CursorAErrHas = false;
                                }
                            }
                        }
                        result = true;
                    }
                    catch (ArgumentOutOfRangeException)
                    {
                        result = false;
                    }
                    catch(ArgumentException)
                    {
                        result = false;
                    }
                }
            }
            catch
            {
                result = false;
            }
                        
            return result;
        }

        /// <summary>
        /// カーソルBの位置を更新
        /// </summary>
        public bool UpdateCursorB(Cursors cur)
        {
            var result = false;

            if (!cur.ExsistCursorB)
            {
                return result;
            }

            int channelCount = ResData.AcqData.Count;

            try
            {
                if (channelCount >= 1)
                {
                    try
                    {
                        foreach (KeyValuePair<int, ChannelData> entry in ResData.AcqData)
                        {
                            int chNum = entry.Key - 1;
                            if (chNum >= 0 && chNum < MaxChaNum)
                            {
                                if (entry.Value.ChDataList.Count() > Cursors.Instance.CursorB)
                                {
                                    CursorBTime = entry.Value.ChData.ElementAt(Cursors.Instance.CursorB).Time;
                                    DataList[chNum].Data.CursorB = entry.Value.ChDataList[Cursors.Instance.CursorB];
                                    if (entry.Value.ChData[Cursors.Instance.CursorB].Error == ChannelData.DataError.RangeOver)
                                    {
                                        DataList[chNum].Data.CursorBErrHas = true;
                                    }
                                    else
                                    {
                                        DataList[chNum].Data.CursorBErrHas = false;
                                    }
                                }
                                else
                                {
                                    DataList[chNum].Data.CursorB = Double.NaN;
                                    DataList[chNum].Data.CursorBErrHas = false;
                                }
                            }
                        }
                        result = true;
                    }
                    catch (ArgumentOutOfRangeException)
                    {
                        result = false;
                    }
                    catch (ArgumentException)
                    {
                        result = false;
                    }
                    
                }
            }
            catch
            {
                result = false;
            }


            return result;
        }

        /// <summary>
        /// カーソルAとBの統計範囲を更新
        /// </summary>
        public bool UpdateCursorDiff(Cursors cur)
        {
            var result = false;

            if (!cur.ExsistCursorA || !cur.ExsistCursorB)
            {
                return result;
            }

            int channelCount = ResData.AcqData.Count;

            try
            {
                if (channelCount >= 1)
                {
                    // The diff time is computed only when SelectChannleData(channelCount) finds something;
                    // otherwise the previous value stays.
                    if (ResData.SelectChannleData(channelCount) != null)
                    {
                        CursorDiffTime = CursorBTime - CursorATime;
                    }

                    int dataCount = Cursors.Instance.DataCount;
                    int cursorLeft = Cursors.Instance.CursorLeft;
                    
                    foreach (KeyValuePair<int, ChannelData> entry2 in ResData.AcqData)
                    {
                        int chNum = entry2.Key - 1;
                        if (chNum >= 0 && chNum < MaxChaNum)
                        {
                            try
                            {
                                // Set to NaN first, so a channel whose range can't be taken shows
                                // NaN instead of older values.
                                DataList[chNum].Data.CursorAve = Double.NaN;
                                DataList[chNum].Data.CursorMax = Double.NaN;
                                DataList[chNum].Data.CursorMin = Double.NaN;
                                DataList[chNum].Data.CursorPeak = Double.NaN;

                                // GetRange throws ArgumentException when the range runs past the
                                // list, e.g. 12 samples for the range 10 to 14. It throws
                                // ArgumentOutOfRangeException for a negative start or count.
                                // Either exception is caught for that channel alone.
                                StatisticalCalculation.Instance.CursorData =
                                    (from DataSet in entry2.Value.ChData.GetRange(cursorLeft, dataCount) where(DataSet.Error != ChannelData.DataError.NoData) select DataSet.Data).ToList();

                                // As in AllDataStatistical, NoData samples are left out of the
                                // numbers but still set CursorErrDataHas.
                                if(entry2.Value.ChData.GetRange(cursorLeft, dataCount).All(DataSet => DataSet.Error == ChannelData.DataError.NoError))
                                {
                                    DataList[chNum].Data.CursorErrDataHas = false;
                                }
                                else
                                {
                                    DataList[chNum].Data.CursorErrDataHas = true;
                                }
                                StatisticalCalculation.Instance.CursorCalcurate();

                                DataList[chNum].Data.CursorAve = StatisticalCalculation.Instance.CursorAverage;
                                DataList[chNum].Data.CursorMax = StatisticalCalculation.Instance.CursorMaximum;
                                DataList[chNum].Data.CursorMin = StatisticalCalculation.Instance.CursorMinimum;
                                DataList[chNum].Data.CursorPeak = StatisticalCalculation.Instance.CursorPeakToPeak;
                                result = true;
                            }
                            catch (ArgumentOutOfRangeException)
                            {
                                result = false;
                            }
                            catch (ArgumentException)
                            {
                                result = false;
                            }
                        }
                    }                    
                }
            }
            catch
            {
                result = false;
            }
            
            return result;
        }

        /// <summary>
        /// Switches cursor A off: the time becomes null, and each in-range channel's value becomes
        /// NaN and its flag false. Returns false only if an exception escapes the loop.
        /// </summary>
        public bool CursorADataOFF(Cursors cur)
        {
            bool result = false;
            CursorATime = null;
            try
            {
                foreach (KeyValuePair<int, ChannelData> entry in ResData.AcqData)
                {
                    int chNum = entry.Key - 1;
                    if (chNum >= 0 && chNum < MaxChaNum)
                    {
                        DataList[chNum].Data.CursorA = Double.NaN;
                        DataList[chNum].Data.CursorAErrHas = false;
                    }
                }
                result = true;
            }
            catch (ArgumentOutOfRangeException)
            {
                result = false;
            }
            catch (ArgumentException)
            {
                result = false;
            }
            catch
            {
                result = false;
            }

            return result;
        }

        /// <summary>
        /// Same as CursorADataOFF, for cursor B.
        /// </summary>
        public bool CursorBDataOFF(Cursors cur)
        {
            bool result = false;
            CursorBTime = null;
            try
            {
                foreach (KeyValuePair<int, ChannelData> entry in ResData.AcqData)
                {
                    int chNum = entry.Key - 1;
                    if (chNum >= 0 && chNum < MaxChaNum)
                    {
                        DataList[chNum].Data.CursorB = Double.NaN;
                        DataList[chNum].Data.CursorBErrHas = false;
                    }
                }
                result = true;
            }
            catch (ArgumentOutOfRangeException)
            {
                result = false;
            }
            catch (ArgumentException)
            {
                result = false;
            }
            catch
            {
                result = false;
            }

            return result;
        }

        /// <summary>
        /// カーソルAとBの統計範囲をクリア
        /// </summary>
        public bool CursorDiffOFF(Cursors cur)
        {
            var result = false;

            this.CursorDiffTime = new TimeSpan();
            
            foreach (KeyValuePair<int, ChannelData> entry2 in ResData.AcqData)
            {
                int chNum = entry2.Key - 1;
                if (chNum >= 0 && chNum < MaxChaNum)
                {
                    try
                    {
                        DataList[chNum].Data.CursorAve = Double.NaN;
                        DataList[chNum].Data.CursorMax = Double.NaN;
                        DataList[chNum].Data.CursorMin = Double.NaN;
                        DataList[chNum].Data.CursorPeak = Double.NaN;
                        DataList[chNum].Data.CursorErrDataHas = false;

                        result = true;
                    }
                    catch (ArgumentOutOfRangeException)
                    {
                        result = false;
                    }
                    catch (ArgumentException)
                    {
                        result = false;
                    }
                    catch
                    {
                        result = false;
                    }
                }
            }

            return result;
        }

    }
}
