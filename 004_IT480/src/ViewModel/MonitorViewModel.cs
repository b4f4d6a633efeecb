/*
 * View model for the live temperature monitor window. On load it makes sure devices are available:
 * it scans if no valid device is known, or asks the user when the stored devices are not
 * connected. It then builds rows from DeviceManager, opens each device and starts a one-second
 * timer. Each tick runs under a static semaphore, drops rows flagged after a disconnect, reads
 * every device's current temperature and writes it as one-decimal text with an error mark. Dispose
 * stops the timer, closes every listed device and clears the list.
 */
using IT_480.Common;
using IT_480.Properties;
using IT_480.Model;
using Microsoft.Practices.Prism.Mvvm;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Threading;
using System.Timers;

using DevClass = IT_480.Model.DeviceManager;

namespace IT_480.ViewModel
{
    /// <summary>
    /// リアル温度モニターウィンドウ
    /// </summary>
    public class MonitorViewModel : SettingViewModelBase, IDisposable
    {
        /// <summary>
        /// Monitor row. Tempareture raises change notifications because ticks update it; HasError
        /// marks a disconnected device for removal on the next tick.
        /// </summary>
        public class DeviceListItems : BindableBase
        {
            public DeviceListItems(DevClass.DeviceChannel devChannel)
            {
                this.Ch = devChannel.Ch;
                this.Device = devChannel.Device;
                Tempareture = string.Empty;
                HasError = false;
            }

            public Device Device
            {
                get;
                set;
            }

            public int Ch
            {
                get;
                set;
            }

            private string tempareture = string.Empty;
            public string Tempareture
            {
                get { return tempareture; }
                set { SetProperty(ref tempareture, value); }
            }

            public bool HasError { get; set; }
        }

        /// <summary>
        /// 機器接続マネージャーインスタンス
        /// </summary>
        DevClass deviceM = Manager.DeviceManager;

        /// <summary>
        /// デバイス保存設定
        /// </summary>
        IT480Setting setting = new IT480Setting();

        /// <summary>
        /// デイバイス一覧用のObservableCollection
        /// </summary>
        private ObservableCollection<DeviceListItems> deviceList;

        /// <summary>
        /// 表示タイマー用マルチスレッドロックオブジェクト
        /// </summary>
        static SemaphoreSlim lockObj = new SemaphoreSlim(1, 1);

        /// <summary>
        /// Captured at construction on the creating thread, so timer threads can run message boxes
        /// and list rebuilds on it.
        /// </summary>
        Dispatcher dispatcher = Dispatcher.CurrentDispatcher;

        /// <summary>
        /// With no synchronizing object, Elapsed runs on thread-pool threads, not the UI thread.
        /// </summary>
        System.Timers.Timer timer = new System.Timers.Timer();

        public MonitorViewModel()
        {
            // Devices are opened and the timer started only when the window loads, not at
            // construction.
            WindowLoaded += new EventHandler(OnWindowLoaded);
            OnOkHandler += OnOk;
        }

        public ObservableCollection<DeviceListItems> DeviceList
        {
            get { return deviceList; }
            set { SetProperty<ObservableCollection<DeviceListItems>>(ref deviceList, value); }
        }

        /// <summary>
        /// Disposeしたかどうか
        /// </summary>
        private bool disposedValue = false;

        /// <summary>
        /// Dispose
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
        }

        /// <summary>
        /// protected void Dispose
        /// </summary>
        /// <param name="disposing"></param>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Unhooks OnTimer and stops ticks before the devices are closed and the list is
                // dropped below.
                StopTimer();
            }
            timer.Stop();
            timer.Dispose();
            timer = null;

            if (DeviceList != null)
            {
                foreach (DeviceListItems device in DeviceList)
                {
                    // Closes each device opened at load; DeviceList is then nulled, which later
                    // ticks check before doing any work.
                    device.Device.Close();
                }
                DeviceList = null;
            }
            disposedValue = true;
        }

        /// <summary>
        /// OKボタンのコールバックメソッド
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnOk(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// ウィンドウロード時のコールバックメソッド
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnWindowLoaded(object sender, System.EventArgs e)
        {
            // With no valid device known, a scan runs before any rows are built.
            if (deviceM.ValidDevices.Count <= 0)
            {
                ScanDevice();
            }
            else if (!deviceM.IsDeviceConnected())
            {
                // 前回接続情報とデバイス情報が違います、デバイスを再検索します。
                if (MessageBoxConfirm(Resources.DifferentDevice)
                     == MessageBoxResult.Yes)
                {
                    ScanDevice();
                }
                else
                {
                    // Declining the rescan returns before any rows are built, so no device is
                    // opened and the timer never starts.
                    return;
                }
            }

            SetDeviceList();

            // Every device is opened before the first tick reads from it.
            foreach (DeviceListItems item in DeviceList)
            {
                item.Device.Open();
            }

            // The interval is 1000 ms and is set before the timer starts.
            timer.Interval = 1000;
            StartTimer();
        }

        /// <summary>
        /// デバイスリストに値をセット
        /// </summary>
        private void SetDeviceList()
        {
            if (DeviceList == null)
            {
                DeviceList = new ObservableCollection<DeviceListItems>();
            }
            DeviceList.Clear();
            foreach (DevClass.DeviceChannel item in deviceM.Devices)
            {
                DeviceList.Add(new DeviceListItems(item));
            }
        }

        /// <summary>
        /// デバイスをスキャンする処理
        /// </summary>
        /// <returns></returns>
        private bool ScanDevice()
        {
            CallScanDevice();

            // A scan that finds no valid device shows an error and reports false.
            if (deviceM.ValidDevices.Count < 1)
            {
                MessageBoxError(ErrorManager.Error.NoValideDevice);
                return false;
            }
            return true;
        }

        /// <summary>
        /// 表示タイマー　コールバック処理
        /// スレッドロックをかけているので重なって呼ばれることはない
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private async void OnTimer(object sender, ElapsedEventArgs e)
        {
            // The semaphore is static, so ticks from every monitor instance run one at a time. A
            // tick that fires while another is running waits asynchronously rather than being
            // skipped.
            await lockObj.WaitAsync();

            try
            {
                if (DeviceList != null)
                {
                    // Inside the try block, so the semaphore is released even if this call throws,
                    // and after the check, as closing the monitor sets DeviceList to null.
                    await RefreshDeviceList();

                    foreach (DeviceListItems item in this.DeviceList)
                    {
                        IT480Setting.TempDataSet gettedTemp = await setting.GetCurrentTemp(item.Device);

                        if (gettedTemp.Data.HasValue)
                        {
                            // A NaN reading marks a disconnect. A modeless note is shown on the UI
                            // thread, and the row is flagged so the next tick's RefreshDeviceList
                            // removes it.
                            if (double.IsNaN(gettedTemp.Data.Value))
                            {
                                // 接続を切られました。
                                await dispatcher.BeginInvoke(new Action(
                                    () =>
                                    {
                                        MessageBoxNoteModeress(string.Format(Resources.MessageBoxNoteDisconnect, item.Device.DevInfo.Name));
                                    }));
                                item.HasError = true;
                                needRefleshDevice = true;
                            }
                        }

                        // 温度表示欄は小数1桁　文字列でこれは固定
                        // UIのスレッドにアクセスするのでBeginInvokeを使う
                        ChannelData.DataSet setValue = new ChannelData.DataSet();
                        // A reading without a value is shown as NaN.
                        setValue.Data = gettedTemp.Data.HasValue ? gettedTemp.Data.GetValueOrDefault() : double.NaN;
                        // Under-range and over-range both map to RangeOver. Any other error sets
                        // NoData only when there is no value; otherwise Error keeps whatever the
                        // new DataSet holds.
                        switch (gettedTemp.Error)
                        {
                            case ErrorManager.Error.DeviceUnderError:
                            case ErrorManager.Error.DeviceOverError:
                                setValue.Error = ChannelData.DataError.RangeOver;

                                break;
                            case ErrorManager.Error.NoError:
                                setValue.Error = ChannelData.DataError.NoError;
                                break;
                            default:
                                if (!gettedTemp.Data.HasValue)
                                {
                                    setValue.Error = ChannelData.DataError.NoData;
                                }
                                break;
                        }

                        // Temperature text is always rounded to one decimal place.
                        item.Tempareture = TempConverterCalc.TempConvertRoundWithErrorMark(setValue, 1);
                    }
                }
            }
            finally
            {
                lockObj.Release();
            }
        }

        /// <summary>
        /// 表示タイマー　開始
        /// </summary>
        private void StartTimer()
        {
            // The handler is attached here and removed in StopTimer, so each start needs a
            // matching stop.
            timer.Elapsed += OnTimer;
            timer.Start();
        }

        /// <summary>
        /// 表示タイマー　終了
        /// </summary>
        private void StopTimer()
        {
            timer.Stop();
            timer.Elapsed -= OnTimer;
        }

        /// <summary>
        /// デバイスモデルと、Dispatcherの間にあったタイムラグを埋める処理
        /// </summary>
        bool needRefleshDevice = false;
    
        /// <summary>
        /// Runs only after a disconnect has been flagged. Each flagged device is closed and removed
        /// from deviceM.Devices by replacing that collection with a filtered copy. The error rows
        /// are snapshotted with ToList first, because the rows are rebuilt afterwards.
        /// </summary>
        private async Task RefreshDeviceList()
        {
            if (needRefleshDevice == true)
            {
                foreach (DeviceListItems device in DeviceList.Where(n => n.HasError).ToList())
                {
                    device.Device.Close();
                    deviceM.Devices = new ObservableCollection<DevClass.DeviceChannel>(deviceM.Devices.Where(n => n.Device != device.Device).ToList());
                }

                // The rebuild runs on the UI thread and is awaited, so the caller's loop after
                // this call walks the new rows without the removed devices.
                await dispatcher.BeginInvoke(new Action(
                    () =>
                    {
                        SetDeviceList();
                    }));
                needRefleshDevice = false;
            }
        }
    }
}
