/*
 * Register data formats: signed or unsigned, 16 or 32 bits.
 */
namespace Athena.Common.Enum
{
    /// <summary>
    /// 显示格式
    /// </summary>
    public enum DataTypeEnum
    {
        Int16,
        UInt16,
        Int32,
        UInt32,
    }
}
