/*
 * Presents the child entities of a native BRATETORSceneEntity as a managed IList of
 * IBaseSceneEntity, with reads and edits going to the parent's native back list. A map keyed by
 * native pointer, read by reflection from each wrapper's swigCPtr field, links every native entity
 * to the managed item the caller supplied. Add, Insert and the indexer setter register items in
 * that map before changing the native list. Native change notifications arrive through a nested
 * observer, are turned into CollectionChanged events and then prune the map. Dispose unsubscribes
 * the observer and drops the map.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using SciChart.Charting3D.Interop;

namespace SciChart.Charting3D.Primitives
{
    public class SceneEntityCollection : IList<IBaseSceneEntity>, INotifyCollectionChanged, IDisposable
    {
        private NativeEntitySafe<BRATETORSceneEntity> _entitySafe;
        /// <summary>
        /// Each value pairs the last native wrapper seen for a pointer with the caller's managed
        /// item; entries are added by Add, Insert and the setter, removed for departed old items,
        /// and cleared on Reset.
        /// </summary>
        private Dictionary<IntPtr, UnresolvedResolvedPair> _instancesMap;
        private readonly FieldInfo _swigCPtrFieldInfo;
        private MyObserver _myObserver;

        public SceneEntityCollection(BRATETORSceneEntity entity)
        { _entitySafe = new NativeEntitySafe<BRATETORSceneEntity>(entity);
            
            _instancesMap = new Dictionary<IntPtr, UnresolvedResolvedPair>();
            
            // The field is looked up once here so GetSwigCPtr can read the pointer from any
            // wrapper; if no field has that name, _swigCPtrFieldInfo stays null.
            FieldInfo[] fieldInfos = typeof (BRATETORSceneEntity).GetFields(BindingFlags.Instance | BindingFlags.NonPublic);
            foreach (FieldInfo fi in fieldInfos)
            { if (fi.Name == "swigCPtr")
                {
                    _swigCPtrFieldInfo = fi;
                   }
               }

            // Subscription comes after the map is created, because notification handling reads the
            // map.
            _myObserver = new MyObserver(this);
            entity.SubscribeChildEntities(_myObserver);
        }

        public event NotifyCollectionChangedEventHandler CollectionChanged;

        public int Count
        { get => _entitySafe.GetBackList().Count();
             }

   
        public bool IsReadOnly
        {
            get { return false; }
        }

        public IBaseSceneEntity this[int index]
        { get
            { ValidateIndexRange(index);
                
                BRATETORSceneEntity entity;
                entity = _entitySafe.GetBackList().GetItemAt_SWIG(index);
                
                // Yields null when the native entity at this index was never registered through
                // this collection.
                return ResolveManagedInstance(entity);
                 }

            // Records the new item before replacing the native entry; the old item's map entry is removed later only if
            // the native side reports a replace.
            set
            {
                ValidateIndexRange(index);

                AddManagedInstanceToMap(value);
                
                _entitySafe.GetBackList().SetItemAt(index, (BRATETORSceneEntity)value);
            }
        }

        /// <summary>
        /// Unlike the indexer, this neither validates the index nor consults the map, and returns 0
        /// when the native list yields null.
        /// </summary>
        public uint GetItemEntityID(int index)
        { BRATETORSceneEntity entity = _entitySafe.GetBackList().GetItemAt_SWIG(index);
            if (entity != null)
            { return entity.GetEntityId();
            }
            return 0;
        }

        public IEnumerator<IBaseSceneEntity> GetEnumerator()
        { if (!_entitySafe.IsCounterpartAlive())
            { yield break;
            }
            // Count is read again on every pass, so removals made during enumeration shorten the
            // loop rather than throw.
            for (int index = 0; index < _entitySafe.GetBackList().Count(); index++)
            {
                var entity = ResolveManagedInstance(_entitySafe.GetBackList().GetItemAt_SWIG(index));
                // Unregistered entities are skipped, so enumeration can yield fewer items than
                // Count reports.
                if (entity != null)
                { yield return entity;
                }
            }
        }
        IEnumerator IEnumerable.GetEnumerator()
        { return GetEnumerator();
        }
        public void Add(IBaseSceneEntity item)
        { AddManagedInstanceToMap(item);
            _entitySafe.GetBackList().Add((BRATETORSceneEntity)item);
         }
        
        /// <summary>
        /// The map is not touched here; it is emptied only when the resulting Reset notification
        /// arrives.
        /// </summary>
        public void Clear()
        { _entitySafe.GetBackList().Clear();
         }
        
        /// <summary>
        /// Contains, Remove and IndexOf cast their argument, so an item of another type throws
        /// InvalidCastException.
        /// </summary>
        public bool Contains(IBaseSceneEntity item)
        { return _entitySafe.GetBackList().Contains((BRATETORSceneEntity)item);
         }

        public bool ContainsById(uint id)
        { return _entitySafe.GetBackList().ContainsById(id);
         }

        /// <summary>
        /// The offset indexes the source list, not the array: array[i] receives item offset+i and
        /// the whole array is filled. With 5 items and a 3-slot array, offset 2 copies items 2, 3
        /// and 4, while offset 3 throws at i=2 because index 5 is out of range.
        /// </summary>
        public void CopyTo(IBaseSceneEntity[] array, int offset)
        { for (int i = 0; i < array.Length; i++)
            { int index = offset + i;
                ValidateIndexRange(index);
                
                array[i] = ResolveManagedInstance(_entitySafe.GetBackList().GetItemAt_SWIG(index));
             }
        }
        
        /// <summary>
        /// The item's map entry survives this call until the native side reports the removal.
        /// </summary>
        public bool Remove(IBaseSceneEntity item)
        { return _entitySafe.GetBackList().Remove((BRATETORSceneEntity)item);
         }

        public int IndexOf(IBaseSceneEntity item)
        { return _entitySafe.GetBackList().IndexOf((BRATETORSceneEntity)item);
         }
        
        /// <summary>
        /// The map is updated before the native insert runs, so handlers raised during the insert
        /// can resolve the new item.
        /// </summary>
        public void Insert(int index, IBaseSceneEntity item)
        { if (index < 0 || index > _entitySafe.GetBackList().Count())
            { throw new IndexOutOfRangeException();
            }
            
            AddManagedInstanceToMap(item);
            
            _entitySafe.GetBackList().Insert(index, (BRATETORSceneEntity)item);
        }

        public void RemoveAt(int index)
        {
            ValidateIndexRange(index);

            _entitySafe.GetBackList().RemoveAt(index);
        }
        
        /// <summary>
        /// Old and new native wrappers are mapped to the caller's registered items, giving null for
        /// entities this collection never registered.
        /// </summary>
        private void OnObservableCollectionChanged(BRATETORSceneEntityObservableCollection.CollectionChangedArgs nativeArgs)

        { var newItems = new List<BRATETORSceneEntity>();
            foreach (var entity in nativeArgs.NewItems)
            { newItems.Add((BRATETORSceneEntity) ResolveManagedInstance(entity));
                 }
            
            var oldItems = new List<BRATETORSceneEntity>();
            foreach (var entity in nativeArgs.OldItems)
            { oldItems.Add((BRATETORSceneEntity) ResolveManagedInstance(entity));
                 }
            
            NotifyCollectionChangedEventArgs args;

            switch (nativeArgs.Action)
            {
                case eBRATETORObservableCollectionChangedAction.BRATETOR_OBSERVABLE_COLLECTION_CHANGED_ACTION_ADD:
                    args = new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Add, newItems, nativeArgs.NewStartingIndex);
                    break;

                case eBRATETORObservableCollectionChangedAction.BRATETOR_OBSERVABLE_COLLECTION_CHANGED_ACTION_MOVE:
                    // Move reports the moved items from the old list, with the new index before
                    // the old one.
                    args = new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Move, oldItems, nativeArgs.NewStartingIndex, nativeArgs.OldStartingIndex);
                    break;

                case eBRATETORObservableCollectionChangedAction.BRATETOR_OBSERVABLE_COLLECTION_CHANGED_ACTION_REMOVE:
                    args = new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Remove, oldItems, nativeArgs.OldStartingIndex);
                    break;

                case eBRATETORObservableCollectionChangedAction.BRATETOR_OBSERVABLE_COLLECTION_CHANGED_ACTION_REPLACE:
                    args = new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Replace, newItems, oldItems, nativeArgs.NewStartingIndex);
                    break;

                case eBRATETORObservableCollectionChangedAction.BRATETOR_OBSERVABLE_COLLECTION_CHANGED_ACTION_RESET:
                    args = new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset);
                    break;
                    
                default:
                    // An unknown native action throws before any handler runs or any map entry is
                    // touched.
                    throw new ArgumentOutOfRangeException();
            }
            // Handlers run before pruning, so during the event removed items are still in the map
            // and ContainsManagedRef still reports them.
            var eventHandler = CollectionChanged;
            eventHandler?.Invoke(this, args);
            
            if (args.Action == NotifyCollectionChangedAction.Reset)
            { _instancesMap.Clear();
            }
            else
            {
                // Move lists its items as both old and new items, so an old item that is also a new
                // one (moved, or replaced by itself) stays in the list and keeps its map entry.
                if (args.OldItems != null)
                { foreach (BRATETORSceneEntity bratetorEntity in args.OldItems)
                    {
                        // The null check skips old entities that had no registered managed item.
                        if (bratetorEntity != null && (args.NewItems == null || !args.NewItems.Contains(bratetorEntity)))
                        {
                            _instancesMap.Remove(GetSwigCPtr(bratetorEntity));
                       }
                    }
                }
           }
        }
       
        public void Dispose()
        { Dispose(true);
            GC.SuppressFinalize(this);
         }

        /// <summary>
        /// Only the disposing path releases anything; the observer is unsubscribed only while the
        /// native parent still exists, but it is disposed either way.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        { if (disposing)
            {
                if (_myObserver != null)
                {
                    if (_entitySafe.IsCounterpartAlive())
                    { _entitySafe.GetEntity().UnsubscribeChildEntities(_myObserver);
                     }
                    _myObserver.Dispose();
                    _myObserver = null;
                 }
                
                _entitySafe = null;
                
                if (_instancesMap != null)
                {
                    _instancesMap.Clear();
                 }
                _instancesMap = null;
             }
        }

        /// <summary>
        /// Valid indices run from 0 to Count-1, so on an empty list every index throws.
        /// </summary>
        private void ValidateIndexRange(int index)
        { if (index < 0 || index > _entitySafe.GetBackList().Count() -1)
            { throw new IndexOutOfRangeException();
             }
        }
        
        private IBaseSceneEntity ResolveManagedInstance(BRATETORSceneEntity entity)
        { UnresolvedResolvedPair pair;
            // A hit also stores this wrapper in pair.Unresolved, keeping the latest wrapper
            // referenced from the map.
            bool found = _instancesMap.TryGetValue(GetSwigCPtr(entity), out pair);
            if (found)
            { pair.Unresolved = entity;
                
                return pair.Resolved;
             }
            return null;
        }

        /// <summary>
        /// The HandleRef's Handle is the native address, which matches for every wrapper of the
        /// same native entity and so serves as a stable key.
        /// </summary>
        private IntPtr GetSwigCPtr(BRATETORSceneEntity entity)
        { return ((HandleRef) _swigCPtrFieldInfo.GetValue(entity)).Handle;
         }
         
        private void AddManagedInstanceToMap(IBaseSceneEntity value)
        {
            // Keys on the native pointer, not the wrapper object, because the native side hands
            // back fresh wrappers for the same entity; casting requires every item to be an
            // BRATETORSceneEntity or this throws InvalidCastException.
            _instancesMap[GetSwigCPtr((BRATETORSceneEntity) value)] = new UnresolvedResolvedPair
            {
                Resolved = value
            };
        }

        /// <summary>
        /// Scans registered items by reference equality without consulting the native list, so it
        /// reflects map state, which lags native removals until their notification arrives.
        /// </summary>
        public bool ContainsManagedRef(IBaseSceneEntity item)
        {
            foreach (var pair in _instancesMap.Values)
            {
                if (pair.Resolved == item)
                { return true;
                    }
            }
            return false;
        }
        
        #region Private classes
        /// <summary>
        /// Forwards each native change callback to the owning collection, which it holds by a
        /// strong reference.
        /// </summary>
        private class MyObserver : BRATETORSceneEntityChildEntitiesObserver
        {
            private readonly SceneEntityCollection _me;
            internal MyObserver(SceneEntityCollection me)
            { _me = me;
             }
            public override void OnObservableCollectionChanged(BRATETORSceneEntityObservableCollection.CollectionChangedArgs args)
            { _me.OnObservableCollectionChanged(args);
             }
        }
        
        /// <summary>
        /// Resolved is the caller's object returned to users; Unresolved is the most recent native
        /// wrapper looked up for the same pointer.
        /// </summary>
        private class UnresolvedResolvedPair
        {
            public BRATETORSceneEntity Unresolved;
            public IBaseSceneEntity Resolved;
        }
        #endregion
    }
}
