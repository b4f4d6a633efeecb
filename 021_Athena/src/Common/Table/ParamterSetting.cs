using Athena.Common.Enum;

namespace Athena.Common.Table
{
    /// <summary>
    /// One drive parameter: its number, register, type, limits, who may see it, and its name and
    /// description in Chinese and English.
    /// </summary>
    public class ParamterSetting
    {
        public int Id { get; set; }
        public string No { get; set; }
        public ushort Address { get; set; }
        public DataTypeEnum DataType { get; set; }
        public PermissionEnum Permission { get; set; }
        public string ChName { get; set; }
        public string EnName { get; set; }
        public string ChInfo { get; set; }
        public string EnInfo { get; set; }
        public string Unit { get; set; }
        public int MinValue { get; set; }
        public int MaxValue { get; set; }
        public int DefaultValue { get; set; }
        public bool NeedReboot { get; set; }
    }
}
