using SciChart.Charting3D.Interop;

namespace SciChart.Charting3D.Primitives
{
    internal partial class NativeEntitySafe<T> where T : BRATETORSceneEntity
    {
        /// <summary>
        /// Whether the entity has not been disposed through this holder.
        /// </summary>
        internal bool IsAlive()
        {
            return _entity != null;
        }

        /// <summary>
        /// Whether the native entity behind the wrapper, and so its list of children, is still
        /// there.
        /// </summary>
        internal bool IsCounterpartAlive()
        {
            return IsAlive() && BRATETORSceneEntity.getCPtr(_entity).Handle != System.IntPtr.Zero;
        }
    }
}
