using System.Collections.ObjectModel;
using Athena.Common.Enum;
using Prism.Mvvm;

namespace Athena.ViewModels.Models
{
    /// <summary>
    /// A value the oscilloscope can sample: its register, type and name, and the colour its trace
    /// is drawn in.
    /// </summary>
    public class OscilloscopeModelBase
    {
        public int Id { get; set; }
        public string ShowAddress { get; set; }
        public int Address { get; set; }
        public DataTypeEnum DataType { get; set; }
        public bool IsEdit { get; set; }
        public string Name { get; set; }
        public string Color { get; set; }
    }

    /// <summary>
    /// One of the eight oscilloscope channels: the values it may sample, the one chosen, whether it
    /// is shown, its axis limits and the samples of the last capture.
    /// </summary>
    public class OscilloscopeModel : BindableBase
    {
        private OscilloscopeModelBase selectChanel;
        private bool isVisible;
        private bool isShow = true;
        private double? minLimit;
        private double? maxLimit;

        public int Index { get; set; }
        public ObservableCollection<OscilloscopeModelBase> Chanels { get; set; }
        public ObservableCollection<DataTypeEnum> DataTypes { get; set; }
        public ObservableCollection<decimal> Datas { get; } = new ObservableCollection<decimal>();

        public OscilloscopeModelBase SelectChanel
        {
            get => selectChanel;
            set => SetProperty(ref selectChanel, value);
        }

        public bool IsVisible
        {
            get => isVisible;
            set => SetProperty(ref isVisible, value);
        }

        /// <summary>False while the even channel before it is 32-bit and takes its slot.</summary>
        public bool IsShow
        {
            get => isShow;
            set => SetProperty(ref isShow, value);
        }

        public double? MinLimit
        {
            get => minLimit;
            set => SetProperty(ref minLimit, value);
        }

        public double? MaxLimit
        {
            get => maxLimit;
            set => SetProperty(ref maxLimit, value);
        }
    }

    /// <summary>
    /// A trigger mode of the oscilloscope; Value is written to the drive.
    /// </summary>
    public class TrigerMode
    {
        public ushort Value { get; set; }
        public string Name { get; set; }
    }
}
