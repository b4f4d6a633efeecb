/*
 * Row type for an oscilloscope channel, with names, displayed and numeric address, data format and
 * an edit flag.
 */
using Athena.Common.Enum;

namespace Athena.Common.Table
{
    public class OscilloscopeSetting
    {
        public int Id { get; set; }
        public string ChName { get; set; }
        public string EnName { get; set; }


        public string ShowAddress { get; set; }

        public int Address { get; set; }
        public DataTypeEnum DataType { get; set; }
        public bool IsEdit { get; set; }
    }
}
