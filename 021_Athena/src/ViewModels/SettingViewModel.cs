/*
 * Backs a settings page with three jobs: choosing between two interface languages stored in the
 * executable's config file, switching an admin flag that is broadcast through the event aggregator
 * and kept in AppGlobal, and uploading a firmware file to Modbus unit 1. It also shows the
 * assembly version and a second version read from a holding register. Init runs from the
 * constructor without being awaited, so SoftLanguageCode and MVersion are filled in after
 * construction returns. Process and Num report upload progress to the view.
 */
using Athena.Common;
using Athena.Common.Events;
using HandyControl.Controls;
using Microsoft.Win32;
using Prism.Commands;
using Prism.Events;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Windows;
using TouchSocket.Core;
using TouchSocket.Modbus;

namespace Athena.ViewModels
{
    public class SettingViewModel : BaseMainViewModel
    {
        private string softLanguageCode;
        private string version;
        private bool isAdmin;
        private string mVersion;
        private readonly IEventAggregator eventAggregator;
        private readonly ModbusFactory modbus;

        public IList<Models.SoftLanguage> Languages { get; }
        

        public SettingViewModel(IEventAggregator eventAggregator, ModbusFactory modbus)
        {
            // The codes are the values written to the Language app setting; "0" is also the
            // fallback Init uses when that setting is missing.
            Languages =
            [
                new Models.SoftLanguage
                {
                    Code = "0",
                    Name = "Default(English)"
                },
                 new Models.SoftLanguage
                 {
                     Code = "1",
                     Name = "简体中文"
                 }
            ];

            this.eventAggregator = eventAggregator;
            Version = Assembly.GetExecutingAssembly().GetName().Version.ToString();
            IsAdmin = AppGlobal.IsAdmin;

            AdminCheckCmd = new DelegateCommand(AdminCheck);
            SelectLanguageCmd = new DelegateCommand(SelectLanguage);
            UpFirmwareCmd = new DelegateCommand(UpFirmware);

            // Set before Init runs, because Init reads a register through this factory.
            this.modbus = modbus;

            Init();
        }

        private async void UpFirmware()
        {
            try
            {
                IsLoading = true;
                // One holding register at 12393 on unit 1 is read before any file is chosen; a
                // failure here ends up in the outer catch.
                var data = await modbus.GetInstance().ReadHoldingRegistersAsync(1, 12393, 1);
                // The first data element becomes a binary string padded to eight digits, with
                // index 0 the leftmost digit. For example, 3 gives "00000011", so index 6 and 7
                // are '1', the warning is shown and the upload never starts.
                var statusBits = Convert.ToString(data.Data[0], 2).PadLeft(8, '0');
                if (statusBits[0] == '1' || statusBits[1] == '1' || statusBits[6] == '1'|| statusBits[7] == '1')
                {
                    Growl.WarningGlobal(Properties.Resources.Firmware_Update_Errors00);
                    return;
                }
                var dlg = new OpenFileDialog
                {
                    DefaultExt = "newbin",
                    Filter = "newbin|*.newbin"
                };

                // 160 bytes per chunk is 80 sixteen-bit registers.
                int chunkSize = 80 * 2;
                if (dlg.ShowDialog() == true)
                {
                    var answer = HandyControl.Controls.MessageBox.Ask("确定要升级嘛？");
                    if (answer == MessageBoxResult.OK)
                    {
                        // Nothing is written to the device until a file is picked and the prompt
                        // returns OK, so cancelling either one leaves the device untouched.
                        await modbus.GetInstance().WriteSingleRegisterAsync(1, 12543, 1);
                        Process = 0;
                        Num = 0;

                        byte[] fileData = System.IO.File.ReadAllBytes(dlg.FileName);
                        // The file is split into consecutive 160-byte groups by integer-dividing
                        // each byte's index. For example, 400 bytes give chunks of 160, 160 and 80
                        // bytes. An empty file gives no chunks, so only the two single-register
                        // writes happen.
                        var bytesGroup = fileData
                            .Select((v, i) => new { v, i })
                            .GroupBy(x => x.i / chunkSize)
                            .Select(g => g.Select(x => x.v).ToArray()).ToList();
                        for (int i = 0; i < bytesGroup.Count; i++)
                        {
                            try
                            {
                                // Every chunk goes to the same start address, 12544.
                                await modbus.GetInstance().WriteMultipleRegistersAsync(1, 12544, bytesGroup[i]);
                                // Integer percentage. With 3 chunks it steps through 33, 66 and
                                // 100, so it reaches 100 only after the last chunk.
                                Process = (i + 1) * 100 / bytesGroup.Count;
                                // Num counts the successful chunk writes of this upload.
                                Num++;
                            }
                            catch (ModbusResponseException ex)
                            {
                                // 当主机收到错误ADU时会抛出该异常。
                                int errorCode = (int)ex.ErrorCode;
                                // Codes 0 to 4 map to localized warnings, and any other code is
                                // shown as its number. The return skips the remaining chunks and
                                // the closing write.
                                switch (errorCode)
                                {
                                    case 0:
                                        Growl.WarningGlobal(Properties.Resources.Firmware_Update_Errors00);
                                        break;
                                    case 1:
                                        Growl.WarningGlobal(Properties.Resources.Firmware_Update_Errors01);
                                        break;
                                    case 2:
                                        Growl.WarningGlobal(Properties.Resources.Firmware_Update_Errors02);
                                        break;
                                    case 3:
                                        Growl.WarningGlobal(Properties.Resources.Firmware_Update_Errors03);
                                        break;
                                    case 4:
                                        Growl.WarningGlobal(Properties.Resources.Firmware_Update_Errors04);
                                        break;
                                    default:
                                        Growl.WarningGlobal(errorCode.ToString());
                                        break;
                                }
                                IsLoading = false;
                                return;
                            }
                        }
                        // Reached only when every chunk write succeeded.
                        await modbus.GetInstance().WriteSingleRegisterAsync(1, 12644, 1);
                    }
                }

            }
            catch (Exception ex)
            {
                // Any other failure, such as an unreadable file or a transport error, shows the
                // full exception text and likewise skips any remaining writes.
                Growl.WarningGlobal(ex.ToString());
            }
            finally
            {
                IsLoading = false;
            }
        }


        private void SelectLanguage()
        {

            // The setting is written to the executable's own config file, not a per-user one.
            Configuration config = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
            if (config.AppSettings.Settings["Language"] != null)
            {
                config.AppSettings.Settings["Language"].Value = softLanguageCode;
            }
            else
            {
                // Adds the key when the file has no Language entry yet, since the value can only
                // be assigned to an existing element.
                config.AppSettings.Settings.Add("Language", softLanguageCode);
            }
            // Nothing here reapplies the language; the saved value is only read back by Init when
            // a new instance of this view model is constructed.
            config.Save(ConfigurationSaveMode.Modified);
            Growl.SuccessGlobal("操作成功，软件重启生效");
        }

        private async void Init()
        {
            try
            {
                Configuration config = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
               
                // A missing Language key falls back to "0", the first entry in Languages.
                SoftLanguageCode = config.AppSettings.Settings["Language"]?.Value == null ? "0" : config.AppSettings.Settings["Language"].Value;
                var master = modbus.GetInstance();
                // The version register is read only once, at construction; a failed read shows the
                // exception message and leaves MVersion unset.
                var data = await master.ReadHoldingRegistersAsync(1, 12388, 1);
                using (ValueByteBlock block = data.CreateReader())
                {
                    // The register is read with LittleSwap byte order and then formatted as four
                    // hex digits. For example, 0x1234 becomes "1234", then "1_234", then "1_2.34".
                    // Smaller values are zero-padded, so 0x0123 becomes "0_1.23".
                    Int16 value = block.ReadInt16(EndianType.LittleSwap);
                    var versionText = value.ToString("X4");
                    versionText = versionText.Insert(1, "_").Insert(3, ".");
                    MVersion = versionText;
                }
            }
            catch (Exception ex)
            {
                Growl.WarningGlobal(ex.Message);
            }
        }

        private void AdminCheck()
        {
            if (IsAdmin)
            {
                Growl.SuccessGlobal("管理员模式,关闭重新打开页签生效");
            }
            else
            {
                Growl.SuccessGlobal("普通模式,关闭重新打开页签生效");
            }
            // Subscribers receive the new flag as the event payload, while AppGlobal.IsAdmin is
            // updated only after Publish returns.
            eventAggregator.GetEvent<AdminEvent>().Publish(IsAdmin);
            AppGlobal.IsAdmin = IsAdmin;
        }

        public string Version
        {
            get => version;
            set => SetProperty(ref version, value);
        }

        public bool IsAdmin
        {
            get => isAdmin;
            set => SetProperty(ref isAdmin, value);
        }

        public DelegateCommand AdminCheckCmd { get; set; }

        public DelegateCommand SelectLanguageCmd { get; set; }

        public DelegateCommand UpFirmwareCmd { get; set; }

        public DelegateCommand UpSoftwareCmd { get; set; }

        /// <summary>
        /// Device-side version text produced by Init, for example "1_2.34".
        /// </summary>
        public string MVersion { get => mVersion; set => SetProperty(ref mVersion, value); }

        public string SoftLanguageCode { get => softLanguageCode; set => SetProperty(ref softLanguageCode, value); }

        private int process;

        /// <summary>
        /// Upload progress in percent (0 to 100), reset to 0 when an upload is confirmed.
        /// </summary>
        public int Process { get => process; set => SetProperty(ref process, value); }


        private int num;

        public int Num { get => num; set => SetProperty(ref num, value); }
    }
}
