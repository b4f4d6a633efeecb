/*
 * Checks the XML settings files and the validation in the settings view models. Utility.Serialize
 * writes an object to a file and returns false when it cannot. Utility.DeSerialize reads the file
 * back as a new object of the requested type. The first test runs ProgrammerSettings,
 * DeviceSettings and ProgrammerDeviceSettings through this pair. The other tests set view model
 * properties as typed text and read GetErrors, HasViewError and OkCommand. The Program state
 * collection keeps these tests from running alongside others that use the same singletons and
 * Manager.DeviceManager.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using IT_480.Common;
using IT_480.Model;
using IT_480.Properties;
using IT_480.ViewModel;
using Xunit;

namespace DataAcquisition.Tests
{
    /// <summary>The XML settings files and the input rules of the settings screens.</summary>
    [Collection("Program state")]
    public class SettingsTests
    {
        [Fact]
        public void SettingsFilesRoundTripThroughXml()
        {
            string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            try
            {
                ProgrammerSettings.Instance.AutoEmiTargetTemp = "123.4";
                ProgrammerSettings.Instance.FileDirectory = folder;
                Assert.True(Utility.Serialize(Path.Combine(folder, "ProgSet.xml"), ProgrammerSettings.Instance));
                // DeSerialize builds a new object rather than filling Instance, so the values
                // checked come from the file.
                var program = (ProgrammerSettings)Utility.DeSerialize(Path.Combine(folder, "ProgSet.xml"), typeof(ProgrammerSettings));
                Assert.NotSame(ProgrammerSettings.Instance, program);
                // AutoEmiBackTemp is never set here, so its "25.0" is the value the object starts
                // with, and it is kept through the file.
                Assert.Equal(("123.4", folder, "25.0"), (program.AutoEmiTargetTemp, program.FileDirectory, program.AutoEmiBackTemp));

                var devices = new DeviceSettings();
                devices.DevInfoList.Add(new DeviceManager.DeviceChannelInfo { Ch = 2, PortName = "/tmp/it480-port", IsEnable = false, GzNo = "GZ1", DeviceInfo = new DevInfo { Id = "A1", Name = "one", Emi = 0.9 } });
                Assert.True(Utility.Serialize(Path.Combine(folder, "DeviceSet.xml"), devices));
                ((DeviceSettings)Utility.DeSerialize(Path.Combine(folder, "DeviceSet.xml"), typeof(DeviceSettings))).CopyData();
                var channel = Manager.DeviceManager.Devices.Single();
                Assert.Equal((2, false, "/tmp/it480-port", "one", 0.9, "GZ1"), (channel.Ch, channel.IsEnable, channel.Device.ComInfo.PortName, channel.Device.DevInfo.Name, channel.Device.DevInfo.Emi, channel.Device.GzNo));
                // Devices is shared program state, so it is emptied for later tests.
                Manager.DeviceManager.Devices.Clear();

                var device = new ProgrammerDeviceSettings { ProgramName = "line 3", Unit = DisplaySettings.TempUnitMode.Fahrenheit };
                device.SetDevice(new DevInfo { Id = "A7", Name = "oven", Emi = 0.85, Zero = 100, Fs = 600 }, device);
                string file = Path.Combine(folder, "oven.xml");
                Assert.True(Utility.Serialize(file, device));
                // The root element carries the name DeviceSettings rather than the class name.
                Assert.Equal("DeviceSettings", XDocument.Load(file).Root.Name.LocalName);
                var read = (ProgrammerDeviceSettings)Utility.DeSerialize(file, typeof(ProgrammerDeviceSettings));
                Assert.True(read.DevInfo.IsSame(device.DevInfo));
                Assert.Equal(("line 3", DisplaySettings.TempUnitMode.Fahrenheit), (read.ProgramName, read.Unit));

                // An empty file has no root element, and DeSerialize lets the XmlSerializer's
                // InvalidOperationException through; Serialize, by contrast, returns false for a
                // folder that does not exist.
                File.WriteAllText(file, string.Empty);
                Assert.ThrowsAny<InvalidOperationException>(() => Utility.DeSerialize(file, typeof(ProgrammerDeviceSettings)));
                Assert.False(Utility.Serialize(Path.Combine(folder, "missing", "x.xml"), device));
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void InputRulesRefuseBadEntries()
        {
            var autoSave = new AutoSaveSettingViewModel();
            // Serial entries are text and must parse as an integer in 0..9999; 10000 is one past
            // the range.
            autoSave.EditNextSerialNumber = "10000";
            Assert.True(autoSave.HasViewError);
            Assert.Equal(new[] { string.Format(Resources.ErrMsgValueRange, 0, 9999) }, autoSave.GetErrors("EditNextSerialNumber").Cast<string>());
            // A non-number gives the invalid-value message, replacing the range one, and OK cannot
            // run while it stands.
            autoSave.EditNextSerialNumber = "12a";
            Assert.Equal(new[] { Resources.ErrMsgValueInvalid }, autoSave.GetErrors("EditNextSerialNumber").Cast<string>());
            Assert.False(autoSave.OkCommand.CanExecute());
            // An accepted entry clears the error and is copied to NextSerialNumber.
            autoSave.EditNextSerialNumber = "42";
            Assert.False(autoSave.HasViewError);
            Assert.Equal(42, autoSave.NextSerialNumber);

            // A character not allowed in a file name is refused.
            autoSave.UserDefinedName = "a/b";
            Assert.Equal(new[] { Resources.ErrMsgInvalidFileName }, autoSave.GetErrors("UserDefinedName").Cast<string>());
        }

        [Fact]
        public void PasswordMaskFollowsBackspaceAndPaste()
        {
            var password = new PasswordViewModel();
            // The property holds the mask: characters typed after it, here cd after two stars,
            // become stars, so its length follows what was typed.
            password.PasswordInput = "ab";
            password.PasswordInput = "**cd";
            Assert.Equal("****", password.PasswordInput);
            // Deleting one character shortens the mask by one, and typing again adds one star.
            password.PasswordInput = "***";
            Assert.Equal("***", password.PasswordInput);
            password.PasswordInput = "***e";
            Assert.Equal("****", password.PasswordInput);
        }

        [Fact]
        public void OkStaysRefusedWhileAnyEntryIsRefused()
        {
            // A valid serial typed after a refused file name leaves OK refused.
            var autoSave = new AutoSaveSettingViewModel();
            autoSave.UserDefinedName = "a/b";
            autoSave.EditNextSerialNumber = "42";
            // OK needs every field free of errors, not only the one edited last.
            Assert.False(autoSave.OkCommand.CanExecute());
            autoSave.UserDefinedName = "rec";
            Assert.True(autoSave.OkCommand.CanExecute());

            // An empty recording time refuses OK, which would otherwise fail to parse it.
            var acquisition = new DataAcquisitionSettingViewModel();
            acquisition.SamplingTime = string.Empty;
            Assert.False(acquisition.OkCommand.CanExecute());
        }
    }
}
