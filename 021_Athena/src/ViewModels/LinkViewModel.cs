/*
 * Drives the serial Modbus link page. The user picks a port and a value from DataBits; Link builds
 * an instance through the shared ModbusFactory and probes it, and Close shuts it down. Both Link
 * and Close publish LinkEvent and mirror the connection state into AppGlobal, and OnNavigatedTo
 * copies that state back when the page is shown again. The test, sample read, sample write and
 * soft reboot commands all work through modbus.GetInstance(), so they act on whatever link the
 * factory holds. Their failures are shown as warning toasts, except in SoftReboot.
 */
using System;
using System.Collections.ObjectModel;
using System.IO.Ports;
using Athena.Common;
using Athena.Common.Events;
using Athena.ViewModels.Models;
using HandyControl.Controls;
using Mapster;
using Prism.Commands;
using Prism.Events;
using Prism.Regions;
using TouchSocket.Modbus;
using TouchSocket.SerialPorts;
using Athena.Properties;

namespace Athena.ViewModels;

public class LinkViewModel : BaseMainViewModel
{
    /// <summary>
    /// Shared factory that every Modbus command here goes through; Link calls CreateInstance on it
    /// before probing.
    /// </summary>
    private readonly ModbusFactory modbus;
    /// <summary>
    /// Used to publish LinkEvent so MainWindowViewModel learns when the link is opened or closed.
    /// </summary>
    private readonly IEventAggregator eventAggregator;
    public LinkViewModel(IEventAggregator eventAggregator, ModbusFactory modbus)
    {
        this.modbus = modbus;
        this.eventAggregator = eventAggregator;
        LinkCmd = new DelegateCommand(Link);
        CloseCmd = new DelegateCommand(Close);
        TestCmd = new DelegateCommand(Test);
        RefreshCmd = new DelegateCommand(Refresh);
        WriteSampleCmd = new DelegateCommand(WriteDemo);
        ReadSampleCmd = new DelegateCommand<string>(ReadDemo);
        SoftRebootCmd = new DelegateCommand(SoftReboot);
        // Fills PortNames once at construction; RefreshCmd repeats the same lookup on demand.
        Init();
    }
    public DelegateCommand SoftRebootCmd { get; set; }

    /// <summary>
    /// After an OK from the confirmation prompt, writes 1 to register 0x30AA of slave 1. Any
    /// exception is dropped without a message, and finally resets IsLoading even when the user
    /// cancels.
    /// </summary>
    private async void SoftReboot()
    {
        try
        {
            if (MessageBox.Ask("即将软重启，是否继续?")==System.Windows.MessageBoxResult.OK)
            {
                IsLoading = true;
                await modbus.GetInstance().WriteSingleRegisterAsync(1, 0x30AA, 1);
            }
        }
        catch (Exception)
        {
        }
        finally
        {
            IsLoading = false;
        }
    }
    /// <summary>
    /// Reads ReadSample.Data registers from ReadSample.SlaveId at ReadSample.Address and decodes
    /// the start of the reply. The type argument comes from the command parameter: "0" means signed
    /// and any other value means unsigned. Example: Data 2 with type "1" reads two registers and
    /// shows their ReadUInt32 value.
    /// </summary>
    private async void ReadDemo(string type)
    {
        try
        {
            decimal result = 0;
            var response = await modbus.GetInstance().ReadHoldingRegistersAsync(ReadSample.SlaveId, ReadSample.Address, (ushort)ReadSample.Data);
            using (var value = response.CreateReader())
            {
                // Data doubles as the register count. Exactly 1 selects a 16-bit decode; any other
                // count selects a 32-bit decode of the first two registers, so Data 3 still shows
                // only one 32-bit value.
                switch (ReadSample.Data)
                {
                    case 1:
                        if (type == "0")
                        {
                            result = value.ReadInt16();
                        }
                        else
                        {
                            result = value.ReadUInt16();
                        }
                        break;
                    default:
                        if(type=="0")
                        {
                            result = value.ReadInt32();
                        }
                        else
                        {
                            result = value.ReadUInt32();
                        }
                        break;
                }
                // result is a decimal, so signed and unsigned 16- and 32-bit values all fit before
                // being shown.
                Growl.SuccessGlobal(result.ToString());
            }
        }
        catch (Exception e)
        {
            Growl.WarningGlobal(e.ToString());
        }
    }

    /// <summary>
    /// After confirmation, writes WriteSample.Data as one register to the chosen slave and address,
    /// cast to short for the single-register write.
    /// </summary>
    private async void WriteDemo()
    {
        try
        {
            if (MessageBox.Ask("即将写操作，是否继续?")==System.Windows.MessageBoxResult.OK)
            {
                await modbus.GetInstance().WriteSingleRegisterAsync(WriteSample.SlaveId, WriteSample.Address, (short)WriteSample.Data);
                Growl.SuccessGlobal("写入成功");
            }
        }
        catch (Exception e)
        {
            Growl.WarningGlobal(e.ToString());
        }
    }

    /// <summary>
    /// Probes the link by reading register 8192 from slave 1. The reply content is ignored, so
    /// success only means the request completed without throwing.
    /// </summary>
    private async void Test()
    {
        IsLoading = true;
        try
        {
            var request = new ModbusRequest(FunctionCode.ReadHoldingRegisters)
            {
                SlaveId = 1,
                StartingAddress = 8192,
                Quantity = 1,
            };
            await modbus.GetInstance().SendModbusRequestAsync(request);
            Growl.SuccessGlobal(Resources.Message_TestOK);
        }
        catch (Exception e)
        {
            Growl.WarningGlobal(e.ToString());
        }
        finally
        {
            IsLoading = false;
        }
    }

    private void Refresh()
    {
        try
        {
            IsLoading = true;
            // Mapster adapts the fresh port list onto the current collection, and the result is
            // assigned back through the setter so bindings are notified.
            PortNames = SerialPort.GetPortNames().Adapt(PortNames);
        }
        catch (Exception e)
        {
            Growl.WarningGlobal(e.ToString());
        }
        finally
        {
            IsLoading = false;
        }

    }

    /// <summary>
    /// Closes the current instance, then clears the local and global connection flags and publishes
    /// false so MainWindowViewModel updates its own IsConnect. If CloseAsync throws, the flags stay
    /// as they were.
    /// </summary>
    private async void Close()
    {
        IsLoading = true;
        try
        {
            await modbus.GetInstance().CloseAsync("Close");
            IsConnect = false;
            AppGlobal.IsConnect = false;
            eventAggregator.GetEvent<LinkEvent>().Publish(false);
            Growl.SuccessGlobal(Resources.Message_CloseOK);
        }
        catch (Exception e)
        {
            Growl.WarningGlobal(e.ToString());
        }
        finally
        {
            IsLoading = false;
        }

    }

    private void Init()
    {
        try
        {
            PortNames = SerialPort.GetPortNames().Adapt(PortNames);
        }
        catch (Exception e)
        {
            Growl.WarningGlobal(e.ToString());
        }
    }

    /// <summary>
    /// Creates the instance from the selected port and DataBit, with 8 as the third argument. It
    /// then sends the same probe as Test, with 300 passed as its time limit. Only when the probe
    /// answers are the flags set, the port and value saved to AppGlobal and true published; a
    /// failed probe leaves all of that untouched and shows the exception.
    /// </summary>
    private async void Link()
    {
        try
        {
            IsLoading = true;
            modbus.CreateInstance(portName, dataBit, 8);
            var request = new ModbusRequest(FunctionCode.ReadHoldingRegisters)
            {
                SlaveId = 1,
                StartingAddress = 8192,
                Quantity = 1,
            };
            await modbus.GetInstance().SendModbusRequestAsync(request, 300);
            IsConnect = true;
            AppGlobal.IsConnect = true;
            AppGlobal.PortName = portName;
            AppGlobal.DataBit = dataBit;
            eventAggregator.GetEvent<LinkEvent>().Publish(true);
            Growl.SuccessGlobal(Resources.Message_LinkSuccess);
        }
        catch (Exception e)
        {
            Growl.WarningGlobal(e.ToString());
        }
        finally
        {
            IsLoading = false;
        }

    }
    private ObservableCollection<string> portNames = new ObservableCollection<string>();

    // Use ObservableCollection to ensure that the the component being bound changes when the values changes
    public ObservableCollection<string> PortNames
    {
        get { return portNames; }
        set
        {
            SetProperty(ref portNames, value); //  Another way to write the change notification code in BindableBase
        }
    }

    /// <summary>
    /// Fixed choices offered for DataBit; the selected one is passed to CreateInstance in Link.
    /// </summary>
    private ObservableCollection<int> dataBits = new ObservableCollection<int>()
    {
        4800, 9600, 19200, 38400, 57600, 115200
    };
    // Use ObservableCollection to ensure that the the component being bound changes when the values changes
    public ObservableCollection<int> DataBits
    {
        get { return dataBits; }
        set
        {
            SetProperty(ref dataBits, value); //  Another way to write the change notification code in BindableBase
        }
    }

    private string portName;

    public string PortName
    {
        get { return portName; }
        set { SetProperty(ref portName, value); }
    }
    private int dataBit;

    public int DataBit
    {
        get { return dataBit; }
        set { SetProperty(ref dataBit, value); }
    }

    /// <summary>
    /// Set only after a successful probe or close, and restored from AppGlobal on navigation.
    /// </summary>
    private bool isConnect;

    public bool IsConnect
    {
        get { return isConnect; }
        set { SetProperty(ref isConnect, value); }
    }


    /*绑定命令*/
    public DelegateCommand LinkCmd { get; set; }
    public DelegateCommand CloseCmd { get; set; }
    public DelegateCommand TestCmd { get; set; }
    public DelegateCommand RefreshCmd { get; set; }

    /// <summary>
    /// Bound inputs for WriteDemo: slave id, address and the value to write.
    /// </summary>
    private LinkDataSample writeSample = new LinkDataSample();
    /// <summary>
    /// 写数据
    /// </summary>
    public LinkDataSample WriteSample
    {
        get { return writeSample; }
        set { SetProperty(ref writeSample, value); }
    }
    public DelegateCommand WriteSampleCmd { get; set; }

    /// <summary>
    /// Bound inputs for ReadDemo, where Data is the register count rather than a value.
    /// </summary>
    private LinkDataSample readSample = new LinkDataSample();
    /// <summary>
    /// 读数据
    /// </summary>
    public LinkDataSample ReadSample
    {
        get { return readSample; }
        set { SetProperty(ref readSample, value); }
    }
    public DelegateCommand<string> ReadSampleCmd { get; set; }
    #region 基类重写
    /// <summary>
    /// Reloads page state from AppGlobal each time the view is navigated to, so a link made earlier
    /// shows as connected with its port and value.
    /// </summary>
    public override void OnNavigatedTo(NavigationContext navigationContext)
    {
        base.OnNavigatedTo(navigationContext);
        IsConnect = AppGlobal.IsConnect;
        PortName = AppGlobal.PortName;
        DataBit = AppGlobal.DataBit;
    }
    #endregion
}
