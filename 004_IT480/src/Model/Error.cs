namespace IT_480.Model
{
    using System.Collections.Generic;
    using Common;
    using Properties;

    /// <summary>
    /// Converts device errors to form that is displayed on the GUI.<br/>
    /// </summary>
    public class ErrorManager : ViewModelBase
    {
        /// <summary>
        /// GUI use error code enumerator
        /// </summary>
        public enum Error
        {
            /// <summary>
            /// Normal completion
            /// </summary>
            NoError = 0,

            /// <summary>
            /// Same device is connected
            /// </summary>
            DuplicateError = 1,

            /// <summary>
            /// Exceeded the number of connected devices
            /// </summary>
            ConnectionLimitExceeded = 2,

            /// <summary>
            /// There is no device
            /// </summary>
            ZeroDevice = 999,

            /// <summary>
            /// Timeout of serial communication.
            /// </summary>
            CommunicationTimeoutError = 13,

            /// <summary>
            /// Failed to open IO port
            /// </summary>
            CommunicationOpenError = 17,

            /// <summary>
            /// Transmission of IO port failed
            /// </summary>
            CommunicationSendError = 18,
            
            /// <summary>
            /// Receiption of IO port failed
            /// </summary>
            CommunicationRecieveError = 19,

            /// <summary>
            /// Calibration and measurement were aborted due to unstable temperature.
            /// </summary>
            CalcStabilityError = 15,

            /// <summary>
            /// Out of range on tempereture (calibration and measurement)
            /// </summary>
            CalcRangeError = 16,
            
            /// <summary>
            ///  There are errors in emissivity ε.
            /// </summary>
            CalcEmiError = 20,

            /// <summary>
            /// Number of tempering times for Auto Emissivity is too small.
            /// </summary>
            CountUnderError = 21,

            /// <summary>
            ///  There are errors in the target temperature Tp − the substrate temperature Tt − emissivity ε combination.
            /// </summary>
            TempDiffError = 22,

            /// <summary>
            /// Incorrect setting file
            /// </summary>
            SettingFileReadError = 3,

            /// <summary>
            /// Failed to save file
            /// </summary>
            FileSaveError = 4,

            /// <summary>
            /// Failed to read file
            /// </summary>
            LoadFileError = 7,

            /// <summary>
            /// Format exceptions
            /// </summary>
            DeviceFormatError = 101,

            /// <summary>
            /// Parameter exceeds range that is permitted in the device
            /// </summary>
            DeviceRangeError = 102,

            /// <summary>
            /// Command cannot be executed in present device status
            /// </summary>
            CantExecuteError = 103,

            /// <summary>
            /// The device was not calibrated. Calibration is canceled because the temperature was not stabilized.
            /// </summary>
            DeviceRockError = 104,

            /// <summary>
            /// Error in writing 
            /// </summary>
            DeviceWriteError = 105,

            /// <summary>
            /// Reading error
            /// </summary>
            DeviceReadError = 106,

            /// <summary>
            /// Not reaching Tp while measurement
            /// </summary>
            DeviceUnderError = 107,

            /// <summary>
            /// Tp exceeds the limit setting
            /// </summary>
            DeviceOverError = 108,

            /// <summary>
            /// There are errors in the target temperature Tp − the substrate temperature Tt − emissivity ε combination.
            /// </summary>
            DeviceCalcError = 109,

            /// <summary>
            /// There are errors in the analog setting &lt;AD&gt;Tp+) AND &lt;AD&gt;Tp-) or &lt;AD&gt;Tp-) AND &lt;AD&gt;Tt).
            /// </summary>
            DeviceAdcVtpError = 110,

            /// <summary>
            /// Errors are occurred to the internal environment. Please contact your local branch office.　　
            /// </summary>
            DeviceAdcVthmError = 120,

            /// <summary>
            ///　No reference could not be calculated in measurement or calibration execution. 
            /// </summary>
            DeviceAdcVthn2Error = 140,

            /// <summary>
            /// Command response is abnormal.
            /// </summary>
            DeviceCommandError = 199,

            /// <summary>
            /// Error of EEPROM read/write
            /// </summary>
            DeviceEepromError = 201,

            /// <summary>
            /// Calibration data read error
            /// </summary>
            DeviceCorrectError = 202,

            /// <summary>
            /// Failed to read settings in device detection
            /// </summary>
            ScanErrorSettings = 301,

            /// <summary>
            /// Failed to read temperature limit setting in device detection
            /// </summary>
            ScanErrorLimit = 303,

            /// <summary>
            /// Failed to read GZ in device detection
            /// </summary>
            ScanErrorGZ = 304,

            /// <summary>
            /// Failed to read firmware version in device detection
            /// </summary>
            ScanErrorVer = 305,

            /// <summary>
            /// Failed to read product name in device detection
            /// </summary>
            ScanErrorModel = 306,

            /// <summary>
            /// Something wrong with flag in device detection
            /// </summary>
            ScanErrorFlag = 307,

            /// <summary>
            /// Detection of device was failed
            /// </summary>
            DeviceScanFailed = 308,

            /// <summary>
            /// This detected device cannot be used by this software.
            /// </summary>
            NoValideDevice = 309,
        }

        /// <summary>
        /// Judge whether if an error is an error of communication or not.
        /// </summary>
        /// <param name="error">GUI use error code</param>
        /// <returns>If it is the error code of communication, it returns true. Returns false if  it is not.</returns>
        public static bool IsCommunicationErrorOccurred(Error error)
        {
            bool isCommunicationError = false;
            // Only the four Communication* codes count here. DeviceCommandError and the device
            // read and write codes share the communication message below but are not counted as
            // communication errors.
            switch (error)
            {
                case Error.CommunicationTimeoutError:
                case Error.CommunicationOpenError:
                case Error.CommunicationSendError:
                case Error.CommunicationRecieveError:
                    isCommunicationError = true;
                    break;
                default:
                    isCommunicationError = false;
                    break;
            }

            return isCommunicationError;
        }

        /// <summary>
        /// Outputs error message corresponding to the error code.
        /// </summary>
        /// <param name="errorType">GUI use error code</param>
        /// <returns>Returns error message corresponding to the error code.</returns>
        public static string SelectErrorMessage(Error errorType)
        {
            string message = string.Empty;

            // Codes with no case, such as the ScanError* values and DuplicateError-like additions,
            // return an empty message; callers get "" rather than null.
            switch (errorType)
            {
                // NoError gives an empty string.
                case Error.NoError:
                    break;
                case Error.ZeroDevice:
                    message = Resources.ErrMsgZeroDevice;
                    break;
                case Error.DuplicateError:
                    message = Resources.ErrMsgDuplicate;
                    break;
                case Error.ConnectionLimitExceeded:
                    message = Resources.ErrMessage2;
                    break;
                case Error.SettingFileReadError:
                    message = Resources.ErrMsgSettingFileRead;
                    break;
                case Error.FileSaveError:
                    message = Resources.ErrMsgFileSave;
                    break;
                case Error.LoadFileError:
                    message = Resources.ErrMsgLoadFile;
                    break;
                case Error.CommunicationTimeoutError:
                case Error.DeviceCommandError:
                case Error.CommunicationOpenError:
                case Error.CommunicationSendError:
                case Error.CommunicationRecieveError:
                case Error.DeviceFormatError:
                case Error.DeviceWriteError:
                case Error.DeviceReadError:
                    // Several transport and protocol failures share one generic communication
                    // message.
                    message = Resources.ErrMessageComm;
                    break;
                case Error.CalcStabilityError:
                    message = Resources.ErrMsgCalcStability;
                    break;
                case Error.CalcRangeError:
                    message = Resources.ErrMsgCalcRange;
                    break;
                case Error.CalcEmiError:
                    message = Resources.ErrMsgCalcEmi;
                    break;
                case Error.CountUnderError:
                    message = Resources.ErrMsgCountUnder;
                    break;
                case Error.TempDiffError:
                    message = Resources.ErrMsgTempDiff;
                    break;
                case Error.DeviceEepromError:
                    message = Resources.ErrMsgDeviceEeprom;
                    break;
                case Error.DeviceCorrectError:
                    message = Resources.ErrMsgDeviceCorrect;
                    break;
                case Error.DeviceRangeError:
                    message = Resources.ErrMsgDeviceRange;
                    break;
                case Error.CantExecuteError:
                    message = Resources.ErrMsgCanExecute;
                    break;
                case Error.DeviceRockError:
                    message = Resources.ErrMsgDeviceRock;
                    break;
                case Error.DeviceUnderError:
                    message = Resources.ErrMsgDeviceUnder;
                    break;
                case Error.DeviceOverError:
                    message = Resources.ErrMsgDeviceOver;
                    break;
                case Error.DeviceCalcError:
                    message = Resources.ErrMsgDeviceCalc;
                    break;
                case Error.DeviceAdcVtpError:
                    message = Resources.ErrMsgDeviceAdcVtp;
                    break;
                case Error.DeviceAdcVthmError:
                    message = Resources.ErrMsgDeviceAdcVthm;
                    break;
                case Error.DeviceAdcVthn2Error:
                    message = Resources.ErrMsgDeviceAdcVthn2;
                    break;
                case Error.DeviceScanFailed:
                    message = Resources.ErrMsgDeviceScan;
                    break;
                case Error.NoValideDevice:
                    message = Resources.ErrMsgNoValideDevice;
                    break;
                default:
                    break;
            }

            return message;
        }

        /// <summary>
        /// Returns the error code corresponding to the error flag as a list. 
        /// </summary>
        /// <param name="flag">Device error flag.</param>
        /// <returns>Error list corresponding to the error flag.</returns>
        internal static IEnumerable<Error> CheckDeviceErroFlag(string flag)
        {
            List<Error> errorList = new List<Error>();

            // The flag is hex text, and Convert.ToInt64 throws on text that is not valid hex.
            long errflag = System.Convert.ToInt64(flag,16);

            // Bits 32 to 39
            if ((errflag & 0xFF00000000L) != 0)
            {
                // Any set bit in the byte 0xFF00000000 adds one EEPROM error, however many bits in
                // that byte are set.
                errorList.Add(ErrorManager.Error.DeviceEepromError);
            }

            // Bits 24 to 31
            if ((errflag & 0xFF000000L) != 0)
            {
                // Both bytes are checked on their own, so a single flag can give both errors. Bits
                // below 24 never add an error here.
                errorList.Add(ErrorManager.Error.DeviceCorrectError);
            }

            return errorList;
        }
    }
}
