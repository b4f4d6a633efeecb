/*
 * Backs the main window. OpenPage navigates the "MainTab" region to a view and passes its menu
 * title, and Closed removes a tab's view from that region. The class listens to LinkEvent and
 * AdminEvent from the event aggregator. When a link is reported open, it reads a block of device
 * registers for DriveMode and SpeedReductionRatio and one register for Joint. On window closing it
 * writes 0 to register 12292 of slave 1 on the current Modbus instance and ignores any failure.
 */
using Athena.Common;
using Athena.Common.Enum;
using Athena.Common.Events;
using Athena.Common.Table;
using Prism.Commands;
using Prism.Events;
using Prism.Mvvm;
using Prism.Regions;
using SqlSugar;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using TouchSocket.Modbus;

namespace Athena.ViewModels
{
    public class MainWindowViewModel:BindableBase
    {
        private readonly ModbusFactory modbus;
        public MainWindowViewModel(IRegionManager regionManager, IEventAggregator eventAggregator, SqlSugarScope sqlSugarClient,ModbusFactory modbus)
        {
            this.modbus = modbus;
            ClosedCmd = new DelegateCommand<RoutedEventArgs>(Closed);
            WindowsClosingCmd = new DelegateCommand(WindowsClosing);
            _regionManager = regionManager;
            _eventAggregator = eventAggregator;
            OpenPageCmd = new DelegateCommand<string>(OpenPage);
            // LinkEvent is published by LinkViewModel with true on connect and false on close.
            _eventAggregator.GetEvent<LinkEvent>().Subscribe(Link);
            _eventAggregator.GetEvent<AdminEvent>().Subscribe(Admin);
            this.sqlSugarClient = sqlSugarClient;
        }

        private async void WindowsClosing()
        {
            try
            {
                await modbus.GetInstance().WriteSingleRegisterAsync(1, 12292, 0);
            }
            catch (Exception)
            {
            }
        }

        private void Admin(bool flag)
        {
            IsAdmin = flag;
        }

        /// <summary>
        /// Reads nine registers starting at 8193 and keeps two of them: i 3 maps to address 8195
        /// and i 9 to address 8201. Every value is still read because each ReadInt16 advances the
        /// reader by one register, so skipping reads would shift the later values.
        /// </summary>
        private async void ReadBasicInfo()
        {
            try
            {
                var response = await modbus.GetInstance().ReadHoldingRegistersAsync(1, 8192+1, 9);
                using (var reader = response.CreateReader())
                {
                    for (int i = 1; i <=9; i++)
                    {
                        var data = reader.ReadInt16();
                        switch (i)
                        {
                            case 3:
                                DriveMode = data;
                                break;
                            case 9:
                                SpeedReductionRatio = data;
                                break;
                        }
                    }
                }
            }
            catch (Exception)
            {
            }       
        }
        private async void ReadJoint()
        {
            try
            {
                // Joint comes from the single register at 12390, which is 12288 + 102.
                var response = await modbus.GetInstance().ReadHoldingRegistersAsync(1, 12288+102, 1);
                using(var reader = response.CreateReader())
                {
                    Joint = reader.ReadInt16();
                }
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Both reads are async void and not awaited, so they start together and update their
        /// properties when replies arrive. On false nothing is cleared, so the last values stay
        /// displayed.
        /// </summary>
        private void Link(bool flag)
        {
            IsConnect = flag;
            if( IsConnect )
            {
                ReadBasicInfo();
                ReadJoint();
            }
        }
        /// <summary>
        /// Looks up the menu title in Menus by view name. A name missing from Menus throws
        /// KeyNotFoundException, and the catch drops the navigation.
        /// </summary>
        private void OpenPage(string viewName)
        {
            try
            {
                NavigationParameters param = new NavigationParameters
                {
                    { "ViewName", Menus[viewName] }
                };
                _regionManager.Regions["MainTab"].RequestNavigate(viewName, param);
            }
            catch (Exception ex)
            {

            }
        }

        /// <summary>
        /// 窗体关闭
        /// </summary>
        /// <param name="args"></param>
        private void Closed(RoutedEventArgs args)
        {
            // OriginalSource is the element that raised the routed event; it is removed from the
            // region only when not null.
            var view = args.OriginalSource;
            if( view != null )
            {
                _regionManager.Regions["MainTab"].Remove(view);
            }
        }
        public DelegateCommand<RoutedEventArgs> ClosedCmd { get; set; }
        public DelegateCommand<string> OpenPageCmd { get; set; }

        public DelegateCommand WindowsClosingCmd { get; set; }
        private bool isConnect;
        /// 通讯开关
        public bool IsConnect
        {
            get { return isConnect; }
            set { SetProperty(ref isConnect, value); }
        }

        private bool isAdmin;

        public bool IsAdmin
        {
            get { return isAdmin; }
            set { SetProperty(ref isAdmin, value); }
        }

        private LanguageEnum language = LanguageEnum.Chinese;

        public LanguageEnum Language
        {
            get { return language; }
            set { SetProperty(ref language, value); }
        }
        /// <summary>
        /// Maps region view names to tab titles; keys must match the names passed to OpenPageCmd.
        /// </summary>
        public Dictionary<string, string> Menus = new Dictionary<string, string>
        {
            {"LinkView",Properties.Resources.Menu_Com},
            {"ParamterView",Properties.Resources.Menu_Parametertable},
            {"AlarmView",Properties.Resources.Menu_Alarm},
            {"JogControlView",Properties.Resources.Menu_JogControl},
            {"OscilloscopeView",Properties.Resources.Menu_Oscilloscope},
            {"AntiphaseView",Properties.Resources.Menu_Antiphase},
            {"OpenLoopView",Properties.Resources.Menu_OpenLoop},
            {"SettingView",Properties.Resources.Menu_Setting},
            {"TestProView","产品测试" }
        };

        private readonly IRegionManager _regionManager;
        private readonly IEventAggregator _eventAggregator;
        private readonly SqlSugarScope sqlSugarClient;

        /// <summary>
        /// Null until ReadBasicInfo succeeds.
        /// </summary>
        private short? driveMode;

        public short? DriveMode
        {
            get { return driveMode; }
            set { SetProperty(ref driveMode, value); }
        }
        private short? speedReductionRatio;

        public short? SpeedReductionRatio
        {
            get { return speedReductionRatio; }
            set { SetProperty(ref speedReductionRatio, value); }
        }
        /// <summary>
        /// Null until ReadJoint succeeds.
        /// </summary>
        private short? joint;

        public short? Joint
        {
            get { return joint; }
            set { SetProperty(ref joint  , value); }
        }


    }
}
