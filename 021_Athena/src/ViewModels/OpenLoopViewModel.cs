/*
 * Two commands toggle one device register on slave 1 and show the result. Start writes 1 and Stop
 * writes 0 to register 12382, then each reads register 12300 back into Content. IsLoading is held
 * for the whole write-and-read, and failures show as a warning toast.
 */
using Athena.Common;
using HandyControl.Controls;
using HandyControl.Data;
using Prism.Commands;
using System;
using TouchSocket.Modbus;

namespace Athena.ViewModels
{
    public class OpenLoopViewModel:BaseMainViewModel
    {
        private readonly ModbusFactory modbus;
        public OpenLoopViewModel(ModbusFactory modbus)
        {
            this.modbus = modbus;
            StartCmd = new DelegateCommand(Start);
            StopCmd = new DelegateCommand(Stop);
        }

        /// <summary>
        /// The read-back runs only after the write completes, so Content shows register 12300 as
        /// the device reports it after the change. If the write throws, no read happens and Content
        /// keeps its old value.
        /// </summary>
        private async void Start()
        {
            IsLoading = true;
            try
            {
                await modbus.GetInstance().WriteSingleRegisterAsync(1, 12382, 1);
                var response = await modbus.GetInstance().ReadHoldingRegistersAsync(1, 12300, 1);
                var reader = response.CreateReader();
                Content = reader.ReadUInt16();
            }
            catch(Exception e)
            {
                Growl.WarningGlobal(e.Message);
            }
            finally
            {
                IsLoading = false;
            }
        }

        private async void Stop()
        {
            IsLoading = true;
            try
            {
                await modbus.GetInstance().WriteSingleRegisterAsync(1, 12382, 0);
                var response = await modbus.GetInstance().ReadHoldingRegistersAsync(1, 12300, 1);
                var reader = response.CreateReader();
                Content = reader.ReadUInt16();
            }
            catch (Exception e)
            {
                Growl.WarningGlobal(e.Message);
            }
            finally
            {
                IsLoading = false;
            }
        }

        /// <summary>
        /// Holds a 16-bit unsigned read in a uint, so its range is 0 to 65535.
        /// </summary>
        private uint content;

        public uint Content
        {
            get { return content; }
            set { SetProperty(ref content, value); }
        }

        public DelegateCommand StartCmd { get; set; }
        public DelegateCommand StopCmd { get; set; }
    }
}
