/*
 * A WPF settings-dialog view model for graph display. It copies values from the shared
 * GraphSettings instance and from AcqVM into bindable properties when the window loads. Each range
 * field is validated against bounds taken from the acquisition data as it is edited. On OK it
 * writes everything back and calls AcqVM.UpdateGraphSettings. Time inputs are kept as strings and
 * joined with a date or day count into one combined date-time string, which is what gets validated
 * and later parsed. Paired from/to setters re-run each other, so an error that depends on the
 * partner clears once the partner is fixed. AcqVM must be assigned before the window loads and
 * before OK.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Linq.Expressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Drawing;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Mvvm;
using Microsoft.Practices.Prism.Interactivity.InteractionRequest;
using IT_480.Common;
using IT_480.Model;
using IT_480.Properties;

namespace IT_480.ViewModel
{
    /// <summary>
    /// View model for graph settings
    /// </summary>
    public class GraphSettingViewModel : SettingViewModelBase, IDisposable, INotification
    {
        /// <summary>
        /// graph setting values
        /// </summary>
        private GraphSettings setting = GraphSettings.Instance;
        /// <summary>
        /// channel setting values
        /// </summary>
        private GraphChSettings chSettingList = new GraphChSettings(1);
        /// <summary>
        /// store list to display
        /// </summary>
        private CollectionViewSource dataSource = new CollectionViewSource();
        /// <summary>
        /// has acquisition running
        /// </summary>
        private bool isRunning;
        /// <summary>
        /// acquired data count
        /// </summary>
        private int dataCount;
        /// <summary>
        /// sampling rate
        /// </summary>
        private int rate;
        /// <summary>
        /// oldest data time
        /// </summary>
        private DateTime oldest;
        /// <summary>
        /// latest data time
        /// </summary>
        private DateTime latest;
        /// <summary>
        /// data acqusition view model
        /// </summary>
        private DataAcquisitionViewModel acqVM;
        /// <summary>
        /// set color command
        /// </summary>
        private ICommand setColorCommand = null;
        /// <summary>
        /// set graph color cmomand
        /// </summary>
        private ICommand setGraphColorCommand = null;
        /// <summary>
        /// is absolute = true
        /// is relative = false
        /// </summary>
        private bool isAbsoluteTime;
        /// <summary>
        /// x range auto, x range is 0 to lastest time
        /// </summary>
        private bool xRangeAuto;
        /// <summary>
        /// x range fix
        /// </summary>
        private bool xRangeFix;
        /// <summary>
        /// y range auto, y range is min to max
        /// </summary>
        private bool yRangeAuto;
        /// <summary>
        /// y range fix
        /// </summary>
        private bool yRangeFix;
        /// <summary>
        /// Y from
        /// </summary>
        private string yfrom;
        /// <summary>
        /// Y to
        /// </summary>
        private string yto;
        /// <summary>
        /// Xfrom date
        /// </summary>
        private string xfromDate;
        /// <summary>
        /// Xfrom days
        /// </summary>
        private string xfromDays;
        /// <summary>
        /// Xfrom time (absolute)
        /// </summary>
        private string xfromTimeAbs;
        /// <summary>
        /// Xfrom time (relative)
        /// </summary>
        private string xfromTimeRef;
        /// <summary>
        /// Xto date
        /// </summary>
        private string xtoDate;
        /// <summary>
        /// Xto days
        /// </summary>
        private string xtoDays;
        /// <summary>
        /// Xto time (absolute)
        /// </summary>
        private string xtoTimeAbs;
        /// <summary>
        /// Xto time (relative)
        /// </summary>
        private string xtoTimeRef;
        /// <summary>
        /// latest time appear on screen
        /// </summary>
        private string xlatestTime;
        /// <summary>
        /// from date and time (absolute)
        /// </summary>
        private string xfromDateTimeAbs;
        /// <summary>
        /// to date and time (absolute)
        /// </summary>
        private string xtoDateTimeAbs;
        /// <summary>
        /// from date and time (relative)
        /// </summary>
        private string xfromDateTimeRef;
        /// <summary>
        /// to date and time (relative)
        /// </summary>
        private string xtoDateTimeRef;
        /// <summary>
        /// time unit for display
        /// </summary>
        private int timeUnit;
        /// <summary>
        /// set theme default
        /// </summary>
        private bool isDefault;
        /// <summary>
        /// refence mode visibility
        /// </summary>
        private Visibility isVisibility;
        /// <summary>
        /// back color
        /// </summary>
        private System.Windows.Media.Color backColor;
        /// <summary>
        /// grid color
        /// </summary>
        private System.Windows.Media.Color gridColor;
        /// <summary>
        /// edge color
        /// </summary>
        private System.Windows.Media.Color edgeColor;
        /// <summary>
        /// Detecting redundant calls
        /// </summary>
        private bool disposedValue = false;
        /// <summary>
        /// x from error flag
        /// </summary>
        private bool hasXfromError = false;
        /// <summary>
        /// x to error flag
        /// </summary>
        private bool hasXtoError = false;
        /// <summary>
        /// y from error flag
        /// </summary>
        private bool hasYfromError = false;
        /// <summary>
        /// y to error flag
        /// </summary>
        private bool hasYtoError = false;

        /// <summary>
        /// Initializes a new instance of the <see cref="GraphSettingViewModel"/> class.
        /// </summary>
        public GraphSettingViewModel()
        {
            // The view binds to the edit copy, not to the singleton's channel list; changes reach
            // the singleton only through OnOk.
            dataSource.Source = chSettingList.Setting;
            // WindowLoaded, OnCancelHandler and OnOkHandler are raised by the base class; these
            // handlers fill the fields on load and store them on OK.
            this.WindowLoaded += new EventHandler(OnWindowLoaded);
            this.OnCancelHandler += new EventHandler(OnCancel);
            this.OnOkHandler += new EventHandler(OnOk);
        }
        /// <summary>
        /// channel setting list
        /// </summary>
        public System.ComponentModel.ICollectionView ChannelSettingList
        {
            get
            {
                    // The view over dataSource is what the channel grid binds to; Refresh is
                    // called on it after channel items are edited in code.
                    return dataSource.View;
            }

            set
            {
                // Replacing the source makes the view rebuild over the new collection, and the
                // property change tells bindings to pick up the new view.
                this.dataSource.Source = value;
                this.OnPropertyChanged(() => this.ChannelSettingList);
            }
        }
        /// <summary>
        /// data acqusition view model
        /// </summary>
        public DataAcquisitionViewModel AcqVM
        {
            get
            {
                // Read during OnWindowLoaded for the acquisition snapshot and called at the end of
                // OnOk, so it must be non-null by then.
                return acqVM;
            }
            set
            {
                acqVM = value;
            }
        }
        /// <summary>
        /// set color command
        /// </summary>
        public ICommand SetColorCommand
        {
            get
            {
                if (this.setColorCommand == null)
                {
                    // The command is created once on first access and then reused; its CanExecute
                    // always returns true.
                    this.setColorCommand = new DelegateCommand<object>(this.SetColorExecute, this.CanSetColorExcecute);
                }

                return this.setColorCommand;
            }
        }
        /// <summary>
        /// set graph color cmomand
        /// </summary>
        public ICommand SetGraphColorCommand
        {
            get
            {
                if (this.setGraphColorCommand == null)
                {
                    // The command parameter is the clicked Button; its Name chooses which graph
                    // color is edited.
                    this.setGraphColorCommand = new DelegateCommand<Button>(this.SetGraphColorExecute, this.CanSetGraphColorExecute);
                }

                return this.setGraphColorCommand;
            }
        }
        /// <summary>
        /// is absolute = true
        /// is relative = false
        /// </summary>
        public bool IsAbsoluteTime
        {
            get
            {
                return this.isAbsoluteTime;
            }
            set
            {
                // The visibility set below belongs to the relative-mode controls: collapsed in
                // absolute mode, visible in relative mode. IsAbsoVisibility follows as its
                // inverse.
                SetProperty(ref this.isAbsoluteTime, value);
                if (this.isAbsoluteTime)
                {
                    this.IsVisibility = Visibility.Collapsed;
                }
                else
                {
                    this.IsVisibility = Visibility.Visible;
                }

                // revalidate time inputs
                this.XfromTimeRef = this.xfromTimeRef;
                // Each time setter passes an isEnable flag that depends on IsAbsoluteTime.
                // Re-running all four enables checks for the active mode's fields and disables
                // them for the other mode, and also rebuilds each combined string.
                this.XtoTimeRef = this.xtoTimeRef;
                this.XfromTimeAbs = this.xfromTimeAbs;
                this.XtoTimeAbs = this.xtoTimeAbs;
            }
        }


        /// <summary>
        /// x range auto, x range is 0 to lastest time
        /// </summary>
        public bool XRangeAuto
        {
            get
            {
                return this.xRangeAuto;
            }
            set
            {
                // The auto and fix flags are kept from both being true. With auto off, the fixed
                // range is only chosen when acquisition is stopped and data exists. Otherwise both
                // are false, and OnOk stores that case as LatestRange.
                SetProperty(ref this.xRangeAuto, value);
                if (this.xRangeAuto == true)
                {
                    this.XRangeFix = false;
                }
                else
                {
                    // Example: while running, turning auto off leaves XRangeFix false. After a
                    // stopped run with data, it sets XRangeFix true.
                    if (this.isRunning == true || this.dataCount == 0)
                    {
                        this.XRangeFix = false;
                    }
                    else
                    {
                        this.XRangeFix = true;
                    }
                }
            }
        }

        /// <summary>
        /// x range fix
        /// </summary>
        public bool XRangeFix
        {
            get
            {
                return this.xRangeFix;
            }
            set
            {
                // The four time fields compute isEnable from XRangeFix, so re-assigning them
                // re-runs validation with the new flag. XlatestTime is re-run as well.
                SetProperty(ref this.xRangeFix, value);
                this.XfromTimeAbs = this.xfromTimeAbs;
                this.XtoTimeAbs = this.xtoTimeAbs;
                this.XfromTimeRef = this.xfromTimeRef;
                this.XtoTimeRef = this.xtoTimeRef;
                this.XlatestTime = this.xlatestTime;
            }
        }

        /// <summary>
        /// X from time (absolute)
        /// </summary>
        [CustomValidation(typeof(CustomValidation), "ValidateInvalidComma", ErrorMessageResourceName = "ErrorInputComma", ErrorMessageResourceType = typeof(Properties.Resources))]
        [CustomValidation(typeof(CustomValidation), "ValidateValueDateTimeType")]
        public string XfromTimeAbs
        {
            get
            {
                return this.xfromTimeAbs;
            }
            set
            {
                // The typed time is first stored as entered, even when invalid, so the text box
                // keeps it; the checks below only record errors.
                SetProperty(ref this.xfromTimeAbs, value);
                // Without a date the combined string cannot be built. xfromDateTimeAbs then keeps
                // its previous value.
                if (this.xfromDate == null) return;
                // xfromDate is a full date-time string from Date.ToString(). Splitting on the
                // space keeps only the date part, for example "D 00:00:00" becomes "D", and the
                // typed time is appended to it.
                string[] buffdate = xfromDate.ToString().Split(' ');
                xfromDateTimeAbs = buffdate[0] + " " + value;
                // With no samples there are no bounds to check, so validation is skipped and the
                // previous error flag stays as it was.
                if (dataCount == 0 || value == null) return;
                IDictionary<object, object> parameters = new Dictionary<object, object>();
                string max = string.Empty;
                // With one sample the upper bound is latest. Otherwise it is one second before the
                // "to" value, clamped into oldest..latest-1s. Example: oldest 10:00:00, latest
                // 10:05:00, to 10:03:00 gives max 10:02:59. A "to" at or before 10:00:00 gives max
                // 10:00:00.
                if (dataCount == 1) max = this.latest.ToString();
                else
                {
                    // A missing "to" string, or one equal to the DateTime default, counts as
                    // unset, and the bound falls back to latest minus one second.
                    if (xtoDateTimeAbs != null && Convert.ToDateTime(xtoDateTimeAbs) != default(DateTime))
                    {
                        if (Convert.ToDateTime(xtoDateTimeAbs) <= oldest) max = oldest.ToString();
                        else if (latest < Convert.ToDateTime(xtoDateTimeAbs)) max = (latest - new TimeSpan(0, 0, 0, 1)).ToString();
                        else max = (Convert.ToDateTime(xtoDateTimeAbs) - new TimeSpan(0, 0, 0, 1)).ToString();
                    }
                    else max = (latest - new TimeSpan(0, 0, 0, 1)).ToString();
                }
                // The pattern accepts only two-digit hours 00–23, minutes and seconds as HH:mm:ss.
                // "9:05:00" fails and "09:05:00" passes.
                parameters.Add("regx", @"^([0-1][0-9]|[2][0-3])\:[0-5][0-9]\:[0-5][0-9]$");
                parameters.Add("min", oldest.ToString());
                parameters.Add("max", max);
                // Both flags go to the validator in the parameter dictionary; isEnable is true
                // only for absolute mode with a fixed X range.
                if (IsAbsoluteTime == true)
                    parameters.Add("isAbsolute", true);
                else
                    parameters.Add("isAbsolute", false);
                if (this.XRangeFix == true && IsAbsoluteTime == true)
                    parameters.Add("isEnable", true);
                else
                    parameters.Add("isEnable", false);
                // The combined date-time string is validated but reported under XfromTimeAbs, so
                // the error shows on the time box. A false result from ValidateProperty sets the
                // error flag.
                hasXfromError = !ValidateProperty(xfromDateTimeAbs, "XfromTimeAbs", parameters);
                // The "to" error may have come from a minimum bound derived from this value, so
                // "to" is re-validated once this field passes. This cannot loop, because the
                // re-run "to" setter calls back only while hasXfromError is true.
                if (!hasXfromError && hasXtoError) XtoTimeAbs = XtoTimeAbs;
            }
        }

        /// <summary>
        /// X from time(relative)
        /// </summary>
        [CustomValidation(typeof(CustomValidation), "ValidateInvalidComma", ErrorMessageResourceName = "ErrorInputComma", ErrorMessageResourceType = typeof(Properties.Resources))]
        [CustomValidation(typeof(CustomValidation), "ValidateValueDateTimeType")]
        public string XfromTimeRef
        {
            get
            {
                return this.xfromTimeRef;
            }
            set
            {
                // Relative times are held as DateTimes offset from timeZero, which equals
                // default(DateTime). The day count and time of day together give an elapsed span
                // since the first sample.
                SetProperty(ref this.xfromTimeRef, value);
                if (this.xfromDays == null) return;
                DateTime timeZero = new DateTime(1, 1, 1, 0, 0, 0);
                // Example: XfromDays "2" and time "03:00:00" build timeZero plus two days, then
                // the date part is joined with "03:00:00".
                TimeSpan sp = new TimeSpan(Convert.ToInt32(xfromDays), 0, 0, 0, 0);
                DateTime day = timeZero + sp;
                string[] buffdate = day.ToString().Split(' ');
                xfromDateTimeRef = buffdate[0] + " " + value;
                // No samples means no range to check against, so the error flag is left unchanged.
                if (dataCount == 0 || value == null) return;
                IDictionary<object, object> parameters = new Dictionary<object, object>();
                // The relative upper bound is the recorded duration. Example: oldest 10:00:00 and
                // latest 12:30:00 give max = timeZero + 2:30:00, so the last valid "from" is
                // 02:29:59 when no "to" is set.
                TimeSpan spmax = this.latest - this.oldest;
                DateTime max = timeZero + spmax;
                string max_str = string.Empty;
                if (dataCount == 1) max_str = max.ToString();
                else
                {
                    if (xtoDateTimeRef != null && Convert.ToDateTime(xtoDateTimeRef) != default(DateTime))
                    {
                        // Same clamping as the absolute setter, with timeZero as the low end and
                        // the recorded duration as the high end; the result is one second before
                        // "to".
                        if (Convert.ToDateTime(xtoDateTimeRef) <= timeZero) max_str = timeZero.ToString();
                        else if (max < Convert.ToDateTime(xtoDateTimeRef)) max_str = (max - new TimeSpan(0, 0, 0, 1)).ToString();
                        else max_str = (Convert.ToDateTime(xtoDateTimeRef) - new TimeSpan(0, 0, 0, 1)).ToString();
                    }
                    else max_str = (max - new TimeSpan(0, 0, 0, 1)).ToString();
                }
                parameters.Add("regx", @"^([0-1][0-9]|[2][0-3])\:[0-5][0-9]\:[0-5][0-9]$");
                parameters.Add("min", timeZero.ToString());
                parameters.Add("max", max_str);
                if (IsAbsoluteTime == true)
                    parameters.Add("isAbsolute", true);
                else
                    parameters.Add("isAbsolute", false);
                // In relative mode the check is enabled only when the X range is fixed.
                if (this.XRangeFix == true && IsAbsoluteTime == false)
                    parameters.Add("isEnable", true);
                else
                    parameters.Add("isEnable", false);
                hasXfromError = !ValidateProperty(xfromDateTimeRef, "XfromTimeRef", parameters);
                // Re-validates "to" once "from" passes, because the "to" minimum depends on
                // "from".
                if (!hasXfromError && hasXtoError) XtoTimeRef = XtoTimeRef;
            }
        }

        /// <summary>
        /// X from date
        /// </summary>
        public string XfromDate
        {
            get
            {
                return this.xfromDate;
            }
            set
            {
                // Re-running the active mode's time setter rebuilds that mode's combined string
                // with the new date. The other mode's string is rebuilt when IsAbsoluteTime
                // changes.
                SetProperty(ref this.xfromDate, value);
                if (this.isAbsoluteTime == true) this.XfromTimeAbs = this.xfromTimeAbs;
                else this.XfromTimeRef = this.xfromTimeRef;
            }
        }

        /// <summary>
        /// X from day (relative)
        /// </summary>
        public string XfromDays
        {
            get
            {
                return this.xfromDays;
            }
            set
            {
                // The day count feeds only the relative combined string, but only the active
                // mode's setter is re-run here.
                SetProperty(ref this.xfromDays, value);
                if (this.isAbsoluteTime == true) this.XfromTimeAbs = this.xfromTimeAbs;
                else this.XfromTimeRef = this.xfromTimeRef;
            }
        }


        /// <summary>
        /// X to time (absolute)
        /// </summary>
        [CustomValidation(typeof(CustomValidation), "ValidateInvalidComma", ErrorMessageResourceName = "ErrorInputComma", ErrorMessageResourceType = typeof(Properties.Resources))]
        [CustomValidation(typeof(CustomValidation), "ValidateValueDateTimeType")]
        public string XtoTimeAbs
        {
            get
            {
                return this.xtoTimeAbs;
            }
            set
            {
                // Stored as typed; an invalid time stays in the box and only sets hasXtoError.
                SetProperty(ref this.xtoTimeAbs, value);
                if (this.xtoDate == null) return;
                string[] buffdate = xtoDate.ToString().Split(' ');
                // Joins the date part of xtoDate with the typed time, the same way the "from"
                // setter does.
                xtoDateTimeAbs = buffdate[0] + " " + value;
                if (dataCount == 0 || value == null) return;
                IDictionary<object, object> parameters = new Dictionary<object, object>();
                string min = string.Empty;
                // With one sample the lower bound is oldest. Otherwise it is one second after
                // "from", clamped into oldest+1s..latest. Example: oldest 10:00:00, latest
                // 10:05:00, from 10:02:00 gives min 10:02:01. The upper bound is always latest.
                if (dataCount == 1) min = this.oldest.ToString();
                else
                {
                    if (xfromDateTimeAbs != null && Convert.ToDateTime(xfromDateTimeAbs) != default(DateTime))
                    {
                        // A "from" at or past latest pins the minimum at latest, so only latest
                        // itself can pass.
                        if (Convert.ToDateTime(xfromDateTimeAbs) >= latest) min = latest.ToString();
                        else if (oldest > Convert.ToDateTime(xfromDateTimeAbs)) min = (oldest + new TimeSpan(0, 0, 0, 1)).ToString();
                        else min = (Convert.ToDateTime(xfromDateTimeAbs) + new TimeSpan(0, 0, 0, 1)).ToString();
                    }
                    else min = (oldest + new TimeSpan(0, 0, 0, 1)).ToString();
                }
                parameters.Add("regx", @"^([0-1][0-9]|[2][0-3])\:[0-5][0-9]\:[0-5][0-9]$");
                parameters.Add("min", min.ToString());
                parameters.Add("max", latest.ToString());
                if (IsAbsoluteTime == true)
                    parameters.Add("isAbsolute", true);
                else
                    parameters.Add("isAbsolute", false);
                if (this.XRangeFix == true && IsAbsoluteTime == true)
                    parameters.Add("isEnable", true);
                else
                    parameters.Add("isEnable", false);
                // A false result from ValidateProperty on the combined string sets the "to" error
                // flag.
                hasXtoError = !ValidateProperty(xtoDateTimeAbs, "XtoTimeAbs", parameters);
                // Re-validates "from", whose maximum depends on this value, once "to" passes. The
                // mutual re-run stops because hasXtoError is now false.
                if (!hasXtoError && hasXfromError) XfromTimeAbs = XfromTimeAbs;
            }
        }

        /// <summary>
        /// X to time (relative)
        /// </summary>
        [CustomValidation(typeof(CustomValidation), "ValidateInvalidComma", ErrorMessageResourceName = "ErrorInputComma", ErrorMessageResourceType = typeof(Properties.Resources))]
        [CustomValidation(typeof(CustomValidation), "ValidateValueDateTimeType")]
        public string XtoTimeRef
        {
            get
            {
                return this.xtoTimeRef;
            }
            set
            {
                // Built the same way as the relative "from": timeZero plus the day count, joined
                // with the typed time.
                SetProperty(ref this.xtoTimeRef, value);
                if (this.xtoDays == null) return;
                DateTime timeZero = new DateTime(1, 1, 1, 0, 0, 0);
                TimeSpan sp = new TimeSpan(Convert.ToInt32(xtoDays), 0, 0, 0, 0);
                DateTime day = timeZero + sp;
                string[] buffdate = day.ToString().Split(' ');
                xtoDateTimeRef = buffdate[0] + " " + value;
                if (dataCount == 0 || value == null) return;
                IDictionary<object, object> parameters = new Dictionary<object, object>();
                TimeSpan spmax = this.latest - this.oldest;
                // The maximum is the recorded duration as an offset from timeZero. The minimum is
                // one second after "from", clamped into 00:00:01..max.
                DateTime max = timeZero + spmax;
                string min = string.Empty;
                if (dataCount == 1) min = max.ToString();
                else
                {
                    if (xfromDateTimeRef != null && Convert.ToDateTime(xfromDateTimeRef) != default(DateTime))
                    {
                        // Example: recorded duration 2:30:00 and "from" day 0 01:00:00 give min
                        // day 0 01:00:01 and max day 0 02:30:00.
                        if (Convert.ToDateTime(xfromDateTimeRef) >= max) min = max.ToString();
                        else if (timeZero > Convert.ToDateTime(xfromDateTimeRef)) min = (timeZero + new TimeSpan(0, 0, 0, 1)).ToString();
                        else min = (Convert.ToDateTime(xfromDateTimeRef) + new TimeSpan(0, 0, 0, 1)).ToString();
                    }
                    else min = (timeZero + new TimeSpan(0, 0, 0, 1)).ToString();
                }
                parameters.Add("regx", @"^([0-1][0-9]|[2][0-3])\:[0-5][0-9]\:[0-5][0-9]$");
                parameters.Add("min", min);
                parameters.Add("max", max.ToString());
                if (IsAbsoluteTime == true)
                    parameters.Add("isAbsolute", true);
                else
                    parameters.Add("isAbsolute", false);
                if (this.XRangeFix == true && IsAbsoluteTime == false)
                    parameters.Add("isEnable", true);
                else
                    parameters.Add("isEnable", false);
                // A false validation result sets hasXtoError, and the error shows on XtoTimeRef.
                hasXtoError = !ValidateProperty(xtoDateTimeRef, "XtoTimeRef", parameters);
                // Once "to" is valid, "from" is checked again, since its upper bound came from
                // this field.
                if (!hasXtoError && hasXfromError) XfromTimeRef = XfromTimeRef;
            }
        }

        /// <summary>
        /// X to date
        /// </summary>
        public string XtoDate
        {
            get
            {
                return this.xtoDate;
            }
            set
            {
                SetProperty(ref this.xtoDate, value);
                // Rebuilds the active mode's combined "to" string with the new date.
                if (this.isAbsoluteTime == true) this.XtoTimeAbs = this.xtoTimeAbs;
                else this.XtoTimeRef = this.xtoTimeRef;
            }
        }

        /// <summary>
        /// X to day (relative)
        /// </summary>
        public string XtoDays
        {
            get
            {
                return this.xtoDays;
            }
            set
            {
                SetProperty(ref this.xtoDays, value);
                // As in XtoDate, only the active mode's "to" setter is re-run.
                if (this.isAbsoluteTime == true) this.XtoTimeAbs = this.xtoTimeAbs;
                else this.XtoTimeRef = this.xtoTimeRef;
            }
        }
        /// <summary>
        /// Visibility for Reference mode
        /// </summary>
        public Visibility IsVisibility
        {
            get
            {
                return this.isVisibility;
            }
            set
            {
                // IsAbsoVisibility has no field of its own, so its change has to be raised here
                // for absolute-mode controls to update.
                SetProperty(ref this.isVisibility, value);
                OnPropertyChanged("IsAbsoVisibility");
            }
        }

        /// <summary>
        /// Visibility for Absolute mode
        /// </summary>
        public Visibility IsAbsoVisibility
        {
            get
            {
                // Always the inverse of IsVisibility: Visible becomes Collapsed, and anything else
                // becomes Visible.
                if (isVisibility == Visibility.Visible) return Visibility.Collapsed;
                else return Visibility.Visible;
            }
        }

        /// <summary>
        /// latest time to appear on the screen
        /// </summary>
        [CustomValidation(typeof(CustomValidation), "ValidateValueIntType")]
        [CustomValidation(typeof(CustomValidation), "ValidateInvalidComma", ErrorMessageResourceName = "ErrorInputComma", ErrorMessageResourceType = typeof(Properties.Resources))]
        public string XlatestTime
        {
            get
            {
                return this.xlatestTime;
            }
            set
            {
                // The bounds depend on TimeUnit: unit value 0 allows 1–200, and every other unit
                // allows 1–59. The check is enabled only when the X range is not auto.
                SetProperty(ref this.xlatestTime, value);
                IDictionary<object, object> parameters = new Dictionary<object, object>();
                if (this.TimeUnit == 0)
                {
                    parameters.Add("max", 200);
                    parameters.Add("min", 1);
                    parameters.Add("isEnable", !this.XRangeAuto);
                }
                else
                {
                    parameters.Add("max", 59);
                    parameters.Add("min", 1);
                    parameters.Add("isEnable", !this.XRangeAuto);
                }
                // The validation result is not stored in a flag. OnOk parses this string
                // separately and keeps the old span when it is not an integer.
                ValidateProperty(value, "XlatestTime", parameters);
            }
        }

        /// <summary>
        /// selected time unit for display on screen
        /// </summary>
        public int TimeUnit
        {
            get
            {
                return this.timeUnit;
            }
            set
            {
                // The span bounds depend on the unit, so the span is validated again after the
                // unit changes.
                SetProperty(ref this.timeUnit, value);
                this.XlatestTime = this.xlatestTime;
            }
        }

        /// <summary>
        /// y range all
        /// </summary>
        public bool YRangeAuto
        {
            get
            {
                return this.yRangeAuto;
            }
            set
            {
                // The auto and fix flags for Y are kept opposite: setting either value of auto
                // forces fix to its negation.
                SetProperty(ref this.yRangeAuto, value);

                if (this.yRangeAuto == true)
                {
                    this.YRangeFix = false;
                }
                else
                {
                    this.YRangeFix = true;
                }
            }
        }

        /// <summary>
        /// y range fix
        /// </summary>
        public bool YRangeFix
        {
            get
            {
                return this.yRangeFix;
            }
            set
            {
                // Yfrom and Yto pass YRangeFix as isEnable, so re-assigning them runs validation
                // with the new flag.
                SetProperty(ref this.yRangeFix, value);
                this.Yfrom = this.yfrom;
                this.Yto = this.yto;
            }
        }

        /// <summary>
        /// Y from
        /// </summary>
        [CustomValidation(typeof(CustomValidation), "ValidateValueDoubleType")]
        public string Yfrom
        {
            get
            {
                return this.yfrom;
            }
            set
            {
                // The lower limit is -55.0 in Celsius. When the display unit is not Celsius, it is
                // passed through CtoFRound with one decimal so it matches what the user sees.
                SetProperty(ref this.yfrom, value);
                IDictionary<object, object> parameters = new Dictionary<object, object>();
                double min = -55.0;
                if (TempUnitMode == false) min = TempConverterCalc.CtoFRound(min, 1);
                // Yfrom must be at least 0.1 below Yto, while Yto is a number.
                if (double.TryParse(Yto, out double to)) parameters.Add("max", to - 0.1);
                parameters.Add("min", min);
                // The pattern allows an optional sign, one to four integer digits and at most one
                // decimal digit. "-12.5" passes, while "12.55" and "12345" fail.
                parameters.Add("regx", @"(^[-+]?[0-9]{1,4}\.[0-9]{1}$)|(^[-+]?[0-9]{1,4}$)");
                parameters.Add("precision", 1);
                parameters.Add("isEnable", this.YRangeFix);
                hasYfromError = !ValidateProperty(value, "Yfrom", parameters);
                // Re-validates Yto, whose minimum comes from this value, once Yfrom is valid.
                if (!hasYfromError && hasYtoError) Yto = Yto;
            }
        }

        /// <summary>
        /// Y to
        /// </summary>
        [CustomValidation(typeof(CustomValidation), "ValidateValueDoubleType")]
        public string Yto
        {
            get
            {
                return this.yto;
            }
            set
            {
                // The upper limit is 1005.0 in Celsius, converted like the lower limit when the
                // display is not Celsius.
                SetProperty(ref this.yto, value);
                IDictionary<object, object> parameters = new Dictionary<object, object>();
                double max = 1005.0;
                if (TempUnitMode == false) max = TempConverterCalc.CtoFRound(max, 1);
                parameters.Add("max", max);
                // Yto must be at least 0.1 above a numeric Yfrom. Example: Yfrom "20.0" gives a
                // minimum of 20.1 for Yto.
                if (double.TryParse(Yfrom, out double from)) parameters.Add("min", from + 0.1);
                parameters.Add("regx", @"(^[-+]?[0-9]{1,4}\.[0-9]{1}$)|(^[-+]?[0-9]{1,4}$)");
                parameters.Add("precision", 1);
                parameters.Add("isEnable", this.YRangeFix);
                hasYtoError = !ValidateProperty(value, "Yto", parameters);
                // Re-validates Yfrom, whose maximum comes from this value, once Yto is valid.
                if (!hasYtoError && hasYfromError) Yfrom = Yfrom;
            }
        }

        /// <summary>
        /// theme default
        /// </summary>
        public bool IsDefault
        {
            get
            {
                return this.isDefault;
            }
            set
            {
                SetProperty(ref this.isDefault, value);
            }
        }

        /// <summary>
        /// back color
        /// </summary>
        public System.Windows.Media.Color BackColor
        {
            get
            {
                return this.backColor;
            }
            set
            {
                // Colors are edited through SetGraphColorExecute and written to the display
                // settings only on OK.
                SetProperty(ref this.backColor, value);
            }
        }

        /// <summary>
        /// edge color
        /// </summary>
        public System.Windows.Media.Color EdgeColor
        {
            get
            {
                return this.edgeColor;
            }
            set
            {
                SetProperty(ref this.edgeColor, value);
            }
        }

        /// <summary>
        /// grid color
        /// </summary>
        public System.Windows.Media.Color GridColor
        {
            get
            {
                return this.gridColor;
            }
            set
            {
                SetProperty(ref this.gridColor, value);
            }
        }

        /// <summary>
        /// custome color
        /// </summary>
        public int[] CustomCol { get; set; }

        /// <summary>
        /// Temperture unit mode
        /// </summary>
        private bool TempUnitMode
        {
            get
            {
                // Read on each access, so Y limits and the conversion in OnOk follow the current
                // display unit setting.
                return DisplaySettings.Instance.IsUnitC();
            }
        }

        /// <summary>
        /// public Dispose method
        /// </summary>
        public void Dispose()
        {
            // Releases the edit copy of the channel list; a second call does nothing because of
            // disposedValue.
            this.Dispose(true);
        }

        /// <summary>
        /// private Dispose method
        /// </summary>
        /// <param name="disposing">have disposing</param>
        protected virtual void Dispose(bool disposing)
        {
            // After disposal chSettingList is null. The load, OK and color handlers all
            // dereference it, so disposal must come after the dialog is finished.
            if (!disposedValue)
            {
                if (chSettingList != null)
                {
                    // Clears the edit list's collection reference before dropping the list itself.
                    chSettingList.Setting = null;
                    chSettingList = null;
                }

                disposedValue = true;
            }
        }
        /// <summary>
        /// Save Ok button processing
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">parameters</param>
        private void OnOk(object sender, EventArgs e)
        {
            // graph color setting
            int count = chSettingList.Setting.Count;
            // Copies by index from the edit list into the singleton, so the singleton's channel
            // list must be at least as long as the edit list.
            for (int i = 0; i < count; ++i)
            {
                setting.Channel.Setting[i].ColorInfo = chSettingList.Setting[i].ColorInfo;
                setting.Channel.Setting[i].Line = chSettingList.Setting[i].Line;
                setting.Channel.Setting[i].Thickness = chSettingList.Setting[i].Thickness;
                setting.Channel.Setting[i].Visible = chSettingList.Setting[i].Visible;
            }

            // X RangeType setting
            if (XRangeAuto == true) setting.Display.RangeTypeX = GraphDispSettings.XRangeType.All;
            else
            {
                // Matches the XRangeAuto setter: while running or with no data, a non-auto range
                // is stored as LatestRange, otherwise as FixedRange. The decision uses the
                // load-time snapshot, not the XRangeFix flag.
                if (isRunning == true || this.dataCount == 0)
                {
                    setting.Display.RangeTypeX = GraphDispSettings.XRangeType.LatestRange;
                }
                else setting.Display.RangeTypeX = GraphDispSettings.XRangeType.FixedRange;
            }
            // X Range setting: a time that is not valid keeps the stored value.
            if (DateTime.TryParse(xfromDateTimeAbs, out DateTime time)) setting.Display.XRangeFromAbs = time;
            // The "to" value is parsed on its own, so one invalid bound does not block storing the
            // other.
            if (DateTime.TryParse(xtoDateTimeAbs, out time)) setting.Display.XRangeToAbs = time;
            if (DateTime.TryParse(xfromDateTimeRef, out time)) setting.Display.XRangeFromRef = time;
            if (DateTime.TryParse(xtoDateTimeRef, out time)) setting.Display.XRangeToRef = time;
            // Must run after the four range times are written, because it reads them back from
            // setting.Display to turn them into sample indexes.
            CalcXMinMaxIndex();

            // X latest time setting: a span that is not a number keeps the stored value.
            if (int.TryParse(XlatestTime, out int span)) setting.Display.LatestSpan = span;
            // TimeUnit holds the enum value as an int, so the cast restores the stored unit.
            setting.Display.LatestTimeUnit = (DataAcqSettingEnum.GraphTimeUnit)TimeUnit;
            // The span is turned into seconds and divided by rate, the seconds per sample, plus
            // one. Example: span 2 hours, rate 10 gives 2*3600/10+1 = 721; span 30 seconds, rate 4
            // gives 30/4+1 = 8. Division truncates, and rate comes from the load snapshot and must
            // be non-zero. Any other unit leaves LatestIndex unchanged.
            if (TimeUnit == (int)DataAcqSettingEnum.GraphTimeUnit.Hour) setting.Display.LatestIndex = (setting.Display.LatestSpan * 3600 / rate) + 1;
            else if (TimeUnit == (int)DataAcqSettingEnum.GraphTimeUnit.Minitue) setting.Display.LatestIndex = (setting.Display.LatestSpan * 60 / rate) + 1;
            else if (TimeUnit == (int)DataAcqSettingEnum.GraphTimeUnit.Second) setting.Display.LatestIndex = (setting.Display.LatestSpan / rate) + 1;

            // Y RanyeType setting
            if (YRangeAuto == true) setting.Display.RangeTypeY = GraphDispSettings.YRangeType.All;
            else setting.Display.RangeTypeY = GraphDispSettings.YRangeType.FixedRange;

            // Y Range setting: it is stored only when both limits are numbers, otherwise the
            // stored range stays.
            if (double.TryParse(Yfrom, out double ftemp) && double.TryParse(Yto, out double ttemp))
            {
                // In Celsius mode the parsed limits are stored as entered.
                if (TempUnitMode == true) setting.Display.YRangeMinMax.SetMinMax(ftemp, ttemp);
                // Fahrenheit input is converted back to Celsius, so the stored Y range is always
                // in Celsius. Two decimals are kept on the way back so a value shown at one
                // decimal in °F does not drift after a round trip.
                else setting.Display.YRangeMinMax.SetMinMax(TempConverterCalc.FtoCRound(ftemp, 2), TempConverterCalc.FtoCRound(ttemp, 2));
            }
            // The mode, theme flag, colors and custom palette are copied without validation.
            setting.Display.AbsoluteTime = IsAbsoluteTime;
            setting.Display.IsThemeDefault = IsDefault;
            setting.Display.BackColor = this.BackColor;
            setting.Display.EdgeColor = this.EdgeColor;
            setting.Display.GridColor = this.GridColor;
            setting.CustomColor.CustomColors = this.CustomCol;
            // Called last, after every value in setting has been written, so the acquisition view
            // model reads the complete new settings.
            this.AcqVM.UpdateGraphSettings();
        }

        /// <summary>
        /// Cancel button processing
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">parameters</param>
        private void OnCancel(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Window Loaded processing
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">parameters</param>
        private void OnWindowLoaded(object sender, EventArgs e)
        {
            // graph color setting
            int count = chSettingList.Setting.Count;
            // Fills the edit copy from the singleton and numbers channels from 1. SetColorExecute
            // maps that number back to an index as ch - 1.
            for (int i = 0; i < count; ++i)
            {
                chSettingList.Setting[i].ChNo = i + 1;
                chSettingList.Setting[i].ColorInfo = setting.Channel.Setting[i].ColorInfo;
                chSettingList.Setting[i].Line = setting.Channel.Setting[i].Line;
                chSettingList.Setting[i].Thickness = setting.Channel.Setting[i].Thickness;
                chSettingList.Setting[i].Visible = setting.Channel.Setting[i].Visible;
            }

            // Re-reads the edited items into the channel grid's view.
            ChannelSettingList.Refresh();
            IsDefault = setting.Display.IsThemeDefault;
            BackColor = setting.Display.BackColor;
            GridColor = setting.Display.GridColor;
            EdgeColor = setting.Display.EdgeColor;
            CustomCol = setting.CustomColor.CustomColors;

            // get for check
            isRunning = AcqVM.IsRunning;
            // The snapshot must be taken before any range property is assigned below, because the
            // time and span setters read dataCount, rate, oldest and latest for their bounds.
            dataCount = AcqVM.DataCount;
            rate = AcqVM.SamplingRate;
            oldest = AcqVM.OldestTime;
            latest = this.AcqVM.LatestTime;

            // AbsoluteTime setttin
            IsAbsoluteTime = setting.Display.AbsoluteTime;
            // The IsAbsoluteTime setter above already sets the same visibility.
            if (IsAbsoluteTime == true) IsVisibility = Visibility.Collapsed;
            else IsVisibility = Visibility.Visible;

            // X RangeType setting
            if (setting.Display.RangeTypeX == GraphDispSettings.XRangeType.All) XRangeAuto = true;
            else XRangeAuto = false;

            // Y RangeType setting
            if (setting.Display.RangeTypeY == GraphDispSettings.YRangeType.All)
            {
                // Both stored X range types other than All turn auto off. Whether XRangeFix is
                // then set comes from the current acquisition state, not from the stored type.
                YRangeAuto = true;
                YRangeFix = false;
            }
            else
            {
                YRangeAuto = false;
                YRangeFix = true;
            }

            // Y Range setting
            Yfrom = TempConverterCalc.TempConvertRound(setting.Display.YRangeMinMax.Min, 1).ToString();
            Yto = TempConverterCalc.TempConvertRound(setting.Display.YRangeMinMax.Max, 1).ToString();

            // X latest time setting
            XlatestTime = setting.Display.LatestSpan.ToString();
            TimeUnit = (int)setting.Display.LatestTimeUnit;

            // X Range setting
            XfromDate = setting.Display.XRangeFromAbs.Date.ToString();
            // TimeOfDay.ToString gives hh:mm:ss with a ".fffffff" part only when there are
            // fractional seconds. Splitting on '.' keeps "10:15:30" from "10:15:30.5000000", which
            // matches the HH:mm:ss pattern.
            string[] buffTime = setting.Display.XRangeFromAbs.TimeOfDay.ToString().Split('.');
            XfromTimeAbs = buffTime[0];

            XtoDate = setting.Display.XRangeToAbs.Date.ToString();
            buffTime = setting.Display.XRangeToAbs.TimeOfDay.ToString().Split('.');
            // The "from" time is set before this, so the "to" minimum is derived from the loaded
            // "from", and a "from" error caused by a missing "to" is rechecked when "to" passes.
            XtoTimeAbs = buffTime[0];

            // DayOfYear - 1 recovers the whole-day offset from timeZero, e.g. timeZero plus 2 days
            // 03:00 gives 2. It counts days within the first year of the offset only.
            XfromDays = (setting.Display.XRangeFromRef.DayOfYear - 1).ToString();
            XtoDays = (setting.Display.XRangeToRef.DayOfYear - 1).ToString();
            buffTime = setting.Display.XRangeFromRef.TimeOfDay.ToString().Split('.');
            // Both day counts are set before the times, so each relative time setter finds its day
            // count non-null and builds its combined string.
            XfromTimeRef = buffTime[0];

            buffTime = setting.Display.XRangeToRef.TimeOfDay.ToString().Split('.');
            XtoTimeRef = buffTime[0];
        }

        /// <summary>
        /// set color command execution
        /// </summary>
        /// <param name="ch">color change channel</param>
        private void SetColorExecute(object ch)
        {
            System.Drawing.Color selectedColor;
            int index = 0;

            // The parameter is unboxed as an int channel number. Only channels 1 to 8 open the
            // dialog; any other number returns at once.
            if ((int)ch > 8 || (int)ch < 1)
            {
                return;
            }

            index = (int)ch - 1;
            using (System.Windows.Forms.ColorDialog colorDialog = new System.Windows.Forms.ColorDialog())
            {
                colorDialog.AllowFullOpen = true;
                colorDialog.ShowHelp = true;
                // The dialog shares the custom palette kept in CustomCol, and the current channel
                // color is preselected.
                colorDialog.CustomColors = CustomCol;
                colorDialog.Color = this.GetFormColor(chSettingList.Setting[index].ColorInfo);
                if (colorDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    selectedColor = colorDialog.Color;
                    // The palette is kept only when the dialog ends with OK; it is written to the
                    // settings in OnOk.
                    CustomCol = colorDialog.CustomColors;
                    chSettingList.Setting[index].ColorInfo = this.GetWPFColor(selectedColor);
                }
            }

            // Refreshes the grid whether or not a color was chosen.
            ChannelSettingList.Refresh();
        }

        /// <summary>
        /// checks whether the setcolorcommand can be executed or not
        /// </summary>
        /// <param name="ch">color change channel</param>
        /// <returns>true if set color command should fire, false if not</returns>
        private bool CanSetColorExcecute(object ch)
        {
            return true;
        }

        /// <summary>
        /// Set Graph color command execution
        /// </summary>
        /// <param name="settingName">color button</param>
        private void SetGraphColorExecute(System.Windows.Controls.Button settingName)
        {
            System.Drawing.Color selectedColor;
            using (System.Windows.Forms.ColorDialog colorDialog = new System.Windows.Forms.ColorDialog())
            {
                colorDialog.AllowFullOpen = true;
                colorDialog.ShowHelp = true;
                colorDialog.CustomColors = CustomCol;
                // Only the names "back", "edge" and "grid" preselect and receive a color. For any
                // other name the dialog still opens, and OK only updates the custom palette.
                if (settingName.Name == "back") colorDialog.Color = this.GetFormColor(BackColor);
                else if (settingName.Name == "edge") colorDialog.Color = this.GetFormColor(EdgeColor);
                else if (settingName.Name == "grid") colorDialog.Color = this.GetFormColor(GridColor);
                if (colorDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    selectedColor = colorDialog.Color;
                    CustomCol = colorDialog.CustomColors;
                    if (settingName.Name == "back") BackColor = this.GetWPFColor(selectedColor);
                    else if (settingName.Name == "edge") EdgeColor = this.GetWPFColor(selectedColor);
                    else if (settingName.Name == "grid") GridColor = this.GetWPFColor(selectedColor);
                }
            }
        }

        /// <summary>
        /// checks whether graph color command can be executed or not
        /// </summary>
        /// <param name="settingName">color button</param>
        /// <returns>true if set color command should fire, false if not</returns>
        private bool CanSetGraphColorExecute(System.Windows.Controls.Button settingName)
        {
            return true;
        }

        /// <summary>
        /// convert color member
        /// </summary>
        /// <param name="c">color for convert</param>
        /// <returns>converting "c" color</returns>
        private System.Windows.Media.Color GetWPFColor(System.Drawing.Color c)
        {
            // Copies alpha and the three channels byte for byte, so the conversion is lossless
            // both ways.
            return System.Windows.Media.Color.FromArgb(c.A, c.R, c.G, c.B);
        }

        /// <summary>
        /// convert color member
        /// </summary>
        /// <param name="c">color for convert</param>
        /// <returns>converting "c" color</returns>
        private System.Drawing.Color GetFormColor(System.Windows.Media.Color c)
        {
            return System.Drawing.Color.FromArgb(c.A, c.R, c.G, c.B);
        }

        /// <summary>
        /// calc X range index
        /// </summary>
        private void CalcXMinMaxIndex()
        {
            // Both indexes default to 0, which is what is stored when there is no data or no
            // range.
            int xmin = 0;
            int xmax = 0;
            int from;
            int to;
            // Equals default(DateTime), the same origin the relative times use.
            DateTime default_time = new System.DateTime(1, 1, 1, 0, 0, 0);

            // data not exist
            if (this.IsAbsoluteTime == true)
            {
                // In absolute mode, a missing first sample or either bound left at the default
                // stores the range 0..0.
                if (this.oldest == default_time || this.setting.Display.XRangeFromAbs == default_time || this.setting.Display.XRangeToAbs == default_time)
                {
                    setting.Display.XRangeMinMax.SetMinMax(xmin, xmax);
                    return;
                }
            }
            else
            {
                // In relative mode, one bound may be at the origin, since offset 0 is a real
                // start. Only both bounds at the origin, or no first sample, stores 0..0.
                if (this.oldest == default_time || (this.setting.Display.XRangeFromRef == default_time && this.setting.Display.XRangeToRef == default_time))
                {
                    setting.Display.XRangeMinMax.SetMinMax(xmin, xmax);
                    return;
                }
            }

            DateTime zero;
            if (IsAbsoluteTime == true)
            {
                // The origin is the first sample with milliseconds dropped, so offsets count whole
                // seconds from that second.
                zero = new DateTime(this.oldest.Year, this.oldest.Month, this.oldest.Day, this.oldest.Hour, this.oldest.Minute, this.oldest.Second);
                // The offset in seconds is rounded to an int by Convert.ToInt32.
                from = Convert.ToInt32((this.setting.Display.XRangeFromAbs - zero).TotalSeconds);
                to = Convert.ToInt32((this.setting.Display.XRangeToAbs - zero).TotalSeconds);
            }
            else
            {
                zero = default_time;
                // Relative bounds are already offsets from the origin, so subtracting it gives
                // seconds directly.
                from = Convert.ToInt32((this.setting.Display.XRangeFromRef - zero).TotalSeconds);
                to = Convert.ToInt32((this.setting.Display.XRangeToRef - zero).TotalSeconds);
            }

            // set index
            if (from <= 0)
            {
                // Seconds become a sample index by integer division by rate, clamped into
                // 0..dataCount. Example: rate 10, dataCount 50 (500 s), from 125 gives 12; from -5
                // gives 0; from 600 gives 50.
                xmin = 0;
            }
            else if (from >= this.dataCount * this.rate)
            {
                xmin = this.dataCount;
            }
            else if (from % this.rate == 0)
            {
                xmin = from / this.rate;
            }
            else
            {
                xmin = from / this.rate;
            }

            // The "to" bound uses the same clamping. Example: rate 10, dataCount 50, to 499 gives
            // 49; to 500 or more gives 50.
            if (to <= 0)
            {
                xmax = 0;
            }
            else if (to >= this.dataCount * this.rate)
            {
                xmax = this.dataCount;
            }
            else
            {
                xmax = to / this.rate;
            }

            // If "from" lies after "to", the indexes are swapped so the stored minimum never
            // exceeds the maximum.
            if (xmin > xmax) setting.Display.XRangeMinMax.SetMinMax(xmax, xmin);
            else setting.Display.XRangeMinMax.SetMinMax(xmin, xmax);
        }
    }
}
