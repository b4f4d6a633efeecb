/*
 * Per-channel rows for the measurement table. StatisticalData wraps one ChannelTableData, which
 * stays null while its channel slot is unused. ChannelTableData holds the device identity, the
 * latest reading, whole-run statistics, cursor values with range statistics, and error flags, all
 * filled by CurrentData.
 */
using System;

using IT_480.Common;

namespace IT_480.Model
{
    [Serializable]
    public class StatisticalData
    {
        /// <summary>
        /// Null until a start or load fills the slot; CurrentData.ClearResultData sets it back to
        /// null.
        /// </summary>
        private ChannelTableData data;

        public ChannelTableData Data
        {
            get
            {
                return data;
            }
            set
            {
                data = value;
            }
        }
    }

    [Serializable]
    public class ChannelTableData
    {
        public ChannelTableData()
        {

        }

        public double LatestData
        {
            get;
            set;
        }

        public string Name
        {
            get;
            set;
        }

        public string Model
        {
            get;
            set;
        }

        public string ID
        {
            get;
            set;
        }

        public double Emi
        {
            get;
            set;
        }

        public int AveNum
        {
            get;
            set;
        }

        public double Ave
        {
            get;
            set;
        }

        public double Max
        {
            get;
            set;
        }

        public double Min
        {
            get;
            set;
        }

        public double Peak
        {
            get;
            set;
        }


        /// <summary>
        /// True when any sample of the run is not NoError, NoData included.
        /// </summary>
        public bool ErrDataHas
        {
            get;
            set;
        }






        /// <summary>
        /// NaN means there's no value at cursor A: either the cursor is off or the channel has too
        /// few samples.
        /// </summary>
        public double CursorA
        {
            get;
            set;
        }

        public double CursorB
        {
            get;
            set;
        }

        public double CursorAve
        {
            get;
            set;
        }

        public double CursorMax
        {
            get;
            set;
        }

        public double CursorMin
        {
            get;
            set;
        }

        public double CursorPeak
        {
            get;
            set;
        }

        public bool CursorErrDataHas
        {
            get;
            set;
        }




        /// <summary>
        /// CurrentData sets it only when the latest sample is RangeOver.
        /// </summary>
        public bool LatestDataErrHas
        {
            get;
            set;
        }

        public bool CursorAErrHas
        {
            get;
            set;
        }

        public bool CursorBErrHas
        {
            get;
            set;
        }




        /// <summary>
        /// Resets all cursor values to NaN and all cursor flags to false. Identity, the latest
        /// reading and whole-run statistics are left untouched.
        /// </summary>
        public void ClearCursorData()
        {
            this.CursorA = Double.NaN;
            this.CursorB = Double.NaN;
            this.CursorAve = Double.NaN;
            this.CursorMax = Double.NaN;
            this.CursorMin = Double.NaN;
            this.CursorPeak = Double.NaN;
            this.CursorErrDataHas = false;
            this.CursorAErrHas = false;
            this.CursorBErrHas = false;
        }
    }

}
