/*
 * Shows the drive's alarm state. Alarm texts are loaded once from the AlarmSetting table, in the
 * language chosen by an app setting. The current alarm code and ten history codes are read over
 * Modbus from unit 1 and matched to those texts by Key. Init must fill Records before Refresh can
 * resolve codes; codes read earlier show only as placeholders. The two clear commands write a
 * single register and then re-read through Refresh, and each operation turns failures into a
 * global warning and stamps Time.
 */
using Athena.Common;
using Athena.Common.Table;
using Athena.ViewModels.Models;
using HandyControl.Controls;
using Prism.Commands;
using Prism.Regions;
using SqlSugar;
using System.Collections.ObjectModel;
using System.Configuration;
using TouchSocket.Core;
using TouchSocket.Modbus;

namespace Athena.ViewModels
{
    public class AlarmViewModel : BaseMainViewModel
    {
        private readonly SqlSugarScope sqlSugar;
        private readonly ModbusFactory modbus;
        public AlarmViewModel(SqlSugarScope sqlSugar, ModbusFactory modbus)
        {
            this.modbus = modbus;
            this.sqlSugar = sqlSugar;
            ClearCurrentsCmd = new DelegateCommand(ClearCurrents);
            ClearHistorysCmd = new DelegateCommand(ClearHistorys);
            RefreshCmd = new DelegateCommand(Refresh);
            // Init is async void, so the constructor returns at its first await, before the alarm
            // table has loaded.
            Init();
        }

        /// <summary>
        /// Reads one register at 12314 for the current alarm and ten consecutive registers from
        /// 12448 for the history, turning each non-zero code into an AlarmModel.
        /// </summary>
        async void Refresh()
        {
            IsLoading = true;
            try
            {
                // 当前报警
                var currentResponse = await modbus.GetInstance().ReadHoldingRegistersAsync(1, 12314, 1);
                using var currentReader = currentResponse.CreateReader();
                var currentAlarmCode = currentReader.ReadUInt16();
                
                // Cleared in place rather than replaced, so the bound collection instance stays
                // the same. A failed read above leaves the previous entries untouched.
                currents.Clear();
                
                // Code 0 means no active alarm, so Currents stays empty.
                if (currentAlarmCode != 0)
                {
                    // Lookup by Key, where the first match wins. The AlarmModel instance from
                    // Records is added itself, not a copy.
                    var currentAlarm = Records.Where(t => t.Key == currentAlarmCode).FirstOrDefault();
                    if (currentAlarm != null)
                    {
                        currents.Add(currentAlarm);
                    }
                    else
                    {
                        // Codes missing from the table still appear, with only No set. For
                        // example, code 45 becomes "A.45", and Name, Info and Solution stay unset.
                        currents.Add(new Models.AlarmModel { No = $"A.{currentAlarmCode}" });
                    }
                }

                // 历史报警
                var historyResponse = await modbus.GetInstance().ReadHoldingRegistersAsync(1, 12448, 10);
                using var historyReader = historyResponse.CreateReader();
                
                historys.Clear();
                
                // 读取10个历史报警码
                for (int i = 0; i < 10; i++)
                {
                    // Each read advances the reader by one register, so pass i reads register
                    // 12448 + i.
                    var historyAlarmCode = historyReader.ReadUInt16();
                    
                    // Empty slots are skipped, so Historys can hold fewer than ten entries. A code
                    // in several slots appears once per slot.
                    if (historyAlarmCode != 0)
                    {
                        var historyAlarm = Records.Where(t => t.Key == historyAlarmCode).FirstOrDefault();
                        if (historyAlarm != null)
                        {
                            historys.Add(historyAlarm);
                        }
                        else
                        {
                            historys.Add(new Models.AlarmModel { No = $"A.{historyAlarmCode}" });
                        }
                    }
                }
            }
            catch (Exception e)
            {
                Growl.WarningGlobal(e.Message);
            }
            // Reached on both the success and the caught-failure path, so Time marks the attempt
            // either way.
            IsLoading = false;
            Time = DateTime.Now;
        }

        async void ClearHistorys()
        {
            IsLoading = true;
            try
            {
                // Writes 1 to register 12315 as the clear request, then re-reads both lists.
                await modbus.GetInstance().WriteSingleRegisterAsync(1, 12315, 1);
                // Refresh is async void and not awaited. It returns at its first await, so the
                // lines below run before the re-read finishes.
                Refresh();
            }
            catch (Exception e)
            {
                Growl.WarningGlobal(e.Message);
            }
            IsLoading = false;
            Time = DateTime.Now;
        }

        async void ClearCurrents()
        {
            IsLoading = true;
            try
            {
                // Same sequence as ClearHistorys, but writes to register 12316.
                await modbus.GetInstance().WriteSingleRegisterAsync(1, 12316, 1);
                Refresh();
            }
            catch (Exception e)
            {
                Growl.WarningGlobal(e.Message);
            }
            IsLoading = false;
            Time = DateTime.Now;
        }

        async void Init()
        {
            IsLoading = true;
            try
            {
                // "0" selects the En text columns, and any other value selects the Ch ones. If the
                // key is absent, the indexer yields null and .Value throws, which ends in the
                // catch below.
                var language = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None).AppSettings.Settings["Language"].Value;
                if (language == "0")
                {
                    var list = await sqlSugar.Queryable<AlarmSetting>().ToListAsync();
                    Records = new ObservableCollection<AlarmModel>(list.Select(t => new AlarmModel
                    {
                        Id = t.Id,
                        No = t.No,
                        Info = t.EnInfo,
                        Key = t.Key,
                        Name = t.EnName,
                        Solution = t.EnSolution
                    }));
                }
                else
                {
                    var list = await sqlSugar.Queryable<AlarmSetting>().ToListAsync();
                    Records = new ObservableCollection<AlarmModel>(list.Select(t => new AlarmModel
                    {
                        Id = t.Id,
                        No = t.No,
                        Info = t.ChInfo,
                        Key = t.Key,
                        Name = t.ChName,
                        Solution = t.ChSolution
                    }));
                }
                // Runs only after Records is assigned, so codes resolve against the loaded table.
                Refresh();
            }
            catch (Exception e)
            {
                Growl.WarningGlobal(e.Message);
            }
            IsLoading = false;
            // Assigns the backing field directly, so no change notification is raised for Time
            // here.
            time = DateTime.Now;
        }

        /// <summary>
        /// Lookup table built from the database, searched by Key; Init replaces it wholesale.
        /// </summary>
        private ObservableCollection<AlarmModel> records = new ObservableCollection<AlarmModel>();
        public ObservableCollection<AlarmModel> Records
        {
            get { return records; }
            set { SetProperty(ref records, value); }
        }
        private ObservableCollection<AlarmModel> currents = new ObservableCollection<AlarmModel>();
        public ObservableCollection<AlarmModel> Currents
        {
            get { return currents; }
            set { SetProperty(ref currents, value); }
        }
        private ObservableCollection<AlarmModel> historys = new ObservableCollection<AlarmModel>();
        public ObservableCollection<AlarmModel> Historys
        {
            get { return historys; }
            set { SetProperty(ref historys, value); }
        }

        private DateTime? time = DateTime.Now;
        public DateTime? Time
        {
            get { return time; }
            set { SetProperty(ref time, value); }
        }

        public DelegateCommand ClearCurrentsCmd { get; set; }
        public DelegateCommand ClearHistorysCmd { get; set; }
        public DelegateCommand RefreshCmd { get; set; }
    }
}
