/*
 * Runs automatic emissivity adjustment for an IT480 device. A target temperature and a back
 * temperature are validated against the device limits in the current display unit, and are stored
 * in Celsius in the shared ProgrammerSettings. The Adjust command sets emissivity to 1 and
 * averaging to 5, pauses the measurement timer and collects paired Td and Ts samples. It checks
 * their count and stability, computes a new emissivity from values returned by GetFT, and writes
 * it back if it lies between 0.1 and 1.999. Setting, GetTimer and TargetDevice must be assigned
 * before AppliSettings, because the temperature setters read the device limits and the settings
 * object.
 */
using IT_480.Common;
using IT_480.Model;
using IT_480.Properties;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Interactivity.InteractionRequest;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.IO;
using System.Linq;
using System.Threading;
using System.Timers;
using System.Windows;

namespace IT_480.ViewModel
{
    public class AutoAdjustmentViewModel : SettingViewModelBase, INotification
    {
        #region privateField
        /// <summary>
        /// 放射率
        /// </summary>
        private double emissivity;
        /// <summary>
        /// 背面温度有効状態
        /// </summary>
        private bool isEnableBackTemp;

        /// <summary>
        /// 背面温度入力有効状態
        /// </summary>
        private bool isEnableBackTempText;

        /// <summary>
        /// True while the last TargetTemp entry failed validation; CanAutoAdjustmentExecute reads
        /// it to disable the Adjust button.
        /// </summary>
        private bool hasViewError;

        /// <summary>
        /// 自動放射率調整機能Button
        /// </summary>
        private DelegateCommand autoAdjustmentCommand;

        /// <summary>
        /// 放射率
        /// </summary>
        private double newEMI;
        /// <summary>
        /// 放射率セーブ用
        /// </summary>
        private double saveEMI;

        /// <summary>
        /// Averaging count taken from the device info when TargetDevice is set, and written back
        /// after every adjustment because the run forces averaging to 5.
        /// </summary>
        private int saveAVG;

        /// <summary>
        /// Programmer ViewModel
        /// </summary>
        private ProgrammerViewModel programmerVM;

        /// <summary>
        /// IT480制御
        /// </summary>
        private IT480Setting setting;

        /// <summary>
        /// 設定情報
        /// </summary>
        private ProgrammerSettings appliSetting;

        /// <summary>
        /// 対象端末
        /// </summary>
        private Device targetDevice;

        /// <summary>
        /// 計測データ取得用タイマー
        /// </summary>
        private System.Timers.Timer getTimer;

        /// <summary>
        /// 温度
        /// </summary>
        private double? temperature = 0;

        /// <summary>
        /// Back temperature text as typed, in the current display unit; the Celsius copy is kept in
        /// appliSetting.AutoEmiBackTemp.
        /// </summary>
        private string editBackTemp = string.Empty;

        /// <summary>
        /// Target temperature text as typed, in the current display unit; the Celsius copy is kept
        /// in appliSetting.AutoEmiTargetTemp, which CalculateEmissivity parses.
        /// </summary>
        private string editTargetTemp = string.Empty;

        /// <summary>
        /// WaitWindow表示状態
        /// </summary>
        private Visibility isInProgress = Visibility.Collapsed;

        private ErrorManager error = new ErrorManager();

        private System.Timers.Timer adjustTimer = new System.Timers.Timer();

        #endregion privateField

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public AutoAdjustmentViewModel()
        {
            this.OnCancelHandler += new EventHandler(this.OnCancel);
        }

        /// <summary>
        /// 画面エラー
        /// </summary>
        public bool HasViewError
        {
            get
            {
                return hasViewError;
            }
            set
            {
                this.hasViewError = value;
                this.SetProperty(ref this.hasViewError, value);
                // The Adjust button's enabled state depends on this flag, so the command is told
                // to query CanAutoAdjustmentExecute again.
                this.AutoAdjustmentCommand.RaiseCanExecuteChanged();
            }
        }

        /// <summary>
        /// 温度
        /// </summary>
        public double? Temperature
        {
            get
            {
                return this.temperature;
            }
            set
            {
                this.SetProperty(ref this.temperature, value);
            }
        }

        /// <summary>
        /// 放射率
        /// </summary>
        public double Emissivity
        {
            get
            {
                return this.emissivity;
            }
            set
            {
                // Validation runs only when the value actually changes, so assigning the same
                // emissivity again raises nothing.
                if (this.emissivity != value)
                {
                    this.SetProperty(ref this.emissivity, value);
                    this.ValidateProperty(this.emissivity, "Emissivity");
                }
            }
        }

        /// <summary>
        /// WaitWindow表示状態
        /// </summary>
        public Visibility IsInProgress
        {
            get
            {
                return this.isInProgress;
            }
            set
            {
                this.SetProperty(ref this.isInProgress, value);
            }
        }

        /// <summary>
        /// 自動放射率調整機能Button
        /// </summary>
        public DelegateCommand AutoAdjustmentCommand
        {
            get
            {
                // The command is created on first access and reuses CanAutoAdjustmentExecute,
                // which blocks Adjust while HasViewError is true.
                if (this.autoAdjustmentCommand == null)
                {
                    this.autoAdjustmentCommand = new DelegateCommand(this.AutoAdjustmentExecute, this.CanAutoAdjustmentExecute);
                }
                return this.autoAdjustmentCommand;
            }
        }

        /// <summary>
        /// 目標値
        /// </summary>
        [Required(ErrorMessageResourceType = typeof(Resources), ErrorMessageResourceName = "ErrMessage_13")]
        [CustomValidation(typeof(CustomValidation), "ValidateValueDoubleType")]
        public string TargetTemp
        {
            get
            {
                return editTargetTemp;
            }
            set
            {
                // A new context is built on every assignment so the bounds always match the
                // current device and display unit. It is passed to ValidateProperty along with the
                // Required and CustomValidation attributes.
                IDictionary<object, object> validationContext = new Dictionary<object, object>();

                // The Celsius bounds are the device limits as they are, and a valid entry is
                // stored unchanged.
                if (UnitMode)
                {
                    validationContext.Add("max", TargetDevice.UpperLimit);
                    validationContext.Add("min", TargetDevice.LowerLimit);
                    // The pattern accepts up to four integer digits for positive values and up to
                    // two for negative ones, each with at most one decimal place. For example,
                    // 1200.5 and -40.0 match, while 12.34 and -100 do not.
                    validationContext.Add("regx", @"(^[0-9]{1,4}(\.[0-9])?$)|(^-[0-9]{1,2}(\.[0-9])?$)");
                    validationContext.Add("precision", 1);

                    editTargetTemp = value;
                    base.SetProperty(ref this.editTargetTemp, value);
                    // HasViewError takes the inverse of the validation result, and its setter
                    // refreshes the Adjust button.
                    HasViewError = !ValidateProperty(editTargetTemp, "TargetTemp", validationContext);

                    if (HasViewError == false)
                    {
                        appliSetting.AutoEmiTargetTemp = TargetTemp;
                    }
                }
                else
                {
                    // In Fahrenheit mode, the Celsius device limits are converted with CtoFRound
                    // so they compare with the Fahrenheit text the user types.
                    validationContext.Add("max", TempConverterCalc.CtoFRound(TargetDevice.UpperLimit, 1));
                    validationContext.Add("min", TempConverterCalc.CtoFRound(TargetDevice.LowerLimit, 1));
                    validationContext.Add("regx", @"(^[0-9]{1,4}(\.[0-9])?$)|(^-[0-9]{1,2}(\.[0-9])?$)");
                    validationContext.Add("precision", 1);

                    editTargetTemp = value;
                    this.SetProperty(ref this.editTargetTemp, value);
                    HasViewError = !ValidateProperty(editTargetTemp, "TargetTemp", validationContext);

                    // Only a valid entry reaches the shared settings, so AutoEmiTargetTemp keeps
                    // the last accepted Celsius value while the field shows invalid text.
                    if (HasViewError == false)
                    {
                        // The Fahrenheit text is converted back to Celsius with two decimals
                        // before storing, so the settings always hold Celsius; for example, 212.0
                        // is stored as 100.
                        double.TryParse(TargetTemp, out double fahrenheit);
                        appliSetting.AutoEmiTargetTemp = TempConverterCalc.FtoCRound(fahrenheit, 2).ToString();
                    }
                }
            }
        }

        /// <summary>
        /// 背面温度
        /// </summary>
        [Required(ErrorMessageResourceType = typeof(Resources), ErrorMessageResourceName = "ErrMessage_13")]
        [CustomValidation(typeof(CustomValidation), "ValidateValueDoubleType")]
        public string BackTemp
        {
            get
            {
                return editBackTemp;
            }
            set
            {
                IDictionary<object, object> validationContext = new Dictionary<object, object>();

                // The back temperature uses the same bounds and pattern as the target, and also
                // passes the current enable flag to the validator under isEnable.
                if (UnitMode)
                {
                    validationContext.Add("max", TargetDevice.UpperLimit);
                    validationContext.Add("min", TargetDevice.LowerLimit);
                    validationContext.Add("regx", @"(^[0-9]{1,4}(\.[0-9])?$)|(^-[0-9]{1,2}(\.[0-9])?$)");
                    validationContext.Add("isEnable", IsEnableBackTemp);
                    validationContext.Add("precision", 1);

                    this.editBackTemp = value;
                    this.SetProperty(ref this.editBackTemp, value);
                    this.ValidateProperty(editBackTemp, "BackTemp", validationContext);

                    if (HasViewError == false)
                    {
                        appliSetting.AutoEmiBackTemp = BackTemp;
                    }
                }
                else
                {
                    validationContext.Add("max", TempConverterCalc.CtoFRound(TargetDevice.UpperLimit, 2));
                    validationContext.Add("min", TempConverterCalc.CtoFRound(TargetDevice.LowerLimit, 2));
                    validationContext.Add("regx", @"(^[0-9]{1,4}(\.[0-9])?$)|(^-[0-9]{1,2}(\.[0-9])?$)");
                    validationContext.Add("isEnable", IsEnableBackTemp);
                    validationContext.Add("precision", 1);

                    this.editBackTemp = value;
                    this.SetProperty(ref this.editBackTemp, value);
                    this.ValidateProperty(editBackTemp, "BackTemp", validationContext);

                    if (HasViewError == false)
                    {
                        // As with the target, a Fahrenheit entry is stored in the settings as
                        // Celsius.
                        double.TryParse(BackTemp, out double fahrenheit);
                        appliSetting.AutoEmiBackTemp = TempConverterCalc.FtoCRound(fahrenheit, 2).ToString();
                    }
                }
            }
        }

        /// <summary>
        /// 背面温度有効状態
        /// </summary>
        public bool IsEnableBackTemp
        {
            get
            {
                return isEnableBackTemp;
            }
            set
            {
                // Whatever value is assigned, this flag, IsEnableBackTempText and the stored
                // AutoEmiBackTempEnable all end up false, so back temperature entry stays
                // disabled.
                isEnableBackTemp = false;
                if (isEnableBackTemp != value)
                {
                    this.SetProperty(ref this.isEnableBackTemp, false);
                    this.isEnableBackTemp = false;
                    this.IsEnableBackTempText = false;
                    this.appliSetting.AutoEmiBackTempEnable = false;

                }

                this.IsEnableBackTempText = false;
                this.appliSetting.AutoEmiBackTempEnable = false;
            }
        }

        /// <summary>
        /// 背面温度入力有効状態
        /// </summary>
        public bool IsEnableBackTempText
        {
            get
            {
                return isEnableBackTempText;
            }
            set
            {

                if (isEnableBackTempText != value)
                {
                    this.SetProperty(ref this.isEnableBackTempText, value);
                    this.isEnableBackTempText = false;

                }

            }
        }

        /// <summary>
        /// Programmer ViewModel
        /// </summary>
        public ProgrammerViewModel ProgrammerVM
        {
            get
            {
                return programmerVM;
            }
            set
            {
                programmerVM = value;
            }
        }

        /// <summary>
        /// IT480制御
        /// </summary>
        public IT480Setting Setting
        {
            get
            {
                return setting;
            }
            set
            {
                setting = value;
            }
        }

        /// <summary>
        /// 設定情報
        /// </summary>
        public ProgrammerSettings AppliSettings
        {
            get
            {
                return appliSetting;
            }
            set
            {
                // The settings object is stored first because the TargetTemp and BackTemp setters
                // below write into it.
                appliSetting = value;

                // TryParse yields 0 when a stored value is missing or not numeric, so an empty
                // setting shows as 0 and is then validated against the device limits.
                double.TryParse(appliSetting.AutoEmiTargetTemp, out double Target);
                double.TryParse(appliSetting.AutoEmiBackTemp, out double Back);
                // Loading runs the stored values through TempConvertRound and then through the
                // property setters. This validates them, sets HasViewError, and writes valid ones
                // back to the same settings.
                TargetTemp = TempConverterCalc.TempConvertRound(Target, 1).ToString();
                BackTemp = TempConverterCalc.TempConvertRound(Back, 1).ToString();

                IsEnableBackTemp = false;
            }
        }

        /// <summary>
        /// 対象端末
        /// </summary>
        public Device TargetDevice
        {
            get
            {
                return targetDevice;
            }
            set
            {
                targetDevice = value;

                // Setting the device seeds the displayed emissivity and the averaging count that
                // AutoAdjustmentExecute restores after a run.
                Emissivity = targetDevice.DevInfo.Emi;
                this.saveAVG = targetDevice.DevInfo.Avg;
            }
        }

        /// <summary>
        /// 計測データ取得用タイマー
        /// </summary>
        public System.Timers.Timer GetTimer
        {
            get
            {
                return getTimer;
            }
            set
            {
                getTimer = value;
            }
        }

        private bool UnitMode
        {
            get
            {
                // True when the display unit is Celsius; it selects which bounds and conversion
                // the temperature setters use.
                return DisplaySettings.Instance.IsUnitC();
            }
        }



        /// <summary>
        /// NGメッセージ内容
        /// </summary>
        /// <returns>判定名称</returns>
        private static string GetErrorMessage()
        {
            return Resources.AppExist;
        }

        /// <summary>
        /// 放射率設定項目の表示/非表示切替実行
        /// </summary>
        private void WriteExecute()
        {
        }

        /// <summary>
        /// 放射率設定項目の表示/非表示切替実行可否
        /// </summary>
        /// <returns>真偽値</returns>
        private bool CanWriteExecute()
        {
            return true;
        }

        /// <summary>
        /// 自動放射率調整機能Button実行
        /// </summary>
        private async void AutoAdjustmentExecute()
        {
            List<double> Td = new List<double>();
            List<double> Ts = new List<double>();

            var errorEmi = ErrorManager.Error.NoError;
            var errorAvg = ErrorManager.Error.NoError;

            // The wait window is shown for the whole run, and both return paths collapse it again.
            this.IsInProgress = Visibility.Visible;

            // The current emissivity is kept so it can be written back whenever the run does not
            // end with an accepted value.
            saveEMI = this.Emissivity;

            // Samples are taken with emissivity 1 and averaging 5. If either write fails, both
            // saved values are restored and the run ends before the timer has been stopped, so
            // polling continues as before.
            Setting.SetEmissivity(1, ref errorEmi);
            Setting.SetAverage(5, ref errorAvg);
            if (errorEmi != ErrorManager.Error.NoError || errorAvg != ErrorManager.Error.NoError)
            {
                MessageBoxNote(string.Format(Resources.ErrMessageComm, TargetDevice.DevInfo.Id, TargetDevice.DevInfo.Name));
                this.IsInProgress = Visibility.Collapsed;
                Setting.SetEmissivity(saveEMI, ref errorEmi);
                Setting.SetAverage(saveAVG, ref errorAvg);
                return;
            }

            // After a 150 ms pause, the periodic data timer is stopped for the duration of
            // sampling; it is restarted only at the end of this method.
            Thread.Sleep(150);
            this.GetTimer.Stop();
            // The await returns control to the UI while samples are collected; the wait window
            // stays visible meanwhile.
            var result = await this.Setting.GetTdTsForEMI();

            Td = result.Td;
            Ts = result.Ts;

            // In debug mode the raw sample pairs are written to a numbered CSV in the application
            // data folder before any checks.
            if (App.IsDebug)
            {
                CreateLogFile(Td, Ts);
            }

            // Each failure branch writes saveEMI back and reports its own error. A sampling
            // failure or rejected write shows the communication message, a failed precheck shows
            // its code, a failed calculation shows CalcEmiError, and an out-of-range result shows
            // CalcRangeError.
            if (result.Error == ErrorManager.Error.NoError)
            {
                var preCheckError = this.PreCheck(Td, Ts);
                if (preCheckError == ErrorManager.Error.NoError)
                {
                    if (CalculateEmissivity(Td, Ts, ref newEMI))
                    {
                        if (PostCheck(newEMI))
                        {
                            Setting.SetEmissivity(newEMI, ref errorEmi);
                            if (errorEmi == ErrorManager.Error.NoError)
                            {
                                // The displayed emissivity changes only after the device has
                                // accepted the new value.
                                Emissivity = newEMI;
                            }
                            else
                            {
                                Setting.SetEmissivity(saveEMI, ref errorEmi);
                                MessageBoxNote(string.Format(Resources.ErrMessageComm, TargetDevice.DevInfo.Id, TargetDevice.DevInfo.Name));
                            }
                        }
                        else
                        {
                            Setting.SetEmissivity(saveEMI, ref errorEmi);
                            MessageBoxError(ErrorManager.Error.CalcRangeError);
                        }
                    }
                    else
                    {
                        Setting.SetEmissivity(saveEMI, ref errorEmi);
                        MessageBoxError(ErrorManager.Error.CalcEmiError);
                    }
                }
                else
                {
                    Setting.SetEmissivity(saveEMI, ref errorEmi);
                    MessageBoxError(preCheckError);
                }
            }
            else
            {
                Setting.SetEmissivity(saveEMI, ref errorEmi);
                MessageBoxNote(string.Format(Resources.ErrMessageComm, TargetDevice.DevInfo.Id, TargetDevice.DevInfo.Name));
            }

            // Averaging is restored on every path that got past the initial writes. If that fails,
            // saveEMI is written again, even after a successful adjustment, and the communication
            // message is shown.
            Setting.SetAverage(saveAVG, ref errorAvg);

            if (errorAvg != ErrorManager.Error.NoError)
            {
                Setting.SetEmissivity(saveEMI, ref errorEmi);
                MessageBoxNote(string.Format(Resources.ErrMessageComm, TargetDevice.DevInfo.Id, TargetDevice.DevInfo.Name));
            }
            // The timer restarts and the wait window closes regardless of the outcome above.
            this.GetTimer.Start();

            this.IsInProgress = Visibility.Collapsed;
        }

        /// <summary>
        /// 自動放射率調整機能Button 押下可否
        /// </summary>
        /// <returns>表示/非表示</returns>
        private bool CanAutoAdjustmentExecute()
        {
            return !HasViewError;
        }

        /// <summary>
        /// 放射率計算
        /// </summary>
        /// <param name="dList"></param>
        /// <param name="sList"></param>
        /// <param name="newE"></param>
        /// <returns></returns>
        private bool CalculateEmissivity(List<double> dList, List<double> sList, ref double newE)
        {
            // Called only after PreCheck passed, so both lists are non-empty and Average has
            // values to work on. GetFT fills four values from the measured averages and the set
            // target. The result is (f_t - f_s) / (t_t - t_s) rounded to three decimals: for
            // example, f_t 0.9, f_s 0.1, t_t 1.1 and t_s 0.1 give 0.8. On false, newE is left as
            // it was.
            double f_t = 0, f_s = 0, t_t = 0, t_s = 0;

            double targetT = dList.Average();

            double ambientT = sList.Average();

            // The target is read back from the saved setting in Celsius, not from the edited
            // field, so it is independent of the display unit. Only a valid entry is stored, and
            // Adjust is refused while the entry is not valid.
            double settingT = double.Parse(appliSetting.AutoEmiTargetTemp);

            // The measured ambient is reused as the set ambient, so the set target temperature is
            // the only value that differs between the two conditions.
            double settingAmbientT = ambientT;

            if (Setting.GetFT(targetT, ambientT, settingT, settingAmbientT, ref f_t, ref f_s, ref t_t, ref t_s) == false)
            {
                return false;
            }

            // A zero denominator ends the calculation with false instead of dividing.
            if (Math.Abs(t_t - t_s) == 0)
            {
                return false;
            }

            newE = (f_t - f_s) / (t_t - t_s);

            newE = Math.Round(newE, 3);

            return true;

        }

        /// <summary>
        /// 計算判定チェック
        /// </summary>
        /// <param name="dList">Td一覧</param>
        /// <param name="sList">Ts一覧</param>
        /// <returns>エラー</returns>
        private ErrorManager.Error PreCheck(List<double> dList, List<double> sList)
        {
            // Null or empty lists are rejected first, because Max, Min and Average below throw on
            // an empty sequence.
            if (dList == null || sList == null || dList.Count == 0 || sList.Count == 0)
            {
                return ErrorManager.Error.CountUnderError;
            }

            double TdMax = dList.Max();
            double TdMin = dList.Min();
            double TdAve = dList.Average();

            double TsMax = sList.Max();
            double TsMin = sList.Min();
            double TsAve = sList.Average();

            // tempDiff is the gap between mean object and mean ambient temperature; it serves as
            // the stability denominator and for the minimum difference check.
            double tempDiff = Math.Abs(TdAve - TsAve);

            // Together with the equal-count check below, this rejects any set with fewer than 20
            // samples. For example, 19 and 19 fail here, and 19 and 25 fail on the count mismatch.
            if ((dList.Count < 20) && (sList.Count < 20))
            {
                return ErrorManager.Error.CountUnderError;
            }
            if (dList.Count != sList.Count)
            {
                return ErrorManager.Error.CountUnderError;
            }

            // The ambient readings must span less than 0.2, so a spread of 0.15 passes and 0.2 or
            // more is a stability error.
            if ((TsMax - TsMin) >= 0.2)
            {
                return ErrorManager.Error.CalcStabilityError;

            }

            // The object readings must span less than 5% of tempDiff; with tempDiff 40, they may
            // span up to just under 2.0.
            if (((TdMax - TdMin) / (tempDiff)) >= 0.05)
            {
                return ErrorManager.Error.CalcStabilityError;
            }

            // The object must differ from ambient by at least 20 on average; for example, 45
            // against 25 passes. Stability is checked first, so unstable data reports a stability
            // error even when the gap is also too small.
            if (tempDiff < 20)
            {
                return ErrorManager.Error.TempDiffError;
            }

            return ErrorManager.Error.NoError;
        }

        /// <summary>
        /// Accepts 0.1 to 1.999 inclusive. Since the value was rounded to three decimals, 1.9994
        /// passes as 1.999 and 1.9995 fails as 2.0.
        /// </summary>
        private bool PostCheck(double emi)
        {
            if (emi >= 0.1 && emi <= 1.999)
            {
                return true;
            }
            return false;
            
        }

        /// <summary>
        /// The log number is the count of files already in the application folder, so each new log
        /// gets a higher number than the last. Each row pairs the i-th Td with the i-th Ts under a
        /// header line.
        /// </summary>
        private void CreateLogFile(List<double> tDList, List<double> tSList)
        {
            var applicationFolder = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\" + OemSettingFile.SoftwareName;
            var count = Directory.GetFiles(applicationFolder, "*", SearchOption.TopDirectoryOnly).Length;

            StreamWriter sw = new StreamWriter(applicationFolder + @"\AutoEmiSetLog_" + count + @".csv");

            try
            {
                sw.WriteLine("Td(Object), Ts(Ambient)");
                for (int i = 0; i < tDList.Count; i++)
                {
                    sw.WriteLine(tDList[i].ToString() + "," + tSList[i].ToString());
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                sw.Close();
            }
        }

        private void OnCancel(object sender, EventArgs e)
        {
        }
    }
}
