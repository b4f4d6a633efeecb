using IT_480.Common;
using IT_480.Model;
using IT_480.Properties;
using System;

/// <summary>
/// ViewModel
/// </summary>
namespace IT_480.ViewModel
{
    /// <summary>
    /// 表示設定ウィンドウのViewModel
    /// </summary>
    public class DisplaySettingViewModel : SettingViewModelBase
    {
        /// <summary>
        /// 表示設定モデルインスタンス
        /// </summary>
        private DisplaySettings setting = DisplaySettings.Instance;

        /// <summary>
        /// ｜測定・記録ウィンドウ表示設定ViewModel
        /// </summary>
        private DataAcquisitionViewModel acqVM;

        private int unit;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public DisplaySettingViewModel()
        {
            // Unit is copied into a local field so edits stay pending; the shared DisplaySettings
            // instance only changes when OK is pressed.
            unit = (int)setting.Unit;
            WindowClose = false;
            OnOkHandler += OnOk;
            OnCancelHandler += OnCancel;
        }

        /// <summary>
        /// 表示単位
        /// </summary>
        public int Unit
        {
            get { return unit; }
            set 
            {
                // The new value is stored before validation runs, so an invalid entry is still
                // kept and shown along with its error.
                SetProperty<int>(ref unit, value);
                base.ValidateProperty(value, "Unit"); 
            }
        }

        /// <summary>
        /// ｜測定・記録ウィンドウ表示設定ViewModelインスタンス
        /// </summary>
        public DataAcquisitionViewModel AcqVM
        {
            get { return acqVM; }
            set { acqVM = value; }
        }

        /// <summary>
        /// OKボタン　コールバックメソッド
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnOk(object sender, EventArgs e)
        {
            // The int is cast straight back to TempUnitMode, so the values offered in the view
            // must match that enum's underlying numbers.
            setting.Unit = (DisplaySettings.TempUnitMode)Unit;
            // AcqVM must be set before OK is pressed; the acquisition window is only refreshed
            // after the new unit has been stored.
            AcqVM.UpdateDisplaySettings();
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
