namespace IT_480.Model
{
    using System.Collections.Generic;
    using System.Linq;
    using IT_480.Model;


    /// <summary>
    /// IT-480 communication service
    /// </summary>
    public static class IT480Communication
    {
        /// <summary>
        /// Opens communication with the device on the specified port.
        /// </summary>
        /// <param name="accessPort">Port number</param>
        /// <returns>GUI use error code</returns>
        public static ErrorManager.Error Open(ComInfo accessPort)
        {
            // Opening is not done under thisLock, unlike Close and SendReceive.
            return iCommunication.Open(accessPort);
        }

        /// <summary>
        /// Clean up communication with devices data.
        /// </summary>
        /// <param name="accessPort">Port name</param>
        /// <returns>
        /// Returns true when the port can be newly made.<br/>
        /// Returns false when the port cannot be newly made.<br/>
        /// </returns>
        public static bool Close(ComInfo accessPort)
        {
            bool ret = false;

            // Shares one lock with SendReceive, so a port is not closed while a command exchange
            // is in progress.
            lock (thisLock)
            {
                ret = iCommunication.Close(accessPort);
            }
            
            return ret;
        }

        /// <summary>
        /// Send command and receive responce from device
        /// </summary>
        /// <param name="accessPort">Port name.</param>
        /// <param name="commandNo">Device control command information.</param>
        /// <param name="param1">Command information 1.</param>
        /// <param name="param2">Command information 2.</param>
        /// <param name="responce">Response message.</param>
        /// <returns>Returns GUI use error code</returns>
        public static ErrorManager.Error SendReceive(ComInfo accessPort, DeviceCommand.Command commandNo, object param1, object param2, ref ReciveMessage responce)
        {
            string rcvStr = string.Empty;
            List<byte> data = command.MakeCommand(commandNo, param1, param2);

            ErrorManager.Error ret;

            lock (thisLock)
            {
                // The lock covers only the wire exchange. Building the command and parsing the
                // reply happen outside it.
                ret = iCommunication.SendReceive(accessPort, data, ref rcvStr);
            }

            if (ret == ErrorManager.Error.NoError)
            {
                // responce is changed only on success; on failure the caller keeps whatever value
                // it passed in.
                responce = command.AnalyzeResponce(rcvStr);
            }

            return ret;
        }

        /// <summary>
        /// Searches connected devices and generates a device table in which found devices are registered.
        /// </summary>
        /// <returns>Devices information.</returns>
        public static List<ComInfo> ScanDevice()
        {
            List<ComInfo> comList = new List<ComInfo>();
            List<ComInfo> devicePortList = new List<ComInfo>();

            // Scan all USB devices.
            comList = iCommunication.ScanDevice();

            // Filter by device.
            for (int portIndex = 0; portIndex < comList.Count; portIndex++)
            {
                if (IsIT480(comList[portIndex]))
                {
                    devicePortList.Add(comList[portIndex]);
                }
            }

            return devicePortList;
        }

        /// <summary>
        /// Filter by IT-480 devices.
        /// </summary>
        /// <param name="portName">Device.</param>
        /// <returns>Determining whether the specified value is IT-480.</returns>
        private static bool IsIT480(ComInfo portName)
        {
            string type = "InfraredThermometer";
            ReciveMessage param = new ReciveMessage();

            // The open result is not checked; a port that failed to open fails the query below and
            // is closed.
            Open(portName);
            SendReceive(portName, DeviceCommand.Command.GCHK, null, null, ref param);

            if (param.Error == ErrorManager.Error.NoError && param.Param != null)
            {
                // Ports that answer with the expected type string are left open, and the caller's
                // device scan takes them over.
                if (param.Param[0] == type)
                {
                    return true;
                }
                else
                {
                    Close(portName);
                    return false;
                }
            }
            else
            {
                Close(portName);

                return false;
            }
        }
        /// Internal parameter of command property.
        private static DeviceCommand command = new DeviceCommand();

        /// Internal parameter of iCommunication property.
        private static USBCommunication usbCom = new USBCommunication();

        /// <summary>
        /// Internal parameter of iCommunication property.
        /// </summary>
        private static ICommunication iCommunication = usbCom;

        /// <summary>
        /// Lockobject.
        /// </summary>
        private static object thisLock = new object();
    }
}
