/*
 * Runs the Skylink protocol as the program does. SkylinkDecode turns bytes into the static G_*
 * records, and SkylinkSend.Format builds outgoing frames. ModuleLink puts a Module on the far end
 * of a socat pseudo-terminal pair for round trips, while other tests feed Module.Frame output
 * straight to ParseChar. Results are read through the isUpdate and getParam flags. Because every
 * test shares those static records, the constructor clears the flags first, and a test clears a
 * flag again before any request whose reply it waits for.
 */
using System;
using System.Linq;
using SciChart.Charting.Model.DataSeries;
using SkyAssistant.Skylink;
using SkylinkModule;
using Xunit;

namespace SkyAssistant.Tests
{
    /// <summary>
    /// The Skylink link as the program runs it. One class, since the decoder writes the shared
    /// G_* state.
    /// </summary>
    public class SkylinkTests
    {
        public SkylinkTests()
        {
            // xUnit creates a new instance for each test, so this runs before every test; only
            // flags are cleared, and the data fields keep the values from earlier tests.
            G_HEARTBEAT.isUpdate = G_RANGE_SENSOR.isUpdate = G_OPTICALFLOW.isUpdate = false;
            G_RAIDO.getParam1 = G_RAIDO.getParam2 = G_RAIDO.getParam3 = G_RAIDO.getParam4 = false;
            G_RTK.getParam1 = G_RANGE_SENSOR.getParam1 = false;
        }

        [Fact]
        public void Decode_HeartbeatGivesModelAndVersion_SensorFramesGiveReadings()
        {
            using (var link = new ModuleLink(Module.TypeRangeSensor, (byte)PRODUCT_ID_RANGE_SENSOR.MTF_01))
            {
                link.Module.Distance = 456;
                // Waiting for the distance itself, and not just isUpdate, lets frames sent before
                // the assignment pass without ending the wait.
                ModuleLink.WaitFor(() => G_HEARTBEAT.isUpdate && G_RANGE_SENSOR.data.distance == 456);

                // The versions, strength and flow status checked here come from the Module's own
                // heartbeat and sensor frames.
                Assert.Equal((byte)Message.MOD_TYPE_RANGE_SENSOR, G_HEARTBEAT.product_type);
                Assert.Equal((byte)PRODUCT_ID_RANGE_SENSOR.MTF_01, G_HEARTBEAT.data.product_ver);
                Assert.Equal(23, G_HEARTBEAT.data.hardware_ver);
                Assert.Equal(new byte[] { 1, 0, 6 }, new[] { G_HEARTBEAT.data.software_ver_high, G_HEARTBEAT.data.software_ver_mid, G_HEARTBEAT.data.software_ver_low });
                Assert.Equal(200, G_RANGE_SENSOR.data.strength);
                Assert.Equal(255, G_RANGE_SENSOR.data.flow_status);
            }
            using (var link = new ModuleLink(Module.TypeOpticalFlow, (byte)PRODUCT_ID_OPTICALFLOW.FL02))
            {
                // The product type check waits for this second module's heartbeat, because
                // G_HEARTBEAT.isUpdate is still true from the first block.
                ModuleLink.WaitFor(() => G_OPTICALFLOW.isUpdate && G_HEARTBEAT.product_type == (byte)Message.MOD_TYPE_FLOW_SENSOR);

                // A negative vel_x shows that the velocity fields decode as signed values.
                Assert.Equal(-15, G_OPTICALFLOW.data.vel_x);
                Assert.Equal(27, G_OPTICALFLOW.data.vel_y);
                Assert.Equal(321, G_OPTICALFLOW.data.tof_distance);
            }
        }

        [Fact]
        public void Decode_BadChecksum_FrameDropped()
        {
            var decode = new SkylinkDecode();
            var msg = new SkylinkMsg();
            byte[] frame = Module.Frame(Module.TypeRadio, Module.Heartbeat, 0, new byte[] { 0, 0, 0, 0, 0x21, 1, 0, 0, 0, 0, 0, 0, 0 });
            // Raising the last byte, the checksum, makes the decoder drop the frame without
            // setting any flag.
            frame[frame.Length - 1]++;

            decode.ParseChar(ref msg, frame);
            Assert.False(G_HEARTBEAT.isUpdate);

            // Parsing the restored array again shows that the rejected frame left the decoder
            // ready for the next one.
            frame[frame.Length - 1]--;
            decode.ParseChar(ref msg, frame);
            Assert.True(G_HEARTBEAT.isUpdate);
            // 0x21 is at offset 4 of the 13-byte heartbeat payload, right after the 4-byte time,
            // where product_ver lies.
            Assert.Equal(0x21, G_HEARTBEAT.data.product_ver);
        }

        [Fact]
        public void Decode_FramesJoinedAndSplitAcrossChunks_AllDecoded()
        {
            var decode = new SkylinkDecode();
            var msg = new SkylinkMsg();
            byte[] heartbeat = Module.Frame(Module.TypeRangeSensor, Module.Heartbeat, 0, new byte[13]);
            byte[] range = Module.Frame(Module.TypeRangeSensor, Module.RangeSensor, 1, new byte[20]);
            byte[] flow = Module.Frame(Module.TypeOpticalFlow, Module.OpticalFlow, 2, new byte[18]);
            byte[] all = heartbeat.Concat(range).Concat(flow).ToArray();

            // The flow frame is 6 header bytes, 18 payload bytes and 1 checksum byte, so holding
            // back 5 bytes cuts it 4 bytes before its payload ends.
            decode.ParseChar(ref msg, all.Take(all.Length - 5).ToArray());
            Assert.True(G_HEARTBEAT.isUpdate && G_RANGE_SENSOR.isUpdate);
            Assert.False(G_OPTICALFLOW.isUpdate);

            // The decoder keeps the partial frame between calls, so the remaining 5 bytes complete
            // it.
            decode.ParseChar(ref msg, all.Skip(all.Length - 5).ToArray());
            Assert.True(G_OPTICALFLOW.isUpdate);
        }

        [Fact]
        public unsafe void Send_HeartbeatAndCmdFramesFramedAndSummed()
        {
            var heartbeat = new HEARTBEAT_t { time = 0x01020304, product_ver = 30, hardware_ver = 1, software_ver_mid = 1 };
            var frame = SkylinkSend.Format(7, (byte)SkylinkMsgID.HEARTBEAT, heartbeat, (byte)sizeof(HEARTBEAT_t));
            // Layout: 0xEF, then 1 and 0, the message id, sequence 7, payload length 13, the
            // payload with time low byte first, then the checksum. The checksum is the sum of
            // every earlier byte mod 256: 239 + 1 + 1 + 7 + 13 = 261, plus the payload's 42, is
            // 303, which is 0x2F.
            Assert.Equal(new byte[] { 0xEF, 1, 0, 1, 7, 13, 4, 3, 2, 1, 30, 1, 0, 1, 0, 0, 0, 0, 0, 0x2F }, frame);

            var cmd = new CMD_t { cmd = 4, cmd_param1 = 1, cmd_param2 = 2, cmd_param3 = 5, cmd_param4 = 20, cmd_param5 = 0x30, cmd_param6 = 0x75, cmd_param7 = 3, cmd_param8 = 1, cmd_param9 = 9 };
            frame = SkylinkSend.Format(8, (byte)SkylinkMsgID.CMD, cmd, (byte)sizeof(CMD_t));
            // sizeof(CMD_t) is 18, so the frame is 6 header bytes, 18 payload bytes and 1 checksum
            // byte, 25 in all; cmd is sent as 4, 0, low byte first.
            Assert.Equal(25, frame.Count);
            Assert.Equal(new byte[] { 0xEF, 1, 0, 2, 8, 18, 4, 0, 1, 2, 5, 20, 0x30, 0x75, 3, 1, 9 }, frame.Take(17));
            // The header sums to 268 and the payload to 210, giving 478, which is 222 or 0xDE mod
            // 256.
            Assert.Equal(0xDE, frame[24]);
        }

        [Fact]
        public void Radio_ReadWriteAndResetSettings()
        {
            using (var link = new ModuleLink(Module.TypeRadio, (byte)RADIO_TYPE.HM_24_F))
            {
                // The loop steps by 2, so it relies on the GET values lying two apart; each reply
                // sets its own getParam flag.
                for (ushort get = (ushort)RADIO_CMD.GET_PARAM1; get <= (ushort)RADIO_CMD.GET_PARAM4; get += 2)
                    link.SendCmd(new CMD_t { cmd = get });
                ModuleLink.WaitFor(() => G_RAIDO.getParam1 && G_RAIDO.getParam2 && G_RAIDO.getParam3 && G_RAIDO.getParam4);
                // These are the module's starting values, which RESET_PARAM restores later.
                Assert.Equal(10, G_RAIDO.param1.channel);
                Assert.Equal(1000, G_RAIDO.param2.address);
                Assert.Equal(7, G_RAIDO.param3.usb_baudrate);
                Assert.Equal(1, G_RAIDO.param4.slave_number);

                // the LR24-F page's write: parameter set 2 as SkylinkSendRadioCMD(4) sends it
                G_RAIDO.getParam2 = false;
                // cmd_param5 and cmd_param6, 0x30 and 0x75, form address 0x7530 = 30000, low byte
                // first, as the expected param2 shows.
                link.SendCmd(new CMD_t { cmd = (ushort)RADIO_CMD.SET_PARAM2, cmd_param1 = 1, cmd_param2 = 2, cmd_param3 = 5, cmd_param4 = 20, cmd_param5 = 0x30, cmd_param6 = 0x75, cmd_param7 = 3, cmd_param8 = 1, cmd_param9 = 9 });
                link.SendCmd(new CMD_t { cmd = (ushort)RADIO_CMD.GET_PARAM2 });
                // getParam2 was cleared before the write, so only the reply to this new GET ends
                // the wait.
                ModuleLink.WaitFor(() => G_RAIDO.getParam2);
                Assert.Equal(new RADIO_PARAM2_t { mode = 1, air_rate = 2, power = 5, channel = 20, address = 30000, baudrate = 3, chan_mode = 1, usb_baudrate = 9 }, G_RAIDO.param2);

                G_RAIDO.getParam2 = false;
                // RESET_PARAM puts set 2 back to the values read at the start.
                link.SendCmd(new CMD_t { cmd = (ushort)RADIO_CMD.RESET_PARAM });
                link.SendCmd(new CMD_t { cmd = (ushort)RADIO_CMD.GET_PARAM2 });
                ModuleLink.WaitFor(() => G_RAIDO.getParam2);
                Assert.Equal(1000, G_RAIDO.param2.address);
                Assert.Equal(10, G_RAIDO.param2.channel);
            }
        }

        [Fact]
        public void RtkAndRangeSensor_SetUp()
        {
            using (var link = new ModuleLink(Module.TypeRtk, (byte)PRODUCT_ID_RTK.F9P_BASE))
            {
                // channel 7, address 60000 (low byte first)
                link.SendCmd(new CMD_t { cmd = (ushort)RTK_CMD.SET_PARAM1, cmd_param1 = 7, cmd_param2 = 0x60, cmd_param3 = 0xEA });
                link.SendCmd(new CMD_t { cmd = (ushort)RTK_CMD.GET_PARAM1 });
                ModuleLink.WaitFor(() => G_RTK.getParam1);
                Assert.Equal(7, G_RTK.param1.channel);
                // 0x60 + 0xEA × 256 = 96 + 59904 = 60000.
                Assert.Equal(60000, G_RTK.param1.address);
            }
            using (var link = new ModuleLink(Module.TypeRangeSensor, (byte)PRODUCT_ID_RANGE_SENSOR.MT_01))
            {
                // protocol, 0, orientation, flow scale 300, tof id, frequency, orientation,
                // interface, inquire mode, MAVLink system and component, as the setup page sends
                link.SendCmd(new CMD_t { cmd = (ushort)RANGE_SENSOR_CMD.SET_PARAM1, cmd_param1 = 1, cmd_param3 = 2, cmd_param4 = 0x2C, cmd_param5 = 1, cmd_param6 = 3, cmd_param7 = 4, cmd_param8 = 5, cmd_param9 = 1, cmd_param10 = 1, cmd_param11 = 2, cmd_param12 = 70 });
                // flow_scale 300 is 0x012C: cmd_param4 carries the low byte 0x2C and cmd_param5
                // the high byte 1, while cmd_param2 stays 0.
                link.SendCmd(new CMD_t { cmd = (ushort)RANGE_SENSOR_CMD.GET_PARAM1 });
                ModuleLink.WaitFor(() => G_RANGE_SENSOR.getParam1);
                Assert.Equal(new RANGE_SENSOR_PARAM1_t { protocol = 1, orientation = 2, flow_scale = 300, tof_id = 3, tof_freq = 4, rngfnd_orient = 5, interface_type = 1, inquire_mode = 1, mav_sys_id = 2, mav_comp_id = 70 }, G_RANGE_SENSOR.param1);
            }
        }

        [Fact]
        public void Plot_EachRangeUpdateAppendsOnePointToTheBoundSeries()
        {
            var decode = new SkylinkDecode();
            var msg = new SkylinkMsg();
            var distance = new XyDataSeries<double, double> { SeriesName = "距离" };
            var strength = new XyDataSeries<double, double> { SeriesName = "强度" };
            int redraws = 0;
            distance.DataSeriesChanged += (sender, e) => redraws++;
            int i = 0;
            foreach (uint cm in new uint[] { 120, 135 })
            {
                var payload = new byte[20];
                // Distance is a little-endian uint at payload offset 4 and strength is a byte at
                // offset 8; integer division turns 120 into 60 and 135 into 67.
                BitConverter.GetBytes(cm).CopyTo(payload, 4);
                payload[8] = (byte)(cm / 2);
                // The sequence number follows i, which advances only when a frame has updated the
                // record.
                decode.ParseChar(ref msg, Module.Frame(Module.TypeRangeSensor, Module.RangeSensor, (byte)i, payload));

                // the range-sensor plot's refresh tick (MainWindow.SciChart_RangeSensor_Init)
                if (G_RANGE_SENSOR.isUpdate)
                {
                    // SuspendUpdates holds back change notices until disposal, so each tick raises
                    // DataSeriesChanged on distance once, giving the 2 redraws counted.
                    using (distance.SuspendUpdates())
                    using (strength.SuspendUpdates())
                    {
                        distance.Append(i, G_RANGE_SENSOR.data.distance);
                        strength.Append(i, G_RANGE_SENSOR.data.strength);
                    }
                    i++;
                    // Clearing isUpdate, as the plot tick does, means a later pass appends only
                    // after a new frame.
                    G_RANGE_SENSOR.isUpdate = false;
                }
            }

            Assert.Equal(new double[] { 0, 1 }, distance.XValues);
            Assert.Equal(new double[] { 120, 135 }, distance.YValues);
            Assert.Equal(new double[] { 60, 67 }, strength.YValues);
            Assert.Equal(2, redraws);
        }
    }
}
