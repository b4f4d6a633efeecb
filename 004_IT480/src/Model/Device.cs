/*
 * Models one serial-attached device and its cached settings, turning each operation into one or
 * more command/reply exchanges through IT480Communication.SendReceive on the device's ComInfo.
 * ComInfo wraps a SerialPort together with the port name it actually accepted. The set methods
 * update the cached DevInfo only when both the transport and the device report NoError, so the
 * cache follows what the device accepted. The get methods write their results through ref or out
 * parameters. In the single-command getters, a transport failure takes precedence over the status
 * code carried in the reply.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using static IT_480.Model.ErrorManager;
using Microsoft.Practices.Prism.Mvvm;
using IT_480.ViewModel;
using IT_480.Common;

namespace IT_480.Model
{
    /// <summary>
    /// Holds a SerialPort and its name. PortName is read back from the port, so it reflects the
    /// name the port actually accepted.
    /// </summary>
    public class ComInfo
    {
        public ComInfo(string accessPortName)
        {
            System.IO.Ports.SerialPort port = new System.IO.Ports.SerialPort();
            AccessPort = port;
            try
            {
                // SerialPort rejects some names, for example null or empty, with an
                // ArgumentException. That exception is swallowed, the port keeps its default name,
                // and the finally block copies that default into PortName instead of the requested
                // name.
                port.PortName = accessPortName;
            }
            catch (ArgumentException)
            {
            }
            finally
            {
                PortName = port.PortName;
            }
        }
        public string PortName { get; set; }
        public System.IO.Ports.SerialPort AccessPort { get; set; }
    }
    /// <summary>
    /// Derives from Prism's BindableBase so that replacing DevInfo can notify bound views. The
    /// other properties are plain and raise no notification.
    /// </summary>
    public class Device:BindableBase
    {
        /// <summary>
        /// Holds the settings last read or successfully written. The set methods write into it
        /// directly, which changes its members without raising the DevInfo notification.
        /// </summary>
        DevInfo devInfo;
        public ComInfo ComInfo { get; set; }
        public double UpperLimit { get; set; }
        public double LowerLimit { get; set; }
        public double AnalogUpperLimit { get; set; }
        public double AnalogLowerLimit { get; set; }
        public double AnalogDifference { get; set; }
        public string FirmWareVer { get; set; }
        public string GzNo { get; set; }

        public DevInfo DevInfo
        {
            get
            {
                return this.devInfo;
            }
            set
            {
                // The notification fires only when a different object is assigned. Replacing
                // DevInfo with a new object, as Reload does, refreshes bindings, while in-place
                // member edits do not.
                if (this.devInfo != value)
                {
                    this.devInfo = value;
                    OnPropertyChanged("DevInfo");
                }
            }
        }
        
        /// <summary>
        /// CheckConnection sets this field directly. Neither that path nor the IsConnected setter
        /// raises a change notification.
        /// </summary>
        bool isConnected;
        public bool IsConnected
        {
            get { return this.isConnected; }
            set {  this.isConnected = value; }
        }
        public bool OnSetting { get; set; }
        public List<int> Errors { get; set; }
        /// <summary>
        /// Starts disconnected with default limits: -50 to 1000 for both the main and the analog
        /// range, and an analog difference of 10. GetTempLimit returns device values through out
        /// parameters and does not change these properties.
        /// </summary>
        public Device(ComInfo comInfo)
        {
            ComInfo = comInfo;
            UpperLimit = 1000.0;
            LowerLimit = -50.0;
            AnalogDifference = 10.0;
            AnalogLowerLimit = -50.0;
            AnalogUpperLimit = 1000.0;
            IsConnected = false;
        }
        /// <summary>
        /// 接続可能な機器を検索する
        /// </summary>
        /// <returns>接続を確認した機器情報</returns>
        public static List<ComInfo> ScanAllDevice()
        {
            return IT480Communication.ScanDevice();
        }
        /// <summary>
        /// この機器で通信ができるかの確認
        /// </summary>
        /// <returns></returns>
        public bool CheckConnection()
        {
            string version = null;
            // Uses a version query as the probe. The connection counts as live only when both the
            // transport and the device report NoError, and the version text itself is discarded.
            isConnected = GetVersion(ref version) == Error.NoError;
            return IsConnected;
        }
        public void SetEmissivity (double emi,ref Error error)
        {
            ReciveMessage recive = null;
            // error first receives the transport result. Only if the exchange completed is it
            // replaced by the device's reply code. devInfo must already be set, because a
            // successful reply writes the value straight into it.
            error = IT480Communication.SendReceive(ComInfo, DeviceCommand.Command.SEMI, emi, null, ref recive);
            if (error == Error.NoError)
            {
                if (recive.Error == Error.NoError)
                {
                    this.devInfo.Emi = emi;
                }
                error = recive.Error;
            }
        }
        public void SetAverage(int avg, ref Error error)
        {
            ReciveMessage recive = null;
            // Follows the same flow as SetEmissivity, using SAVG and the averaging count.
            error = IT480Communication.SendReceive(ComInfo, DeviceCommand.Command.SAVG, avg, null, ref recive);
            if (error == Error.NoError)
            {
                if (recive.Error == Error.NoError)
                {
                    this.devInfo.Avg = avg;
                }
                error = recive.Error;
            }
        }
        /// <summary>
        /// Writes five settings in a fixed order: name, ID, averaging, emissivity, then zero and
        /// full scale together. It records one result per SetOrder key in the caller's dictionary,
        /// and a failure on one setting does not stop the later ones. Each accepted setting is
        /// copied into the cached devInfo. The method returns true in every path, so the outcome is
        /// only visible in the dictionary.
        /// </summary>
        public bool UpdateSetting(DevInfo newDevInfo, ref Dictionary<ProgrammerViewModel.SetOrder,Error> error)
        {

            // One reply object is reused for every exchange, and each result is read immediately
            // after its own call.
            var recive = new ReciveMessage();
            error[ProgrammerViewModel.SetOrder.NAME] = IT480Communication.SendReceive(ComInfo, DeviceCommand.Command.SNAME, newDevInfo.Name, null, ref recive);
            if (error[ProgrammerViewModel.SetOrder.NAME] == Error.NoError)
            {
                if (recive.Error == Error.NoError)
                {
                    this.devInfo.Name = newDevInfo.Name;
                }
                error[ProgrammerViewModel.SetOrder.NAME] = recive.Error;
            }
            error[ProgrammerViewModel.SetOrder.ID] = IT480Communication.SendReceive(ComInfo, DeviceCommand.Command.SID, newDevInfo.Id, null, ref recive);
            if (error[ProgrammerViewModel.SetOrder.ID] == Error.NoError)
            {
                if (recive.Error == Error.NoError)
                {
                    this.devInfo.Id = newDevInfo.Id;
                }
                error[ProgrammerViewModel.SetOrder.ID] = recive.Error;
            }
            error[ProgrammerViewModel.SetOrder.AVG] = IT480Communication.SendReceive(ComInfo, DeviceCommand.Command.SAVG, newDevInfo.Avg, null, ref recive);
            if (error[ProgrammerViewModel.SetOrder.AVG] == Error.NoError)
            {
                if (recive.Error == Error.NoError)
                {
                    this.devInfo.Avg = newDevInfo.Avg;
                }
                error[ProgrammerViewModel.SetOrder.AVG] = recive.Error;
            }
            error[ProgrammerViewModel.SetOrder.EMI] = IT480Communication.SendReceive(ComInfo, DeviceCommand.Command.SEMI, newDevInfo.Emi, null, ref recive);
            if (error[ProgrammerViewModel.SetOrder.EMI] == Error.NoError)
            {
                if (recive.Error == Error.NoError)
                {
                    this.devInfo.Emi = newDevInfo.Emi;
                }
                error[ProgrammerViewModel.SetOrder.EMI] = recive.Error;
            }
            // Zero and full scale travel in one SSCL command, so the ZERO and FS keys always
            // receive the same result.
            error[ProgrammerViewModel.SetOrder.ZERO] = IT480Communication.SendReceive(ComInfo, DeviceCommand.Command.SSCL, newDevInfo.Zero, newDevInfo.Fs, ref recive);
            error[ProgrammerViewModel.SetOrder.FS] = error[ProgrammerViewModel.SetOrder.ZERO];
            if (error[ProgrammerViewModel.SetOrder.ZERO] == Error.NoError)
            {
                if (recive.Error == Error.NoError)
                {
                    this.devInfo.Zero = newDevInfo.Zero;
                    this.devInfo.Fs = newDevInfo.Fs;
                }
                error[ProgrammerViewModel.SetOrder.ZERO] = recive.Error;
                error[ProgrammerViewModel.SetOrder.FS] = recive.Error;
            }
            return true;
        }

        /// <summary>
        /// Issues two queries, GTRNG then GSCLRNG, and fills the five outputs from their replies.
        /// Every output starts at 0.0 and stays 0.0 when its field is missing or fails to parse.
        /// The returned Error is the first non-NoError value met across both exchanges and all
        /// parses, so a later failure never overwrites an earlier one.
        /// </summary>
        public Error GetTempLimit(out double upperLimit, out double lowerLimit, out double analogUpperLimit, out double analogLowerLimit,out double analogDiffer)
        {
            var recive = new ReciveMessage();
            upperLimit = lowerLimit = analogLowerLimit = analogUpperLimit = analogDiffer = 0.0;
            Error result = Error.NoError;
            double limit = 0.0;
            Error errorResult = IT480Communication.SendReceive(ComInfo, DeviceCommand.Command.GTRNG, null, null, ref recive);
            result = (result == Error.NoError) ? recive.Error : result;
            if (errorResult == Error.NoError)
            {
                // The GTRNG reply must carry at least four fields, read as lower limit, upper
                // limit, analog lower and analog upper. With fewer fields, all four outputs stay
                // 0.0 and no parse error is added.
                if (recive.Error == Error.NoError && recive.Param.Count > 3)
                {
                    if (!Utility.TryParseInvariant(recive.Param[0], out limit))
                    {
                        result = (result == Error.NoError) ? Error.DeviceReadError : result;
                    }
                    else
                    {
                        lowerLimit = limit;
                    }
                    if (!Utility.TryParseInvariant(recive.Param[1], out limit))
                    {
                        result = (result == Error.NoError) ? Error.DeviceReadError : result;
                    }
                    else
                    {
                        upperLimit = limit;
                    }
                    if (!Utility.TryParseInvariant(recive.Param[2], out limit))
                    {
                        result = (result == Error.NoError) ? Error.DeviceReadError : result;
                    }
                    else
                    {
                        analogLowerLimit = limit;
                    }
                    if (!Utility.TryParseInvariant(recive.Param[3], out limit))
                    {
                        result = (result == Error.NoError) ? Error.DeviceReadError : result;
                    }
                    else
                    {
                        analogUpperLimit = limit;
                    }
                }
            }
            else
            {
                result = (result == Error.NoError) ? errorResult : result;
            }
            limit = 0.0;
            errorResult = IT480Communication.SendReceive(ComInfo, DeviceCommand.Command.GSCLRNG, null, null, ref recive);
            result = (result == Error.NoError) ? recive.Error : result;
            if (errorResult == Error.NoError)
            {
                // Only the third field of the GSCLRNG reply is used, as the analog difference. For
                // example, "G.SCL.RNG,0,-50,1000,10" gives Param ["-50","1000","10"] and
                // analogDiffer 10.
                if (recive.Error == Error.NoError && recive.Param.Count > 2)
                {
                    if (!Utility.TryParseInvariant(recive.Param[2], out limit))
                    {
                        result = (result == Error.NoError) ? Error.DeviceReadError : result;
                    }
                    else
                    {
                        analogDiffer = limit;
                    }
                    
                }
            }
            else
            {
                result = (result == Error.NoError) ? errorResult : result;
            }
            return result;
        }

        /// <summary>
        /// Reads ID, name, averaging, emissivity, then zero and full scale into currentDevInfo, in
        /// that order. A transport failure returns at once and leaves the fields already read in
        /// place. A device status error is kept (the first one wins) while the remaining queries
        /// still run. A field is written only when its reply has NoError and enough parameters;
        /// otherwise it keeps its incoming value.
        /// </summary>
        public Error GetDeviceSetting(ref DevInfo currentDevInfo)
        {
            var recive = new ReciveMessage();
            Error errorResult;
            Error result = Error.NoError;

            errorResult = IT480Communication.SendReceive(ComInfo, DeviceCommand.Command.GID, null, null, ref recive);
            if (errorResult != Error.NoError)
            {
                return errorResult;
            }
            if (recive.Error == Error.NoError && recive.Param.Count > 0)
            {
                currentDevInfo.Id = recive.Param[0];
            }
            result = (result == Error.NoError) ? recive.Error : result;


            errorResult = IT480Communication.SendReceive(ComInfo, DeviceCommand.Command.GNAME, null, null, ref recive);
            if (errorResult != Error.NoError)
            {
                return errorResult;
            }
            if (recive.Error == Error.NoError && recive.Param.Count > 0)
            {
                currentDevInfo.Name = recive.Param[0];
            }
            result = (result == Error.NoError) ? recive.Error : result;


            errorResult = IT480Communication.SendReceive(ComInfo, DeviceCommand.Command.GAVG, null, null, ref recive);
            if (errorResult != Error.NoError)
            {
                return errorResult;
            }
            if (recive.Error == Error.NoError && recive.Param.Count > 0)
            {
                // Averaging is parsed as an integer. Convert.ToInt32 throws FormatException for
                // text that is not an integer, and nothing in this method catches it.
                currentDevInfo.Avg = Convert.ToInt32(recive.Param[0]);
            }
            result = (result == Error.NoError) ? recive.Error : result;


            errorResult = IT480Communication.SendReceive(ComInfo, DeviceCommand.Command.GEMI, null, null, ref recive);
            if (errorResult != Error.NoError)
            {
                return errorResult;
            }
            if (recive.Error == Error.NoError && recive.Param.Count > 0)
            {
                currentDevInfo.Emi = Utility.ToDoubleInvariant(recive.Param[0]);
            }
            result = (result == Error.NoError) ? recive.Error : result;


            errorResult = IT480Communication.SendReceive(ComInfo, DeviceCommand.Command.GSCL, null, null, ref recive);
            if (errorResult != Error.NoError)
            {
                return errorResult;
            }
            // GSCL needs two fields: zero first, then full scale.
            if (recive.Error == Error.NoError && recive.Param.Count > 1)
            {
                currentDevInfo.Zero = Utility.ToDoubleInvariant(recive.Param[0]);
                currentDevInfo.Fs = Utility.ToDoubleInvariant(recive.Param[1]);
            }
            result = (result == Error.NoError) ? recive.Error : result;
            return result;
        }
        /// <summary>
        /// Runs the blocking exchange on a thread-pool thread so the caller can await it. A
        /// transport failure is written into the returned message's Error, so callers only need to
        /// check that one field.
        /// </summary>
        public async Task<ReciveMessage> GetDeviceTemp()
        {
            var result = await Task.Run(() =>
            {
                ErrorManager.Error communicationResult;
                var recive = new ReciveMessage();
                communicationResult = IT480Communication.SendReceive(ComInfo, DeviceCommand.Command.GT, null, null, ref recive);
                if (communicationResult != ErrorManager.Error.NoError)
                {
                    recive.Error = communicationResult;
                }
                return recive;
            });
            return result;
        }
        
        /// <summary>
        /// Start sends TOUT with outMA as its parameter, and Stop sends EOUT with none. The result
        /// is the transport error if the exchange failed, otherwise the device's reply code.
        /// </summary>
        public ErrorManager.Error StartStopCurrentTest(IT480Setting.TestType type,int outMA)
        {
            var recive = new ReciveMessage();
            Error errorResult = Error.NoError;
            if (type == IT480Setting.TestType.Start)
            {
                errorResult = IT480Communication.SendReceive(ComInfo, DeviceCommand.Command.TOUT, outMA, null, ref recive);
            }
            else if (type == IT480Setting.TestType.Stop)
            {
                errorResult = IT480Communication.SendReceive(ComInfo, DeviceCommand.Command.EOUT, null, null, ref recive);
            }
            if (errorResult != Error.NoError)
            {
                recive.Error = errorResult;
            }
            return recive.Error;
        }
        /// <summary>
        /// Fills tdts[0] and tdts[1] from the first two fields of a GTS reply, so the array needs
        /// at least two elements. A conversion failure becomes CommunicationRecieveError. A reply
        /// with fewer than two fields leaves the array unchanged and returns the reply's own code.
        /// </summary>
        public Error GetTdTs(ref double[] tdts)
        {
            var recive = new ReciveMessage();
            Error errorResult = Error.NoError;
            errorResult = IT480Communication.SendReceive(ComInfo, DeviceCommand.Command.GTS, null, null, ref recive);
            if(errorResult == Error.NoError)
            {
                if(recive.Param != null && recive.Param.Count > 1)
                {
                    try
                    {
                        tdts[0] = Utility.ToDoubleInvariant(recive.Param[0]);
                        tdts[1] = Utility.ToDoubleInvariant(recive.Param[1]);
                    }
                    catch
                    {
                        recive.Error = Error.CommunicationRecieveError;
                    }
                }
            }
            else
            {
                recive.Error = errorResult;
            }
            return recive.Error;
        }
        /// <summary>
        /// Sends FT with t as its parameter and reads one number back into ft. Error handling
        /// matches GetTdTs, and ft is left unchanged when the reply carries no field.
        /// </summary>
        public Error GetFT(double t,ref double ft)
        {
            var recive = new ReciveMessage();
            Error errorResult = Error.NoError;
            errorResult = IT480Communication.SendReceive(ComInfo, DeviceCommand.Command.FT, t, null, ref recive);
            if(errorResult == Error.NoError)
            {
                if(recive.Param != null && recive.Param.Count > 0)
                {
                    try
                    {
                        ft = Utility.ToDoubleInvariant(recive.Param[0]);
                    }
                    catch
                    {
                        recive.Error = Error.CommunicationRecieveError;
                    }
                }
            }
            else
            {
                recive.Error = errorResult;
            }
            return recive.Error;
        }
        /// <summary>
        /// The version, GZ number and model queries share one shape. The first reply field is
        /// copied into the ref string when present, and the return value is the transport error, or
        /// else the reply code.
        /// </summary>
        public Error GetVersion(ref string version)
        {
            var recive = new ReciveMessage();
            Error errorResult = Error.NoError;
            errorResult = IT480Communication.SendReceive(ComInfo, DeviceCommand.Command.GVER, null, null, ref recive);
            if (errorResult == Error.NoError)
            {
                if (recive.Param != null && recive.Param.Count > 0)
                {
                    version = recive.Param[0];
                }
            }
            else
            {
                recive.Error = errorResult;
            }
            return recive.Error;
        }
        public Error GetGzNo(ref string gz)
        {
            var recive = new ReciveMessage();
            Error errorResult = Error.NoError;
            errorResult = IT480Communication.SendReceive(ComInfo, DeviceCommand.Command.GGZ, null, null, ref recive);
            if (errorResult == Error.NoError)
            {
                if (recive.Param != null && recive.Param.Count > 0)
                {
                    gz = recive.Param[0];
                }
            }
            else
            {
                recive.Error = errorResult;
            }
            return recive.Error;
        }
        public Error GetModel(ref string model)
        {
            var recive = new ReciveMessage();
            Error errorResult = Error.NoError;
            errorResult = IT480Communication.SendReceive(ComInfo, DeviceCommand.Command.GMODEL, null, null, ref recive);
            if(errorResult == Error.NoError)
            {
                if (recive.Param != null && recive.Param.Count > 0)
                {
                    model = recive.Param[0];
                }
            }
            else
            {
                recive.Error = errorResult;
            }
            return recive.Error;
        }
        /// <summary>
        /// The first reply field is a hexadecimal flag word: Convert.ToInt64 with base 16 turns
        /// "1A" into 26 for flags. The same raw text is passed to ErrorManager.CheckDeviceErroFlag
        /// to build errList. Text that is not hexadecimal makes Convert.ToInt64 throw.
        /// </summary>
        public Error GetError(ref IEnumerable<Error> errList, ref long flags)
        {
            var recive = new ReciveMessage();
            Error errorResult = Error.NoError;
            errorResult = IT480Communication.SendReceive(ComInfo, DeviceCommand.Command.GERR, null, null, ref recive);
            if(errorResult == Error.NoError)
            {
                if (recive.Param != null && recive.Param.Count > 0)
                {
                    flags = Convert.ToInt64(recive.Param[0], 16);
                    errList = ErrorManager.CheckDeviceErroFlag(recive.Param[0]);
                }
            }
            else
            {
                recive.Error = errorResult;
            }
            return recive.Error;
        }
        /// <summary>
        /// シリアル通信用のポートを開く
        /// </summary>
        /// <returns>エラー情報</returns>
        public Error Open()
        {
            return IT480Communication.Open(ComInfo);
        }

        /// <summary>
        /// シリアル通信用のポートを閉じる
        /// </summary>
        public void Close()
        {
            IT480Communication.Close(ComInfo);
        }
        public void UpdateView()
        {

            // Only raises a PropertyChanged notification named HasMarker; no device communication
            // takes place.
            OnPropertyChanged("HasMarker");
        }
    }
}
