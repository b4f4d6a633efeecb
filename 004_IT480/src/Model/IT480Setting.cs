/*
 * Acts as the settings front end for one selected Device. ChangeDevice stores the target, and the
 * set, update, reload, current-test and FT methods forward to it, so ChangeDevice must run first.
 * It also turns raw temperature replies into TempDataSet values and samples Td/Ts pairs over a
 * fixed time window.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using static IT_480.Model.ErrorManager;
using IT_480.Common;
using IT_480.ViewModel;

namespace IT_480.Model
{
    public class IT480Setting
    {
        public enum TestType
        { Start, Stop}
        /// <summary>
        /// Whether Data is null or NaN records which kind of failure occurred; see GetCurrentTemp.
        /// </summary>
        public class TempDataSet
        {
            public TempDataSet()
            {
                Data = null;
                Error = Error.NoError;
            }
            public double? Data { get; set; }
            public Error Error { get; set; }
        }
        private Device targetDevice;
        private DevInfo currentSetting;


        public void SetEmissivity(double emi, ref Error error)
        {
            targetDevice.SetEmissivity(emi, ref error);
        }

        public void SetAverage(int avg, ref Error error)
        {
            targetDevice.SetAverage(avg, ref error);
        }

        public DevInfo ChangeDevice(Device selectedDevice)
        {
            targetDevice = selectedDevice;
            currentSetting = targetDevice.DevInfo;
            return currentSetting;
        }

        public bool Update(DevInfo editedSettins,ref Dictionary<ProgrammerViewModel.SetOrder,Error> errors)
        {
            
            return targetDevice.UpdateSetting(editedSettins,ref errors);
        }

        /// <summary>
        /// On success, the freshly read DevInfo replaces the device's cache as a new object, which
        /// raises its change notification. On any error, reloadedDevInfo becomes null and the cache
        /// keeps its old values, discarding any fields read before the failure.
        /// </summary>
        public bool Reload(ref DevInfo reloadedDevInfo)
        {
            // The model is not read back, so the stored one is kept.
            DevInfo checkerDevInfo = new DevInfo { Model = targetDevice.DevInfo.Model };
            Error errorResult;
            bool result = false;
            errorResult = targetDevice.GetDeviceSetting(ref checkerDevInfo);
            if (CheckError(errorResult) == true)
            {
                targetDevice.DevInfo = checkerDevInfo;
                reloadedDevInfo = checkerDevInfo;
                result = true;
            }
            else
            {
                reloadedDevInfo = null;
            }
            return result;
        }
        public async Task<TempDataSet> GetCurrentTemp(Device target)
        {
            var result = new TempDataSet();
            ReciveMessage reciveMessage = await target.GetDeviceTemp();
            result.Error = reciveMessage.Error;
            // Under-range and over-range errors still carry a reading, so the value is parsed, and
            // a missing field gives NaN. Calculation and ADC errors give null and every other
            // error gives NaN. Error is passed through in all cases.
            if (reciveMessage.Error == Error.NoError ||
                reciveMessage.Error == Error.DeviceUnderError ||
                reciveMessage.Error == Error.DeviceOverError)
            {
                if (reciveMessage.Param != null && reciveMessage.Param.Count > 0)
                {
                    result.Data = Utility.ToDoubleInvariant(reciveMessage.Param[0]);
                }
                else
                {
                    result.Data = double.NaN;
                }
            }
            else if (reciveMessage.Error == Error.DeviceCalcError || reciveMessage.Error== Error.DeviceAdcVtpError || reciveMessage.Error==Error.DeviceAdcVthmError || reciveMessage.Error==Error.DeviceAdcVthn2Error)
            {
                result.Data = null;
            }
            else
            {
                result.Data = double.NaN;
            }
            return result;
        }
        public Error CurrentTest(TestType type,int outMA)
        {
            return targetDevice.StartStopCurrentTest(type, outMA);
        }
        /// <summary>
        /// Polls GetTdTs roughly every 100 ms for about 3 seconds on a thread-pool thread,
        /// appending each pair to Td and Ts; with fast replies that is around 30 samples. The first
        /// failed read records its Error and stops the loop, keeping the samples gathered so far.
        /// </summary>
        public async Task<TdTsResult> GetTdTsForEMI()
        {
            var result = await Task.Run(() => {
                double[] Tdts = new double[2];
                TdTsResult tdtsResult = new TdTsResult();
                tdtsResult.Td = new List<double>();
                tdtsResult.Ts = new List<double>();
                tdtsResult.Td.Clear();
                tdtsResult.Ts.Clear();
                System.Diagnostics.Stopwatch sw = new System.Diagnostics.Stopwatch();
                sw.Start();
                while(sw.ElapsedMilliseconds <= 3000)
                {
                    Error errorResult = targetDevice.GetTdTs(ref Tdts);
                    if(errorResult == Error.NoError)
                    {
                        tdtsResult.Td.Add(Tdts[0]);
                        tdtsResult.Ts.Add(Tdts[1]);
                    }
                    else
                    {
                        tdtsResult.Error = errorResult;
                        break;
                    }
                    System.Threading.Thread.Sleep(100);
                }
                sw.Stop();
                return tdtsResult;
            });
            return result;
        }
        /// <summary>
        /// Each temperature is rounded to three decimals before sending, so 25.12345 becomes
        /// 25.123. Queries run in the order td, ts, tx, tb and stop at the first failure with
        /// false. Outputs before the failure are already written, and later ones stay untouched.
        /// </summary>
        public bool GetFT(double td,double ts,double tx,double tb,ref double ftd,ref double fts,ref double ftx,ref double ftb)
        {
            Error errorResult = Error.NoError;
            td = Math.Round(td, 3);
            ts = Math.Round(ts, 3);
            tx = Math.Round(tx, 3);
            tb = Math.Round(tb, 3);
            errorResult = targetDevice.GetFT(td, ref ftd);
            if(errorResult != Error.NoError)
            {
                return false;
            }
            errorResult = targetDevice.GetFT(ts, ref fts);
            if(errorResult != Error.NoError)
            {
                return false;
            }
            errorResult = targetDevice.GetFT(tx, ref ftx);
            if (errorResult != Error.NoError)
            {
                return false;
            }
            errorResult = targetDevice.GetFT(tb, ref ftb);
            if (errorResult != Error.NoError)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Returns true only for NoError; device warnings such as under-range count as failure
        /// here.
        /// </summary>
        private bool CheckError(Error errorResult)
        {
            if (errorResult == Error.NoError)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
    }
}
