using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Threading;

namespace IPAssistant
{
    public static class CollectionSyncHelpers
    {
        /// <summary>
        /// The dispatcher of the thread the bound collections belong to; the application sets it
        /// at start. Without it the collection is changed on the calling thread.
        /// </summary>
        public static Dispatcher UiDispatcher { get; set; }

        /// <summary>
        /// Makes target hold one item per source item, on the UI thread: items with no match in
        /// source are removed (passed to onRemove first), matched ones are kept and passed to
        /// update with their source, and new ones are created and appended.
        /// </summary>
        public static void UpdateCollectionDispatch<TTarget, TSource>(IList<TTarget> target, IEnumerable<TSource> source,
            Func<TSource, TTarget> create, Func<TTarget, TSource, bool> match,
            Action<TTarget> onRemove = null, Action<TTarget, TSource> update = null) where TTarget : class
        {
            var sourceItems = source.ToList();

            void Sync()
            {
                foreach (var stale in target.Where(t => !sourceItems.Any(s => match(t, s))).ToList())
                {
                    onRemove?.Invoke(stale);
                    target.Remove(stale);
                }

                foreach (var item in sourceItems)
                {
                    var existing = target.FirstOrDefault(t => match(t, item));
                    if (existing != null)
                    {
                        update?.Invoke(existing, item);
                    }
                    else
                    {
                        target.Add(create(item));
                    }
                }
            }

            if (UiDispatcher == null || UiDispatcher.CheckAccess())
            {
                Sync();
            }
            else
            {
                InvokeOnUi(Sync);
            }
        }

        // Its own method, so the call is compiled only where it runs (Mono's WindowsBase lacks
        // this overload).
        private static void InvokeOnUi(Action action) => UiDispatcher.Invoke(action);
    }
}
