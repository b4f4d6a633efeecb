using SciChart.Charting2D.Interop;

namespace SciChart.Drawing.Common
{
    /// <summary>
    /// Represents an interface for vertices buffer management under DirectX/CORE rendering architecture. 
    /// Lock* and Unlock* functions are performance critical, they are called multiple times per cycle
    /// </summary>
    public interface IVerticesBuffer
    {
        /// <summary>
        /// Obtains a buffer for the supplied data on a GPU level
        /// </summary>
        BRATETORMappedVertexData LockColorVertices(BRATETORLineType lineType, uint count);

        /// <summary>
        /// Unlocks the specified line type colors VB.
        /// </summary>
        /// <param name="lineType">Type of the line.</param>
        void UnlockColorVertices(BRATETORLineType lineType);

        /// <summary>
        /// Locks the drawing list and fills it with the specified data
        /// </summary>
        BRATETORMappedVertexData LockColumnVertices(uint count);

        /// <summary>
        /// Releases the column drawing buffer
        /// </summary>
        void UnlockColumnVertices();

        /// <summary>
        /// Lock the buffers that we use for bubble charts
        /// </summary>
        BRATETORMappedVertexData LockBubbleVertices(uint count);

        /// <summary>
        /// Releases the bubble drawing buffer
        /// </summary>
        void UnlockBubbleVertices();

        /// <summary>
        /// Locks the sprites buffers
        /// </summary>
        BRATETORMappedVertexData LockSpritesVertices(uint count);

        /// <summary>
        /// Releases the sprites buffers
        /// </summary>
        void UnlockSpritesVertices();
    }
}
