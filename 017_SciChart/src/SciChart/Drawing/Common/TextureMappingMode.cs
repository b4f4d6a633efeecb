namespace SciChart.Drawing.Common
{
    /// <summary>
    /// Decides whether the vertex buffer or the caller supplies texture coordinates.
    /// </summary>
    public enum TextureMappingMode
    {
        /// <summary>
        /// Tells vertex buffer to automatically calculate texture coordinated mapping to the primitive
        /// </summary>
        PerScreen,

        /// <summary>
        /// Caller will provide texture coordinates for drawing themselves
        /// </summary>
        PerPrimitive,
    }
}
