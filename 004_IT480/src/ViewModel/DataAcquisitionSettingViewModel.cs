/*
 * View model for the measurement settings dialog. The constructor copies the sampling rate and
 * interval from the DataAcquisitionSettings singleton and shows the interval divided by the
 * selected unit's multiplier. Changing the rate, the interval text or the unit revalidates the
 * interval against a minimum and maximum worked out from the rate and that multiplier. OnOk writes
 * the rate, the interval multiplied back up, and the unit to the singleton. Cancel writes nothing,
 * so the shared settings change only through OnOk.
 */
using IT_480.Common;
using IT_480.Model;
using IT_480.Properties;
using Microsoft.Practices.Prism.Commands;
using System;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Input;

namespace IT_480.ViewModel
{
    /// <summary>
    /// 計測設定ウィンドウのViewModel
    /// </summary>
    public class DataAcquisitionSettingViewModel : SettingViewModelBase
    {
        /// <summary>
        /// 計測設定モデルインスタンス
        /// </summary>
        private DataAcquisitionSettings setting = DataAcquisitionSettings.Instance;

        /// <summary>
        /// サンプリングレート計算用クラス
        /// </summary>
        public class UnitSelect
        {
            public DataAcqSettingEnum.AcqTimeUnit Unit { get; set; }
            public string Name { get; set; }
            /// <summary>
            /// Multiplier between a count in this unit and the stored interval value; the
            /// constructor sets 1, 60 and 3600 for Sec, Min and Hour.
            /// </summary>
            public int Magnification { get; set; }
        }

        /// <summary>
        /// サンプリングレート実数値
        /// </summary>
        private int samplingRate;

        /// <summary>
        /// サンプリングレートコマンド
        /// </summary>
        private ICommand selectRateCommand;

        /// <summary>
        /// サンプリング間隔表示値
        /// </summary>
        private string samplingTime = string.Empty;

        /// <summary>
        /// サンプリング間隔計算用クラス
        /// </summary>
        public class IntervalSelect
        {
            /// <summary>
            /// サンプリングレート表示値
            /// </summary>
            public string Name { get; set; }

            /// <summary>
            /// サンプリングレートのミリ秒単位実数値
            /// </summary>
            public int Second { get; set; }
        }

        /// <summary>
        /// サンプリング間隔選択肢
        /// </summary>
        public IntervalSelect[] SourceInterval { get; private set; }

        /// <summary>
        /// サンプリング間隔単位選択肢
        /// </summary>
        public UnitSelect[] SourceUnit { get; private set; }

        /// <summary>
        /// 現在のサンプリング間隔単位
        /// </summary>
        public UnitSelect SelectedUnit { get; set; }

        /// <summary>
        /// サンプリング間隔単位選択イベント
        /// </summary>
        public ICommand SelectRateCommand
        {
            get
            {
                if(selectRateCommand == null)
                {
                    // Assigning SamplingTime to itself reruns its setter, so the current text is
                    // validated again against the limits of the newly selected unit. SetProperty
                    // raises no change for an equal value, but the validation after it still runs.
                    selectRateCommand = new DelegateCommand(() => { SamplingTime = SamplingTime; });
                }
                return selectRateCommand;
            }
        }

        /// <summary>
        /// サンプリングレート表示値（単位:ms)
        /// </summary>
        public int SamplingRate
        {
            get { return samplingRate; }
            set 
            {
                SetProperty<int>(ref samplingRate, value);
                // Validation runs after the store, so a rejected value is still kept and shown
                // with an error.
                base.ValidateProperty(value, "SamplingRate");
                // The interval limits depend on the rate, so the interval is revalidated with its
                // unchanged text.
                SamplingTime = SamplingTime; 
            }
        }

        /// <summary>
        /// サンプリング表示値（単位：秒）
        /// </summary>
        [Required(ErrorMessageResourceName = "ErrMessage_13", 
            ErrorMessageResourceType = typeof(Resources))]
        [CustomValidation(typeof(CustomValidation), "ValidateValueIntType")]
        public string SamplingTime
        {
            get { return samplingTime; }
            set
            {
                // The text is stored before validation, so invalid input remains visible;
                // HasViewError reports the failure.
                SetProperty<string>(ref samplingTime, value);

                var validationContext = new System.Collections.Generic.Dictionary<object, object>();
                // Integer division gives the lower limit and is clamped to at least 1. For
                // example, rate 30 with unit Min gives 30/60 = 0, raised to 1, and the maximum is
                // 30*10000/60 = 5000. With unit Sec the limits are 30 and 300000.
                int minInterval = SamplingRate / SelectedUnit.Magnification;
                if (minInterval < 1)
                {
                    minInterval = 1;
                }
                validationContext.Add("max", SamplingRate * 10000 / SelectedUnit.Magnification);
                validationContext.Add("min", minInterval);

                // The limits reach ValidateProperty through the context dictionary under the keys
                // "max" and "min". HasViewError is the inverse of the result.
                HasViewError = !base.ValidateProperty(value, "SamplingTime", validationContext);
            }
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public DataAcquisitionSettingViewModel()
        {
            // The backing field is assigned directly. The SamplingRate setter would run the
            // SamplingTime setter, which divides by SelectedUnit.Magnification before SelectedUnit
            // is assigned below.
            samplingRate = setting.SamplingRate;
            WindowClose = false;
            OnOkHandler += OnOk;
            OnCancelHandler += OnCancel;

            // サンプリングレートリスト生成
            SourceInterval = new IntervalSelect[]{
                new IntervalSelect(){Name = 1 + Resources.Second, Second = 1},
                new IntervalSelect(){Name = 2 + Resources.Second, Second = 2},
                new IntervalSelect(){Name = 5 + Resources.Second, Second = 5},
                new IntervalSelect(){Name = 10 + Resources.Second, Second = 10},
                new IntervalSelect(){Name = 20 + Resources.Second, Second = 20},
                new IntervalSelect(){Name = 30 + Resources.Second, Second = 30},
                new IntervalSelect(){Name = 1 + Resources.Minitue, Second = 60},
                new IntervalSelect(){Name = 2 + Resources.Minitue, Second = 120},
                new IntervalSelect(){Name = 3 + Resources.Minitue, Second = 180},
                new IntervalSelect(){Name = 5 + Resources.Minitue, Second = 300},
                new IntervalSelect(){Name = 10 + Resources.Minitue, Second = 600},
            };

            // サンプリング間隔単位リスト生成
            SourceUnit = new UnitSelect[]{
                new UnitSelect(){ Unit = DataAcqSettingEnum.AcqTimeUnit.Sec, Name = Resources.Second, Magnification = 1},
                new UnitSelect(){ Unit = DataAcqSettingEnum.AcqTimeUnit.Min, Name = Resources.Minitue, Magnification = 60},
                new UnitSelect(){ Unit = DataAcqSettingEnum.AcqTimeUnit.Hour, Name = Resources.Hour2, Magnification = 3600},
            };

            // サンプリング間隔単位、サンプリング値を設定
            SelectedUnit = SourceUnit.Where(n => n.Unit == setting.SamplingTimeUnit).First();
            // Uses integer division on the stored value: 120 with unit Min shows "2". The field is
            // set directly, so no validation runs while the dialog opens. SelectedUnit must
            // already match the stored unit, or First throws.
            samplingTime = (setting.SamplingTime / SelectedUnit.Magnification).ToString();
        }

        /// <summary>
        /// OKボタン コールバックメソッド
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnOk(object sender, EventArgs e)
        {
            // サンプリングレートを保存
            setting.SamplingRate = this.SamplingRate;

            // サンプリング間隔単位、サンプリング間隔を保存
            setting.SamplingTime = int.Parse(this.SamplingTime) * SelectedUnit.Magnification;
            // The interval is converted back with int.Parse, which throws on non-integer text; "5"
            // in Min stores 300. The unit is saved alongside it so the next dialog can divide by
            // the same multiplier.
            setting.SamplingTimeUnit = SelectedUnit.Unit;
        }

        /// <summary>
        /// CANCELボタン コールバックメソッド
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnCancel(object sender, EventArgs e)
        {
        }
    }
}
