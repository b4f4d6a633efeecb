using System.Collections.Generic;

namespace IPAssistant
{
    /// <summary>
    /// Contents of Configuration.json: the user's presets and the adapter chosen last.
    /// </summary>
    public class ApplicationConfiguration
    {
        public List<DeviceConfiguration> DeviceConfigurations { get; set; } = new List<DeviceConfiguration>();

        public string DefaultAdapter { get; set; }
    }
}
