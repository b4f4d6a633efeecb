/*
 * Row type for a monitored register: display names, address, data format for decoding, and unit.
 */
using Athena.Common.Enum;

namespace Athena.Common.Table
{
    public class MonitorSetting
    {
        public int Id { get; set; }
        public string ChName { get; set; }
        public string EnName { get; set; }
        public ushort Address { get; set; }
        public DataTypeEnum DataType { get; set; }
        /// <summary>
        /// 数据单位
        /// </summary>
        public string Unit { get; set; }

    }
}
