/*
 * Loads device parameter definitions from the database and lets the user read and write their
 * values over Modbus, filter them, and move them in and out of comma-separated text files. Which
 * parameters load depends on the user's permission level, and their names come in one of two
 * languages. Init fills alls once and copies it into the bound Details collection. It also groups
 * entries with consecutive addresses into runs in results. The filter handlers rebuild Details
 * from alls, while the bulk read and write commands walk results so that each run is one Modbus
 * request. Values are held as strings in UserValue and parsed to 16-bit integers only when sent,
 * and every device action asks for confirmation first and reports failures as global warnings.
 */
using Athena.Common;
using Athena.Common.Table;
using Athena.Common.Enum;
using Athena.Properties;
using Athena.ViewModels.Models;
using CsvHelper;
using HandyControl.Controls;
using Mapster;
using System.Collections.ObjectModel;
using System.Configuration;
using System.Globalization;
using System.IO;
using System.Linq.Expressions;
using System.Windows;
using TouchSocket.Modbus;
using Microsoft.Win32;
using Prism.Commands;
using SqlSugar;
using TouchSocket.Core;

namespace Athena.ViewModels
{
    /// <summary>
    /// Uses IsLoading from BaseMainViewModel as a busy flag around each device request, and sets
    /// IsAdminflag in Init from AppGlobal.IsAdmin.
    /// </summary>
    public class ParamterViewModel : BaseMainViewModel
    {
        /// <summary>
        /// GetInstance is called at each request rather than once here, so the client is fetched at
        /// the moment it is used.
        /// </summary>
        private readonly ModbusFactory modbus;
        private readonly SqlSugarScope _sqlSugarScope;

        /// <summary>
        /// Category text last chosen through ListChange, matched by Search as a substring of No;
        /// null or empty means no category filter.
        /// </summary>
        private string selectPar;
        private string searchStr;
        private string pnNoStr;
        private bool? isNeedRestart;
        private string desc;
        /// <summary>
        /// Runs of parameters whose addresses go up by exactly one, in alls order, built once by
        /// Init. AllUpload and AllDownload make one Modbus request per run. Init only appends, so
        /// running it a second time would duplicate every run.
        /// </summary>
        private readonly List<List<ParamterModel>> results = [];
        /// <summary>
        /// Rows currently shown; each filter replaces the whole collection through Details instead
        /// of editing it in place.
        /// </summary>
        private ObservableCollection<ParamterModel> details = [];
        /// <summary>
        /// Every parameter the current user may see, loaded once in Init. Filters and CSV export
        /// work from it, while CSV import and the bulk download check work on Details.
        /// </summary>
        private List<ParamterModel> alls = [];

        public DelegateCommand SearchCmd { get; set; }
        public DelegateCommand AllUploadCmd { get; set; }
        public DelegateCommand<ParamterModel> UploadCmd { get; set; }
        public DelegateCommand AllDownloadCmd { get; set; }
        public DelegateCommand<ParamterModel> DownloadCmd { get; set; }
        public DelegateCommand ResetCmd { get; set; }
        public DelegateCommand RfacsetCmd { get; set; }
        public DelegateCommand SfacsetCmd { get; set; }
        public DelegateCommand ExportCsvCmd { get; set; }
        public DelegateCommand ImportCsvCmd { get; set; }
        public DelegateCommand<string> ListChangeCmd { get; set; }
        public DelegateCommand<ParamterModel> DataGridChangeCmd { get; set; }

        /// <summary>
        /// Setting this does not filter by itself: the text is applied only when SearchCmd runs
        /// Search, and ListChange clears it.
        /// </summary>
        public string SearchStr
        {
            get { return searchStr; }
            set { SetProperty(ref searchStr, value); }
        }

        /// <summary>
        /// PnNoStr, IsNeedRestart and Desc describe the selected row and are filled only by
        /// DataGridChange.
        /// </summary>
        public string PnNoStr
        {
            get { return pnNoStr; }
            set { SetProperty(ref pnNoStr, value); }
        }

        public bool? IsNeedRestart
        {
            get { return isNeedRestart; }
            set { SetProperty(ref isNeedRestart, value); }
        }

        public string Desc
        {
            get { return desc; }
            set { SetProperty(ref desc, value); }
        }

        public ObservableCollection<ParamterModel> Details
        {
            get
            {
                return details;
            }
            set
            {
                SetProperty(ref details, value);
            }
        }

        /// <summary>
        /// None of the commands can run before construction ends. Init queries the database
        /// synchronously, so the view model is either loaded or showing a warning once the
        /// constructor returns.
        /// </summary>
        public ParamterViewModel(SqlSugarScope sqlSugarScope, ModbusFactory modbus)
        {
            UploadCmd = new DelegateCommand<ParamterModel>(Upload);
            DownloadCmd = new DelegateCommand<ParamterModel>(Download);
            SearchCmd = new DelegateCommand(Search);
            ListChangeCmd = new DelegateCommand<string>(ListChange);
            DataGridChangeCmd = new DelegateCommand<ParamterModel>(DataGridChange);
            AllUploadCmd = new DelegateCommand(AllUpload);
            AllDownloadCmd = new DelegateCommand(AllDownload);
            ResetCmd = new DelegateCommand(Reset);
            RfacsetCmd = new DelegateCommand(Rfacset);
            SfacsetCmd = new DelegateCommand(Sfacset);
            ExportCsvCmd = new DelegateCommand(ExportCsv);
            ImportCsvCmd = new DelegateCommand(ImportCsv);
            this.modbus = modbus;
            _sqlSugarScope = sqlSugarScope;
            Init();
        }

        /// <summary>
        /// Sends one parameter's UserValue to its register after the user confirms; any other
        /// answer does nothing and leaves IsLoading untouched.
        /// </summary>
        private async void Download(ParamterModel model)
        {
            var result = HandyControl.Controls.MessageBox.Ask(Resources.Message_DownLoadContinue);
            switch (result)
            {
                case MessageBoxResult.OK:
                    IsLoading = true;
                    try
                    {
                        // A single 16-bit register written as two little-endian bytes. An
                        // unparsable or out-of-range UserValue is refused with a warning and
                        // nothing is sent to the device.
                        using var valueByteBlock = new ValueByteBlock(2);
                        if(model.DataType == DataTypeEnum.Int16)
                        {
                            if (!Int16.TryParse(model.UserValue, out var k)) throw new FormatException(Resources.Message_DataInvalid);
                            valueByteBlock.WriteInt16(k, EndianType.Little);
                        }else if (model.DataType == DataTypeEnum.UInt16)
                        {
                            if (!UInt16.TryParse(model.UserValue, out var k)) throw new FormatException(Resources.Message_DataInvalid);
                            valueByteBlock.WriteUInt16(k, EndianType.Little);
                        }

                        // Writes to slave id 1 starting at the parameter's own address; every
                        // request in this class uses id 1.
                        await modbus.GetInstance().WriteMultipleRegistersAsync(1, model.Address, valueByteBlock.ToArray());
                    }
                    catch (Exception ex)
                    {
                        Growl.WarningGlobal(ex.Message);
                    }
                    // Placed after the catch so the busy state clears on both success and failure.
                    IsLoading = false;
                    break;
            }
        }

        /// <summary>
        /// Reverse of Download: reads the parameter's single holding register back into UserValue,
        /// decoding its two bytes little-endian. A parameter of any other data type keeps its old
        /// UserValue.
        /// </summary>
        private async void Upload(ParamterModel model)
        {
            var result = HandyControl.Controls.MessageBox.Ask(Resources.Message_UploadContinue);
            switch (result)
            {
                case MessageBoxResult.OK:
                    try
                    {
                        IsLoading = true;
                        // One register comes back as two bytes, and CreateReader lets them be
                        // consumed as a typed value.
                        var reader = (await modbus.GetInstance().ReadHoldingRegistersAsync(1, model.Address, 1)).CreateReader();
                        if (model.DataType == DataTypeEnum.Int16)
                        {
                            model.UserValue = reader.ReadInt16(EndianType.Little).ToString();
                        }else if(model.DataType == DataTypeEnum.UInt16)
                        {
                            model.UserValue = reader.ReadUInt16(EndianType.Little).ToString();
                        }
                    }
                    catch (Exception ex)
                    {
                        Growl.WarningGlobal(ex.Message);
                    }
                    IsLoading = false;
                    break;
            }
        }

        /// <summary>
        /// Rebuilds Details from alls with two ordinal, case-sensitive substring filters. The
        /// category in selectPar must appear in No, and the search text must appear in No or Name,
        /// and either filter drops out when empty. Example: selectPar "P1" and SearchStr "temp"
        /// keep No "P1-03" named "temp limit" but drop No "P2-03" with the same name.
        /// </summary>
        private void Search()
        {
            if (string.IsNullOrEmpty(selectPar))
            {
                if (string.IsNullOrEmpty(SearchStr))
                {
                    var temps = new ObservableCollection<ParamterModel>();
                    foreach (var item in alls)
                    {
                        temps.Add(item);
                    }
                    Details = temps;
                }
                else
                {
                    var temps = new ObservableCollection<ParamterModel>();
                    foreach (var item in alls.Where(t => (t.No.Contains(SearchStr)) || (t.Name.Contains(SearchStr))))
                    {
                        temps.Add(item);
                    }
                    Details = temps;
                }
            }
            else
            {
                if (string.IsNullOrEmpty(SearchStr))
                {
                    var temps = new ObservableCollection<ParamterModel>();
                    foreach (var item in alls.Where(t => (t.No.Contains(selectPar))))
                    {
                        temps.Add(item);
                    }
                    Details = temps;
                }
                else
                {
                    var temps = new ObservableCollection<ParamterModel>();
                    foreach (var item in alls.Where(t => (t.No.Contains(selectPar)) && (t.No.Contains(SearchStr) || t.Name.Contains(SearchStr))))
                    {
                        temps.Add(item);
                    }
                    Details = temps;
                }
            }
        }

        /// <summary>
        /// Copies the selected row's number, restart flag and info text into the detail fields; a
        /// null selection keeps the previous values.
        /// </summary>
        private void DataGridChange(ParamterModel par)
        {
            if (par != null)
            {
                PnNoStr = par.No;
                IsNeedRestart = par.NeedReboot;
                Desc = par.Info;
            }
        }

        /// <summary>
        /// Stores the chosen category and filters alls by it alone. SearchStr is cleared afterwards
        /// so the box does not show text that Details no longer applies.
        /// </summary>
        private void ListChange(string par)
        {
            selectPar = par;
            if (string.IsNullOrEmpty(par))
            {
                var temps = new ObservableCollection<ParamterModel>();
                foreach (var item in alls)
                {
                    temps.Add(item);
                }
                Details = temps;
            }
            else
            {
                var temps = new ObservableCollection<ParamterModel>();
                foreach (var item in alls.Where(t => (t.No.Contains(par))))
                {
                    temps.Add(item);
                }
                Details = temps;
            }
            SearchStr = string.Empty;
        }


        /// <summary>
        /// Copies UserValue from a text file onto rows found by No in Details, so rows hidden by
        /// the current filter are not updated and unknown numbers are skipped. Values are not
        /// checked here; they are parsed only when downloaded. If a number appears on several
        /// lines, the last line wins, since each one overwrites the field.
        /// </summary>
        private void ImportCsv()
        {
            try
            {
                var openFileDialog = new OpenFileDialog
                {
                    Filter = "Txt|*.txt",
                    DefaultExt = "txt",
                };

                var matched = 0;

                if (openFileDialog.ShowDialog() == true)
                {
                    if(HandyControl.Controls.MessageBox.Ask(Resources.Message_ImportData) == MessageBoxResult.OK)
                    {
                        using var reader = new StreamReader(openFileDialog.FileName);
                        // With false as the leaveOpen argument, disposing the CsvReader also
                        // disposes the StreamReader.
                        using var csv = new CsvReader(reader, CultureInfo.InvariantCulture, false);
                        // The first Read loads the header row and ReadHeader records it, which
                        // GetField needs to find the No and UserValue columns by name. Each later
                        // Read returns a data row until the file ends.
                        csv.Read();
                        csv.ReadHeader();
                        while (csv.Read())
                        {
                            var id = csv.GetField<string>("No");
                            var value = csv.GetField<string>("UserValue");
                            var par = Details.FirstOrDefault(t => t.No == id);
                            if (par != null)
                            {
                                par.UserValue = value;
                                matched++;
                            }
                        }
                        // Shown after any completed pass, even when no line matched a row.
                        Growl.SuccessGlobal(Resources.Message_ImportSuccess);
                    }
                }
            }
            catch (Exception ex)
            {
                // Shows the full exception text, stack trace included, unlike the device commands,
                // which show only the message.
                Growl.WarningGlobal(ex.ToString());
            }
        }

        /// <summary>
        /// 导出参数设置Csv文件
        /// </summary>
        private void ExportCsv()
        {
            try
            {
                // The tick count of the local time gives a default file name that changes on each
                // export; the user can still choose another.
                SaveFileDialog saveFileDialog = new SaveFileDialog
                {
                    FileName = DateTime.Now.Ticks.ToString() + ".txt",
                    Filter = "TXT files(*.txt)|*.txt",
                    RestoreDirectory = true,
                    DefaultExt = "txt",
                    OverwritePrompt = true,
                };

                if (saveFileDialog.ShowDialog() == true)
                {
                    var path = saveFileDialog.FileName;
                    // Exports alls rather than Details, so every permitted parameter is written
                    // whatever filter is active.
                    var models = alls.Select(t => new ParamterCsvModel
                    {
                        No = t.No,
                        DefaultValue = t.DefaultValue,
                        MaxValue = t.MaxValue,
                        MinValue = t.MinValue,
                        Name = t.Name,
                        Unit = t.Unit,
                        UserValue = t.UserValue,
                    }).ToArray();
                    using var writer = new StreamWriter(path);
                    using var csv = new CsvWriter(writer, CultureInfo.InvariantCulture, false);
                    // The header comes from ParamterCsvModel's members, while the rows below are
                    // written field by field in a fixed order. Both must list the columns in the
                    // same order for values to land under the right heading. ImportCsv finds No
                    // and UserValue by header name, so an exported file re-imports as long as
                    // those names appear.
                    csv.WriteHeader<ParamterCsvModel>();
                    // Ends the header line so the first data row starts on its own line.
                    csv.NextRecord();
                    foreach (var item in models)
                    {
                        csv.WriteField(item.No);
                        csv.WriteField(item.Name);
                        csv.WriteField(item.Unit);
                        csv.WriteField(item.MinValue);
                        csv.WriteField(item.MaxValue);
                        csv.WriteField(item.DefaultValue);
                        csv.WriteField(item.UserValue);
                        csv.NextRecord();
                    }
                    Growl.SuccessGlobal(Resources.Message_ExportSuccess);
                }
            }
            catch (Exception ex)
            {
                Growl.WarningGlobal(ex.ToString());
            }
        }

        /// <summary>
        /// After confirmation, writes 1 to the single register at 12288 + 31. Unlike Download,
        /// IsLoading is set before the prompt, so the busy state shows while the box is open.
        /// </summary>
        private async void Reset()
        {
            IsLoading = true;
            try
            {
                var result = HandyControl.Controls.MessageBox.Ask(Resources.Message_ResetContinue);
                switch (result)
                {
                    case MessageBoxResult.OK:
                        // The response is not inspected; the reader made from it is only disposed.
                        using (var block = (await modbus.GetInstance().WriteSingleRegisterAsync(1, 12288 + 31, 1)).CreateReader())
                        {
                        }
                        break;
                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                Growl.WarningGlobal(ex.ToString());
            }
            IsLoading = false;
        }

        /// <summary>
        /// Same flow and same confirmation text as Reset, writing 1 to 12288 + 108.
        /// </summary>
        private async void Rfacset()
        {
            IsLoading = true;
            try
            {
                var result = HandyControl.Controls.MessageBox.Ask(Resources.Message_ResetContinue);
                switch (result)
                {
                    case MessageBoxResult.OK:
                        using (var block = (await modbus.GetInstance().WriteSingleRegisterAsync(1, 12288 + 108, 1)).CreateReader())
                        {
                        }
                        break;
                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                Growl.WarningGlobal(ex.ToString());
            }
            IsLoading = false;
        }

        /// <summary>
        /// Same flow and same confirmation text as Reset, writing 1 to 12288 + 107.
        /// </summary>
        private async void Sfacset()
        {
            IsLoading = true;
            try
            {
                var result = HandyControl.Controls.MessageBox.Ask(Resources.Message_ResetContinue);
                switch (result)
                {
                    case MessageBoxResult.OK:
                        using (var block = (await modbus.GetInstance().WriteSingleRegisterAsync(1, 12288 + 107, 1)).CreateReader())
                        {
                        }
                        break;
                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                Growl.WarningGlobal(ex.ToString());
            }
            IsLoading = false;
        }

        /// <summary>
        /// Writes every parameter's UserValue to the device, one WriteMultipleRegisters request per
        /// address run in results.
        /// </summary>
        private async void AllDownload()
        {
            var result = HandyControl.Controls.MessageBox.Ask(Resources.Message_AllDownLoadContinue);
            switch (result)
            {
                case MessageBoxResult.OK:
                    IsLoading = true;
                    try
                    {
                        // The bulk write goes ahead only if the number of values in the visible
                        // Details that parse for their data type (16-bit types within range)
                        // equals the size of the full alls list. While a
                        // filter shows fewer rows, this count is lower, so the write is refused
                        // even if every value is valid.
                        if (Details.Where(t => t.DataType == DataTypeEnum.Int16 ? Int16.TryParse(t.UserValue, out _) : t.DataType == DataTypeEnum.UInt16 ? UInt16.TryParse(t.UserValue, out _) : int.TryParse(t.UserValue, out _)).Count() == alls.Count())
                        {
                            foreach (var run in results)
                            {
                                // Two bytes per register. For a run at addresses 10, 11 and 12
                                // this reserves 6 bytes, filled little-endian in list order and
                                // sent starting at address 10.
                                using var valueByteBlock = new ValueByteBlock(run.Count * 2);
                                foreach (var item in run)
                                {
                                    if (item.DataType == DataTypeEnum.Int16)
                                    {
                                        // Values that fail to parse or lie outside the 16-bit
                                        // range were refused by the check above. Items of any
                                        // other data type add no bytes, which would shift later
                                        // values to lower addresses.
                                        Int16.TryParse(item.UserValue, out var k);
                                        valueByteBlock.WriteInt16(k, EndianType.Little);
                                    }
                                    else if (item.DataType == DataTypeEnum.UInt16)
                                    {
                                        UInt16.TryParse(item.UserValue, out var k);
                                        valueByteBlock.WriteUInt16(k, EndianType.Little);
                                    }
                                }
                                // Runs are written one after another. If a request throws, the
                                // catch ends the loop, and runs already written stay changed on
                                // the device.
                                await modbus.GetInstance().WriteMultipleRegistersAsync(1, run[0].Address, valueByteBlock.ToArray());
                            }
                        }
                        else
                        {
                            Growl.WarningGlobal(Resources.Message_DataInvalid);
                        }
                    }
                    catch (Exception ex)
                    {
                        Growl.WarningGlobal(ex.Message);
                    }
                    IsLoading = false;
                    break;
            }
        }


        /// <summary>
        /// Reads each run back with one ReadHoldingRegisters call of run.Count registers from the
        /// run's first address, then hands the values out in list order.
        /// </summary>
        private async void AllUpload()
        {
            var result = HandyControl.Controls.MessageBox.Ask(Resources.Message_AllUploadContinue);
            switch (result)
            {
                case MessageBoxResult.OK:
                    IsLoading = true;
                    try
                    {
                        foreach (var run in results)
                        {
                            var reader = (await modbus.GetInstance().ReadHoldingRegistersAsync(1, run[0].Address, (ushort)run.Count)).CreateReader();
                            // The reader advances two bytes for each 16-bit item; an item of any
                            // other type consumes nothing and keeps its UserValue.
                            foreach (var item in run)
                            {
                                if (item.DataType == DataTypeEnum.Int16)
                                {
                                    item.UserValue = reader.ReadInt16(EndianType.Little).ToString();
                                }
                                else if (item.DataType == DataTypeEnum.UInt16)
                                {
                                    item.UserValue = reader.ReadUInt16(EndianType.Little).ToString();
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        Growl.WarningGlobal(ex.Message);
                    }
                    IsLoading = false;
                    break;
            }
        }

        /// <summary>
        /// Loads the visible parameters, shows them all and groups them into address runs. Any
        /// failure, including a database error, is shown as a warning and leaves whatever was set
        /// before it.
        /// </summary>
        private void Init()
        {
            try
            {
                // Admins see parameters with DIS_ALWAYS or DIS_UNLOCK permission, and other users
                // see only DIS_ALWAYS. IsAdminflag records which case applied.
                Expression<Func<Athena.Common.Table.ParamterSetting, bool>> predicate = q => q.Permission == Common.Enum.PermissionEnum.DIS_ALWAYS || q.Permission == Common.Enum.PermissionEnum.DIS_UNLOCK;
                if (!AppGlobal.IsAdmin)
                {
                    IsAdminflag = false;
                    predicate = q => q.Permission == Common.Enum.PermissionEnum.DIS_ALWAYS;
                }
                else
                {
                    IsAdminflag = true;
                }

                //参数加载
                var language = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None).AppSettings.Settings["Language"];
                if (language.Value == "0")
                {
                    // ToArray runs the query before mapping, so the projection happens in memory.
                    // UserValue is not set here; it gets a value only from a device read, an
                    // import or the user.
                    alls = _sqlSugarScope.Queryable<ParamterSetting>().Where(predicate).ToArray().Select(t => new ParamterModel
                    {
                        Address = t.Address,
                        DataType = t.DataType,
                        DefaultValue = t.DefaultValue,
                        Id = t.Id,
                        Info = t.EnInfo,
                        MaxValue = t.MaxValue,
                        MinValue = t.MinValue,
                        Name = t.EnName,
                        NeedReboot = t.NeedReboot,
                        No = t.No,
                        Unit = t.Unit,
                    }).ToList();
                }
                else
                {
                    alls = _sqlSugarScope.Queryable<ParamterSetting>().Where(predicate).ToArray().Select(t => new ParamterModel
                    {
                        Address = t.Address,
                        DataType = t.DataType,
                        DefaultValue = t.DefaultValue,
                        Id = t.Id,
                        Info = t.ChInfo,
                        MaxValue = t.MaxValue,
                        MinValue = t.MinValue,
                        Name = t.ChName,
                        NeedReboot = t.NeedReboot,
                        No = t.No,
                        Unit = t.Unit,
                    }).ToList();
                }
                var temps = new ObservableCollection<ParamterModel>();
                foreach (var item in alls)
                {
                    temps.Add(item);
                }
                Details = temps;

                //地址分组
                var infos = new List<ParamterModel>();
                for (var i = 0; i < alls.Count; i++)
                {
                    // The first item opens a run; a list of one item must close that run at once
                    // because the loop ends there.
                    if (i == 0)
                    {
                        infos = [alls[0]];
                        if (alls.Count == 1)
                        {
                            results.Add(infos);
                        }
                    }
                    else
                    {
                        // A difference of 0, as with a repeated address, or a falling address also
                        // starts a new run.
                        if (alls[i].Address - alls[i - 1].Address == 1)
                        {
                            infos.Add(alls[i]);
                            if (i == alls.Count - 1)
                            {
                                results.Add(infos);
                            }
                        }
                        else
                        {
                            results.Add(infos);
                            infos = [alls[i]];
                            if (i == alls.Count - 1)
                            {
                                results.Add(infos);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Only the message is shown; alls, Details and results keep what was filled before
                // the failure.
                Growl.WarningGlobal(ex.Message);
            }
        }
    }
}
