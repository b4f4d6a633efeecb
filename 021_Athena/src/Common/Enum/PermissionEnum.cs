namespace Athena.Common.Enum
{
    /// <summary>
    /// Ways a control can be restricted by permission level.
    /// </summary>
    public enum PermissionEnum
    {
        /// <summary>
        /// 禁用
        /// </summary>
        DIS_ALWAYS,
        /// <summary>
        /// 解锁后禁用
        /// </summary>
        DIS_UNLOCK,

        /// <summary>
        /// 隐藏
        /// </summary>
        Hide_ALWAYS,

    }
}
