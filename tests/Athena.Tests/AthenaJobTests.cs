/*
 * Runs each job of the program end to end against the drive reached through the shared DriveLink
 * fixture. Each test builds at least one view model on the fixture's database and Modbus factory.
 * Most then run its commands, wait on DriveLink.Until for a condition and assert on the view model
 * and on the drive's registers. Some steps skip the view model and use the ModbusRtuMaster or
 * CsvHelper directly, the way the view model would. Private members are reached by reflection
 * through Private and Call. The drive's registers and AppGlobal carry over between tests, so
 * several tests put back the registers they change.
 */
using System.IO;
using System.Diagnostics;
using System.Globalization;
using System.Reflection;
using Athena.Common;
using Athena.Common.Enum;
using Athena.Common.Events;
using Athena.Common.Table;
using Athena.ViewModels;
using Athena.ViewModels.Models;
using CsvHelper;
using TouchSocket.Core;
using TouchSocket.Modbus;
using Xunit;

namespace Athena.Tests
{
    /// <summary>
    /// Each job of the program through its view models (their commands, where no WPF dialog comes
    /// first) or through the Modbus, data and CSV layers they call, against the drive stand-in.
    /// One class: the jobs share the drive, the link and the program's global state.
    /// </summary>
    public class AthenaJobTests : IClassFixture<DriveLink>
    {
        /// <summary>
        /// xUnit creates the fixture once for the class and hands it to every test instance, so the
        /// drive, its registers and the open port carry over from test to test.
        /// </summary>
        private readonly DriveLink link;

        public AthenaJobTests(DriveLink link)
        {
            this.link = link;
            // xUnit builds a new instance for each test, so these resets give every test a
            // non-admin, disconnected start; AppGlobal is static and otherwise keeps what the
            // previous test left.
            AppGlobal.IsAdmin = false;
            AppGlobal.IsConnect = false;
        }

        /// <summary>
        /// Fetched from the factory on every use rather than cached, so it follows whichever master
        /// the factory holds at that moment.
        /// </summary>
        private ModbusRtuMaster Master => link.Modbus.GetInstance();

        /// <summary>
        /// A wrong field name makes GetField return null and the GetValue call throw
        /// NullReferenceException, so a renamed field fails the test at once.
        /// </summary>
        private static T Private<T>(object target, string name) =>
            (T)target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(target);

        /// <summary>
        /// The result is cast to Task for the caller to await; an exception the method throws
        /// synchronously arrives wrapped in TargetInvocationException, while one stored in the Task
        /// surfaces on await.
        /// </summary>
        private static Task Call(object target, string name, params object[] args) =>
            (Task)target.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(target, args);

        [Fact]
        public async Task LinkOpensProbesAndClosesThePortAndSoftRebootWrites12458()
        {
            var published = new List<bool>();
            // Every LinkEvent payload is collected, so the test can check that connecting
            // announced true.
            link.Events.GetEvent<LinkEvent>().Subscribe(published.Add);
            var page = new LinkViewModel(link.Events, link.Modbus) { PortName = link.AthenaPort, DataBit = 9600 };

            page.LinkCmd.Execute();
            await DriveLink.Until(() => !page.IsLoading);
            Assert.True(page.IsConnect);
            Assert.True(AppGlobal.IsConnect);
            Assert.Equal(link.AthenaPort, AppGlobal.PortName);
            Assert.Contains(true, published);

            page.CloseCmd.Execute();
            await DriveLink.Until(() => !page.IsLoading);
            Assert.False(page.IsConnect);
            Assert.False(Master.Online);
            Assert.False(AppGlobal.IsConnect);

            // The port is opened again because the reboot write below needs a connected master.
            page.LinkCmd.Execute();
            await DriveLink.Until(() => page.IsConnect);
            var reboots = link.Drive.Reboots;
            // 0x30AA is 12458 decimal; the drive counts a write of 1 there as one reboot, checked
            // by the count before and after.
            await Master.WriteSingleRegisterAsync(1, 0x30AA, 1);
            Assert.Equal(reboots + 1, link.Drive.Reboots);
        }

        [Fact]
        public async Task LinkToASilentPortStaysDisconnected()
        {
            // A port pair with nothing answering on the far end, so the link probe gets no reply.
            var silent = link.PseudoTerminalPair("silent", "nobody");
            var factory = new ModbusFactory(link.Events);
            // A fresh factory keeps this failure away from the shared master and port in
            // link.Modbus.
            var page = new LinkViewModel(link.Events, factory) { PortName = silent, DataBit = 9600 };

            page.LinkCmd.Execute();
            await DriveLink.Until(() => !page.IsLoading);

            Assert.False(page.IsConnect);
            // The factory still hands out a master after the failed link, but a read through it
            // times out; it is disposed straight after.
            await Assert.ThrowsAsync<TimeoutException>(() => factory.GetInstance().ReadHoldingRegistersAsync(1, 8192, 1));
            factory.GetInstance().SafeDispose();
        }

        [Fact]
        public async Task ParametersLoadByPermissionDownloadInRunsUploadAndGoThroughCsv()
        {
            var page = new ParamterViewModel(link.Database, link.Modbus);
            Assert.Equal(11, page.Details.Count);
            Assert.DoesNotContain(page.Details, t => t.No == "P0.08");
            // Each run is downloaded as one block from its first address, so its addresses follow
            // one another: 8 from 8192 and 3 from 8709, 11 in all, matching Details.
            var runs = Private<List<List<ParamterModel>>>(page, "results");
            Assert.Equal(new ushort[] { 8192, 8709 }, runs.Select(r => r[0].Address));
            Assert.Equal(new[] { 8, 3 }, runs.Select(r => r.Count));

            // The admin set adds two parameters, both in the first run (10 instead of 8); the next
            // test's constructor turns IsAdmin off again.
            AppGlobal.IsAdmin = true;
            var admin = new ParamterViewModel(link.Database, link.Modbus);
            Assert.Equal(13, admin.Details.Count);
            Assert.Equal(new[] { 10, 3 }, Private<List<List<ParamterModel>>>(admin, "results").Select(r => r.Count));

            // Download all: one FC16 write a run, values as AllDownload lays them out.
            foreach (var item in page.Details)
                item.UserValue = (item.Address - 8000).ToString();
            // Each value is its address minus 8000, so a misplaced register shows: P0.00 at 8192
            // gets 192 and P2.06, read back below, gets 710 from 8710.
            foreach (var run in runs)
            {
                // Two bytes per register, so the 8-register run takes a 16-byte block.
                using var block = new ValueByteBlock(run.Count * 2);
                foreach (var item in run)
                    block.WriteInt16(short.Parse(item.UserValue), EndianType.Little);
                await Master.WriteMultipleRegistersAsync(1, run[0].Address, block.ToArray());
            }
            // Upload one, as Upload reads it back.
            var one = page.Details.Single(t => t.No == "P2.06");
            var reader = (await Master.ReadHoldingRegistersAsync(1, one.Address, 1)).CreateReader();
            Assert.Equal("710", reader.ReadInt16(EndianType.Little).ToString());

            // Export writes the header of ParamterCsvModel and the fields in that order; import
            // reads No and UserValue back by name.
            var path = Path.Combine(link.Folder, "paramters.txt");
            using (var writer = new StreamWriter(path))
            using (var csv = new CsvWriter(writer, CultureInfo.InvariantCulture, false))
            {
                // The header comes from ParamterCsvModel's members, so the WriteField calls below
                // must keep that member order, which the StartsWith check pins down.
                csv.WriteHeader<ParamterCsvModel>();
                csv.NextRecord();
                foreach (var t in page.Details)
                {
                    csv.WriteField(t.No);
                    csv.WriteField(t.Name);
                    csv.WriteField(t.Unit);
                    csv.WriteField(t.MinValue);
                    csv.WriteField(t.MaxValue);
                    csv.WriteField(t.DefaultValue);
                    csv.WriteField(t.UserValue);
                    csv.NextRecord();
                }
            }
            Assert.StartsWith("No,Name,Unit,MinValue,MaxValue,DefaultValue,UserValue", File.ReadAllText(path));
            using (var reader2 = new StreamReader(path))
            using (var csv = new CsvReader(reader2, CultureInfo.InvariantCulture, false))
            {
                // CsvHelper needs one Read before ReadHeader and another to reach the first
                // record, P0.00, whose UserValue is 8192 minus 8000.
                csv.Read();
                csv.ReadHeader();
                csv.Read();
                Assert.Equal("P0.00", csv.GetField<string>("No"));
                Assert.Equal("192", csv.GetField<string>("UserValue"));
            }
        }

        [Fact]
        public async Task AlarmsAreReadWithTheirTextsAndCleared()
        {
            // Codes are planted before the page is built, and no command is run, so the page fills
            // its lists on its own: 2 at 12314 becomes the current alarm, 1 and 21 at 12448 and
            // 12449 the history A.01 and A.21.
            link.Drive.Registers[12314] = 2;
            link.Drive.Registers[12448] = 1;
            link.Drive.Registers[12449] = 21;
            var page = new AlarmViewModel(link.Database, link.Modbus);
            await DriveLink.Until(() => page.Historys.Count == 2 && page.Currents.Count == 1);
            Assert.Equal("Overvoltage", page.Currents[0].Name);
            Assert.Equal(new[] { "A.01", "A.21" }, page.Historys.Select(t => t.No));
            Assert.Equal("Overcurrent", page.Historys[0].Name);

            page.ClearCurrentsCmd.Execute();
            await DriveLink.Until(() => page.Currents.Count == 0);
            page.ClearHistorysCmd.Execute();
            await DriveLink.Until(() => page.Historys.Count == 0);
            // After both clears, 12314 is 0 again, so later tests start without this alarm.
            Assert.Equal(0, link.Drive.Registers[12314]);
        }

        [Fact]
        public async Task MonitorReadsItsRegistersInRunsWhileExpanded()
        {
            // -10 is stored as its 16-bit two's complement, 65526, and expected back as -10, so
            // the page reads this register as signed.
            link.Drive.Registers[12352] = unchecked((ushort)-10);
            link.Drive.Registers[12353] = 7;
            var page = new MonitorViewModel(link.Database, link.Modbus);
            // RefreshTime being set marks a finished read; the expander is closed again before the
            // asserts.
            page.IsExpander = true;
            await DriveLink.Until(() => page.RefreshTime != null);
            page.IsExpander = false;
            // Six values: 100000 does not fit in 16 bits, so that one spans two registers; the
            // last two come from 12352 and 12353 set above.
            Assert.Equal(new[] { "1500", "310", "100000", "-25", "-10", "7" }, page.Datas.Select(t => t.Data));
        }

        [Fact]
        public async Task JogEnablesSetsRampsAndRotatesBothWays()
        {
            var page = new JogControlViewModel(link.Modbus) { Speed = 120, AccTime = 30, DecTime = 40 };
            page.SetAndEnableCmd.Execute();
            await DriveLink.Until(() => page.IsEnable);
            // Enable is 1 at 12292, and Speed, AccTime and DecTime land in 8709 to 8711, the same
            // addresses as the second parameter run.
            Assert.Equal(1, link.Drive.Registers[12292]);
            Assert.Equal(new ushort[] { 120, 30, 40 }, link.Drive.Registers.Skip(8709).Take(3));

            page.LeftRotateCmd.Execute();
            await DriveLink.Until(() => page.IsLeftRotate);
            Assert.Equal(1, link.Drive.Registers[12293]);
            // Left jog uses 12293 and right jog 12294; left is cleared before right starts, and
            // Stop clears both right jog and enable.
            page.NotLeftRotateCmd.Execute();
            await DriveLink.Until(() => link.Drive.Registers[12293] == 0);
            page.RightRotateCmd.Execute();
            await DriveLink.Until(() => page.IsRightRotate);
            Assert.Equal(1, link.Drive.Registers[12294]);
            page.StopCmd.Execute();
            await DriveLink.Until(() => !page.IsEnable);
            Assert.Equal(0, link.Drive.Registers[12294]);
            Assert.Equal(0, link.Drive.Registers[12292]);
        }

        [Fact]
        public async Task JogDisabledByTheDriveRefusesToEnable()
        {
            // 0x0200 at 12385 makes the page report jog as disabled; unlike the other jog tests,
            // IsConnect is set before the page is built.
            link.Drive.Registers[12385] = 0x0200;
            link.Drive.Registers[12292] = 0;
            AppGlobal.IsConnect = true;
            var page = new JogControlViewModel(link.Modbus);
            await DriveLink.Until(() => page.IsJogDisabled);
            // Cleared once the page has reported it, so the shared drive is not left in this state
            // for later tests.
            link.Drive.Registers[12385] = 0;

            page.SetAndEnableCmd.Execute();
            // Nothing should change, so there is no condition to wait on; 300 ms gives any write
            // time to land before the check.
            await Task.Delay(300);
            Assert.False(page.IsEnable);
            Assert.Equal(0, link.Drive.Registers[12292]);
        }

        [Fact]
        public async Task JogStopsTheOtherWayAReturningAlarmIsAnnouncedAgainAndA32BitChannelHidesItsPartner()
        {
            // A click or a hold one way stops the other way on the drive; a failed write leaves
            // right jog off.
            var page = new JogControlViewModel(link.Modbus);
            page.SetAndEnableCmd.Execute();
            await DriveLink.Until(() => page.IsEnable);
            page.ClickLeftCmd.Execute();
            await DriveLink.Until(() => page.IsLeftRotate);
            // Clicking right after left must leave 12293 at 0, and holding left afterwards must
            // leave 12294 at 0.
            page.ClickRightCmd.Execute();
            await DriveLink.Until(() => page.IsRightRotate);
            Assert.Equal(0, link.Drive.Registers[12293]);
            page.LeftRotateCmd.Execute();
            await DriveLink.Until(() => page.IsLeftRotate);
            Assert.Equal(0, link.Drive.Registers[12294]);
            page.StopCmd.Execute();
            await DriveLink.Until(() => !page.IsEnable);
            // This factory never linked, so its master has no open port; the right-rotate write
            // fails and IsRightRotate stays false even with IsEnable set by hand.
            var unlinked = new JogControlViewModel(new ModbusFactory(link.Events)) { IsEnable = true };
            unlinked.RightRotateCmd.Execute();
            Assert.False(unlinked.IsRightRotate);

            // The heartbeat's alarm read: an alarm that clears and returns is announced twice.
            var toasts = new StringWriter();
            // Alarm announcements go through Trace, so a listener gathers them into toasts.
            var listener = new TextWriterTraceListener(toasts);
            Trace.Listeners.Add(listener);
            // With codes 0, 2, 0, 2 the alarm appears twice, each time after a clear, so the
            // message occurs twice and Split yields three pieces.
            foreach (ushort code in new[] { 0, 2, 0, 2 })
            {
                link.Drive.Registers[12314] = code;
                // Each call of the private TryConnectAsync is one heartbeat's alarm read.
                await Call(link.Modbus, "TryConnectAsync");
            }
            Trace.Listeners.Remove(listener);
            link.Drive.Registers[12314] = 0;
            Assert.Equal(3, toasts.ToString().Split(Athena.Properties.Resources.Message_NewAlarmView).Length);

            // A 32-bit even channel hides its odd partner, which it fills.
            var scope = new OscilloscopeViewModel(link.Database, link.Modbus);
            // Each channel first takes the source at its own index, giving a plain starting set.
            foreach (var channel in scope.Chanels)
                channel.SelectChanel = channel.Chanels[channel.Index];
            // Channel 0, an even channel, switches to a 32-bit source; after SelectChange, channel
            // 1 is neither shown nor visible.
            scope.Chanels[0].SelectChanel = scope.Chanels[0].Chanels.First(t => t.DataType == DataTypeEnum.Int32);
            scope.SelectChangeCmd.Execute();
            Assert.False(scope.Chanels[1].IsShow);
            Assert.False(scope.Chanels[1].IsVisible);
        }

        [Fact]
        public async Task OscilloscopeCapturesAndComputesItsStatistics()
        {
            var page = new OscilloscopeViewModel(link.Database, link.Modbus) { Time = 8 };
            foreach (var channel in page.Chanels)
                channel.SelectChanel = channel.Chanels[channel.Index];
            page.StartCmd.Execute();
            await DriveLink.Until(() => !page.IsStart, 20000);

            // Start writes the channels' source addresses, 12340 and 12341, into 12369 and 12370,
            // and Time into 12380.
            Assert.Equal(new ushort[] { 12340, 12341 }, link.Drive.Registers.Skip(12369).Take(2));
            Assert.Equal(8, link.Drive.Registers[12380]);
            Assert.Equal(1000, page.Chanels[0].Datas.Count);
            Assert.Equal(1000, page.Chanels[1].Datas.Count);
            Assert.Equal(409m, page.Chanels[1].Datas.Max());
            // The figures fit 1000 samples spread evenly over 1500 to 1599: maximum 1599, minimum
            // 1500, peak to peak 99, mean (1500 + 1599) / 2 = 1549.5.
            Assert.Equal(1599, page.MaxValue);
            Assert.Equal(1500, page.MinValue);
            Assert.Equal(99, page.PeakToPeakValue);
            Assert.Equal(1549.5, page.AverageValue);
            // sqrt((n² − 1) / 12) with n = 100, about 28.866, is the spread of 100 equally
            // weighted consecutive integers when dividing by the count, not the count minus one;
            // it is compared to 6 decimals.
            Assert.Equal(Math.Sqrt((100.0 * 100 - 1) / 12), page.FluctuationValue, 6);
        }

        [Fact]
        public async Task AntiphaseAndOpenLoopReadTheirResultFrom12300()
        {
            var antiphase = new AntiphaseViewModel(link.Modbus);
            antiphase.StartCmd.Execute();
            // Each job counts as done when its text matches the result the drive holds for it.
            await DriveLink.Until(() => antiphase.Content == link.Drive.AntiphaseResult, 15000);

            var openLoop = new OpenLoopViewModel(link.Modbus);
            openLoop.StartCmd.Execute();
            await DriveLink.Until(() => openLoop.Content == link.Drive.OpenLoopResult);
            // Open loop holds 12382 at 1 while running, and Stop returns it to 0.
            Assert.Equal(1, link.Drive.Registers[12382]);
            openLoop.StopCmd.Execute();
            await DriveLink.Until(() => link.Drive.Registers[12382] == 0);
        }

        [Fact]
        public async Task FirmwareGoesUpInChunksAndItsVersionReads()
        {
            var page = new SettingViewModel(link.Events, link.Modbus);
            await DriveLink.Until(() => page.MVersion != null);
            // 0x2105 at 12388 reads as 2_1.05: the top hex digit, an underscore, then the
            // remaining three digits with a dot after the first.
            Assert.Equal("2_1.05", page.MVersion);
            // A version whose top hex digit is 0 keeps its four digits.
            link.Drive.Registers[12388] = 0x0105;
            var early = new SettingViewModel(link.Events, link.Modbus);
            await DriveLink.Until(() => early.MVersion != null);
            // Put back right after the read, so later reads see 0x2105 again.
            link.Drive.Registers[12388] = 0x2105;
            Assert.Equal("0_1.05", early.MVersion);

            // A chunk before the upload begins is refused with exception code 4.
            var refused = await Assert.ThrowsAsync<ModbusResponseException>(() => Master.WriteMultipleRegistersAsync(1, 12544, new byte[160]));
            Assert.Equal(4, refused.ErrorCode);

            // 1000 bytes of i * 7 truncated to a byte, so a chunk stored in the wrong place
            // changes the result.
            var file = Enumerable.Range(0, 1000).Select(i => (byte)(i * 7)).ToArray();
            // 1 at 12543 opens the upload; 160-byte chunks (80 registers) go to 12544, six full
            // and a last one of 40 bytes; then 1 at 12644 completes it.
            await Master.WriteSingleRegisterAsync(1, 12543, 1);
            foreach (var chunk in file.Chunk(160))
                await Master.WriteMultipleRegistersAsync(1, 12544, chunk);
            await Master.WriteSingleRegisterAsync(1, 12644, 1);
            Assert.True(link.Drive.FirmwareComplete);
            Assert.Equal(file, link.Drive.Firmware);
        }

        [Fact]
        public async Task ProductTestWritesItsParametersThenResetsAndReboots()
        {
            var page = new TestProViewModel(link.Modbus, link.Database);
            Assert.Equal(2, page.TestPros.Count);
            var reboots = link.Drive.Reboots;

            // Begin with argument 2 writes 0, 1, 4 and 100 to 8192, 8193, 8195 and 8201.
            await Call(page, "Begin", 2);
            Assert.Equal(new ushort[] { 0, 1, 4, 100 }, new[] { 8192, 8193, 8195, 8201 }.Select(a => link.Drive.Registers[a]));
            // 8196 is set to 1 first, so Reset's write of 3000 shows as a change.
            link.Drive.Registers[8196] = 1;
            await Call(page, "Reset");
            Assert.Equal(3000, link.Drive.Registers[8196]);
            Assert.Equal(3, link.Drive.Registers[8195]);
            await Call(page, "PowerRestAsync");
            Assert.Equal(reboots + 1, link.Drive.Reboots);

            // A scope that never finishes its capture ends the rotation with a timeout.
            var stalled = true;
            // Clears bit 15 of 12393 every 20 ms, so the drive never shows the capture as
            // finished.
            var stall = Task.Run(async () =>
            {
                while (stalled)
                {
                    link.Drive.Registers[12393] &= 0x7FFF;
                    await Task.Delay(20);
                }
            });
            try
            {
                var rotation = page.RotateWaveData();
                // WhenAny checks that the rotation ends on its own within 30 s instead of hanging
                // the run, before its exception is checked.
                Assert.Same(rotation, await Task.WhenAny(rotation, Task.Delay(30000)));
                await Assert.ThrowsAsync<TimeoutException>(() => rotation);
            }
            finally
            {
                // The loop is stopped and awaited before the clear, so it writes nothing after the
                // test; 12292 and 12293, the jog tests' enable and left-jog registers, are zeroed
                // for the tests that follow.
                stalled = false;
                await stall;
                Array.Clear(link.Drive.Registers, 12292, 2);
            }
        }
    }
}
