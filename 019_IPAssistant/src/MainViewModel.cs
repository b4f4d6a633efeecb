/*
 * Keeps a list of the machine's physical network adapters up to date and applies device
 * configurations to the chosen adapter: IP address and mask, or DHCP, followed by a new adapter
 * name. The constructor loads the JSON configuration, merges it with the built-in entries and
 * starts two timers. The fast timer rescans adapters every second and syncs the bound list. The
 * slow timer reads each listed adapter's power-saving state every three seconds. The commands act
 * on SelectedAdapter, and Dispose stops the timers and writes the selected adapter's name back to
 * the configuration file.
 */
using EthInterfaces;
using EvmeVia.WpfTools;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using Utils;

namespace IPAssistant
{
    /// <summary>
    /// Exposes adapters, configuration lists, selections and commands for binding; each setter
    /// raises PropertyChanged only when the value actually changes.
    /// </summary>
    internal class MainViewModel : INotifyPropertyChanged, IDisposable
    {
        /// <summary>
        /// Stays false until the first scan that lists adapters, so the default selection is
        /// applied once and never overrides a later user choice.
        /// </summary>
        private bool IsNetworkListUpdated = false;
        /// <summary>
        /// Adapter name read from the configuration file; it stays null when the file could not be
        /// read, and then the first listed adapter is selected instead.
        /// </summary>
        private string _defaultAdapter;

        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged([CallerMemberName] string propertyName = null) { PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName)); }

        /// <summary>
        /// Recomputed on every access from Globals.ConfigurationFolder.
        /// </summary>
        private string MainConfigFile => Path.Combine(Globals.ConfigurationFolder, @"Configuration.json");

        private CancellationTokenSource Cts { get; } = new CancellationTokenSource();
        private readonly Dispatcher _ui;

        /// <summary>
        /// Synced in place by UpdateAdapterCollection instead of being replaced: an item matched by
        /// Name keeps its object and gets its fields overwritten.
        /// </summary>
        public FullyObservableCollection<NetworkAdapter> AvailableAdapters { get; } = new FullyObservableCollection<NetworkAdapter>();
        private List<NetworkAdapter> _adaptersList;
        private NetworkAdapter _selectedAdapter;
        public FullyObservableCollection<DeviceConfiguration> CommonDeviceConfigurations { get; } = new FullyObservableCollection<DeviceConfiguration>();
        /// <summary>
        /// Common entries (built-in plus those loaded from the file) followed by the advanced ones;
        /// this is the source of ExtendedConfigurations.
        /// </summary>
        private readonly List<DeviceConfiguration> AllConfigurations = new List<DeviceConfiguration>();
        private readonly List<DeviceConfiguration> AdvancedConfigurations = new List<DeviceConfiguration>()
        {
            new DeviceConfiguration()
            {
                Name = "OPA with multiple ETH<->USB adapters #1",
                IPAddress = "10.1.241.11",
                Mask = "255.255.255.0",
                AdapterNameToSet = "OPA #1"
            },
            new DeviceConfiguration()
            {
                Name = "OPA with multiple ETH<->USB adapters #2",
                IPAddress = "10.1.242.11",
                Mask = "255.255.255.0",
                AdapterNameToSet = "OPA #2"
            },
            new DeviceConfiguration()
            {
                Name = "OPA with multiple ETH<->USB adapters #3",
                IPAddress = "10.1.243.11",
                Mask = "255.255.255.0",
                AdapterNameToSet = "OPA #3"
            },
            new DeviceConfiguration()
            {
                Name = "OPA with multiple ETH<->USB adapters #4",
                IPAddress = "10.1.244.11",
                Mask = "255.255.255.0",
                AdapterNameToSet = "OPA #4"
            }
        };


        /// <summary>
        /// Built-in entries; LoadConfiguration appends the file's entries after them. The "Auto"
        /// address matches the case-insensitive "auto" check in SetAdapterIPAddress, and its empty
        /// mask is replaced there by the default mask.
        /// </summary>
        private readonly List<DeviceConfiguration> CommonConfigurations = new List<DeviceConfiguration>()
        {
            new DeviceConfiguration()
            {
                Name = "OPA",
                IPAddress = "10.1.11.11",
                Mask = "255.255.0.0",
                AdapterNameToSet = "OPA"
            },
            new DeviceConfiguration()
            {
                Name = "HARPIA-Light",
                IPAddress = "10.1.10.11",
                Mask = "255.255.255.0",
                AdapterNameToSet = "HARPIA-Light"
            },
            new DeviceConfiguration()
            {
                Name = "Carbide",
                IPAddress = "192.168.240.11",
                Mask = "255.255.255.0",
                AdapterNameToSet = "Carbide",
            },
            new DeviceConfiguration()
            {
                Name = "Pharos2",
                IPAddress = "192.168.244.11",
                Mask = "255.255.255.0",
                AdapterNameToSet = "Pharos2"
            },
            new DeviceConfiguration()
            {
                Name = "Flint",
                IPAddress = "192.168.248.11",
                Mask = "255.255.255.0",
                AdapterNameToSet = "Flint"
            },
            new DeviceConfiguration()
            {
                Name = "Geco",
                IPAddress = "Auto",
                Mask = "",
                AdapterNameToSet = "Geco"
            }
        };

        public FullyObservableCollection<DeviceConfiguration> ExtendedConfigurations { get; } = new FullyObservableCollection<DeviceConfiguration>();

        private DeviceConfiguration _selectedCommonConfiguration, _selectedExtendedConfiguration;
        /// <summary>
        /// Start values shown in the custom fields before the user edits them.
        /// </summary>
        private string _customIPAddress = "192.168.244.11";
        private string _customIPMask = "255.255.255.0";
        private string _customAdapterName = "Adapter Name";
        /// <summary>
        /// Same guard pattern as the other setters: Equals is checked first, so assigning the same
        /// value raises no event.
        /// </summary>
        public List<NetworkAdapter> AdaptersList { get => _adaptersList; set { if (Equals(_adaptersList, value)) return; _adaptersList = value; OnPropertyChanged(); } }
        public NetworkAdapter SelectedAdapter { get => _selectedAdapter; set { if (Equals(_selectedAdapter, value)) return; _selectedAdapter = value; OnPropertyChanged(); } }
        public DeviceConfiguration SelectedCommonConfiguration { get => _selectedCommonConfiguration; set { if (Equals(_selectedCommonConfiguration, value)) return; _selectedCommonConfiguration = value; OnPropertyChanged(); } }

        public DeviceConfiguration SelectedExtendedConfiguration { get => _selectedExtendedConfiguration; set { if (Equals(_selectedExtendedConfiguration, value)) return; _selectedExtendedConfiguration = value; OnPropertyChanged(); } }

        private ICommand _findAllAdaptersCommand;
        private ICommand _disableAdapterPowerSavingCommand;
        private ICommand _setAdapterByConfigCommand;
        private ICommand _setAdapterByExtendedConfigCommand;
        private ICommand _openConfigurationFolderCommand;
        private ICommand _setAdapterNameCustomCommand;
        private ICommand _setAdapterByCustomIPCommand;
        private ICommand _setAdapterToAutoCommand;
        /// <summary>
        /// Command setters are private; RegisterCommands assigns each command once.
        /// </summary>
        public ICommand FindAllAdaptersCommand { get => _findAllAdaptersCommand; private set { if (Equals(_findAllAdaptersCommand, value)) return; _findAllAdaptersCommand = value; OnPropertyChanged(); } }

        public ICommand DisableAdapterPowerSavingCommand { get => _disableAdapterPowerSavingCommand; private set { if (Equals(_disableAdapterPowerSavingCommand, value)) return; _disableAdapterPowerSavingCommand = value; OnPropertyChanged(); } }

        public ICommand SetAdapterByConfigCommand { get => _setAdapterByConfigCommand; private set { if (Equals(_setAdapterByConfigCommand, value)) return; _setAdapterByConfigCommand = value; OnPropertyChanged(); } }

        public ICommand SetAdapterByExtendedConfigCommand { get => _setAdapterByExtendedConfigCommand; private set { if (Equals(_setAdapterByExtendedConfigCommand, value)) return; _setAdapterByExtendedConfigCommand = value; OnPropertyChanged(); } }

        public ICommand OpenConfigurationFolderCommand { get => _openConfigurationFolderCommand; private set { if (Equals(_openConfigurationFolderCommand, value)) return; _openConfigurationFolderCommand = value; OnPropertyChanged(); } }

        public ICommand SetAdapterNameCustomCommand { get => _setAdapterNameCustomCommand; private set { if (Equals(_setAdapterNameCustomCommand, value)) return; _setAdapterNameCustomCommand = value; OnPropertyChanged(); } }
        public ICommand SetAdapterByCustomIPCommand { get => _setAdapterByCustomIPCommand; private set { if (Equals(_setAdapterByCustomIPCommand, value)) return; _setAdapterByCustomIPCommand = value; OnPropertyChanged(); } }
        public ICommand SetAdapterToAutoCommand { get => _setAdapterToAutoCommand; private set { if (Equals(_setAdapterToAutoCommand, value)) return; _setAdapterToAutoCommand = value; OnPropertyChanged(); } }
        /// <summary>
        /// Compared ordinally, so a change in letter case alone still counts as a change.
        /// </summary>
        public string CustomIPAddress { get => _customIPAddress; set { if (string.Equals(_customIPAddress, value, StringComparison.Ordinal)) return; _customIPAddress = value; OnPropertyChanged(); } }
        public string CustomIPMask { get => _customIPMask; set { if (string.Equals(_customIPMask, value, StringComparison.Ordinal)) return; _customIPMask = value; OnPropertyChanged(); } }
        public string CustomAdapterName { get => _customAdapterName; set { if (string.Equals(_customAdapterName, value, StringComparison.Ordinal)) return; _customAdapterName = value; OnPropertyChanged(); } }
        private List<string> _adaptersFilter = new List<string>();

        /// <summary>
        /// Allowlist of adapter names; only adapters whose names appear here reach
        /// AvailableAdapters. It is reloaded when the adapter count changes and after every rename.
        /// </summary>
        private List<string> AdaptersFilter { get => _adaptersFilter; set { if (Equals(_adaptersFilter, value)) return; _adaptersFilter = value; OnPropertyChanged(); } }

        private readonly System.Threading.Timer _fastTimer;
        private readonly System.Threading.Timer _slowTimer;
        /// <summary>
        /// Starts at 0, so the first scan that finds any adapters also loads the allowlist.
        /// </summary>
        private int lastAdaptersCount;
        /// <summary>
        /// Busy flags (0 or 1) that stop a timer callback from overlapping the previous run of the
        /// same callback.
        /// </summary>
        private int _fastBusy;
        private int _slowBusy;

        /// <summary>
        /// Interlocked.Exchange writes 1 and returns the old value. If it was already 1, a previous
        /// scan is still running and this tick is skipped. Exceptions are swallowed because an
        /// unhandled exception on a thread-pool thread would end the process.
        /// </summary>
        private void FastTick(object state)
        {
            if (Interlocked.Exchange(ref _fastBusy, 1) == 1) return;
            try
            {
                FindAllAdapters();
            }
            catch {}
            finally { Interlocked.Exchange(ref _fastBusy, 0); }
        }

        /// <summary>
        /// Same skip-if-busy guard as FastTick, applied to the power-saving query.
        /// </summary>
        private void SlowTick(object state)
        {
            if (Interlocked.Exchange(ref _slowBusy, 1) == 1) return;
            try
            {
                DetectAdapterPowerSaving();
            }
            catch { }
            finally { Interlocked.Exchange(ref _slowBusy, 0); }
        }

        public MainViewModel()
        {
            _ui = Dispatcher.CurrentDispatcher;

            RegisterCommands();
            
            // Must run before the AddRange calls: it appends the file's entries to
            // CommonConfigurations, and only then are they copied into AllConfigurations.
            LoadConfiguration();
            AllConfigurations.AddRange(CommonConfigurations);
            AllConfigurations.AddRange(AdvancedConfigurations);
            
            UpdateExtendedCollection(AllConfigurations);

            // Both timers first fire after their period (1 s and 3 s) and then repeat; the
            // callbacks run on thread-pool threads.
            _fastTimer = new Timer(FastTick, null, 1000, 1000);
            _slowTimer = new Timer(SlowTick, null, 3000, 3000);
        }

        private void RegisterCommands()
        {
            FindAllAdaptersCommand = new RelayCommand<bool>(FindAllAdapters);
            DisableAdapterPowerSavingCommand = new RelayCommand<bool>(DisableAdapterPowerSaving);
            SetAdapterByConfigCommand = new RelayCommand<bool>(SetAdapterByConfig);
            SetAdapterByExtendedConfigCommand = new RelayCommand<bool>(SetAdapterByExtendedConfig);
            SetAdapterNameCustomCommand = new RelayCommand<bool>(SetAdapterNameCustom);
            SetAdapterByCustomIPCommand = new RelayCommand<bool>(SetAdapterByCustomIP);
            SetAdapterToAutoCommand = new RelayCommand<bool>(SetAdapterToAuto);
            OpenConfigurationFolderCommand = new RelayCommand<bool>(OpenConfigurationFolder);
        }

        /// <summary>
        /// Runs on the calling thread, which is a thread-pool thread when called from FastTick.
        /// </summary>
        public void FindAllAdapters()
        {
            // The allowlist is refreshed only when the raw adapter count changes. For example,
            // going from 3 to 4 adapters when a USB adapter is plugged in triggers a refresh,
            // while a rename that keeps the count does not.
            var foundAdapters = EthIntefaceHelper.GetAllAdapters();

            var foundCountNow = foundAdapters.Count;
            if (foundCountNow != lastAdaptersCount)
            {
                lastAdaptersCount = foundCountNow;
                AdaptersFilter = EthIntefaceHelper.GetPhysicalAdapterNamesOnly();
            }

            try
            {
                // A failed sync is ignored; the next tick, one second later, tries again.
                UpdateAdapterCollection(FilterAdapters(foundAdapters, AdaptersFilter));
            }
            catch (Exception)
            {
                //ignored
            }

            // The first scan that lists adapters selects the saved default adapter, else the first
            // listed one.
            if (!IsNetworkListUpdated && AvailableAdapters.Count > 0)
            {
                // Names are matched exactly; when _defaultAdapter is null or absent, the first
                // listed adapter is used.
                var foundAdapter = AvailableAdapters.Where(d => d.Name == _defaultAdapter);
                if(foundAdapter.Any())
                    SelectedAdapter = foundAdapter.First();
                else if(AvailableAdapters.Any())
                    SelectedAdapter = AvailableAdapters.First();
                IsNetworkListUpdated = true;
            }

            // Whenever the selection is null while adapters are listed, the last listed adapter is
            // selected.
            if (SelectedAdapter == null && AvailableAdapters.Count > 0)
            {
                SelectedAdapter = AvailableAdapters.Last();
            }
        }

        /// <summary>
        /// Keeps the scan order and drops every adapter whose name is not in allowedNames, using
        /// exact, case-sensitive string equality. An empty allowlist gives an empty result.
        /// </summary>
        private static List<NetworkAdapter> FilterAdapters(List<NetworkAdapter> networkAdapters, List<string> allowedNames)
        {
            var outputList = new List<NetworkAdapter>();
            networkAdapters.ForEach(adapter => { if (allowedNames.Contains(adapter.Name)) outputList.Add(adapter); });
            return outputList;
        }

        private void DetectAdapterPowerSaving()
        {
            // Loops over a ToList copy, so adapters added or removed during the per-adapter
            // queries do not disturb the loop.
            var enumeratedList = AvailableAdapters.ToList();
            enumeratedList.ForEach(adapter =>
            {
                if (adapter != null)
                    adapter.OptimizationState =
                        AdapterPowerSavingFeatures.GetFullPowerSavingState(adapter.Name);
            });
        }

        /// <summary>
        /// Runs the disable call on the thread pool so the UI thread is not blocked; returns at
        /// once when no adapter is selected.
        /// </summary>
        private async void DisableAdapterPowerSaving()
        {
            if (SelectedAdapter == null)
                return;
            
            await Task.Run(() => AdapterPowerSavingFeatures.DisableAllPowerSavingFeatures(SelectedAdapter.Name, true));
        }

        private async void SetAdapterByConfig()
        {
            if (SelectedAdapter == null || SelectedCommonConfiguration == null)
                return;

            await SetAdapterIPAddress(SelectedAdapter, SelectedCommonConfiguration.IPAddress, SelectedCommonConfiguration.Mask);
            var adapterNewName = !string.IsNullOrEmpty(SelectedCommonConfiguration.AdapterNameToSet)
                                     ? SelectedCommonConfiguration.AdapterNameToSet
                                     : SelectedCommonConfiguration.Name;

            // Passes the adapter's current name as the key, because the rename is looked up by the
            // old name.
            SetAdapterName(SelectedAdapter.Name, adapterNewName);
        }

        private async void SetAdapterByExtendedConfig()
        {
            if (SelectedAdapter == null || SelectedExtendedConfiguration == null)
                return;

            await SetAdapterIPAddress(SelectedAdapter, SelectedExtendedConfiguration.IPAddress, SelectedExtendedConfiguration.Mask);
            // Same name fallback as SetAdapterByConfig, but using the extended selection.
            var adapterNewName = !string.IsNullOrEmpty(SelectedExtendedConfiguration.AdapterNameToSet) ? SelectedExtendedConfiguration.AdapterNameToSet : SelectedExtendedConfiguration.Name;

            SetAdapterName(SelectedAdapter.Name, adapterNewName);
        }

        private void SetAdapterNameCustom()
        {
            if (SelectedAdapter == null)
                return;

            SetAdapterName(SelectedAdapter.Name, CustomAdapterName);
        }
        /// <summary>
        /// Returns without doing anything when either name is null, empty or whitespace.
        /// </summary>
        private void SetAdapterName(string adapterName, string newName)
        {
            if (string.IsNullOrWhiteSpace(adapterName) || string.IsNullOrWhiteSpace(newName))
                return;

            EthIntefaceHelper.SetAdapterName(adapterName, newName);
            AdaptersFilter.Add(newName);
            // The allowlist is reloaded because the adapter count is unchanged after a rename.
            // Without this, FindAllAdapters would filter out the renamed adapter.
            AdaptersFilter = EthIntefaceHelper.GetPhysicalAdapterNamesOnly();
        }

        private async void SetAdapterByCustomIP()
        {
            if (SelectedAdapter == null)
                return;
            // Uses the custom fields as typed; values that fail to parse make SetAdapterIPAddress
            // return false without changing anything.
            await SetAdapterIPAddress(SelectedAdapter, CustomIPAddress, CustomIPMask);
        }

        private async void SetAdapterToAuto()
        {
            if (SelectedAdapter == null)
                return;

            // The "auto" value switches the adapter to DHCP; the empty mask is not used on that
            // path.
            await SetAdapterIPAddress(SelectedAdapter, @"auto", "");
        }

        private async Task<bool> SetAdapterIPAddress(NetworkAdapter adapter, string ipAddress, string mask)
        {
            if(string.IsNullOrWhiteSpace(mask))
                mask = "255.255.255.0";

            if (adapter == null)
                return false;

            if (string.Equals(ipAddress, @"auto", StringComparison.OrdinalIgnoreCase))
            {
                EthIntefaceHelper.SetAdapterToDHCP(adapter.Name);
            }
            else
            {
                if(!IPAddress.TryParse(ipAddress, out _) || !IPAddress.TryParse(mask, out _))
                    return false;

                EthIntefaceHelper.SetAdapterStaticIPAddress(adapter.Name, ipAddress, mask);
            }

            // The power-saving disable is started on the thread pool and not awaited, so true is
            // returned before it finishes.
            Task.Run(() => AdapterPowerSavingFeatures.DisableAllPowerSavingFeatures(adapter.Name, true));
            return true;
        }

        private void UpdateAdapterCollection(List<NetworkAdapter> availableAdapters)
        {
            // Items are matched by Name. Matched items have their fields copied over instead of
            // being replaced, so the SelectedAdapter reference stays valid between scans.
            CollectionSyncHelpers.UpdateCollectionDispatch(AvailableAdapters, availableAdapters,
                source => source,
                (target, source) => (target.Name == source.Name),
                null,
                (target, source) =>
                {
                    target.AdapterID = source.AdapterID;
                    target.IPAddress = source.IPAddress;
                    target.Mask = source.Mask;
                    target.IPMode = source.IPMode;
                    target.IsOperating = source.IsOperating;
                    target.Name = source.Name;
                    target.Description = source.Description;
                    target.UpTime = source.UpTime;
                });
        }

        /// <summary>
        /// Syncs the list by Name and then resets the selection to the first entry, or to null when
        /// the list is empty.
        /// </summary>
        private void UpdateCommonCollection(List<DeviceConfiguration> configs)
        {
            CollectionSyncHelpers.UpdateCollectionDispatch(CommonDeviceConfigurations, configs,
                source => source,
                (target, source) => (target.Name == source.Name));
            SelectedCommonConfiguration = CommonDeviceConfigurations.Count != 0 ? CommonDeviceConfigurations.First() : null;
        }

        /// <summary>
        /// Same sync-and-select-first steps as UpdateCommonCollection, applied to the extended
        /// list.
        /// </summary>
        private void UpdateExtendedCollection(List<DeviceConfiguration> configs)
        {
            CollectionSyncHelpers.UpdateCollectionDispatch(ExtendedConfigurations, configs,
                                     source => source,
                                     (target, source) => (target.Name == source.Name));
            SelectedExtendedConfiguration = ExtendedConfigurations.Count != 0 ? ExtendedConfigurations.First() : null;
        }

        /// <summary>
        /// Reads Configuration.json. If the file or its folder is missing, it writes a default file
        /// containing one sample device. Any other failure is rethrown wrapped, so it propagates
        /// out of the constructor.
        /// </summary>
        private void LoadConfiguration()
        {
            var configuration = new ApplicationConfiguration();

            try
            {
                configuration = JsonConvert.DeserializeObject<ApplicationConfiguration>(File.ReadAllText(MainConfigFile));
                // Looked up by the first scan that lists adapters.
                _defaultAdapter = configuration.DefaultAdapter;
            }
            catch (Exception ex)
            {
                configuration = new ApplicationConfiguration();
                // Sample entry that is used for this session and, when the file is missing, also
                // saved as the template.
                configuration.DeviceConfigurations.Add(new DeviceConfiguration
                {
                    Name = @"My Custom Device",
                    IPAddress = "192.168.244.70",
                    Mask = "255.255.255.0",
                    AdapterNameToSet = "My Custom Adapter"
                });


                // Only a missing file or folder leads to creating one; a failed write is only
                // traced and the defaults stay in memory.
                if (ex is FileNotFoundException || ex is DirectoryNotFoundException)
                {
                    try
                    {
                        Trace.WriteLine(@"Creating configuration directory with default laser parameters");
                        Directory.CreateDirectory(Globals.ConfigurationFolder);
                        File.WriteAllText(MainConfigFile, JsonConvert.SerializeObject(configuration, Formatting.Indented));
                    }
                    catch
                    {
                        Trace.WriteLine(@"Unable to create configuration.json file");
                    }
                }
                else
                {
                    // The original exception is kept as InnerException.
                    throw new Exception(@"Unable to read configuration.json file. Check the syntax of Configuration/configuration.json file", ex);
                }
            }

            // The file's entries are placed after the built-in common entries, so they appear last
            // in both lists.
            CommonConfigurations.AddRange(configuration.DeviceConfigurations);
            UpdateCommonCollection(CommonConfigurations);
        }

        /// <summary>
        /// Re-reads the existing file so its other contents survive, and changes only
        /// DefaultAdapter. Any failure, such as a missing or unreadable file, is ignored and
        /// nothing is saved.
        /// </summary>
        private void SaveSettings()
        {
            var configuration = new ApplicationConfiguration();

            try
            {
                configuration = JsonConvert.DeserializeObject<ApplicationConfiguration>(File.ReadAllText(MainConfigFile));
                
                if(SelectedAdapter != null)
                    configuration.DefaultAdapter = SelectedAdapter.Name;

                File.WriteAllText(MainConfigFile, JsonConvert.SerializeObject(configuration, Formatting.Indented));
            }
            catch
            {
                // ignored
            }
        }

        private void OpenConfigurationFolder()
        {
            // Passes the folder path to Process.Start.
            Process.Start(Globals.ConfigurationFolder);
        }

        #region IDisposable Support

        private bool disposedValue = false;
        /// <summary>
        /// Runs its body once, guarded by disposedValue. The timers are disposed before
        /// SaveSettings so no new ticks are queued; a tick that is already running can still
        /// finish. SaveSettings stores the selected adapter as the next session's default.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    try { _fastTimer?.Dispose(); } catch { }
                    try { _slowTimer?.Dispose(); } catch { }

                    SaveSettings();
                    Cts.Cancel();
                }

                disposedValue = true;
            }
        }

        /// <summary>
        /// Calls Dispose(true) directly, so the timers are stopped and the settings saved.
        /// </summary>
        public void Dispose() { Dispose(true); }
        #endregion
    }
}
