/*
 * Guards access to a native scene entity: the entity and its child collection are handed out only
 * while the liveness checks pass, otherwise InvalidOperationException is thrown. Dispose releases
 * the entity and clears the reference.
 */
using System;
using SciChart.Charting3D.Interop;
using SciChart.Core.Extensions;

namespace SciChart.Charting3D.Primitives
{
    internal partial class NativeEntitySafe<T> : IDisposable where T : BRATETORSceneEntity
    {
        private T _entity;

        internal NativeEntitySafe(T entity)
        {
            _entity = entity;
        }

        internal T GetEntity()
        {
            if (IsAlive())
            {
                return _entity;
            }

            throw new InvalidOperationException("Native entity has been destructed!");
        }

        internal BRATETORSceneEntityObservableCollection GetBackList()
        {
            if (IsCounterpartAlive())
            {
                return _entity.GetChildEntities();
            }

            throw new InvalidOperationException("Native collection has been destructed!");
        }

        public void Dispose()
        {
            // Clearing the field after SafeDispose drops the reference, so the wrapper no longer
            // holds the released entity.
            _entity.SafeDispose();
            _entity = null;
        }
    }
}
