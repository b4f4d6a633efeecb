using Athena.Common.Enum;
using Prism.Mvvm;

namespace Athena.ViewModels.Models
{
    /// <summary>
    /// One monitored drive register; Data is its last value read, as text.
    /// </summary>
    public class MonitorModel : BindableBase
    {
        private string data;

        public int Id { get; set; }
        public string Name { get; set; }
        public ushort Address { get; set; }
        public DataTypeEnum DataType { get; set; }
        public string Unit { get; set; }

        public string Data
        {
            get => data;
            set => SetProperty(ref data, value);
        }
    }
}
