/*
 * Drives a 4 mA or 20 mA current output test on an IT480 device from a single toggle button. A
 * status flag records whether output is running: the command starts a test when idle and stops it
 * otherwise. Changing the selected current while running sends a new start. Results update the
 * status text and button caption, communication errors show a message naming TargetDevice, and
 * cancelling the dialog sends a stop.
 */
using IT_480.Common;
using IT_480.Model;
using IT_480.Properties;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Interactivity.InteractionRequest;
using System;
using System.Windows.Input;
using static IT_480.Model.ErrorManager;

namespace IT_480.ViewModel
{
    public class CurrentTestViewModel : SettingViewModelBase, INotification
    {
        /// <summary>
        /// Decides whether the button starts or stops output, and whether changing the current
        /// selection restarts it.
        /// </summary>
        private enum TestStatusFlag
        {
            NotTest = 0,
            Test = 1
        }

        #region privateField

        private bool current4mA;

        private bool current20mA;

        private string testStatusStr;

        private string buttonName;

        private TestStatusFlag status;

        /// <summary>
        /// 出力制御実行Button
        /// </summary>
        private ICommand changeTestStatusCommand;

        /// <summary>
        /// IT480制御
        /// </summary>
        private IT480Setting setting = new IT480Setting();

        /// <summary>
        /// 対象端末
        /// </summary>
        private Device targetDevice;

        private ErrorManager error = new ErrorManager();

        #endregion privateField

        #region constructor

        public CurrentTestViewModel()
        {
            // Current20mA is cleared before Current4mA is set, so 4 mA starts selected; status is
            // still NotTest here, so neither setter sends anything to the device.
            this.Current20mA = false;
            this.Current4mA = true;
            this.status = TestStatusFlag.NotTest;
            this.TestStatusStr = string.Empty;
            this.ButtonName = Resources.CurrentOutput;

            // Cancelling the dialog always sends a stop through TestStop, even if no test was
            // started.
            this.OnCancelHandler += new EventHandler(this.OnCancel);
            
        }
        #endregion constructor

        /// <summary>
        /// IT480制御
        /// </summary>
        public IT480Setting Setting
        {
            get
            {
                return this.setting;
            }
            set
            {
                this.setting = value;
            }
        }

        /// <summary>
        /// 対象端末
        /// </summary>
        public Device TargetDevice
        {
            get
            {
                return this.targetDevice;
            }
            set
            {
                this.targetDevice = value;
            }
        }

        /// <summary>
        /// 出力電流開始：Current4mA
        /// </summary>
        public bool Current4mA
        {
            get { return this.current4mA; }
            set
            {
                SetProperty(ref this.current4mA, value);

                // While a test runs, each change to the selection immediately sends a new start
                // with the chosen current.
                if (status == TestStatusFlag.Test)
                {
                    TestStart();
                }
            }
        }

        /// <summary>
        /// 出力電流開始：Current20mA
        /// </summary>
        public bool Current20mA
        {
            get { return this.current20mA; }
            set
            {
                SetProperty(ref this.current20mA, value);

                if (status == TestStatusFlag.Test)
                {
                    TestStart();
                }
            }
        }

        /// <summary>
        /// テストステータス文字列
        /// </summary>
        public string TestStatusStr
        {
            get { return this.testStatusStr; }
            set { SetProperty(ref this.testStatusStr, value); }
        }

        /// <summary>
        /// ボタンの名前
        /// </summary>
        public string ButtonName
        {
            get
            {
                return this.buttonName;
            }
            set
            {
                this.SetProperty(ref this.buttonName, value);
            }
        }

        /// <summary>
        /// 出力制御実行Button
        /// </summary>
        public ICommand ChangeTestStatusCommand
        {
            get
            {
                if (this.changeTestStatusCommand == null)
                {
                    this.changeTestStatusCommand = new DelegateCommand(
                        this.ChangeTestStatusExcecute, this.CanChangeTestStatusExcecute);
                }

                return this.changeTestStatusCommand;
            }
        }

        /// <summary>
        /// 電流出力テスト開始
        /// </summary>
        private void TestStart()
        {
            // 電流指定
            int current = 0;
            // 4 mA takes priority when both flags are true; if neither is set, the start is sent
            // with 0.
            if (this.Current4mA)
            {
                current = 4;
            }
            else if (this.Current20mA)
            {
                current = 20;
            }

            // 電流出力開始
            ErrorManager.Error er = setting.CurrentTest(IT480Setting.TestType.Start, current);
            // Only a successful start marks the test as running. CantExecuteError and the open,
            // send, format, command, write and read errors reset the state to idle.
            if (er == Error.NoError)
            {
                this.status = TestStatusFlag.Test;
                this.TestStatusStr = Resources.DuringOutput;
                this.ButtonName = Resources.StopCurrentOutput;
            }
            else if (er == Error.CantExecuteError)
            {
                MessageBoxError(er);
                this.status = TestStatusFlag.NotTest;
                this.TestStatusStr = string.Empty;
                this.ButtonName = Resources.CurrentOutput;
            }
            else if (er == Error.CommunicationOpenError
                || er == Error.CommunicationSendError
                || er == ErrorManager.Error.DeviceFormatError
                || er == Error.DeviceCommandError
                || er == Error.DeviceWriteError
                || er == Error.DeviceReadError)
            {
                MessageBoxNote(string.Format(Resources.ErrMessageComm, TargetDevice.DevInfo.Id, TargetDevice.DevInfo.Name));
                this.status = TestStatusFlag.NotTest;
                this.TestStatusStr = string.Empty;
                this.ButtonName = Resources.CurrentOutput;
            }
            else if (er == Error.CommunicationTimeoutError || er == Error.CommunicationRecieveError)
            {
                // 通信エラーの場合電流出力停止させる
                setting.CurrentTest(IT480Setting.TestType.Stop, 0);
                MessageBoxNote(string.Format(Resources.ErrMessageComm, TargetDevice.DevInfo.Id, TargetDevice.DevInfo.Name));
            }
        }

        /// <summary>
        /// 電流出力テスト終了
        /// </summary>
        private void TestStop()
        {
            // 電流出力終了
            ErrorManager.Error er = setting.CurrentTest(IT480Setting.TestType.Stop, 0);

            // A successful stop returns to idle. On any listed error, a message is shown and the
            // state is not changed, so the button keeps its current caption.
            if (er == Error.NoError)
            {
                this.status = TestStatusFlag.NotTest;
                this.TestStatusStr = string.Empty;
                this.ButtonName = Resources.CurrentOutput;
            }
            else if (er == Error.CommunicationOpenError
                || er == Error.CommunicationTimeoutError
                || er == Error.CommunicationSendError
                || er == Error.CommunicationRecieveError
                || er == Error.CantExecuteError
                || er == ErrorManager.Error.DeviceFormatError
                || er == Error.DeviceCommandError
                || er == Error.DeviceWriteError
                || er == Error.DeviceReadError)
            {
                MessageBoxNote(string.Format(Resources.ErrMessageComm, TargetDevice.DevInfo.Id, TargetDevice.DevInfo.Name));
            }
        }

        /// <summary>
        /// Toggles on status: when idle it starts a test, and otherwise it stops one.
        /// </summary>
        private void ChangeTestStatusExcecute()
        {
            if (this.status == TestStatusFlag.NotTest)
            {
                this.TestStart();
            }
            else
            {
                this.TestStop();
            }
        }

        private bool CanChangeTestStatusExcecute()
        {
            return true;
        }

        private void OnCancel(object sender, EventArgs e)
        {
            this.TestStop();
        }
    }
}
