/*
 * View model for the device selection dialog. When the window loads, it copies the DeviceManager
 * channel list into DeviceList as bindable rows. The Up and Down commands swap channel numbers
 * between neighbouring rows and rebuild the list sorted by Ch. The scan command rescans after a
 * confirmation, reloads the rows and closes their ports. OK builds a new DeviceChannel collection
 * from the rows and assigns it to deviceM.Devices, while Cancel leaves the manager untouched.
 * Dispose closes every listed device once.
 */
using IT_480.Common;
using IT_480.Model;
using IT_480.Properties;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Interactivity.InteractionRequest;
using Microsoft.Practices.Prism.Mvvm;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;

using DevClass = IT_480.Model.DeviceManager;
namespace IT_480.ViewModel
{
    /// <summary>
    /// デバイス選択ウィンドウ
    /// </summary>
    public class DeviceSelectViewModel : SettingViewModelBase, IDisposable, INotification
    {
        /// <summary>
        /// Row wrapper for one channel. Ch and IsEnable are value copies, so renumbering rows does
        /// not change the manager's entries until OnOk rebuilds them.
        /// </summary>
        public class DeviceListItems : BindableBase
        {
            public DeviceListItems(DevClass.DeviceChannel devChannel)
            {
                this.Ch = devChannel.Ch;
                this.Device = devChannel.Device;
                this.IsEnable = devChannel.IsEnable;
            }

            /// <summary>
            /// メーカ取得前通知
            /// </summary>
            public EventHandler BeforeMakerHandler 
            { 
                get; 
                set; 
            }

            /// <summary>
            /// メーカ取得後通知
            /// </summary>
            public EventHandler AfterMakerHandler 
            { 
                get;
                set; 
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

            public bool IsEnable
            {
                get;
                set;
            }

            public string Version
            {
                get
                {
                    // Joins FirmWareVer and GzNo with a single space.
                    return this.Device.FirmWareVer + " " + this.Device.GzNo;
                }
            }
        }

        /// <summary>
        /// 機器接続マネージャーインスタンス
        /// </summary>
        DeviceManager deviceM = Manager.DeviceManager;

        /// <summary>
        /// エラーマネージャーインスタンス
        /// </summary>
        ErrorManager error = new ErrorManager();

        /// <summary>
        /// デイバイス一覧用のObservableCollection
        /// </summary>
        private ObservableCollection<DeviceListItems> deviceList;

        /// <summary>
        /// 選択されたデバイス 
        /// </summary>
        public DeviceListItems SelectedDevice { get; set; }

        /// <summary>
        /// 選択されたデバイスのインデックス
        /// </summary>
        public int SelectedIndex { get; set; }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public DeviceSelectViewModel()
        {
            // Only handlers are wired here; the rows are filled when the window loads.
            WindowLoaded += new System.EventHandler(OnWindowLoaded);
            OnCancelHandler += OnCancel;
            OnOkHandler += OnOk;
        }

        /// <summary>
        /// 詳細ウィンドウ表示要求
        /// </summary>
        private InteractionRequest<DeviceDetailViewModel> showWindowDetail;

        public IInteractionRequest ShowRequestDetail
        {
            get
            {
                if (showWindowDetail == null)
                {
                    // Created on first read of the property, which the view's binding performs.
                    showWindowDetail = new InteractionRequest<DeviceDetailViewModel>();
                }
                return showWindowDetail;
            }
        }

        /// <summary>
        /// 詳細コマンド
        /// </summary>
        private ICommand detailCommand;

        public ICommand DetailCommand
        {
            get
            {
                if (detailCommand == null)
                {
                    detailCommand = new DelegateCommand(() =>
                    {
                        // Raise is called on the backing field that ShowRequestDetail creates. The
                        // detail view model receives the current row collection, and the
                        // completion callback does nothing.
                        this.showWindowDetail.Raise(new DeviceDetailViewModel(this.DeviceList), n => { });
                    });
                }
                return detailCommand;
            }
        }

        /// <summary>
        /// チャンネル上書きコマンド
        /// </summary>
        private ICommand upCommand;

        public ICommand UpCommand
        {
            get
            {
                if (upCommand == null)
                {
                    upCommand = new DelegateCommand(() =>
                    {
                        // Acts only with a selected row in a non-empty list that is not already
                        // channel 1; channels count from 1.
                        if (this.DeviceList.Count > 0 && 
                            this.SelectedIndex != -1 &&
                            this.SelectedDevice != null &&
                            this.SelectedDevice.Ch != 1)
                        {
                            // MoveUp swaps numbers with the row above. Ch is a plain auto-property
                            // with no change notification, so the view shows the new numbers and
                            // order only through a fresh collection sorted by Ch and assigned
                            // through DeviceList's notifying setter.
                            this.MoveUp(this.SelectedDevice);
                            this.DeviceList = new ObservableCollection<DeviceListItems>(this.DeviceList.OrderBy(n => n.Ch).ToList());
                        }
                    });
                }
                return upCommand;
            }
        }

        /// <summary>
        /// チャンネル下書きコマンド
        /// </summary>
        private ICommand downCommand;

        public ICommand DownCommand
        {
            get
            {
                if (downCommand == null)
                {
                    downCommand = new DelegateCommand(() =>
                    {
                        // The last row is the one whose Ch equals Count, so this assumes channels
                        // are numbered 1 to Count.
                        if (this.DeviceList.Count > 0 &&
                            this.SelectedIndex != -1 &&
                            this.SelectedDevice != null &&
                            this.SelectedDevice.Ch != this.DeviceList.Count)
                        {
                            // As with Up, the swap happens first and then a re-sorted collection
                            // replaces the old one so the view refreshes.
                            this.MoveDown(this.SelectedDevice);
                            this.DeviceList = new ObservableCollection<DeviceListItems>(this.DeviceList.OrderBy(n => n.Ch).ToList());
                        }
                    });
                }
                return downCommand;
            }
        }

        /// <summary>
        /// デバイスリフレッシュコマンド
        /// </summary>
        private ICommand deviceScanCommand;
        public ICommand DeviceScanCommand
        {
            get
            {
                if (deviceScanCommand == null)
                {
                    deviceScanCommand = new DelegateCommand(() =>
                    {
                        // Answering No cancels the scan and leaves the current rows unchanged.
                        if (MessageBoxConfirm(Resources.ScanDeviceConfirmation) == MessageBoxResult.No)
                        {
                            return;
                        }

                        if (this.deviceM != null)
                        {
                            // Scan first, then rebuild the rows from the manager's updated
                            // Devices, then close the ports of the rows just built.
                            CallScanDevice();
                            SetDeviceList();
                            CloseAllPotes();
                        }
                    });
                }
                return deviceScanCommand;
            }
        }

        public ObservableCollection<DeviceListItems> DeviceList
        {
            get { return deviceList; }
            // SetProperty raises PropertyChanged only when a different collection instance is
            // assigned.
            set { SetProperty<ObservableCollection<DeviceListItems>>(ref deviceList, value); }
        }


        /// <summary>
        /// Dispose用フラグ
        /// </summary>
        bool disposedValue = false;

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
            // The flag makes a second Dispose do nothing. Devices are closed before the list is
            // dropped, because CloseAllPotes walks DeviceList.
            if (!this.disposedValue)
            { 
                CloseAllPotes();
                DeviceList = null;
                disposedValue = true;
            }
        }

        /// <summary>
        /// 全デポートクローズ
        /// </summary>
        private void CloseAllPotes()
        {
            // DeviceList is null before the window has loaded and after Dispose, and then nothing
            // is closed.
            if (DeviceList != null)
            {
                foreach (DeviceListItems item in DeviceList)
                {
                    item.Device.Close();
                }
            }
        }
        /// <summary>
        /// OKボタンのコールバックメソッド
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnOk(object sender, EventArgs e)
        {
            // Null means the rows were never loaded; in that case the manager's Devices are left
            // as they were.
            IEnumerable<DevClass.DeviceChannel> devices = GetDeivceList();

            if (devices != null)
            {
                // The ObservableCollection constructor enumerates the deferred query once,
                // creating a new DeviceChannel for each row in its current order.
                this.deviceM.Devices = new ObservableCollection<DevClass.DeviceChannel>(devices);
            }
        }
        /// <summary>
        /// CANCELボタンのコールバックメソッド
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnCancel(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// ウィンドウロード時のコールバックメソッド
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnWindowLoaded(object sender, System.EventArgs e)
        {
            SetDeviceList();
        }

        /// <summary>
        /// デバイスリストに値をセット
        /// </summary>
        private void SetDeviceList()
        {
            // The existing collection is reused: it is cleared and refilled, so a view bound to
            // that instance sees the changes. An empty manager list leaves zero rows.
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
        /// デバイスリストから値をセット
        /// </summary>
        private IEnumerable<DevClass.DeviceChannel> GetDeivceList()
        {
            if (DeviceList == null)
            {
                return null;
            }
            // Select is deferred, so the rows are read only when the caller enumerates the result.
            return DeviceList.Select(n => new DevClass.DeviceChannel(n.Ch, n.Device, n.IsEnable));
        }

        /// <summary>
        /// チャンネルを1つあげる処理
        /// </summary>
        /// <param name="deviceCh"></param>
        private void MoveUp(DeviceListItems deviceCh)
        {
            foreach (DeviceListItems item in DeviceList)
            {
                // The row one channel above takes the selected row's number before the selected
                // row decrements. For example, with rows A1, B2, C3 and C selected, B becomes 3
                // and C becomes 2.
                if (item.Ch == deviceCh.Ch - 1)
                {
                    item.Ch = deviceCh.Ch;
                }
            }
            deviceCh.Ch--;
        }

        /// <summary>
        /// チャンネルを1つ下げる処理
        /// </summary>
        /// <param name="deviceCh"></param>
        private void MoveDown(DeviceListItems deviceCh)
        {
            foreach (DeviceListItems item in DeviceList)
            {
                // Mirror of MoveUp: the row one channel below takes the selected number, then the
                // selected row increments.
                if (item.Ch == deviceCh.Ch + 1)
                {
                    item.Ch = deviceCh.Ch;
                }
            }
            deviceCh.Ch++;
        }
    }
}
