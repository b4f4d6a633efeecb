/*
 * Reads and changes an adapter's power-saving settings by running PowerShell NetAdapter cmdlets,
 * and sums them up as an OptimizationState. GetPowerSavingStateNoAdmin judges the listed advanced
 * properties from GetAdvancedAdapterProperties, and GetFullPowerSavingState adds the
 * power-management flag read by CheckIfAutoPowerOffDisabled. Each setter writes a value, then
 * reads the properties back to report success, so results reflect what the adapter holds after the
 * call. The Disable/Enable All methods change the advanced properties first, then the
 * LCPowerSaving keyword and the power-management flag.
 */
using System.Collections.Generic;
using System.Management.Automation;

namespace EthInterfaces
{
	public static partial class AdapterPowerSavingFeatures
	{
		/// <summary>
		/// Optimized means power saving is off and NotOptimized means it is fully on. None of the
		/// methods here return Unknown; NetworkAdapter uses it as its starting value.
		/// </summary>
		public enum OptimizationState
		{
			Optimized,
			Partial,
			NotOptimized,
			Unknown,
		}

		/// <summary>
		/// Used as the registry keyword in SetLCAdapterProperty, and also looked up by this name in
		/// the property map.
		/// </summary>
		private const string HiddenLCProperty = "LCPowerSaving";

		/// <summary>
		/// LCPowerSaving is in this list too, so it is counted in the enabled tally as well as in
		/// the separate disabled check.
		/// </summary>
		private static List<string> PropListForAdvancedPropertiesNoAdmin = new List<string>()
		{
			"Idle Power Saving",
			"Selective Suspend",
			"LCPowerSaving",
		};

		public static OptimizationState GetPowerSavingStateNoAdmin(string adapterName)
		{
			var props = GetAdvancedAdapterProperties(adapterName);

			// Properties the adapter does not report are subtracted from the expected total, so
			// only the settings that are present decide the result.
			var expectedSettingCount = PropListForAdvancedPropertiesNoAdmin.Count;

			int enabledCount = 0;

			PropListForAdvancedPropertiesNoAdmin.ForEach(prop =>
			{
				if (props.ContainsKey(prop))
				{
					if (props[prop] == "Enabled")
					{
						enabledCount++;
					}
				} else
				{
					expectedSettingCount--;
				}
			});

			bool lcPowerSavingDisabled = false;

			if (props.ContainsKey(HiddenLCProperty))
			{
				lcPowerSavingDisabled = (props[HiddenLCProperty] == "Disabled");
			}

			// Worked cases: three present and all Enabled gives 3 of 3, so NotOptimized. Only
			// Selective Suspend and LCPowerSaving present and both Disabled gives 0 of 2 with
			// LCPowerSaving disabled, so Optimized. None present gives 0 expected, and
			// LCPowerSaving is not disabled, so Partial. Any other mix, such as one of three
			// enabled, is Partial.
			if (enabledCount == expectedSettingCount && expectedSettingCount != 0)
			{
				return OptimizationState.NotOptimized;
			} else if ((enabledCount == 0 || expectedSettingCount == 0) && lcPowerSavingDisabled)
			{
				return OptimizationState.Optimized;
			}

			return OptimizationState.Partial;
		}

		public static OptimizationState GetFullPowerSavingState(string adapterName)
		{
			// NotOptimized needs the advanced properties all on and the power-management check
			// false. Optimized needs them all off and the check true. Every other combination is
			// Partial.
			var noAdminState = GetPowerSavingStateNoAdmin(adapterName);
			var allowToTurnOff = CheckIfAutoPowerOffDisabled(adapterName);
			
			if (noAdminState == OptimizationState.NotOptimized && allowToTurnOff == false)
			{
				return OptimizationState.NotOptimized;
			} else if (noAdminState == OptimizationState.Optimized)
			{
				if (allowToTurnOff == true)
				{
					return OptimizationState.Optimized;
				}
			}

			return OptimizationState.Partial;
		}

		private static bool CheckIfAutoPowerOffDisabled(string adapterName)
		{
			// The adapter name is bound as a script parameter rather than pasted into the script
			// text.
			string script = "param($adapterName) Get-NetAdapterPowerManagement -Name $adapterName";

			using (var pows = PowerShell.Create())
			{
				pows.AddScript(script).AddParameter("adapterName", adapterName);

				foreach (var r in pows.Invoke())
				{
					if (r == null)
					{
						continue;
					}

					// Returns true as soon as any result's AllowComputerToTurnOffDevice value,
					// unboxed as uint, equals 0 or 1. Returns false if no result matches or
					// nothing comes back.
					var allowToTurnOffDevice = r.Properties["AllowComputerToTurnOffDevice"];
					if ((uint)allowToTurnOffDevice.Value == 1 || (uint)allowToTurnOffDevice.Value == 0)
					{
						return true;
					}

				}
			}

			return false;
		}

		public static OptimizationState DisableNoAdminPowerSavingFeatures(string adapterName)
		{
			// Each write goes through SetAdvancedAdapterProperty, which skips properties the
			// adapter lacks. The state is read again afterwards.
			PropListForAdvancedPropertiesNoAdmin.ForEach(prop =>
			{
				SetAdvancedAdapterProperty(adapterName, prop, "Disabled");
			});
			return GetPowerSavingStateNoAdmin(adapterName);
		}

		public static OptimizationState EnableNoAdminPowerSavingFeatures(string adapterName)
		{
			PropListForAdvancedPropertiesNoAdmin.ForEach(prop =>
			{
				SetAdvancedAdapterProperty(adapterName, prop, "Enabled");
			});
			return GetPowerSavingStateNoAdmin(adapterName);
		}

		/// <summary>
		/// Both steps always run. True only if the state read back after both (the second may
		/// create LCPowerSaving) is Optimized and the power-management check passes.
		/// </summary>
		public static bool DisableAllPowerSavingFeatures(string adapterName, bool restartAfter)
		{
			DisableNoAdminPowerSavingFeatures(adapterName);
			var success = DisableAutoPowerOff(adapterName, restartAfter);

			return GetPowerSavingStateNoAdmin(adapterName) == OptimizationState.Optimized && success;
		}

		public static bool EnableAllPowerSavingFeatures(string adapterName, bool restartAfter)
		{
			// This state is read before EnableAutoPowerOff sets LCPowerSaving, so the result does
			// not reflect that later change.
			var state = EnableNoAdminPowerSavingFeatures(adapterName);
			var success = EnableAutoPowerOff(adapterName, restartAfter);

			return state == OptimizationState.NotOptimized && success;
		}

		public static bool DisableAutoPowerOff(string adapterName, bool restartAfter)
		{
			// LCPowerSaving is set to 0 before the power-management write. Its own success result
			// is not part of the return value.
			SetLCAdapterProperty(adapterName, false);

			string script =
				@"param($adapterName) $adapter = Get-NetAdapterPowerManagement -Name $adapterName;
					$adapter.AllowComputerToTurnOffDevice = 'Disabled';
					$adapter | Set-NetAdapterPowerManagement";
					
			// -NoRestart is appended to the end of the script, so it applies to
			// Set-NetAdapterPowerManagement, the last command in the pipeline.
			if (restartAfter == false)
			{
				script += " -NoRestart";
			}

			using (var pows = PowerShell.Create())
			{
				pows.AddScript(script).AddParameter("adapterName", adapterName);
				pows.Invoke();
			}

			// Success is the same check that GetFullPowerSavingState uses, read after the write.
			return CheckIfAutoPowerOffDisabled(adapterName);
		}

		public static bool EnableAutoPowerOff(string adapterName, bool restartAfter)
		{
			SetLCAdapterProperty(adapterName, true);
			
			string script =
				@"param($adapterName) $adapter = Get-NetAdapterPowerManagement -Name $adapterName;
					$adapter.AllowComputerToTurnOffDevice = 'Enabled';
					$adapter | Set-NetAdapterPowerManagement";

			if (restartAfter == false)
			{
				script += " -NoRestart";
			}

			using (var pows = PowerShell.Create())
			{
				pows.AddScript(script).AddParameter("adapterName", adapterName);
				pows.Invoke();
			}

			// Success is the negation of that check, so it is true only when no result reports 0
			// or 1.
			return !CheckIfAutoPowerOffDisabled(adapterName);
		}

		private static bool SetLCAdapterProperty(string adapterName, bool value)
		{
			// Whether LCPowerSaving already exists decides if it is created or updated.
			var props = GetAdvancedAdapterProperties(adapterName);

			// The keyword is written as a raw "1" or "0" but read back through the property map as
			// "Enabled" or "Disabled", so the two strings are chosen together.
			string valueAsString = value ? "1" : "0";
			string valueAsText = value ? "Enabled" : "Disabled";
			
			if (props.ContainsKey(HiddenLCProperty) == false)
			{
				using (var pows = PowerShell.Create())
				{
					// New-NetAdapterAdvancedProperty creates the keyword, with the restart
					// suppressed.
					pows.AddScript("param($adapterName, $value) New-NetAdapterAdvancedProperty -Name $adapterName -RegistryKeyword  \"LCPowerSaving\" -RegistryValue $value -NoRestart")
						.AddParameter("adapterName", adapterName)
						.AddParameter("value", valueAsString);
					pows.Invoke();
				}
			} else
			{
				using (var pows = PowerShell.Create())
				{
					// An existing keyword is updated with the same raw value through
					// Set-NetAdapterAdvancedProperty, again without a restart.
					pows.AddScript("param($adapterName, $value) Set-NetAdapterAdvancedProperty -Name $adapterName -RegistryKeyword  \"LCPowerSaving\" -RegistryValue $value" + " -AllProperties -NoRestart")
						.AddParameter("adapterName", adapterName)
						.AddParameter("value", valueAsString);
					pows.Invoke();
				}
			}
			
			// Verification rereads the properties. It returns false if the keyword is still
			// missing or its text differs from the expected value.
			var updatedProps = GetAdvancedAdapterProperties(adapterName);

			if (updatedProps.ContainsKey(HiddenLCProperty) == false)
			{
				return false;
			}

			if (updatedProps[HiddenLCProperty] == valueAsText)
			{
				return true;
			}

			return false;
		}

		public static bool SetAdvancedAdapterProperty(string adapterName, string displayName, string value)
		{
			// Only existing properties are changed. A missing display name returns false without
			// any write, and a value that already matches returns true without invoking
			// PowerShell.
			var props = GetAdvancedAdapterProperties(adapterName);

			if (props.ContainsKey(displayName) == false)
			{
				return false;
			}

			if (props[displayName] == value)
			{
				return true;
			}
			
			using (var pows = PowerShell.Create())
			{
				// The property is written by display name and display value, so the value must be
				// one of the texts the adapter shows, such as "Enabled" or "Disabled".
				pows.AddScript("param($adapterName, $displayName, $value) Set-NetAdapterAdvancedProperty -Name $adapterName -DisplayName  $displayName -DisplayValue $value")
					.AddParameter("adapterName", adapterName)
					.AddParameter("displayName", displayName)
					.AddParameter("value", value);
				pows.Invoke();
			}

			// The properties are read back to confirm the value took effect.
			var updatedProps = GetAdvancedAdapterProperties(adapterName);

			if (updatedProps.ContainsKey(displayName) == false)
			{
				return false;
			}

			if (updatedProps[displayName] == value)
			{
				return true;
			}
			
			return false;
		}
	}
}
