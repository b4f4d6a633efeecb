/*
 * Carries one connection's lowercase adapter GUID, network name and uptime for GetAllAdapters.
 */
using System;

namespace EthInterfaces
{
    public class NetworkConnection
    {
        public string AdapterID { get; set; }
        public string Name { get; set; }
        public TimeSpan UpTime { get; set; }
    }
}
