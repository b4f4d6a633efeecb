/*
 * Shows live values of the registers listed in the MonitorSetting table. Init loads the rows,
 * picks English or Chinese names by the "Language" app setting, and groups neighbouring addresses
 * into runs so each run can be fetched with one holding-register read. UpdateData then starts a
 * background loop. While IsExpander is true, the loop reads every run from slave 1 about every 300
 * ms, writes the decoded text into each MonitorModel.Data and stamps RefreshTime. The loop never
 * exits and keeps going after errors.
 */
using Athena.Common;
using Athena.Common.Enum;
using Athena.Common.Table;
using Athena.ViewModels.Models;
using HandyControl.Controls;
using Prism.Commands;
using Prism.Regions;
using SqlSugar;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Configuration;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using TouchSocket.Modbus;

namespace Athena.ViewModels
{
    public class MonitorViewModel : BaseMainViewModel
    {

        private readonly ModbusFactory modbus;
        private readonly SqlSugarScope sqlSugar;
        public MonitorViewModel(SqlSugarScope sqlSugar, ModbusFactory modbus)
        {
            this.modbus = modbus;
            this.sqlSugar = sqlSugar;
            Init();
        }


        private ObservableCollection<MonitorModel> datas = new ObservableCollection<MonitorModel>();

        public ObservableCollection<MonitorModel> Datas
        {
            get { return datas; }
            set { SetProperty(ref datas, value); }
        }
        /// <summary>
        /// Runs of consecutive registers, built once by Init and read on each polling pass; each
        /// inner list is non-empty and ordered as in Datas.
        /// </summary>
        private readonly List<List<MonitorModel>> results = new List<List<MonitorModel>>();

        private void Init()
        {
            try
            {
                var monitorDatas = sqlSugar.Queryable<MonitorSetting>().ToList();
                // Setting "0" selects EnName and any other value selects ChName. A missing
                // Language key makes the indexer return null, so .Value throws and the catch shows
                // it as a warning.
                if (ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None).AppSettings.Settings["Language"].Value == "0")
                {
                    Datas = new ObservableCollection<MonitorModel>(monitorDatas.Select(t =>
                    {
                        return new MonitorModel { Id = t.Id, Address = t.Address, DataType = t.DataType, Name = t.EnName, Unit = t.Unit };
                    }));
                }
                else
                {
                    Datas = new ObservableCollection<MonitorModel>(monitorDatas.Select(t =>
                    {
                        return new MonitorModel { Id = t.Id, Address = t.Address, DataType = t.DataType, Name = t.ChName, Unit = t.Unit };
                    }));
                }
                // Rows are grouped only by comparing each with the one before, so the order of
                // Datas decides the runs. Example: Int16 at 100, Int32 at 101, UInt16 at 103 and
                // Int16 at 110 give runs [100, 101, 103] and [110].
                List<MonitorModel> run = new List<MonitorModel>();
                for (int i = 0; i < Datas.Count; i++)
                {
                    if (i == 0)
                    {
                        run = [Datas[0]];
                        if (Datas.Count == 1)
                        {
                            results.Add(run);
                        }
                    }
                    else
                    {
                        // Joins the run when the address is one past the previous row, or two past
                        // it when the previous row is 32-bit and so spans two registers.
                        if (((Datas[i].Address - Datas[i - 1].Address) == 1) || ((Datas[i].Address - Datas[i - 1].Address) == 2 && (Datas[i - 1].DataType == DataTypeEnum.Int32 || Datas[i - 1].DataType == DataTypeEnum.UInt32)))
                        {
                            run.Add(Datas[i]);
                            // The last row closes the open run here, because no later iteration
                            // will add it.
                            if (i == Datas.Count - 1)
                            {
                                results.Add(run);
                            }
                        }
                        else
                        {
                            // A gap ends the current run; if this row is also the last, its
                            // one-item run is added straight away as well.
                            results.Add(run);
                            run = [Datas[i]];
                            if (i == Datas.Count - 1)
                            {
                                results.Add(run);
                            }
                        }
                    }
                }
                // Only reached when loading succeeded. With no rows, results stays empty and each
                // polling pass only updates RefreshTime.
                UpdateData();
            }
            catch (Exception ex)
            {
                Growl.WarningGlobal(ex.Message);
            }
        }

        private void UpdateData()
        {
            // Runs for the life of the process on a pool thread; nothing in the class stops it.
            Task.Run(async () =>
            {
                while (true)
                {
                    try
                    {
                        if (IsExpander)
                        {
                            // Blocks the pool thread for 300 ms before each pass, which spaces the
                            // reads while the panel is expanded.
                            Thread.Sleep(300);
                            foreach (var data in results)
                            {
                                // Register count for the run is one per 16-bit item and two per
                                // 32-bit item, so [Int16, Int32, UInt16] reads 4 registers from
                                // the first item's address. Items of any other DataType add
                                // nothing and are not decoded.
                                var count = data.Count(t => t.DataType == DataTypeEnum.Int16 || t.DataType == DataTypeEnum.UInt16)
                             + data.Count(t => t.DataType == DataTypeEnum.Int32 || t.DataType == DataTypeEnum.UInt32) * 2;

                                var response = await modbus.GetInstance().ReadHoldingRegistersAsync(1, data[0].Address, (ushort)count);
                                using (var value = response.CreateReader())
                                {
                                    // Items are decoded in the same order the run was built, each
                                    // consuming its one or two registers.
                                    foreach (var item in data)
                                    {
                                        if (item.DataType == DataTypeEnum.Int16)
                                        {
                                            item.Data = value.ReadInt16().ToString();
                                        }
                                        else if (item.DataType == DataTypeEnum.UInt16)
                                        {
                                            item.Data = value.ReadUInt16().ToString();
                                        }
                                        else if (item.DataType == DataTypeEnum.Int32)
                                        {
                                            item.Data = value.ReadInt32().ToString();
                                        }
                                        else if (item.DataType == DataTypeEnum.UInt32)
                                        {
                                            item.Data = value.ReadUInt32().ToString();
                                        }
                                    }
                                }
                            }
                            // Set only after every run in the pass was read. An exception skips
                            // the rest of the pass and this stamp, and the loop tries again on the
                            // next pass.
                            RefreshTime = DateTime.Now;
                        }
                        else
                        {
                            // While collapsed, the loop idles without sending any requests.
                            await Task.Delay(300);
                        }
                    }
                    catch (Exception e)
                    {

                    }

                }
            });
        }

        /// <summary>
        /// 刷新时间
        /// </summary>
        private DateTime? refreshTime;
        public DateTime? RefreshTime
        {
            get { return refreshTime; }
            set { SetProperty(ref refreshTime, value); }
        }

        private bool isExpander;

        public bool IsExpander
        {
            get { return isExpander; }
            set { SetProperty(ref isExpander, value); }
        }

    }
}
