using System.Collections.Generic;
using System.Management.Automation;

namespace EthInterfaces
{
	public static partial class AdapterPowerSavingFeatures
	{
		/// <summary>
		/// The adapter's advanced properties, hidden ones included, as display name to display
		/// value. A property without a display name (one created by registry keyword, such as
		/// LCPowerSaving) is listed under its registry keyword. Empty when the cmdlet returns
		/// nothing.
		/// </summary>
		public static Dictionary<string, string> GetAdvancedAdapterProperties(string adapterName)
		{
			var props = new Dictionary<string, string>();

			using (var pows = PowerShell.Create())
			{
				pows.AddScript("param($adapterName) Get-NetAdapterAdvancedProperty -Name $adapterName -AllProperties")
					.AddParameter("adapterName", adapterName);

				foreach (var r in pows.Invoke())
				{
					if (r == null)
					{
						continue;
					}

					var name = $"{r.Properties["DisplayName"]?.Value}";
					if (string.IsNullOrEmpty(name))
					{
						name = $"{r.Properties["RegistryKeyword"]?.Value}";
					}

					props[name] = $"{r.Properties["DisplayValue"]?.Value}";
				}
			}

			return props;
		}
	}
}
