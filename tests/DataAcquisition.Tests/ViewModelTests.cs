/*
 * Drives recording and device programming through DataAcquisitionViewModel and
 * ProgrammerViewModel, with each IT480Device started on its own port and connected through
 * Devices.Connect. Each test puts channels into Manager.DeviceManager, sets the shared settings
 * singletons and runs commands. It then reads both Manager.DataManager.Current and what the device
 * received. Finally blocks remove all devices and reset the settings changed, so later tests in
 * the Program state collection run without them. Choose answers file dialogs by hooking the view
 * model's interaction request before the command that raises it.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using IT_480.Common.Actions;
using IT_480.Model;
using IT_480.Properties;
using IT_480.ViewModel;
using Microsoft.Practices.Prism.Interactivity.InteractionRequest;
using Xunit;
using StandIn = IT480Device.IT480Device;

namespace DataAcquisition.Tests
{
    /// <summary>Recording and programming through their view models, against IT-480 stand-ins.</summary>
    [Collection("Program state")]
    public class ViewModelTests
    {
        /// <summary>Answers a file dialog request as the user would, with the given file.</summary>
        private static void Choose(IInteractionRequest request, string fileName)
        {
            // The handler stays attached, so every later raise of this request is answered the
            // same way. FileName is set by reflection because it is looked up on the dialog's
            // runtime type, not on Confirmation; the callback then lets the view model read it.
            request.Raised += (s, e) =>
            {
                var dialog = (Confirmation)e.Context;
                dialog.Confirmed = true;
                dialog.GetType().GetProperty("FileName").SetValue(dialog, fileName);
                e.Callback();
            };
        }

        [Fact]
        public void RecordingSamplesTwoDevicesAndItsAutoSavedFileReopens()
        {
            string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            var autoSave = AutosaveSettings.Instance;
            var cursors = CursorSettings.Instance;
            using (var one = new StandIn("A1", "one") { Temperature = 25.0 }.Start())
            using (var two = new StandIn("A2", "two") { Temperature = 40.0 }.Start())
            {
                try
                {
                    Manager.DeviceManager.Devices.Add(new DeviceManager.DeviceChannel(1, Devices.Connect(one), true));
                    Manager.DeviceManager.Devices.Add(new DeviceManager.DeviceChannel(2, Devices.Connect(two), true));
                    // One sample a second for two seconds; the asserts below show three samples:
                    // one at the start and one each second after.
                    DataAcquisitionSettings.Instance.SamplingRate = 1;
                    DataAcquisitionSettings.Instance.SamplingTime = 2;
                    autoSave.ChkSaveAutomatically = true;
                    autoSave.UserDefineFolder = folder;
                    autoSave.UserDefinedName = "rec";
                    // Number naming with serial 5 makes the auto-saved file rec0005.itb and moves
                    // the serial on to 6.
                    autoSave.NameSettings = AutosaveSettings.SaveNameMode.Name_Number;
                    autoSave.NextSerialNumber = 5;
                    // Both cursors are shown and placed by time, so after the run A sits on the
                    // first sample and B on the last.
                    cursors.AHide = false;
                    cursors.BHide = false;
                    cursors.APositionSelect = CursorSettings.SelectType.TimeBase;
                    cursors.BPositionSelect = CursorSettings.SelectType.TimeBase;

                    var record = new DataAcquisitionViewModel();
                    record.StartCommand.Execute();
                    Assert.True(record.IsRunning);
                    // Each temperature change waits for the sample count to reach the next value,
                    // so each sample reads a known temperature: 25, 27, then 29, while channel 2
                    // stays at 40.
                    Assert.True(SpinWait.SpinUntil(() => record.DataCount == 1, 3000));
                    one.Temperature = 27.0;
                    Assert.True(SpinWait.SpinUntil(() => record.DataCount == 2, 3000));
                    one.Temperature = 29.0;
                    // The run stops by itself once the recording time is used up.
                    Assert.True(SpinWait.SpinUntil(() => !record.IsRunning, 3000));

                    var current = Manager.DataManager.Current;
                    Assert.Equal(3, record.DataCount);
                    Assert.Equal(new[] { 25.0, 27.0, 29.0 }, current.ResData.SelectChannleData(1).ChDataList);
                    Assert.Equal(new[] { 40.0, 40.0, 40.0 }, current.ResData.SelectChannleData(2).ChDataList);
                    // Channel 1 averages (25 + 27 + 29) / 3 = 27 with peak 29 - 25 = 4. Cursor A
                    // is 25 and B is 29, and their range covers all three samples, so the cursor
                    // average is 27 too.
                    Assert.Equal((27.0, 29.0, 25.0, 4.0), (current.DataList[0].Data.Ave, current.DataList[0].Data.Max, current.DataList[0].Data.Min, current.DataList[0].Data.Peak));
                    Assert.Equal(("one", "A2"), (current.DataList[0].Data.Name, current.DataList[1].Data.ID));
                    Assert.Equal((25.0, 29.0, 27.0, 4.0), (current.DataList[0].Data.CursorA, current.DataList[0].Data.CursorB, current.DataList[0].Data.CursorAve, current.DataList[0].Data.CursorPeak));
                    // Device one was asked for its temperature once per sample.
                    Assert.Equal(3, one.Received.Count(r => r == "G.T"));

                    string saved = Path.Combine(folder, "rec0005.itb");
                    Assert.True(File.Exists(saved));
                    Assert.Equal((6, "rec0005"), (autoSave.NextSerialNumber, current.FileName));

                    // Closes the recorded view first, as the user would before opening a file.
                    Manager.DataManager.CloseDataAcqView();
                    Choose(record.OpenFileRequest, saved);
                    record.OpenCommand.Execute(null);
                    current = Manager.DataManager.Current;
                    Assert.Equal(new[] { 25.0, 27.0, 29.0 }, current.ResData.SelectChannleData(1).ChDataList);
                    // The reopened data keeps the file name and the cursor statistics as recorded.
                    Assert.Equal((27.0, "rec0005", 27.0), (current.DataList[0].Data.Ave, current.FileName, current.DataList[0].Data.CursorAve));
                    record.Dispose();
                }
                finally
                {
                    autoSave.ChkSaveAutomatically = false;
                    cursors.AHide = true;
                    cursors.BHide = true;
                    // Removes the channels added above from the shared device list.
                    Manager.DeviceManager.RemoveAllDevice();
                    Directory.Delete(folder, true);
                }
            }
        }

        [Fact]
        public void ProgrammerReadsEditsAndWritesADeviceAndRefusesInvalidEntries()
        {
            using (var standIn = new StandIn("A1", "first").Start())
            {
                Manager.DeviceManager.Devices.Add(new DeviceManager.DeviceChannel(1, Devices.Connect(standIn), true));
                var programmer = new ProgrammerViewModel { ProgrammerSettings = ProgrammerSettings.Instance };
                try
                {
                    // Loading the window reads the device; emissivity is shown with three decimals
                    // and full scale with one.
                    programmer.OnWindowLoadedHandler();
                    Assert.Equal(("first", "A1", "0.950", "500.0"), (programmer.EditName, programmer.EditId, programmer.EditEmi, programmer.EditFs));
                    // A recording started after the read still finds the same device.
                    Assert.True(Manager.DeviceManager.IsDeviceConnected());

                    // Emissivity outside 0.1 to 1.999 is refused, and Write cannot run while it
                    // stands.
                    programmer.EditEmi = "2.5";
                    Assert.False(programmer.WriteCommand.CanExecute());
                    Assert.Equal(new[] { string.Format(Resources.ErrMsgValueRange, 0.1, 1.999) }, programmer.GetErrors("EditEmi").Cast<string>());
                    // Names may not hold commas.
                    programmer.EditName = "a,b";
                    Assert.Equal(new[] { Resources.ErrorInputComma }, programmer.GetErrors("EditName").Cast<string>());

                    programmer.EditEmi = "0.8";
                    programmer.EditName = "oven";
                    Assert.True(programmer.WriteCommand.CanExecute());
                    // Write sends name, ID, averaging, emissivity and scale in this order, each as
                    // one S. command, and the device keeps the values; averaging and scale were
                    // not edited and go out as read.
                    programmer.WriteCommand.Execute();
                    Assert.Equal(("oven", 0.8, 1, "A1"), (standIn.Name, standIn.Emi, standIn.Avg, standIn.Id));
                    // After the write the entry is shown again in its three-decimal form.
                    Assert.Equal("0.800", programmer.EditEmi);
                    Assert.Equal(new[] { "S.NAME,oven", "S.ID,A1", "S.AVG,1", "S.EMI,0.8", "S.SCL,0,500" }, standIn.Received.Where(r => r.StartsWith("S.")));
                }
                finally
                {
                    // The view model is disposed before the shared device list is emptied.
                    programmer.Dispose();
                    Manager.DeviceManager.RemoveAllDevice();
                }
            }
        }
    }
}
