using Athena.Common.Enum;
using Prism.Mvvm;

namespace Athena.ViewModels.Models
{
    /// <summary>
    /// One drive parameter on the parameter page, in the chosen language; UserValue is the value
    /// to download or the one uploaded.
    /// </summary>
    public class ParamterModel : BindableBase
    {
        private string userValue;

        public int Id { get; set; }
        public string No { get; set; }
        public string Name { get; set; }
        public string Info { get; set; }
        public ushort Address { get; set; }
        public DataTypeEnum DataType { get; set; }
        public string Unit { get; set; }
        public int MinValue { get; set; }
        public int MaxValue { get; set; }
        public int DefaultValue { get; set; }
        public bool NeedReboot { get; set; }

        public string UserValue
        {
            get => userValue;
            set => SetProperty(ref userValue, value);
        }
    }

    /// <summary>
    /// One row of the parameter CSV file; the members are in the file's column order.
    /// </summary>
    public class ParamterCsvModel
    {
        public string No { get; set; }
        public string Name { get; set; }
        public string Unit { get; set; }
        public int MinValue { get; set; }
        public int MaxValue { get; set; }
        public int DefaultValue { get; set; }
        public string UserValue { get; set; }
    }
}
