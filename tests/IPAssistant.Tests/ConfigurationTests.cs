using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using EthInterfaces;
using Newtonsoft.Json.Linq;
using Xunit;

namespace IPAssistant.Tests
{
    /// <summary>
    /// Configuration.json lives in one folder for the whole process, so its tests share this class.
    /// Each view model is disposed at once, before its first adapter scan is due.
    /// </summary>
    public class ConfigurationTests
    {
        private static string ConfigFile => Path.Combine(Globals.ConfigurationFolder, "Configuration.json");

        [Fact]
        public void PresetsAndDefaultAdapterRoundTripThroughConfigurationJson()
        {
            if (Directory.Exists(Globals.ConfigurationFolder))
                Directory.Delete(Globals.ConfigurationFolder, true);

            // No file: a sample preset is written and shown after the built-in ones.
            var first = new MainViewModel();
            first.SelectedAdapter = new NetworkAdapter { Name = "Ethernet 3" };
            first.Dispose();
            Assert.Equal("My Custom Device", first.CommonDeviceConfigurations.Last().Name);

            var saved = JObject.Parse(File.ReadAllText(ConfigFile));
            Assert.Equal("Ethernet 3", (string)saved["DefaultAdapter"]);
            Assert.Equal("192.168.244.70", (string)saved["DeviceConfigurations"][0]["IPAddress"]);

            // A preset added to the file by hand is loaded; with no adapter selected, the saved
            // default adapter is kept.
            ((JArray)saved["DeviceConfigurations"]).Add(JObject.FromObject(new DeviceConfiguration
            {
                Name = "Bench", IPAddress = "10.5.0.11", Mask = "255.255.0.0", AdapterNameToSet = "Bench LAN"
            }));
            File.WriteAllText(ConfigFile, saved.ToString());

            var second = new MainViewModel();
            second.Dispose();
            var bench = second.CommonDeviceConfigurations.Single(c => c.Name == "Bench");
            Assert.Equal("10.5.0.11", bench.IPAddress);
            Assert.Contains(bench, second.ExtendedConfigurations);
            Assert.Equal("Ethernet 3", (string)JObject.Parse(File.ReadAllText(ConfigFile))["DefaultAdapter"]);

            // A file that does not parse is reported, not replaced.
            File.WriteAllText(ConfigFile, "{ \"DeviceConfigurations\": [ ");
            var error = Assert.Throws<Exception>(() => new MainViewModel());
            Assert.Contains("configuration.json", error.Message);
            Assert.Equal("{ \"DeviceConfigurations\": [ ", File.ReadAllText(ConfigFile));
        }

        // Neither adapter scan runs here (no network list, no PowerShell), so each tick's call
        // throws; the tick must catch it rather than hand it to the context, which on a timer
        // thread is the thread pool and ends the process.
        [Fact]
        public void TimerTicksCatchTheirScanFailures()
        {
            if (Directory.Exists(Globals.ConfigurationFolder))
                Directory.Delete(Globals.ConfigurationFolder, true);
            var model = new MainViewModel();
            model.Dispose();
            model.AvailableAdapters.Add(new NetworkAdapter { Name = "Ethernet" });

            var context = new PostCountingContext();
            SynchronizationContext.SetSynchronizationContext(context);
            try
            {
                foreach (var tick in new[] { "FastTick", "SlowTick" })
                    typeof(MainViewModel).GetMethod(tick, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(model, new object[] { null });
            }
            finally { SynchronizationContext.SetSynchronizationContext(null); }
            Assert.Equal(0, context.Posts);
        }

        private class PostCountingContext : SynchronizationContext
        {
            public int Posts;
            public override void Post(SendOrPostCallback d, object state) => Posts++;
        }
    }
}
