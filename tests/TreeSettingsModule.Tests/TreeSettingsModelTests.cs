using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Xml.Serialization;
using CT210Adapter;
using TempBackEnd;
using TreeSettingsModule;
using Xunit;

namespace TreeSettingsModule.Tests
{
    // One class: the device is the shared DeviceDictionary entry 1 over USBHID's static stream.
    public class TreeSettingsModelTests
    {
        [Fact]
        public async Task ReadTreeFromChipTakesTheSettingsAndCompensationRegisters()
        {
            var adapter = new CT210AdapterDevice();
            for (int i = 0; i < 40; i++)
                adapter.Memory[0x100 + i] = (byte)(i + 1);
            var device = new DeviceWrapper { TypeOfTool = "CT210" };
            device.InitializeModel(adapter);
            DeviceDictionary.SetDevDict(1, device);
            var settings = new TreeSettingsModel();

            // Before the chip is set up nothing is read.
            await settings.ReadTreeFromChip();
            Assert.Empty(adapter.Received);
            Assert.Equal(0, settings.ProxSettings0);

            settings.update_enabled = true;
            await settings.ReadTreeFromChip();

            Assert.Equal(new byte[] { 0x12, 0x01, 0x80, 26 }, adapter.Received[0].Skip(2).Take(4));
            Assert.Equal(new byte[] { 0x12, 0x01, 0x8D, 14 }, adapter.Received[1].Skip(2).Take(4));
            Assert.Equal(1, settings.ProxSettings0);
            Assert.Equal(22, settings.ActiveChannels);
            Assert.Equal(22, settings.ActiveChannelsOnChip);
            Assert.Equal(26, settings.SwipeThresholdByte);
            Assert.Equal(27, settings.Ch0MultByte);
            Assert.Equal(40, settings.Ch6CompensationByte);
        }

        [Fact]
        public void AChangeAgainstTheSnapshotIsSeen()
        {
            var settings = new TreeSettingsModel { TouchThresholdCh3Byte = 40 };
            settings.PrevSettings = (TreeSettingsModel)settings.Clone();
            Assert.True(settings.Equals(settings.PrevSettings));

            settings.TouchThresholdCh3Byte = 41;

            Assert.False(settings.Equals(settings.PrevSettings));
            Assert.Equal(40, settings.PrevSettings.TouchThresholdCh3Byte);
        }

        [Fact]
        public void FlagsAreTheBitsOfProxSettings0And3()
        {
            var settings = new TreeSettingsModel { ProxSettings0 = 0x80, ProxSettings3 = 0x01 };
            Assert.True(settings.AutoATI);
            Assert.True(settings.ChargingFreqCh0);

            settings.RedoATI = true;
            settings.OffMode = true;
            settings.AckReset = true;
            settings.ChargingFreqCh0 = false;

            Assert.Equal(0x90, settings.ProxSettings0);
            Assert.Equal(0xC0, settings.ProxSettings3);
        }

        [Fact]
        public async Task ReadHFileLoadsTheDemoSettings()
        {
            var settings = new TreeSettingsModel();
            await settings.ReadHFile(null);
            Assert.Equal(0, settings.ActiveChannels);

            await settings.ReadHFile(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "IQS266 AZP837A01_init_1V03.h"));

            Assert.Equal(0x80, settings.ProxSettings0);
            Assert.Equal(0x7F, settings.EventMask);
            Assert.Equal(0x7F, settings.ActiveChannels);
            Assert.Equal(0x28, settings.SwipeThresholdByte);
            Assert.Equal(0x01, settings.Ch0MultByte);
            Assert.Equal(0x16, settings.Ch6CompensationByte);
        }

        [Fact]
        public void ASnapshotKeepsRegistersAndTimeStampInXml()
        {
            var settings = new TreeSettingsModel { HaltTimeoutByte = 20, ActiveChannels = 0x3F, TimeStamp = "2024.01.02,03:04:05.678" };
            settings.PrevSettings = (TreeSettingsModel)settings.Clone();
            var serializer = new XmlSerializer(typeof(TreeSettingsModel));
            var xml = new StringWriter();

            serializer.Serialize(xml, settings);
            var read = (TreeSettingsModel)serializer.Deserialize(new StringReader(xml.ToString()));

            Assert.True(read.Equals(settings));
            Assert.Equal("2024.01.02,03:04:05.678", read.TimeStamp);
            Assert.Null(read.PrevSettings);
        }
    }
}
