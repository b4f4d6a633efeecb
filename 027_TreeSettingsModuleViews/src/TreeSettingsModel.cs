using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Media;
using System.Xml.Serialization;
using TempBackEnd;

namespace TreeSettingsModule
{
    /// <summary>
    /// The chip's settings as the tree shows them: 26 register bytes from address 0x80 (two bytes an
    /// address, in the order of the write packet) and 14 multiplier/compensation bytes from 0x8D.
    /// The flags are bits of ProxSettings0 and ProxSettings3. XmlSerializer saves it as a snapshot,
    /// so members that are no register data are [XmlIgnore].
    /// </summary>
    public class TreeSettingsModel : INotifyPropertyChanged, ICloneable
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null) handler(this, new PropertyChangedEventArgs(propertyName));
        }

        private const byte SettingsAddress = 0x80;
        private const int SettingsLength = 26;
        private const byte CompensationAddress = 0x8D;
        private const int CompensationLength = 14;

        /// <summary>
        /// The names the .h file gives the registers, in register order.
        /// </summary>
        private static readonly string[] HFileNames =
        {
            "PXS_SETTINGS_0", "PXS_SETTINGS_1", "PXS_SETTINGS_2", "PXS_SETTINGS_3",
            "EVENT_MASK", "ZOOM_TIMEOUT", "HALT_TIMEOUT", "RDY_TIMEOUT", "NM_PERIOD", "LP_PERIOD",
            "PROX_THR_CH0", "TOUCH_THR_CH0", "TOUCH_THR_CH1", "TOUCH_THR_CH2", "TOUCH_THR_CH3",
            "TOUCH_THR_CH4", "TOUCH_THR_CH5", "TOUCH_THR_CH6",
            "ATI_TARGET_CH1_6", "ATI_TARGET_CH0", "BASE_VALUE_CH1_6_CH0", "ACTIVE_CHANNELS",
            "TAP_TIMER_LIMIT", "TAP_THRESHOLD", "SWIPE_TIMER_LIMIT", "SWIPE_THRESHOLD",
            "SENS_&_COMP_0", "COMPENSATION_0", "SENS_&_COMP_1", "COMPENSATION_1", "SENS_&_COMP_2", "COMPENSATION_2",
            "SENS_&_COMP_3", "COMPENSATION_3", "SENS_&_COMP_4", "COMPENSATION_4", "SENS_&_COMP_5", "COMPENSATION_5",
            "SENS_&_COMP_6", "COMPENSATION_6"
        };

        private byte[] registers = new byte[SettingsLength + CompensationLength];

        private byte GetRegister(int index) => registers[index];

        private void SetRegister(int index, byte value, string propertyName)
        {
            registers[index] = value;
            OnPropertyChanged(propertyName);
        }

        private bool GetBit(int index, int bit) => ((registers[index] >> bit) & 1) == 1;

        private void SetBit(int index, int bit, bool value, string propertyName)
        {
            registers[index] = (byte)(value ? registers[index] | (1 << bit) : registers[index] & ~(1 << bit));
            OnPropertyChanged(propertyName);
        }

        #region Registers
        public byte ProxSettings0 { get => GetRegister(0); set => SetRegister(0, value, "ProxSettings0"); }
        public byte ProxSettings1 { get => GetRegister(1); set => SetRegister(1, value, "ProxSettings1"); }
        public byte ProxSettings2 { get => GetRegister(2); set => SetRegister(2, value, "ProxSettings2"); }
        public byte ProxSettings3 { get => GetRegister(3); set => SetRegister(3, value, "ProxSettings3"); }
        public byte EventMask { get => GetRegister(4); set => SetRegister(4, value, "EventMask"); }
        public byte ZoomTimeoutByte { get => GetRegister(5); set => SetRegister(5, value, "ZoomTimeoutByte"); }
        public byte HaltTimeoutByte { get => GetRegister(6); set => SetRegister(6, value, "HaltTimeoutByte"); }
        public byte RDYTimeoutByte { get => GetRegister(7); set => SetRegister(7, value, "RDYTimeoutByte"); }
        public byte NormalModePeriodByte { get => GetRegister(8); set => SetRegister(8, value, "NormalModePeriodByte"); }
        public byte LowPowerPeriodByte { get => GetRegister(9); set => SetRegister(9, value, "LowPowerPeriodByte"); }
        public byte ProxThresholdCh0Byte { get => GetRegister(10); set => SetRegister(10, value, "ProxThresholdCh0Byte"); }
        public byte TouchThresholdCh0Byte { get => GetRegister(11); set => SetRegister(11, value, "TouchThresholdCh0Byte"); }
        public byte TouchThresholdCh1Byte { get => GetRegister(12); set => SetRegister(12, value, "TouchThresholdCh1Byte"); }
        public byte TouchThresholdCh2Byte { get => GetRegister(13); set => SetRegister(13, value, "TouchThresholdCh2Byte"); }
        public byte TouchThresholdCh3Byte { get => GetRegister(14); set => SetRegister(14, value, "TouchThresholdCh3Byte"); }
        public byte TouchThresholdCh4Byte { get => GetRegister(15); set => SetRegister(15, value, "TouchThresholdCh4Byte"); }
        public byte TouchThresholdCh5Byte { get => GetRegister(16); set => SetRegister(16, value, "TouchThresholdCh5Byte"); }
        public byte TouchThresholdCh6Byte { get => GetRegister(17); set => SetRegister(17, value, "TouchThresholdCh6Byte"); }
        public byte ATITargetCH1_6Byte { get => GetRegister(18); set => SetRegister(18, value, "ATITargetCH1_6Byte"); }
        public byte ATITargetCH0Byte { get => GetRegister(19); set => SetRegister(19, value, "ATITargetCH0Byte"); }
        public byte BaseValueByte { get => GetRegister(20); set => SetRegister(20, value, "BaseValueByte"); }
        public byte ActiveChannels { get => GetRegister(21); set => SetRegister(21, value, "ActiveChannels"); }
        public byte TapTimerLimitByte { get => GetRegister(22); set => SetRegister(22, value, "TapTimerLimitByte"); }
        public byte TapThresholdByte { get => GetRegister(23); set => SetRegister(23, value, "TapThresholdByte"); }
        public byte SwipeTimerLimitByte { get => GetRegister(24); set => SetRegister(24, value, "SwipeTimerLimitByte"); }
        public byte SwipeThresholdByte { get => GetRegister(25); set => SetRegister(25, value, "SwipeThresholdByte"); }
        public byte Ch0MultByte { get => GetRegister(26); set => SetRegister(26, value, "Ch0MultByte"); }
        public byte Ch0CompensationByte { get => GetRegister(27); set => SetRegister(27, value, "Ch0CompensationByte"); }
        public byte Ch1MultByte { get => GetRegister(28); set => SetRegister(28, value, "Ch1MultByte"); }
        public byte Ch1CompensationByte { get => GetRegister(29); set => SetRegister(29, value, "Ch1CompensationByte"); }
        public byte Ch2MultByte { get => GetRegister(30); set => SetRegister(30, value, "Ch2MultByte"); }
        public byte Ch2CompensationByte { get => GetRegister(31); set => SetRegister(31, value, "Ch2CompensationByte"); }
        public byte Ch3MultByte { get => GetRegister(32); set => SetRegister(32, value, "Ch3MultByte"); }
        public byte Ch3CompensationByte { get => GetRegister(33); set => SetRegister(33, value, "Ch3CompensationByte"); }
        public byte Ch4MultByte { get => GetRegister(34); set => SetRegister(34, value, "Ch4MultByte"); }
        public byte Ch4CompensationByte { get => GetRegister(35); set => SetRegister(35, value, "Ch4CompensationByte"); }
        public byte Ch5MultByte { get => GetRegister(36); set => SetRegister(36, value, "Ch5MultByte"); }
        public byte Ch5CompensationByte { get => GetRegister(37); set => SetRegister(37, value, "Ch5CompensationByte"); }
        public byte Ch6MultByte { get => GetRegister(38); set => SetRegister(38, value, "Ch6MultByte"); }
        public byte Ch6CompensationByte { get => GetRegister(39); set => SetRegister(39, value, "Ch6CompensationByte"); }

        /// <summary>
        /// The channels the plots show: the same byte that is written to the chip as ActiveChannels.
        /// </summary>
        public byte ActiveChannelsOnChip => ActiveChannels;
        #endregion

        #region Flags of ProxSettings0 (bit 0 first) and ProxSettings3
        public bool ForceHalt { get => GetBit(0, 0); set => SetBit(0, 0, value, "ForceHalt"); }
        public bool IncreaseStability { get => GetBit(0, 1); set => SetBit(0, 1, value, "IncreaseStability"); }
        public bool DebugATI { get => GetBit(0, 2); set => SetBit(0, 2, value, "DebugATI"); }
        public bool DoReseed { get => GetBit(0, 3); set => SetBit(0, 3, value, "DoReseed"); }
        public bool RedoATI { get => GetBit(0, 4); set => SetBit(0, 4, value, "RedoATI"); }
        public bool ATIBand_large { get => GetBit(0, 5); set => SetBit(0, 5, value, "ATIBand_large"); }
        public bool PartialATI { get => GetBit(0, 6); set => SetBit(0, 6, value, "PartialATI"); }
        public bool AutoATI { get => GetBit(0, 7); set => SetBit(0, 7, value, "AutoATI"); }

        public bool ChargingFreqCh0 { get => GetBit(3, 0); set => SetBit(3, 0, value, "ChargingFreqCh0"); }
        public bool ChargingFreqCh1_6 { get => GetBit(3, 1); set => SetBit(3, 1, value, "ChargingFreqCh1_6"); }
        public bool Ch0Distr { get => GetBit(3, 2); set => SetBit(3, 2, value, "Ch0Distr"); }
        public bool HaltCharge { get => GetBit(3, 3); set => SetBit(3, 3, value, "HaltCharge"); }
        public bool FloatCxPins { get => GetBit(3, 4); set => SetBit(3, 4, value, "FloatCxPins"); }
        public bool ProjBiasCurrent { get => GetBit(3, 5); set => SetBit(3, 5, value, "ProjBiasCurrent"); }
        public bool OffMode { get => GetBit(3, 6); set => SetBit(3, 6, value, "OffMode"); }
        public bool AckReset { get => GetBit(3, 7); set => SetBit(3, 7, value, "AckReset"); }
        #endregion

        /// <summary>
        /// When the snapshot was saved, in the form of the log's Date,Time columns.
        /// </summary>
        public string TimeStamp { get; set; }

        /// <summary>
        /// The values last read from or written to the chip; the change poll compares with it.
        /// </summary>
        [XmlIgnore]
        public TreeSettingsModel PrevSettings { get; set; }

        private string _infotext;
        [XmlIgnore]
        public string InfoText
        {
            get { return _infotext; }
            set { _infotext = value; OnPropertyChanged("InfoText"); }
        }

        // The brushes are kept as object, so this class loads where no WPF runtime is (its tests).
        private object _infotextcolor;
        [XmlIgnore]
        public Brush InfoTextColor
        {
            get { return (Brush)_infotextcolor ?? Brushes.Black; }
            set { _infotextcolor = value; OnPropertyChanged("InfoTextColor"); }
        }

        private object _writechipbuttoncolor;
        [XmlIgnore]
        public Brush WriteChipButtonColor
        {
            get { return (Brush)_writechipbuttoncolor ?? Brushes.Black; }
            set { _writechipbuttoncolor = value; OnPropertyChanged("WriteChipButtonColor"); }
        }

        /// <summary>
        /// Both are set once the chip is set up; before that ReadTreeFromChip reads nothing.
        /// </summary>
        [XmlIgnore]
        public bool write_enabled;
        [XmlIgnore]
        public bool update_enabled;

        /// <summary>
        /// The demo settings chosen in the pop-up before Start: Option1 loads the AZP837A01 file,
        /// Option2 the AZP839A03 file.
        /// </summary>
        private bool _option1enabled;
        [XmlIgnore]
        public bool Option1Enabled
        {
            get { return _option1enabled; }
            set { _option1enabled = value; OnPropertyChanged("Option1Enabled"); }
        }

        private bool _option2enabled;
        [XmlIgnore]
        public bool Option2Enabled
        {
            get { return _option2enabled; }
            set { _option2enabled = value; OnPropertyChanged("Option2Enabled"); }
        }

        [XmlIgnore]
        public Thread CheckForTreeChange_thread;

        // Created on first use and kept as object, for the same reason as the brushes.
        private static object settingsPopUp;
        public static Window SettingsPopUp
        {
            get { return (Window)(settingsPopUp ?? (settingsPopUp = new Views.SettingsPopUp())); }
        }

        /// <summary>
        /// Reads the 26 settings bytes from 0x80 and the 14 compensation bytes from 0x8D of device 1;
        /// the data of each reply starts at byte 4. The values read become PrevSettings.
        /// </summary>
        public async Task ReadTreeFromChip()
        {
            if (!update_enabled)
                return;
            DeviceWrapper dev = DeviceDictionary.GetDevDict(1);
            byte[] settings = await Task.Run(() => dev.I2CRead_8bitAddr(SettingsAddress, SettingsLength));
            byte[] compensation = await Task.Run(() => dev.I2CRead_8bitAddr(CompensationAddress, CompensationLength));
            Array.Copy(settings, 4, registers, 0, SettingsLength);
            Array.Copy(compensation, 4, registers, SettingsLength, CompensationLength);
            PrevSettings = (TreeSettingsModel)Clone();
            OnPropertyChanged(string.Empty);
        }

        /// <summary>
        /// Takes the registers from the "#define NAME 0xXX" lines of a .h file as the export writes
        /// it; other lines and unknown names are passed over. No file (null) changes nothing. The
        /// file is read before this returns, as the demo buttons use the values without awaiting.
        /// </summary>
        public Task ReadHFile(string filename)
        {
            if (filename == null)
                return Task.CompletedTask;
            foreach (string line in File.ReadAllLines(filename))
            {
                string[] words = line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
                if (words.Length < 3 || words[0] != "#define")
                    continue;
                int index = Array.IndexOf(HFileNames, words[1]);
                if (index >= 0)
                    registers[index] = Convert.ToByte(words[2], 16);
            }
            OnPropertyChanged(string.Empty);
            return Task.CompletedTask;
        }

        /// <summary>
        /// A copy of the register values, with no listeners and no PrevSettings of its own.
        /// </summary>
        public object Clone()
        {
            TreeSettingsModel copy = (TreeSettingsModel)MemberwiseClone();
            copy.registers = (byte[])registers.Clone();
            copy.PropertyChanged = null;
            copy.PrevSettings = null;
            return copy;
        }

        /// <summary>
        /// Two models are equal when all their register bytes are.
        /// </summary>
        public override bool Equals(object obj)
        {
            return obj is TreeSettingsModel other && registers.SequenceEqual(other.registers);
        }

        public override int GetHashCode()
        {
            return registers.Aggregate(17, (hash, value) => hash * 31 + value);
        }
    }
}
