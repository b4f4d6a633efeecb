/*
 * Backs a settings dialog for cursors A and B. Each cursor can be shown or hidden, fixed at a
 * typed time or left automatic, and placed by graph side or by sampling time. On window load,
 * LoadSettings reads the data's time range, sampling rate and sample count from AcqVM, and the
 * stored choices from the shared CursorSettings singleton, into the bindable properties. On OK,
 * SaveSettings writes the choices back, turns the typed fixed times into sample indexes with
 * CalIndex, and then AcqVM is told to update. The setters chain into one another: toggling a check
 * box recomputes whether the fixed-time field is enabled, and that re-runs the fixed-time
 * validation behind HasAFixError and HasBFixError.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.ComponentModel.DataAnnotations;
using IT_480.Common;
using IT_480.Model;
using IT_480.Properties;


namespace IT_480.ViewModel
{
    /// <summary>
    /// Every A member has a B twin with the same logic, so a change to one side usually belongs in
    /// both.
    /// </summary>
    public class CursorSettingViewModel : SettingViewModelBase
    {
        /// <summary>
        /// Supplies OldestTime, LatestTime, SamplingRate and DataCount in LoadSettings and is
        /// notified in OnOk; LoadSettings skips it when it is null, which leaves the defaults below
        /// in place.
        /// </summary>
        private DataAcquisitionViewModel acqVM;

        /// <summary>
        /// The setters keep each ON/OFF pair opposite, and SaveSettings reads only the OFF flag of
        /// each pair.
        /// </summary>
        private bool isCheckedAON;
        private bool isCheckedBON;

        private bool isCheckedAOFF;
        private bool isCheckedBOFF;

        private bool isCheckedAFIX;
        private bool isCheckedBFIX;
        private bool isCheckedAAUTO;
        private bool isCheckedBAUTO;

        private bool isCheckedAGRAPH;
        private bool isCheckedBGRAPH;


        private bool isCheckedATIME;
        private bool isCheckedBTIME;


        private bool isEnabledAFIX;
        private bool isEnabledBFIX;
        private Visibility isVisibility;

        private int aGraph;
        private int bGraph;

        private int aTime;
        private int bTime;

        /// <summary>
        /// Date-and-time text that the FixedTimeA setter builds from the date or day count plus the
        /// typed time. SaveSettings parses it, so it stays null or stale until that setter gets
        /// past its early return.
        /// </summary>
        private string aFix;
        private string fixedDateA;
        private string fixedTimeA;
        private string bFix;
        private string fixedDateB;
        private string fixedTimeB;
        private string aDays;
        private string bDays;
        private bool hasAFixError;
        private bool hasBFixError;

        /// <summary>
        /// Copied from the graph display settings in LoadSettings; it chooses between absolute
        /// date-time handling and day-plus-offset handling throughout.
        /// </summary>
        private bool isAbsoluteTime;
        /// <summary>
        /// Zero until LoadSettings reads DataCount; while it is zero, both fixed-time fields stay
        /// disabled and validation is skipped.
        /// </summary>
        private int count;

        private CursorSettings csrSettings = CursorSettings.Instance;
        /// <summary>
        /// Midnight of year 1 is the no-data marker that CalIndex checks; it stays in place when
        /// AcqVM is null.
        /// </summary>
        private DateTime oldest = new DateTime(1, 1, 1, 0, 0, 0);
        private DateTime latest = new DateTime(1, 1, 1, 0, 0, 0);
        /// <summary>
        /// CalIndex divides elapsed seconds by this value, so it is used as seconds per sample; the
        /// default of 1 keeps that division valid when AcqVM is null.
        /// </summary>
        private int rate = 1;

        public CursorSettingViewModel()
        {
            // LoadSettings runs from WindowLoaded, and SaveSettings runs only from OnOkHandler.
            this.WindowLoaded += OnWindowLoaded;
            this.OnOkHandler += OnOk;
            this.OnCancelHandler += OnCancel;
        }

        public DataAcquisitionViewModel AcqVM
        {
            get { return this.acqVM; }
            set { this.acqVM = value; }
        }

        public bool IsCheckedAON
        {
            get { return this.isCheckedAON; }
            set
            {
                this.SetProperty(ref this.isCheckedAON, value);
                // When both flags now match, OFF is flipped to the opposite value. The nested
                // setter then finds the two differ, so the recursion stops after one step.
                // Example: with AOFF false, setting AON to false makes AOFF true.
                if (this.isCheckedAON == this.isCheckedAOFF)
                {
                    this.IsCheckedAOFF = !value;
                }
                // Assigning the field back to the property only triggers a recompute, because the
                // IsEnabledAFIX setter ignores the value it is given.
                this.IsEnabledAFIX = this.isEnabledAFIX;
            }
        }

        public bool IsCheckedAOFF
        {
            get { return this.isCheckedAOFF; }
            set
            {
                this.SetProperty(ref this.isCheckedAOFF, value);
                // Same pairing as IsCheckedAON, seen from the OFF side. Example: with AON true,
                // setting AOFF to true sets AON to false.
                if (this.isCheckedAOFF == this.isCheckedAON)
                {
                    this.IsCheckedAON = !value;
                }
                this.IsEnabledAFIX = this.isEnabledAFIX;
            }
        }

        public bool IsCheckedBON
        {
            get { return this.isCheckedBON; }
            set
            {
                this.SetProperty(ref this.isCheckedBON, value);
                // The B pair follows the A pair step for step.
                if (this.isCheckedBON == this.isCheckedBOFF)
                {
                    this.IsCheckedBOFF = !value;
                }
                this.IsEnabledBFIX = this.isEnabledBFIX;
            }
        }

        public bool IsCheckedBOFF
        {
            get { return this.isCheckedBOFF; }
            set
            {
                this.SetProperty(ref this.isCheckedBOFF, value);
                if (this.isCheckedBOFF == this.isCheckedBON)
                {
                    this.IsCheckedBON = !value;
                }
                this.IsEnabledBFIX = this.isEnabledBFIX;
            }
        }

        public bool IsCheckedAFIX
        {
            get { return this.isCheckedAFIX; }
            set
            {
                this.SetProperty(ref this.isCheckedAFIX, value);
                // The FIX choice is one input of the enabled rule, so the rule is recomputed here.
                this.IsEnabledAFIX = this.isEnabledAFIX;
            }
        }

        public bool IsEnabledAFIX
        {
            get { return this.isEnabledAFIX; }
            set
            {
                // The incoming value is discarded. The field is enabled only when data is loaded
                // (count above zero), the cursor is ON and FIX is chosen. Example: count 500, AON
                // true and AFIX false give false.
                if (this.count == 0)
                {
                    value = false;
                }
                else if (this.IsCheckedAON == true && this.IsCheckedAFIX == true)
                {
                    value = true;
                }
                else
                {
                    value = false;
                }
                this.SetProperty(ref this.isEnabledAFIX, value);
                // Re-runs the FixedTimeA setter so that validation sees the new isEnable flag in
                // its attributes.
                this.FixedTimeA = this.fixedTimeA;
            }
        }

        public bool IsCheckedAAUTO
        {
            get { return this.isCheckedAAUTO; }
            set
            {
                this.SetProperty(ref this.isCheckedAAUTO, value);
                // AAUTO is not read by the enabled rule; this call only repeats the recompute.
                this.IsEnabledAFIX = this.isEnabledAFIX;
            }
        }

        public bool IsCheckedBFIX
        {
            get { return this.isCheckedBFIX; }
            set
            {
                this.SetProperty(ref this.isCheckedBFIX, value);
                this.IsEnabledBFIX = this.isEnabledBFIX;
            }
        }

        public bool IsEnabledBFIX
        {
            get { return this.isEnabledBFIX; }
            set
            {
                // Same rule as IsEnabledAFIX, applied to cursor B.
                if (this.count == 0)
                {
                    value = false;
                }
                else if (this.IsCheckedBON == true && this.IsCheckedBFIX == true)
                {
                    value = true;
                }
                else
                {
                    value = false;
                }
                this.SetProperty(ref this.isEnabledBFIX, value);
                this.FixedTimeB = this.fixedTimeB;
            }
        }

        public bool IsCheckedBAUTO
        {
            get { return this.isCheckedBAUTO; }
            set
            {
                this.SetProperty(ref this.isCheckedBAUTO, value);
                this.IsEnabledBFIX = this.isEnabledBFIX;
            }
        }


        public bool IsCheckedAGRAPH
        {
            get { return this.isCheckedAGRAPH; }
            set { this.SetProperty(ref this.isCheckedAGRAPH, value); }
        }

        public bool IsCheckedBGRAPH
        {
            get { return this.isCheckedBGRAPH; }
            set { this.SetProperty(ref this.isCheckedBGRAPH, value); }
        }

        public bool IsCheckedATIME
        {
            get { return this.isCheckedATIME; }
            set { this.SetProperty(ref this.isCheckedATIME, value); }
        }

        public bool IsCheckedBTIME
        {
            get { return this.isCheckedBTIME; }
            set { this.SetProperty(ref this.isCheckedBTIME, value); }
        }

        /// <summary>
        /// Holds 0 or 1 as mapped in LoadSettings and SaveSettings; SaveSettings ignores any other
        /// value.
        /// </summary>
        public int Agraph
        {
            get { return this.aGraph; }
            set { this.SetProperty(ref this.aGraph, value); }
        }

        public int Bgraph
        {
            get { return this.bGraph; }
            set { this.SetProperty(ref this.bGraph, value); }
        }

        /// <summary>
        /// Holds 0 or 1 as mapped in LoadSettings and SaveSettings; any other value leaves the
        /// stored time base unchanged.
        /// </summary>
        public int Atime
        {
            get { return this.aTime; }
            set { this.SetProperty(ref this.aTime, value); }
        }

        public int Btime
        {
            get { return this.bTime; }
            set { this.SetProperty(ref this.bTime, value); }
        }

        [Required(ErrorMessageResourceName = "ErrMessage_13", ErrorMessageResourceType = typeof(IT_480.Properties.Resources))]
        [CustomValidation(typeof(IT_480.Common.CustomValidation), "ValidateInvalidComma", ErrorMessageResourceName = "ErrorInputComma", ErrorMessageResourceType = typeof(IT_480.Properties.Resources))]
        [CustomValidation(typeof(IT_480.Common.CustomValidation), "ValidateValueDateTimeType")]
        public string FixedTimeA
        {
            get { return this.fixedTimeA; }
            set
            {
                this.SetProperty(ref this.fixedTimeA, value);
                // With no data, or before a date is set, there is nothing to check. The error flag
                // is cleared through its field, bypassing SetProperty, and aFix is left as it was.
                if (this.count == 0 || this.FixedDateA == null)
                {
                    this.hasAFixError = false;
                    return;
                }
                IDictionary<object, object> attributes = new Dictionary<object, object>();
                if (this.isAbsoluteTime)
                {
                    // Takes the text before the first space of the date string, which is the date
                    // part of DateTime.ToString in the current culture, and joins the typed time
                    // to it.
                    String[] getDate = this.FixedDateA.ToString().Split(' ');
                    this.aFix = getDate[0] + " " + value;
                    // Attributes passed to ValidateProperty: an HH:mm:ss pattern with hours from
                    // 00 to 23, the allowed range from oldest to latest, the mode, and whether the
                    // field is enabled.
                    attributes.Add("regx", @"^([0-1][0-9]|[2][0-3])\:[0-5][0-9]\:[0-5][0-9]$");
                    attributes.Add("min", this.oldest.ToString());
                    attributes.Add("max", this.latest.ToString());
                    attributes.Add("isAbsolute", isAbsoluteTime);
                    attributes.Add("isEnable", this.IsEnabledAFIX);
                }
                else
                {
                    DateTime timeZero = new DateTime(1, 1, 1, 0, 0, 0);
                    // Convert.ToInt32 turns a null day count into 0. The days are added to
                    // 0001-01-01 so the offset can be written as a date. Example: ADays 2 and time
                    // 03:04:05 give the date of 0001-01-03 followed by 03:04:05.
                    TimeSpan days = new TimeSpan(Convert.ToInt32(this.aDays), 0, 0, 0, 0);
                    DateTime addDays = timeZero + days;
                    String[] getDate = addDays.ToString().Split(' ');
                    this.aFix = getDate[0] + " " + value;
                    // The allowed range runs from 0001-01-01 to that date plus the length of the
                    // data. Example: data spanning 1 day and 6 hours gives a maximum of 0001-01-02
                    // 06:00:00.
                    TimeSpan sub = latest - this.oldest;
                    DateTime maxTime = timeZero + sub;

                    attributes.Add("regx", @"^([0-1][0-9]|[2][0-3])\:[0-5][0-9]\:[0-5][0-9]$");
                    attributes.Add("min", timeZero.ToString());
                    attributes.Add("max", maxTime.ToString());
                    attributes.Add("isAbsolute", isAbsoluteTime);
                    attributes.Add("isEnable", this.IsEnabledAFIX);
                }

                // The result of ValidateProperty sets the error flag, and here HasAFixError is set
                // through its property.
                if (!this.ValidateProperty(this.aFix, "FixedTimeA", attributes))
                {
                    this.HasAFixError = true;
                    return;
                }
                this.HasAFixError = false;
            }
        }

        public string FixedDateA
        {
            get { return this.fixedDateA; }
            set
            {
                this.SetProperty(ref this.fixedDateA, value);
                // A new date changes aFix, so the time is revalidated with its current text.
                this.FixedTimeA = this.fixedTimeA;
            }
        }

        public string ADays
        {
            get { return this.aDays; }
            set
            {
                this.SetProperty(ref this.aDays, value);
                // A new day count changes the relative aFix, so the time is revalidated with its
                // current text.
                this.FixedTimeA = this.fixedTimeA;
            }
        }

        public bool HasAFixError
        {
            get { return this.hasAFixError; }
            set { this.SetProperty(ref this.hasAFixError, value); }
        }

        [Required(ErrorMessageResourceName = "ErrMessage_13", ErrorMessageResourceType = typeof(IT_480.Properties.Resources))]
        [CustomValidation(typeof(IT_480.Common.CustomValidation), "ValidateInvalidComma", ErrorMessageResourceName = "ErrorInputComma", ErrorMessageResourceType = typeof(IT_480.Properties.Resources))]
        [CustomValidation(typeof(IT_480.Common.CustomValidation), "ValidateValueDateTimeType")]
        public string FixedTimeB
        {
            get { return this.fixedTimeB; }
            set
            {
                // Same steps as FixedTimeA, using FixedDateB, BDays and IsEnabledBFIX.
                this.SetProperty(ref this.fixedTimeB, value);
                if (this.count == 0 || this.FixedDateB == null)
                {
                    this.hasBFixError = false;
                    return;
                }
                IDictionary<object, object> attributes = new Dictionary<object, object>();
                if (this.isAbsoluteTime)
                {
                    String[] getDate = this.FixedDateB.ToString().Split(' ');
                    this.bFix = getDate[0] + " " + value;
                    attributes.Add("regx", @"^([0-1][0-9]|[2][0-3])\:[0-5][0-9]\:[0-5][0-9]$");
                    attributes.Add("min", this.oldest.ToString());
                    attributes.Add("max", this.latest.ToString());
                    attributes.Add("isAbsolute", isAbsoluteTime);
                    attributes.Add("isEnable", this.IsEnabledBFIX);
                }
                else
                {
                    DateTime timeZero = new DateTime(1, 1, 1, 0, 0, 0);
                    TimeSpan days = new TimeSpan(Convert.ToInt32(this.bDays), 0, 0, 0, 0);
                    DateTime addDays = timeZero + days;
                    String[] getDate = addDays.ToString().Split(' ');
                    this.bFix = getDate[0] + " " + value;
                    TimeSpan sub = latest - this.oldest;
                    DateTime maxTime = timeZero + sub;

                    attributes.Add("regx", @"^([0-1][0-9]|[2][0-3])\:[0-5][0-9]\:[0-5][0-9]$");
                    attributes.Add("min", timeZero.ToString());
                    attributes.Add("max", maxTime.ToString());
                    attributes.Add("isAbsolute", isAbsoluteTime);
                    attributes.Add("isEnable", this.IsEnabledBFIX);
                }

                if (!this.ValidateProperty(this.bFix, "FixedTimeB", attributes))
                {
                    this.HasBFixError = true;
                    return;
                }
                this.HasBFixError = false;
            }
        }

        public string FixedDateB
        {
            get { return this.fixedDateB; }
            set
            {
                this.SetProperty(ref this.fixedDateB, value);
                this.FixedTimeB = this.fixedTimeB;
            }
        }
        public string BDays
        {
            get { return this.bDays; }
            set
            {
                this.SetProperty(ref this.bDays, value);
                this.FixedTimeB = this.fixedTimeB;
            }
        }

        public bool HasBFixError
        {
            get { return this.hasBFixError; }
            set { this.SetProperty(ref this.hasBFixError, value); }
        }

        /// <summary>
        /// Visible in relative mode and collapsed in absolute mode, as set in LoadSettings.
        /// </summary>
        public Visibility IsVisibility
        {
            get { return this.isVisibility; }
            set { this.SetProperty(ref this.isVisibility, value); }
        }

        private void OnWindowLoaded(object sender, EventArgs e)
        {
            this.LoadSettings();
        }

        private void OnOk(object sender, EventArgs e)
        {
            // SaveSettings runs first, so CursorSettings already holds the new values when
            // UpdateCursorSettings is called.
            this.SaveSettings();
            this.AcqVM.UpdateCursorSettings();
        }

        /// <summary>
        /// Cancel writes nothing back, so CursorSettings keeps its stored values and the edits
        /// remain only in this view model.
        /// </summary>
        private void OnCancel(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Order matters here. The data range and count are read first because the enabled rule and
        /// the fixed-time validation depend on them. Then come the mode, the check boxes and the
        /// position choices, and last the fixed times, whose setters build aFix and bFix.
        /// </summary>
        private void LoadSettings()
        {

            // Without AcqVM, the year-1 defaults, rate 1 and count 0 remain, so both fixed-time
            // fields stay disabled.
            if (this.AcqVM != null)
            {
                this.oldest = this.AcqVM.OldestTime;
                this.latest = this.AcqVM.LatestTime;
                this.rate = this.AcqVM.SamplingRate;
                this.count = this.AcqVM.DataCount;
            }

            this.isAbsoluteTime = GraphSettings.Instance.Display.AbsoluteTime;

            if (this.isAbsoluteTime == false)
            {
                this.IsVisibility = Visibility.Visible;
            }
            else
            {
                this.IsVisibility = Visibility.Collapsed;
            }

            // Whichever branch runs, the pair ends up opposite, and the ON setter also re-derives
            // the enabled flag.
            if (this.csrSettings.AHide)
            {
                this.IsCheckedAON = false;
                this.IsCheckedAOFF = true;
            }
            else
            {
                this.IsCheckedAON = true;
                this.IsCheckedAOFF = false;
            }

            if (this.csrSettings.BHide)
            {
                this.IsCheckedBON = false;
                this.IsCheckedBOFF = true;
            }
            else
            {
                this.IsCheckedBON = true;
                this.IsCheckedBOFF = false;
            }

            if (this.csrSettings.AFix)
            {
                this.IsCheckedAFIX = true;
                this.IsCheckedAAUTO = false;
            }
            else
            {
                this.IsCheckedAFIX = false;
                this.IsCheckedAAUTO = true;
            }

            if (this.csrSettings.BFix)
            {
                this.IsCheckedBFIX = true;
                this.IsCheckedBAUTO = false;
            }
            else
            {
                this.IsCheckedBFIX = false;
                this.IsCheckedBAUTO = true;
            }
            // A stored selection of 0 means a graph-based position; any other stored value chooses
            // a time-based one.
            if (this.csrSettings.APositionSelect == 0)
            {
                this.IsCheckedAGRAPH = true;
                this.IsCheckedATIME = false;
            }
            else
            {
                this.IsCheckedAGRAPH = false;
                this.IsCheckedATIME = true;
            }
            if (this.csrSettings.BPositionSelect == 0)
            {
                this.IsCheckedBGRAPH = true;
                this.IsCheckedBTIME = false;
            }
            else
            {
                this.IsCheckedBGRAPH = false;
                this.IsCheckedBTIME = true;
            }
            // Only 0 and LeftSide are mapped; any other stored value leaves Agraph as it was.
            if (this.csrSettings.APositionGraphBase == 0)
            {
                this.Agraph = 0;
            }
            else if (this.csrSettings.APositionGraphBase == CursorSettings.GraphBase.LeftSide)
            {
                this.Agraph = 1;
            }
            if (this.csrSettings.BPositionGraphBase == 0)
            {
                this.Bgraph = 0;
            }
            else if (this.csrSettings.BPositionGraphBase == CursorSettings.GraphBase.LeftSide)
            {
                this.Bgraph = 1;
            }
            // Same for the time base: only 0 and LastSamplingTime are mapped, and any other value
            // leaves Atime unchanged.
            if (this.csrSettings.APositionTimeBase == 0)
            {
                this.Atime = 0;
            }
            else if (this.csrSettings.APositionTimeBase == CursorSettings.TimeBase.LastSamplingTime)
            {
                this.Atime = 1;
            }
            if (this.csrSettings.BPositionTimeBase == 0)
            {
                this.Btime = 0;
            }
            else if (this.csrSettings.BPositionTimeBase == CursorSettings.TimeBase.LastSamplingTime)
            {
                this.Btime = 1;
            }

            String[] getDate;
            DateTime date = this.csrSettings.AFixedTime;
            // Setting the date triggers FixedTimeA validation, which rebuilds aFix when data is
            // loaded. With count 0, aFix can still be null, and Convert.ToDateTime of a null
            // string returns DateTime.MinValue, which gives ADays 0.
            this.FixedDateA = date.Date.ToString();
            date = Convert.ToDateTime(this.aFix);
            // Day-of-year minus one seeds the day count from aFix; for example, 0001-01-03 gives
            // 2. The relative branch below sets ADays again.
            this.ADays = (date.DayOfYear - 1).ToString();
            date = this.csrSettings.AFixedTime;
            // TimeSpan text is hh:mm:ss with an optional fraction after a dot, so element 0 drops
            // the fraction; for example, 13:45:10.5 gives 13:45:10.
            getDate = date.TimeOfDay.ToString().Split('.');
            if (this.isAbsoluteTime)
            {
                // A stored time earlier than the data start is pulled up to the oldest sample, in
                // both date and time.
                if (this.csrSettings.AFixedTime >= this.oldest)
                {
                    this.FixedTimeA = getDate[0];
                }
                else
                {
                    date = this.oldest.Date;
                    this.FixedDateA = date.ToString();
                    this.FixedTimeA = this.oldest.TimeOfDay.ToString().Split('.')[0];
                }
            }
            else
            {
                if (this.csrSettings.AFixedTime >= this.oldest)
                {
                    // In relative mode ADays shows the whole days of the offset from the oldest
                    // sample, and the field shows the rest, with the fractional part dropped.
                    this.ADays = (this.csrSettings.AFixedTime - this.oldest).Days.ToString();
                    // The hh format leaves out the days, which ADays already holds; for example,
                    // an offset of 1.02:03:04.5 gives ADays 1 and 02:03:04. ADays is set first so
                    // that the time's validation uses the new day count.
                    this.FixedTimeA = (this.csrSettings.AFixedTime - this.oldest).ToString(@"hh\:mm\:ss");
                }
                else
                {
                    // A stored time earlier than the data start becomes a zero offset.
                    this.ADays = "0";
                    this.FixedTimeA = "00:00:00";
                }
            }


            // Cursor B repeats the same steps with its own fields.
            date = this.csrSettings.BFixedTime;
            this.FixedDateB = date.Date.ToString();
            date = Convert.ToDateTime(this.bFix);
            this.BDays = (date.DayOfYear - 1).ToString();
            date = this.csrSettings.BFixedTime;
            getDate = date.TimeOfDay.ToString().Split('.');
            if (this.isAbsoluteTime)
            {
                if (this.csrSettings.BFixedTime >= this.oldest)
                {
                    this.FixedTimeB = getDate[0];
                }
                else
                {
                    date = this.oldest.Date;
                    this.FixedDateB = date.ToString();
                    this.FixedTimeB = this.oldest.TimeOfDay.ToString().Split('.')[0];
                }
            }
            else
            {


                if (this.csrSettings.BFixedTime >= this.oldest)
                {
                    this.BDays = (this.csrSettings.BFixedTime - this.oldest).Days.ToString();
                    this.FixedTimeB = (this.csrSettings.BFixedTime - this.oldest).ToString(@"hh\:mm\:ss");
                }
                else
                {
                    this.BDays = "0";
                    this.FixedTimeB = "00:00:00";
                }
            }
        }

        /// <summary>
        /// Each check-box state maps one-to-one onto a stored flag or enum.
        /// </summary>
        private void SaveSettings()
        {
            if (this.IsCheckedAOFF)
            {
                this.csrSettings.AHide = true;
            }
            else
            {
                this.csrSettings.AHide = false;
            }
            if (this.IsCheckedBOFF)
            {
                this.csrSettings.BHide = true;
            }
            else
            {
                this.csrSettings.BHide = false;
            }

            if (this.IsCheckedAFIX)
            {
                this.csrSettings.AFix = true;
            }
            else
            {
                this.csrSettings.AFix = false;
            }
            if (this.IsCheckedBFIX)
            {
                this.csrSettings.BFix = true;
            }
            else
            {
                this.csrSettings.BFix = false;
            }
            if (this.IsCheckedAGRAPH)
            {
                this.csrSettings.APositionSelect = CursorSettings.SelectType.GraphBase;
            }
            else
            {
                this.csrSettings.APositionSelect = CursorSettings.SelectType.TimeBase;
            }
            if (this.IsCheckedBGRAPH)
            {
                this.csrSettings.BPositionSelect = CursorSettings.SelectType.GraphBase;
            }
            else
            {
                this.csrSettings.BPositionSelect = CursorSettings.SelectType.TimeBase;
            }
            // Agraph 0 is stored as RightSide and 1 as LeftSide; any other value leaves the stored
            // side unchanged.
            if (this.Agraph == 0)
            {
                this.csrSettings.APositionGraphBase = CursorSettings.GraphBase.RightSide;
            }
            else if (this.Agraph == 1)
            {
                this.csrSettings.APositionGraphBase = CursorSettings.GraphBase.LeftSide;
            }
            if (this.Bgraph == 0)
            {
                this.csrSettings.BPositionGraphBase = CursorSettings.GraphBase.RightSide;
            }
            else if (this.Bgraph == 1)
            {
                this.csrSettings.BPositionGraphBase = CursorSettings.GraphBase.LeftSide;
            }
            // Atime 0 is stored as FirstSamplingTime and 1 as LastSamplingTime; any other value
            // changes nothing.
            if (this.Atime == 0)
            {
                this.csrSettings.APositionTimeBase = CursorSettings.TimeBase.FirstSamplingTime;
            }
            else if (this.Atime == 1)
            {
                this.csrSettings.APositionTimeBase = CursorSettings.TimeBase.LastSamplingTime;
            }
            if (this.Btime == 0)
            {
                this.csrSettings.BPositionTimeBase = CursorSettings.TimeBase.FirstSamplingTime;
            }
            else if (this.Btime == 1)
            {
                this.csrSettings.BPositionTimeBase = CursorSettings.TimeBase.LastSamplingTime;
            }


            // Sample indexes are computed from aFix and bFix before the fixed times below are
            // overwritten. A fixed time that does not parse keeps its stored index and time.
            DateTime aTime, bTime;
            // aFix is whatever the last FixedTimeA validation built, in the current culture's date
            // format, and TryParse without a provider reads it in that same culture.
            bool aValid = DateTime.TryParse(this.aFix, out aTime);
            bool bValid = DateTime.TryParse(this.bFix, out bTime);
            if (aValid) this.csrSettings.AFixedTimeCount = this.CalIndex(aTime);
            if (bValid) this.csrSettings.BFixedTimeCount = this.CalIndex(bTime);


            if (this.isAbsoluteTime)
            {
                if (aValid) this.csrSettings.AFixedTime = aTime;
                if (bValid) this.csrSettings.BFixedTime = bTime;
            }
            else
            {
                // aFix holds the offset as a date and time counted from 0001-01-01. If it does not
                // parse, the fixed time falls back to the oldest sample.
                if (aValid)
                {
                    // Subtracting DateTime.MinValue turns the parsed text back into an offset.
                    // Example: 0001-01-02 03:00:00 adds 1 day and 3 hours to oldest.
                    this.csrSettings.AFixedTime = this.oldest + (aTime - DateTime.MinValue);
                }
                else
                {
                    this.csrSettings.AFixedTime = this.oldest;
                }
                if (bValid)
                {
                    this.csrSettings.BFixedTime = this.oldest + (bTime - DateTime.MinValue);
                }
                else
                {
                    this.csrSettings.BFixedTime = this.oldest;
                }
            }
        }

        /// <summary>
        /// Maps a time to a sample index between 0 and count - 1. In absolute mode it measures from
        /// oldest. In relative mode the time is already an offset counted from 0001-01-01, so it
        /// measures from there.
        /// </summary>
        private int CalIndex(DateTime positionByTime)
        {
            int position = 0;
            DateTime timeZero = new DateTime(1, 1, 1, 0, 0, 0);

            // Midnight of year 1 as oldest means no data was loaded; as the position, it means a
            // zero offset. Either case gives index 0.
            if (this.oldest == timeZero || positionByTime == timeZero)
            {
                return position;
            }
            DateTime compare;

            if (this.isAbsoluteTime)
            {
                // Rebuilding the date drops oldest's fraction of a second, so the difference is
                // counted from its whole second.
                compare = new DateTime(this.oldest.Year, this.oldest.Month, this.oldest.Day,
                                       this.oldest.Hour, this.oldest.Minute, this.oldest.Second);
            }
            else
            {
                compare = timeZero;
            }
            // Math.Round rounds to the nearest whole second, with ties going to the even number.
            // The seconds stay a double, so a difference of more than about 68 years cannot
            // overflow and gives the last sample.
            double totalSecond = Math.Round((positionByTime - compare).TotalSeconds);
            // Example with count 100 and rate 2: a result of 0 seconds or less gives 0, 200 or
            // more gives 99, and 51 seconds gives 51 / 2 = 25 by integer division.
            if (totalSecond <= 0)
            {
                position = 0;
            }
            else if (totalSecond >= count * this.rate)
            {
                position = this.count - 1;
            }
            else
            {
                position = (int)totalSecond / this.rate;
            }


            return position;
        }
    }
}
