using System;
using System.Collections.Generic;
using System.Linq;
using IT_480.Common;
using IT_480.Model;
using IT_480.Properties;
using IT_480.ViewModel;
using Xunit;
using StandIn = IT480Device.IT480Device;

namespace DataAcquisition.Tests
{
    /// <summary>The device layer against IT-480 stand-ins on pseudo-terminals.</summary>
    [Collection("Program state")]
    public class DeviceTests
    {
        [Fact]
        public void ScanRegistersAnsweringDevicesSortedByIdNumberedAndCappedAtEight()
        {
            var standIns = new[] { "D5", "D2", "D9", "D1", "D7", "D3", "D8", "D4", "D6" }.Select(id => new StandIn(id, "n" + id).Start()).ToList();
            var silent = new StandIn("D0", "silent") { Silent = true }.Start();
            var reported = new List<ErrorManager.Error>();
            DeviceManager.ScanMessageBoxErrorHandler onError = reported.Add;
            try
            {
                using (new StandInPorts(standIns.Select(s => s.PortName).Concat(new[] { silent.PortName })))
                {
                    Manager.DeviceManager.ScanMessageBoxError += onError;
                    ErrorManager.Error error;
                    // The limit is reported through ScanMessageBoxError, while the out error stays
                    // NoError. Devices come back sorted by Id with Ch numbered 1 to 8, and D9 is
                    // left out.
                    Manager.DeviceManager.ScanAllDevice(out error);

                    Assert.Equal(ErrorManager.Error.NoError, error);
                    Assert.Equal(new[] { "D1", "D2", "D3", "D4", "D5", "D6", "D7", "D8" }, Manager.DeviceManager.Devices.Select(d => d.Device.DevInfo.Id));
                    Assert.Equal(Enumerable.Range(1, 8), Manager.DeviceManager.Devices.Select(d => d.Ch));
                    Assert.Equal("nD3", Manager.DeviceManager.Devices[2].Device.DevInfo.Name);
                    Assert.Equal(new List<ErrorManager.Error> { ErrorManager.Error.ConnectionLimitExceeded }, reported);
                    Assert.Equal(new[] { "G.CHK" }, silent.Received);
                    // Removed here so that the shared manager holds no devices for the next test.
                    Manager.DeviceManager.RemoveAllDevice();
                }
            }
            finally
            {
                Manager.DeviceManager.ScanMessageBoxError -= onError;
                standIns.ForEach(s => s.Dispose());
                silent.Dispose();
            }
        }

        [Fact]
        public void ScanLeavesOutADeviceWithRaisedErrorFlagsAndNamesItsPort()
        {
            // ErrorFlags 0x0100000000 sets only bit 32, which GetError maps to DeviceEepromError
            // in a later test. Here it keeps A2 out of the scan.
            using (var good = new StandIn("A1", "good").Start())
            using (var faulty = new StandIn("A2", "faulty") { ErrorFlags = 0x0100000000 }.Start())
            using (new StandInPorts(new[] { good.PortName, faulty.PortName }))
            {
                var reported = new List<string>();
                DeviceManager.ScanMultiMessageBoxErrorHandler onError = (e, ports) => reported.AddRange(ports);
                Manager.DeviceManager.ScanMultiMessageBoxError += onError;
                ErrorManager.Error error;
                // With a faulty device the out error is DeviceScanFailed. The multi-device event
                // lists that port with its flags as ten hex digits, 0100000000, after 307.
                Manager.DeviceManager.ScanAllDevice(out error);
                Manager.DeviceManager.ScanMultiMessageBoxError -= onError;

                Assert.Equal(ErrorManager.Error.DeviceScanFailed, error);
                Assert.Equal(new[] { "A1" }, Manager.DeviceManager.Devices.Select(d => d.Device.DevInfo.Id));
                Assert.Equal(new[] { faulty.PortName + "[307:0100000000]" }, reported);
                Manager.DeviceManager.RemoveAllDevice();
            }
        }

        [Fact]
        public void SettingsAreReadAndWrittenAndAnOutOfRangeValueIsRefused()
        {
            using (var standIn = new StandIn("A1", "first").Start())
            {
                var device = Devices.Connect(standIn);
                var setting = new IT480Setting();
                setting.ChangeDevice(device);
                DevInfo read = null;
                Assert.True(setting.Reload(ref read));
                Assert.Equal(("A1", "first", 1, 0.95, 0.0, 500.0), (read.Id, read.Name, read.Avg, read.Emi, read.Zero, read.Fs));

                var edited = new DevInfo { Id = "B2", Name = "second", Avg = 4, Emi = 0.9, Zero = 10, Fs = 400 };
                var errors = new Dictionary<ProgrammerViewModel.SetOrder, ErrorManager.Error>();
                setting.Update(edited, ref errors);
                Assert.Equal(6, errors.Count);
                Assert.All(errors.Values, e => Assert.Equal(ErrorManager.Error.NoError, e));
                Assert.Equal(("B2", "second", 4, 0.9, 10.0, 400.0), (standIn.Id, standIn.Name, standIn.Avg, standIn.Emi, standIn.Zero, standIn.Fs));

                var error = ErrorManager.Error.NoError;
                setting.SetEmissivity(5.0, ref error);
                Assert.Equal(ErrorManager.Error.DeviceRangeError, error);
                Assert.Equal(Resources.ErrMsgDeviceRange, ErrorManager.SelectErrorMessage(error));
                Assert.Equal(0.9, device.DevInfo.Emi);
                Assert.Equal(0.9, standIn.Emi);
                device.Close();
            }
        }

        [Fact]
        public void ConnectionCheckWritesNothingAndFailsOnADeviceThatDoesNotAnswer()
        {
            using (var standIn = new StandIn("A1", "check").Start())
            {
                var device = Devices.Connect(standIn);
                Assert.True(device.CheckConnection());
                Assert.DoesNotContain(standIn.Received, r => r.StartsWith("S."));
                standIn.Silent = true;
                Assert.False(device.CheckConnection());
                device.Close();
            }
        }

        /// <summary>
        /// Codes after the comma map to errors. Code 0 means none; codes 1, 9, 15, 25 and 98 each
        /// map to their own error; 99 and 120 both map to DeviceCommandError. A reply starting with
        /// X. or lacking a code is a receive error.
        /// </summary>
        [Theory]
        [InlineData("S.EMI,0", ErrorManager.Error.NoError)]
        [InlineData("S.EMI,1", ErrorManager.Error.DeviceFormatError)]
        [InlineData("S.EMI,9", ErrorManager.Error.DeviceCalcError)]
        [InlineData("S.EMI,15", ErrorManager.Error.DeviceAdcVtpError)]
        [InlineData("S.EMI,25", ErrorManager.Error.DeviceAdcVthmError)]
        [InlineData("S.EMI,98", ErrorManager.Error.DeviceAdcVthn2Error)]
        [InlineData("S.EMI,99", ErrorManager.Error.DeviceCommandError)]
        [InlineData("S.EMI,120", ErrorManager.Error.DeviceCommandError)]
        [InlineData("X.EMI,0", ErrorManager.Error.CommunicationRecieveError)]
        [InlineData("S.EMI", ErrorManager.Error.CommunicationRecieveError)]
        public void ReplyCodesMapToProgramErrors(string reply, ErrorManager.Error expected)
        {
            Assert.Equal(expected, new DeviceCommand().AnalyzeResponce(reply).Error);
        }

        [Fact]
        public void ErrorFlagsOfBits24To31And32To39BecomeDeviceErrors()
        {
            using (var standIn = new StandIn("A1", "flags").Start())
            {
                var device = Devices.Connect(standIn);
                var found = new List<List<ErrorManager.Error>>();
                // 0x00FFFFFF sets bits 0 to 23, 0x80000000 sets bit 31, 0x0100000000 sets bit 32,
                // and 0xFFFF000000 sets bits 24 to 39.
                foreach (long flags in new[] { 0x00FFFFFFL, 0x80000000L, 0x0100000000L, 0xFFFF000000L })
                {
                    standIn.ErrorFlags = flags;
                    IEnumerable<ErrorManager.Error> errors = null;
                    long read = 0;
                    Assert.Equal(ErrorManager.Error.NoError, device.GetError(ref errors, ref read));
                    Assert.Equal(flags, read);
                    found.Add(errors.ToList());
                }

                device.Close();
                // Bits 0 to 23 give no error, bit 31 gives DeviceCorrectError, and bit 32 gives
                // DeviceEepromError. All of bits 24 to 39 give both, Eeprom first, and the raw
                // flags come back unchanged in read.
                Assert.Empty(found[0]);
                Assert.Equal(new List<ErrorManager.Error> { ErrorManager.Error.DeviceCorrectError }, found[1]);
                Assert.Equal(new List<ErrorManager.Error> { ErrorManager.Error.DeviceEepromError }, found[2]);
                Assert.Equal(new List<ErrorManager.Error> { ErrorManager.Error.DeviceEepromError, ErrorManager.Error.DeviceCorrectError }, found[3]);
            }
        }

        [Fact]
        public void LiveTemperatureIsShownInTheDisplayUnitWithOverRangeMarked()
        {
            using (var standIn = new StandIn("A1", "live") { Temperature = 25.3 }.Start())
            {
                var device = Devices.Connect(standIn);
                var setting = new IT480Setting();
                // Result blocks until the read task finishes.
                var reading = setting.GetCurrentTemp(device).Result;
                Assert.Equal(ErrorManager.Error.NoError, reading.Error);
                var sample = new ChannelData.DataSet(DateTime.Now, reading.Data.Value, ChannelData.DataError.NoError);
                try
                {
                    // DisplaySettings.Instance is shared, so the finally below puts Celsius back.
                    DisplaySettings.Instance.Unit = DisplaySettings.TempUnitMode.Celsius;
                    Assert.Equal("25.3", TempConverterCalc.TempConvertRoundWithErrorMark(sample, 1));
                    DisplaySettings.Instance.Unit = DisplaySettings.TempUnitMode.Fahrenheit;
                    // 25.3 °C is 25.3 × 9 / 5 + 32 = 77.54 °F, shown to one decimal as 77.5.
                    Assert.Equal("77.5", TempConverterCalc.TempConvertRoundWithErrorMark(sample, 1));
                }
                finally
                {
                    DisplaySettings.Instance.Unit = DisplaySettings.TempUnitMode.Celsius;
                }

                standIn.Temperature = 1200;
                reading = setting.GetCurrentTemp(device).Result;
                // Over range, the read still returns its value, with DeviceOverError. A sample
                // marked RangeOver is shown with a leading * and one decimal.
                Assert.Equal(ErrorManager.Error.DeviceOverError, reading.Error);
                Assert.Equal(1200, reading.Data);
                Assert.Equal("*1200.0", TempConverterCalc.TempConvertRoundWithErrorMark(new ChannelData.DataSet(DateTime.Now, 1200, ChannelData.DataError.RangeOver), 1));
                device.Close();
            }
        }

        [Fact]
        public void CurrentOutputTestSendsTheSelectedCurrentAndStops()
        {
            using (var standIn = new StandIn("A1", "output").Start())
            {
                var device = Devices.Connect(standIn);
                // Both TargetDevice and the view model's Setting are pointed at the device.
                var test = new CurrentTestViewModel { TargetDevice = device };
                test.Setting.ChangeDevice(device);

                test.ChangeTestStatusCommand.Execute(null);
                Assert.Equal(4, standIn.OutputCurrent);
                Assert.Equal(Resources.DuringOutput, test.TestStatusStr);

                test.Current20mA = true;
                test.Current4mA = false;
                Assert.Equal(20, standIn.OutputCurrent);

                // The second execute stops the output with E.OUT, the current drops to 0, and the
                // button shows CurrentOutput again.
                test.ChangeTestStatusCommand.Execute(null);
                Assert.Equal(0, standIn.OutputCurrent);
                Assert.Equal(Resources.CurrentOutput, test.ButtonName);
                // Every received command containing OUT, in the order received.
                Assert.Equal(new[] { "T.OUT,4", "T.OUT,4", "T.OUT,20", "E.OUT" }, standIn.Received.Where(r => r.Contains("OUT")));
                device.Close();
            }
        }
    }
}
