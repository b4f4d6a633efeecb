/*
 * Runs a one-shot measurement: Start writes 1 to register 12299, polls status register 12393 until
 * it reports completion, then reads the result from register 12300 into Content.
 */
using Athena.Common;
using HandyControl.Controls;
using Prism.Commands;
using TouchSocket.Core;
using TouchSocket.Modbus;
using Athena.Properties;

namespace Athena.ViewModels
{
    public class AntiphaseViewModel : BaseMainViewModel
    {
        private uint content;
        private readonly ModbusFactory modbus;

        public AntiphaseViewModel(ModbusFactory modbus)
        {
            this.modbus = modbus;
            StartCmd = new(Start);
        }

        async void Start()
        {
            IsLoading = true;
            try
            {
                await modbus.GetInstance().WriteSingleRegisterAsync(1, 12299, 1);
                // tryNum drops before the check, so at most nine polls run, about 27 seconds of
                // delays, before the tenth pass throws.
                int tryNum = 10;
                ValueByteBlock data;
                bool done;
                do
                {
                    tryNum = tryNum - 1;
                    if (tryNum <= 0) throw new TimeoutException(Resources.Message_Timeout);
                    await Task.Delay(3000);
                    var statusResponse = await modbus.GetInstance().ReadHoldingRegistersAsync(1, 12393, 1);
                    // Data[1] is the register's low byte; in the padded binary string, index 6 is
                    // bit 1 and index 7 is bit 0. For example, 0x02 gives "00000010" and ends the
                    // loop, while 0x03 keeps polling.
                    var statusBits = Convert.ToString(statusResponse.Data[1], 2).PadLeft(8, '0');
                    done = statusBits[6] == '1' && statusBits[7] == '0';
                }
                while (!done);
                var res = await modbus.GetInstance().ReadHoldingRegistersAsync(1, 12300, 1);
                data = res.CreateReader();
                Content = data.ReadUInt16();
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

        public uint Content
        {
            get { return content; }
            set { SetProperty(ref content, value); }
        }

        public DelegateCommand StartCmd { get; set; }
    }
}
