/*
 * Owns a single Modbus RTU master over a serial port and keeps it watched. CreateInstance replaces
 * any earlier master, configures the port, starts a connect and then starts a one-second heartbeat
 * on the UI dispatcher. Each tick reads one holding register from slave 1; a successful read marks
 * the link up, while a failure tries a reconnect and marks it down. The result goes into
 * AppGlobal.IsConnect and is published as LinkEvent. A new nonzero register value also shows a
 * global alarm toast. Other code gets the current master through GetInstance, which needs
 * CreateInstance to have run first.
 */
using Athena.Common.Events;
using Athena.Properties;
using HandyControl.Controls;
using Prism.Events;
using System;
using System.IO.Ports;
using System.Threading.Tasks;
using System.Timers;
using System.Windows.Threading;
using TouchSocket.Core;
using TouchSocket.Modbus;
using TouchSocket.SerialPorts;
using TouchSocket.Sockets;

namespace Athena.Common
{
    public class ModbusFactory
    {
        /// <summary>
        /// The current master; CreateInstance replaces it and GetInstance reads it.
        /// </summary>
        private ModbusRtuMaster? _instance;

        //防止重复提示
        private volatile ushort errorCode;

        private DispatcherTimer _heartbeatTimer;

        /// <summary>
        /// Set only while a heartbeat check runs, so overlapping ticks are skipped.
        /// </summary>
        private bool _checking;

        private string? _portName;
        private int _baudRate;
        private int _dataBits;

        private readonly object _lock = new object();
        private readonly IEventAggregator eventAggregator;

        public ModbusFactory(IEventAggregator eventAggregator)
        {
            this.eventAggregator = eventAggregator;
        }

        /// <summary>
        /// The port is fixed to odd parity, one stop bit, no handshake, with DTR and RTS on; only
        /// the name, baud rate and data bits come from the caller.
        /// </summary>
        public ModbusRtuMaster CreateInstance(string portName, int baudRate, int dataBits)
        {
            _portName = portName;
            _baudRate = baudRate;
            _dataBits = dataBits;

            // The previous master is disposed and cleared first, so the null check below always
            // builds a fresh master.
            _instance?.SafeDispose();
            _instance = null;

            lock (_lock)
            {
                if (_instance == null)
                {
                    _instance = new ModbusRtuMaster();
                }
                var tconfig = new TouchSocketConfig();

                var config = new SerialPortOption()
                {
                    PortName = portName,
                    BaudRate = baudRate,
                    DataBits = dataBits,
                    Parity = Parity.Odd,
                    StopBits = StopBits.One,
                    Handshake = Handshake.None,
                    DtrEnable = true,
                    RtsEnable = true
                };
                _instance.SetupAsync(tconfig.SetSerialPortOption(config));
                try
                {
                    // Any exception from starting the connect is swallowed, and the heartbeat then
                    // reports the actual link state.
                    _instance.ConnectAsync(5000);
                    StartHeartbeatCheck();
                }
                catch (Exception)
                {
                }
                return _instance;
            }
        }

        /// <summary>
        /// Throws with a localized message when CreateInstance has not run yet.
        /// </summary>
        public ModbusRtuMaster GetInstance() =>
             _instance == null ? throw new ArgumentNullException(Resources.Info_NoLinkTarget) : _instance;



        /// <summary>
        /// 启动1秒心跳检测
        /// </summary>
        public void StartHeartbeatCheck()
        {
            // Stopping the old timer first keeps repeated CreateInstance calls from leaving
            // several heartbeats running.
            _heartbeatTimer?.Stop();

            _heartbeatTimer = new DispatcherTimer
            {
                Interval = TimeSpan.FromSeconds(1)
            };
            // Ticks run on the UI dispatcher; an await inside does not block the next tick, so
            // a tick that finds a check still running is skipped.
            _heartbeatTimer.Tick +=async (s, e) =>
            {
                if (_checking)
                {
                    return;
                }
                _checking = true;
                try
                {
                    await Check();
                }
                finally
                {
                    _checking = false;
                }
            };
            _heartbeatTimer.Start();
        }

        private async Task Check()
        {
            // A null result means the read failed, so the link is reported down; any returned
            // value, even zero, counts as connected.
            if ((await TryConnectAsync()) == null)
            {
                AppGlobal.IsConnect = false;
                eventAggregator.GetEvent<LinkEvent>().Publish(false);
                return;
            }
            AppGlobal.IsConnect = true;
            eventAggregator.GetEvent<LinkEvent>().Publish(true);
        }

        /// <summary>
        /// 异步的判断驱动器是否连接正常
        /// </summary>
        private async Task<ushort?> TryConnectAsync()
        {
            try
            {
                // Reads one register at 12314 from slave 1, taking the 16-bit value in LittleSwap
                // byte order.
                using var reg = (await _instance.ReadHoldingRegistersAsync(1, 12314, 1)).CreateReader();
                var error = reg.ReadUInt16(EndianType.LittleSwap);
                // Only a code different from the last shown one raises a toast, so a persisting
                // alarm is announced once; a return to zero is stored too, so the same alarm
                // recurring later is announced again.
                if (error != errorCode && error != 0)
                {
                    Growl.ErrorGlobal(Resources.Message_NewAlarmView);
                }
                errorCode = error;
                return error;
            }
            catch
            {
                try
                {
                    // When the master still reports online it only reconnects; otherwise it closes
                    // before reconnecting. Reconnect errors are ignored, and the next tick tries
                    // again.
                    if (_instance != null)
                    {
                        if (_instance.Online)
                        {
                            await _instance.ConnectAsync(5000);
                        }
                        else
                        {
                            await _instance.CloseAsync();
                            await _instance.ConnectAsync(5000);
                        }
                    }
                }
                catch (Exception)
                {

                }


                return null;
            }
        }





    }
}
