/*
 * Drives manual jog over Modbus unit 1. Register 12292 enables or disables jog, 12293 and 12294
 * run left and right jog, and three registers from 8709 take speed, acceleration and deceleration.
 * IsEnable, IsLeftRotate and IsRightRotate mirror what was last written, and the handlers read
 * them to decide which writes to send, so they stay accurate only while writes go through these
 * methods. Before a jog starts, the opposite direction is stopped first. Init reads a capability
 * bit, and when it marks jog disabled, all eight commands refuse with a warning.
 */
using Athena.Common;
using HandyControl.Controls;
using Prism.Commands;
using TouchSocket.Core;
using TouchSocket.Modbus;

namespace Athena.ViewModels
{
    public class JogControlViewModel : BaseMainViewModel
    {
        private readonly ModbusFactory modbus;

        public JogControlViewModel(ModbusFactory modbus)
        {
            this.modbus = modbus;
            SetAndEnableCmd = new(SetAndEnable);
            StopCmd = new(Stop);
            LeftRotateCmd = new(LeftRotate);
            NotLeftRotateCmd = new(NotLeftRotate);
            RightRotateCmd = new(RightRotate);
            NotRightRotateCmd = new(NotRightRotate);
            ClickLeftCmd = new(ClickLeft);
            ClickRightCmd = new(ClickRight);
            Init();
        }

        private bool isEnable;
        public bool IsEnable
        {
            get { return isEnable; }
            set { SetProperty(ref isEnable, value); }
        }

        /// <summary>
        /// Default values sent by SetAndEnable; each ushort fills one 16-bit register.
        /// </summary>
        private ushort speed = 50;
        public ushort Speed
        {
            get { return speed; }
            set { SetProperty(ref speed, value); }
        }

        private ushort accTime = 50;
        public ushort AccTime
        {
            get { return accTime; }
            set { SetProperty(ref accTime, value); }
        }

        private ushort decTime = 50;
        public ushort DecTime
        {
            get { return decTime; }
            set { SetProperty(ref decTime, value); }
        }

        /// <summary>
        /// Set only after the write to 12293 completes, so a failed write leaves the flag at its
        /// old value.
        /// </summary>
        private bool isLeftRotate;
        public bool IsLeftRotate
        {
            get { return isLeftRotate; }
            set { SetProperty(ref isLeftRotate, value); }
        }

        private bool isRightRotate;
        public bool IsRightRotate
        {
            get { return isRightRotate; }
            set { SetProperty(ref isRightRotate, value); }
        }

        /// <summary>
        /// Filled by CheckJogStatus from register 12385, and checked first by every command
        /// handler.
        /// </summary>
        private bool isJogDisabled;
        public bool IsJogDisabled
        {
            get { return isJogDisabled; }
            set { SetProperty(ref isJogDisabled, value); }
        }

        public DelegateCommand SetAndEnableCmd { get; set; }
        public DelegateCommand StopCmd { get; set; }
        public DelegateCommand LeftRotateCmd { get; set; }
        public DelegateCommand NotLeftRotateCmd { get; set; }
        public DelegateCommand RightRotateCmd { get; set; }
        public DelegateCommand NotRightRotateCmd { get; set; }
        public DelegateCommand ClickLeftCmd { get; set; }
        public DelegateCommand ClickRightCmd { get; set; }

        private bool isLock = false;
        public bool IsLock
        {
            get { return isLock; }
            set { SetProperty(ref isLock, value); }
        }

        /// <summary>
        /// Toggles right jog. A running left jog is stopped first by writing 0 to 12293.
        /// </summary>
        async void ClickRight()
        {
            if (IsJogDisabled)
            {
                Growl.WarningGlobal("JOG功能已被禁用，无法操作");
                return;
            }

            try
            {
                // When jog is not enabled, the click does nothing and shows no warning.
                if (IsEnable)
                {
                    await StopLeftJog();
                    // The local flag, not a read of the register, decides whether 0 or 1 is
                    // written.
                    if (IsRightRotate)
                    {
                        await modbus.GetInstance().WriteSingleRegisterAsync(1, 12294, 0);
                        IsRightRotate = false;
                    }
                    else
                    {
                        await modbus.GetInstance().WriteSingleRegisterAsync(1, 12294, 1);
                        IsRightRotate = true;
                    }
                }
            }
            catch (Exception e)
            {
                Growl.WarningGlobal(e.Message);
            }
        }

        /// <summary>
        /// Mirror of ClickRight for register 12293: it stops a running right jog, then toggles left
        /// jog.
        /// </summary>
        async void ClickLeft()
        {
            if (IsJogDisabled)
            {
                Growl.WarningGlobal("JOG功能已被禁用，无法操作");
                return;
            }

            try
            {
                if (IsEnable)
                {
                    await StopRightJog();
                    if (IsLeftRotate)
                    {
                        await modbus.GetInstance().WriteSingleRegisterAsync(1, 12293, 0);
                        IsLeftRotate = false;
                    }
                    else
                    {
                        await modbus.GetInstance().WriteSingleRegisterAsync(1, 12293, 1);
                        IsLeftRotate = true;
                    }
                }
            }
            catch (Exception e)
            {
                Growl.WarningGlobal(e.Message);
            }
        }

        /// <summary>
        /// Turns right jog off. StopLeftJog runs before the IsEnable check, so a known left jog is
        /// stopped even when jog is not enabled.
        /// </summary>
        async void NotRightRotate()
        {
            if (IsJogDisabled)
            {
                Growl.WarningGlobal("JOG功能已被禁用，无法操作");
                return;
            }

            try
            {
                await StopLeftJog();
                if (IsEnable)
                {
                    await modbus.GetInstance().WriteSingleRegisterAsync(1, 12294, 0);
                    IsRightRotate = false;
                }
            }
            catch (Exception e)
            {
                Growl.WarningGlobal(e.Message);
            }
        }

        /// <summary>
        /// Turns right jog on without toggling. If right jog is already on, 1 is written again.
        /// </summary>
        async void RightRotate()
        {
            if (IsJogDisabled)
            {
                Growl.WarningGlobal("JOG功能已被禁用，无法操作");
                return;
            }

            try
            {
                await StopLeftJog();
                if (IsEnable)
                {
                    await modbus.GetInstance().WriteSingleRegisterAsync(1, 12294, 1);
                    IsRightRotate = true;
                }
            }
            catch (Exception e)
            {
                Growl.WarningGlobal(e.Message);
            }
        }

        /// <summary>
        /// Turns left jog off after stopping any right jog, the mirror of NotRightRotate.
        /// </summary>
        async void NotLeftRotate()
        {
            if (IsJogDisabled)
            {
                Growl.WarningGlobal("JOG功能已被禁用，无法操作");
                return;
            }

            try
            {
                await StopRightJog();
                if (IsEnable)
                {
                    await modbus.GetInstance().WriteSingleRegisterAsync(1, 12293, 0);
                    IsLeftRotate = false;
                }
            }
            catch (Exception e)
            {
                Growl.WarningGlobal(e.Message);
            }
        }

        /// <summary>
        /// Turns left jog on without toggling, after stopping any right jog.
        /// </summary>
        async void LeftRotate()
        {
            if (IsJogDisabled)
            {
                Growl.WarningGlobal("JOG功能已被禁用，无法操作");
                return;
            }

            try
            {
                await StopRightJog();
                if (IsEnable)
                {
                    await modbus.GetInstance().WriteSingleRegisterAsync(1, 12293, 1);
                    IsLeftRotate = true;
                }
            }
            catch (Exception e)
            {
                Growl.WarningGlobal(e.Message);
            }

        }

        /// <summary>
        /// Stops a running left jog by writing 0 to 12293.
        /// </summary>
        async Task StopLeftJog()
        {
            // The flag check skips the write when no left jog is known to run, so repeated calls
            // send nothing.
            if (IsLeftRotate)
            {
                await modbus.GetInstance().WriteSingleRegisterAsync(1, 12293, 0);
                IsLeftRotate = false;
            }
        }

        /// <summary>
        /// Stops a running right jog by writing 0 to 12294.
        /// </summary>
        async Task StopRightJog()
        {
            if (IsRightRotate)
            {
                await modbus.GetInstance().WriteSingleRegisterAsync(1, 12294, 0);
                IsRightRotate = false;
            }
        }

        async void SetAndEnable()
        {
            if (IsJogDisabled)
            {
                Growl.WarningGlobal("JOG功能已被禁用，无法操作");
                return;
            }

            try
            {
                IsLoading = true;

                // Enable is written before the parameters. If the parameter write fails, 12292
                // already holds 1 while IsEnable stays false.
                await modbus.GetInstance().WriteSingleRegisterAsync(1, 12292, 1);
                // The six bytes hold the three 16-bit values in order, landing in 8709 for speed,
                // 8710 for acceleration and 8711 for deceleration.
                using (var res = new ValueByteBlock(6))
                {
                    res.WriteUInt16(Speed);
                    res.WriteUInt16(AccTime);
                    res.WriteUInt16(DecTime);
                    await modbus.GetInstance().WriteMultipleRegistersAsync(1, 8709, res.ToArray());
                    IsEnable = true;
                }
            }
            catch (Exception e)
            {
                Growl.WarningGlobal(e.Message);
            }
            finally
            {
                IsLoading = false;
            }
        }

        async void Stop()
        {
            if (IsJogDisabled)
            {
                Growl.WarningGlobal("JOG功能已被禁用，无法操作");
                return;
            }

            try
            {
                IsLoading = true;
                // IsEnable is still true here, so NotLeftRotate and NotRightRotate do send their
                // 0. Both are async void and not awaited, so their writes are only started when
                // the disable write below is sent.
                if (IsLeftRotate)
                {
                    NotLeftRotate();
                }
                if (IsRightRotate)
                {
                    NotRightRotate();
                }
                await modbus.GetInstance().WriteSingleRegisterAsync(1, 12292, 0);
                IsEnable = false;
            }
            catch (Exception e)
            {
                Growl.WarningGlobal(e.Message);
            }
            finally
            {
                IsLoading = false;
            }
        }

        async void Init()
        {
            // Without a connection no check runs, and IsJogDisabled keeps its default false.
            if (AppGlobal.IsConnect)
            {
                await CheckJogStatus();
            }
        }

        private async Task CheckJogStatus()
        {
            try
            {
                // When not connected, jog is treated as available.
                if (!AppGlobal.IsConnect)
                {
                    IsJogDisabled = false;
                    return;
                }
                
                var res = await modbus.GetInstance().ReadHoldingRegistersAsync(1, 12385, 1);
                using var reader = res.CreateReader();
                // For example, 0x0201 has bit 9 set and disables jog, while 0x0001 leaves it
                // available.
                var devfun0 = reader.ReadUInt16();
                
                // DevFun0(12385)的bit 9: 0=打开JOG(功能可用), 1=禁用JOG(功能禁用)
                IsJogDisabled = (devfun0 & 0x0200) != 0; // 0x0200 = 512 = 2^9, 即bit 9
                
                // Only local flags are reset, so none claims a running or enabled jog; no register
                // is written.
                if (IsJogDisabled)
                {
                    IsEnable = false;
                    IsLeftRotate = false;
                    IsRightRotate = false;
                }
            }
            catch (Exception e)
            {
                Growl.WarningGlobal(e.Message);
            }
        }
    }
}
