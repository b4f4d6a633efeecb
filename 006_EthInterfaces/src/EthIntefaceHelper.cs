/*
 * Manages Windows network adapters: it renames them, switches them between static IPv4 addresses
 * and DHCP through netsh run in PowerShell, and lists wired Ethernet adapters. GetAllAdapters
 * merges NetworkInterface data with connection uptimes from the COM network list manager, matched
 * on a lowercase adapter GUID string. A local source address is found by connecting a UDP socket
 * to a target, and both IsAddressLocal and DisablePowerSavingForEthMotorBoard rely on this.
 * DisablePowerSavingForEthMotorBoard hands USB adapters that reach the given boards to
 * AdapterPowerSavingFeatures.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Management.Automation;

namespace EthInterfaces
{
	public static class EthIntefaceHelper
	{
		public static bool SetAdapterName(string currentName, string newName)
		{
			// Names are compared case-insensitively. Asking for the current name does nothing and
			// returns false.
			if (currentName.ToLower() == newName.ToLower())
				return false;

			var exist = GetAllAdapters().Select(adapter => adapter.Name.ToLower()).Contains(newName.ToLower());

			//Recursion to prevent error due to duplication of adapter names
			if (exist)
			{
				// A taken name gets "#" appended and the check repeats, so if "Eth" and "Eth#"
				// both exist the adapter becomes "Eth##". The recursive result is ignored and true
				// is returned.
				newName = $"{newName}#";
				SetAdapterName(currentName, newName);
				return true;
			}

			// Both names are bound as script parameters and quoted inside the netsh command.
			string script = "param($currentName, $newName) netsh interface set interface name=\"$currentName\" newname=\"$newName\"";

			using(PowerShell pows = PowerShell.Create())
			{
				pows.AddScript(script)
					.AddParameter("currentName", currentName)
					.AddParameter("newName", newName);
				// The output of netsh is not inspected; reaching this point returns true.
				pows.Invoke();
			}

			return true;
		}

		public static bool SetAdapterStaticIPAddress(string adapterName, string ipAddress, string mask)
		{
			if (string.IsNullOrWhiteSpace(mask))
			{
				mask = "255.255.255.0";
			}

			string script;
			// Both strings must parse as IP addresses before netsh runs. Otherwise false is
			// returned and nothing changes.
			var checkAddress = IPAddress.TryParse(ipAddress, out var _);
			var checkMask = IPAddress.TryParse(mask, out var _2);

			if (checkAddress && checkMask)
			{
				script = "param($adapterName, $ipAddress, $mask) netsh interface ip set address \"$adapterName\" static $ipAddress $mask";
			}
			else
			{
				return false;
			}

			using (PowerShell pows = PowerShell.Create())
			{
				pows.AddScript(script)
					.AddParameter("adapterName", adapterName)
					.AddParameter("ipAddress", ipAddress)
					.AddParameter("mask", mask);
				pows.Invoke();
			}

			// True means the command was run, not that netsh accepted it.
			return true;
		}

		public static bool SetAdapterToDHCP(string adapterName)
		{
			string script = "param($adapterName) netsh interface ip set address \"$adapterName\" dhcp";

			using (PowerShell pows = PowerShell.Create())
			{
				pows.AddScript(script).AddParameter("adapterName", adapterName);
				pows.Invoke();
			}

			return true;
		}

		public static void DisablePowerSavingForEthMotorBoard(List<IPAddress> boardIPs)
		{
			// Each board IP is mapped to the local address the OS would use to reach it. Failures
			// give null and are dropped. Distinct keeps one entry per local address, so several
			// boards behind one adapter cause a single change.
			var localIPs = boardIPs.Select(d => TryGetLocalIPToRemoteTarget(d.ToString())).Where(d => d != null).Distinct()
				.ToList();

			foreach (var localIP in localIPs)
			{
				// Get adapter based on local IP.
				var adapter = GetAllAdapters().FirstOrDefault(d => d.IPAddressAsString == localIP.ToString());

				// Only adapters whose description contains "usb", in any case, are changed, and
				// they are restarted afterwards.
				if (adapter != null && adapter.Description.ToLowerInvariant().Contains("usb"))
				{
					AdapterPowerSavingFeatures.DisableAllPowerSavingFeatures(adapter.Name, restartAfter: true);
				}
			}
		}
		
		public static IPAddress TryGetLocalIPToRemoteTarget(string targetIP)
		{
			try
			{
				// Building a UdpClient with a host and port connects the socket. This sends no
				// data but makes the OS pick a route and bind a local endpoint.
				using(System.Net.Sockets.UdpClient u = new System.Net.Sockets.UdpClient(targetIP, 80))
				{
					return ((System.Net.IPEndPoint)u.Client.LocalEndPoint).Address;

				}
			}
			catch
			{
				// Any failure, such as an unresolvable host or no route, gives null.
				return null;
			}
		}

		static List<NetworkConnection> GetNetworkConnections()
		{
			var connections = new List<NetworkConnection>();

			var networkManager = (NETWORKLIST.INetworkListManager)new NETWORKLIST.NetworkListManagerClass();

			var list = networkManager.GetNetworkConnections();

			var listconnection = list.Cast<NETWORKLIST.INetworkConnection>().ToList();

			foreach (NETWORKLIST.INetworkConnection conn in listconnection)
			{
				var adapterGuid = conn.GetAdapterId();

				// The default Guid string has no braces, so lowercasing it matches the form
				// GetAllAdapters builds from NetworkInterface.Id.
				var AdapterID = adapterGuid.ToString().ToLower();

				NETWORKLIST.INetwork net = conn.GetNetwork();
				
				string name = net.GetName();

				net.GetTimeCreatedAndConnected(out var durationLow, out var durationHigh, out var connectLow, out var connectHigh);

				// The connect time arrives as two 32-bit halves of a FILETIME. The high half is
				// shifted left by 32 and ORed with the low half to form the 64-bit value, which is
				// read as UTC.
				var createdConnected = DateTime.FromFileTimeUtc(((long) connectHigh << 32) | connectLow);

				// Uptime runs from when the network connected until now.
				var uptime = DateTime.UtcNow.Subtract(createdConnected);

				connections.Add(new NetworkConnection()
				{
					AdapterID = AdapterID,
					Name = name,
					UpTime = uptime
				});
			}

			return connections;
		}
		
		public static bool IsAddressLocal(System.Net.IPAddress address)
		{
			try
			{
				if (IPAddress.IsLoopback(address) == true) 
				{
					return true;
				}

				// An address is local when the source address chosen to reach it is the address
				// itself. If no source is found, the null result throws and the catch returns
				// false.
				if (TryGetLocalIPToRemoteTarget(address.ToString()).ToString() == address.ToString())
				{
					return true;
				}

				return false;
			}
			catch
			{
			}

			return false;
		}
		
		static bool IsInterfaceCompatible(System.Net.NetworkInformation.NetworkInterface networkInterface)
		{
			// Only these five Ethernet interface types pass, so wireless, loopback and tunnel
			// interfaces are left out of GetAllAdapters.
			return new List<System.Net.NetworkInformation.NetworkInterfaceType>() { System.Net.NetworkInformation.NetworkInterfaceType.Ethernet ,    System.Net.NetworkInformation.NetworkInterfaceType.Ethernet3Megabit , System.Net.NetworkInformation.NetworkInterfaceType.FastEthernetFx,System.Net.NetworkInformation.NetworkInterfaceType.FastEthernetT, System.Net.NetworkInformation.NetworkInterfaceType.GigabitEthernet }.Any(cus => cus == networkInterface.NetworkInterfaceType);
		}

		public static List<string> GetPhysicalAdapterNamesOnly()
		{
			var script = "Get-NetAdapter -Name * -Physical";

			var list = new List<string>();

			using (PowerShell pows = PowerShell.Create())
			{
				pows.AddScript(script);

				foreach (var r in pows.Invoke())
				{
					// A null Name value becomes an empty string through interpolation.
					list.Add($"{r.Properties["Name"].Value}");
				}
			}

			return list;
		}

		public static List<NetworkAdapter> GetAllAdapters()
		{
			// Connections are read once per call and then looked up for each interface.
			var connections = GetNetworkConnections();

			var list = new List<NetworkAdapter>();

			foreach (var networkInterface in System.Net.NetworkInformation.NetworkInterface.GetAllNetworkInterfaces().Where(d => IsInterfaceCompatible(d)))
			{
				var isEnabled = networkInterface.OperationalStatus == System.Net.NetworkInformation.OperationalStatus.Up;

				// On Windows, Id is a braced GUID string. Trimming the braces and lowercasing it
				// matches the connection ids.
				var adapterID = networkInterface.Id.ToString().Trim('{', '}').ToLower();

				var connection = connections.FirstOrDefault(d => d.AdapterID == adapterID);

				// Uptime stays zero when no connection matches this adapter.
				var uptime = TimeSpan.FromSeconds(0);

				if (connection != null)
				{
					uptime = connection.UpTime;
				}

				var ipInfo = TryGetDefaultAddress(networkInterface);

				// DHCP is checked only when the interface supports IPv4. Otherwise the adapter is
				// reported as Manual.
				var isDHCP = networkInterface.Supports(System.Net.NetworkInformation.NetworkInterfaceComponent.IPv4) && networkInterface.GetIPProperties().GetIPv4Properties().IsDhcpEnabled;

				list.Add(new NetworkAdapter()
				{
					Name = networkInterface.Name,
					Description = networkInterface.Description,
					AdapterID = adapterID,
					IPAddress = ipInfo?.Address ?? System.Net.IPAddress.Parse("0.0.0.0"),
					Mask = ipInfo?.IPv4Mask ?? System.Net.IPAddress.Parse("255.255.255.255"),
					IPMode = isDHCP ? AdapterIPMode.Auto : AdapterIPMode.Manual,
					IsOperating = isEnabled,
					UpTime = uptime,
				});
			}

			return list;
		}

		static System.Net.NetworkInformation.UnicastIPAddressInformation TryGetDefaultAddress(System.Net.NetworkInformation.NetworkInterface adapter)
		{
			// Only addresses set by hand or by DHCP are kept, and addresses of any other origin
			// are skipped. When several remain, the last one listed is returned.
			var ret = adapter.GetIPProperties().UnicastAddresses.Where(d => d.PrefixOrigin == System.Net.NetworkInformation.PrefixOrigin.Manual || d.PrefixOrigin == System.Net.NetworkInformation.PrefixOrigin.Dhcp);

			if (ret.Count() == 0)
			{
				return null;
			}

			return ret.LastOrDefault();
		}
	}
}
