/*
 * Extension methods that walk the WPF visual tree lazily: up the parent chain, across a node's
 * direct children, and breadth-first down through descendants. The public wrappers check for null
 * eagerly and hand the work to private iterators, so no tree access happens until the result is
 * enumerated. Siblings and the descendant walks are built on the same child enumeration. A helper
 * also runs an action once, after the next layout pass of an element.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;

    internal static class VisualTreeExtensions
    {
        /// <summary>
        /// Skip(1) drops the item itself. For example, a chain item, panel, window yields panel and
        /// then window.
        /// </summary>
        internal static IEnumerable<DependencyObject> Ancestors(this DependencyObject item)
        {
            if (item == null)
                throw new ArgumentNullException("item");

            return GetAncestorsIterator(item).Skip(1);
        }


        /// <summary>
        /// Yields the item first, then each parent in turn. It stops when GetParent returns null.
        /// </summary>
        internal static IEnumerable<DependencyObject> AncestorsAndSelf(this DependencyObject item)
        {
            if (item == null)
                throw new ArgumentNullException("item");

            return GetAncestorsIterator(item);
        }


        /// <summary>
        /// Because this is an iterator, each parent is looked up only as the caller advances.
        /// </summary>
        private static IEnumerable<DependencyObject> GetAncestorsIterator(
                DependencyObject item)
        {
            while (item != null)
            {
                yield return item;

                item = VisualTreeHelper.GetParent(item);
            }
        }

        /// <summary>
        /// Direct visual children from index 1 on. With three children, only the ones at indices 1
        /// and 2 are returned. The null-argument message comes from a stored string lookup.
        /// </summary>
        internal static IEnumerable<DependencyObject> ChildrenSkipFirst(this DependencyObject item)
        {
            if (item == null)
                throw new ArgumentNullException(ResourceStrings.GetStoredString(5478));

            return GetChildrenIterator(item).Skip(1);
        }

        internal static IEnumerable<DependencyObject> Children(this DependencyObject item)
        {
            if (item == null)
                throw new ArgumentNullException(ResourceStrings.GetStoredString(5502));

            return GetChildrenIterator(item);
        }

        /// <summary>
        /// The child count is read once, when enumeration begins. Children added or removed during
        /// enumeration are not reflected, and removal can make GetChild fail on a stale index.
        /// </summary>
        private static IEnumerable<DependencyObject> GetChildrenIterator(this DependencyObject item)
        {
            int count = VisualTreeHelper.GetChildrenCount(item);
            for (int i = 0; i < count; i++)
            {
                yield return VisualTreeHelper.GetChild(item, i);
            }
        }

        /// <summary>
        /// The item itself is the first node dequeued, so Skip(1) leaves only the nodes below it.
        /// </summary>
        internal static IEnumerable<DependencyObject> Descendants(this DependencyObject item)
        {
            if (item == null)
                throw new ArgumentNullException("item");

            return GetDescendantsIterator(item).Skip(1);
        }


        internal static IEnumerable<DependencyObject> DescendantsAndSelf(this DependencyObject item)
        {
            if (item == null)
                throw new ArgumentNullException("item");

            return GetDescendantsIterator(item);
        }


        /// <summary>
        /// Breadth-first: each level is returned before the next. Every visual child of every node
        /// is visited.
        /// </summary>
        private static IEnumerable<DependencyObject> GetDescendantsIterator(
                DependencyObject item)
        {
            var queue = new Queue<DependencyObject>();
            queue.Enqueue(item);

            while (queue.Count > 0)
            {
                var current = queue.Dequeue();
                yield return current;

                // Children performs its own null check. Nodes come from GetChild, so the queue
                // only ever holds elements of the tree.
                var children = Children(current);
                foreach (var child in children)
                {
                    queue.Enqueue(child);
                }
            }
        }

        /// <summary>
        /// All of the parent's children other than the item itself are returned. A null item
        /// throws inside ParentChildrenSkipFirst.
        /// </summary>
        internal static IEnumerable<DependencyObject> Siblings(this DependencyObject item)
        {
            // Where compares references, so only this exact instance is excluded. An item with no
            // visual parent gives an empty sequence.
            return ParentChildrenSkipFirst(item).Where(w => w != item);
        }

        internal static IEnumerable<DependencyObject> ParentChildrenSkipFirst(this DependencyObject item)
        {
            if (item == null)
                throw new ArgumentNullException(ResourceStrings.GetStoredString(5446));

            var parent = VisualTreeHelper.GetParent(item);
            // A root element has no parent, so the result is empty rather than null.
            return (parent != null) ? Children(parent) : Enumerable.Empty<DependencyObject>();
        }

        internal static void WhenLayoutUpdatedOnce(this FrameworkElement frameworkElement, System.Action action)
        {
            if (frameworkElement == null)
                throw new ArgumentNullException("frameworkElement");
            if (action == null)
                throw new ArgumentNullException("action");
            // The delegate is assigned in two steps so that its body can refer to itself and
            // unsubscribe.
            EventHandler eventHandler = null;
            eventHandler = delegate
            {
                // Unsubscribing before calling the action means it runs only on the first
                // LayoutUpdated. A later layout pass, even one the action triggers, does not run
                // it again.
                frameworkElement.LayoutUpdated -= eventHandler;
                action();
            };
            frameworkElement.LayoutUpdated += eventHandler;
        }

        /// <summary>
        /// This is an iterator, so nothing runs, and a null argument does not throw, until
        /// enumeration reaches the Children call.
        /// </summary>
        internal static IEnumerable<FrameworkElement> WalkItemContainerDescendants(this FrameworkElement frameworkElement)
        {
            var popup = frameworkElement as Popup;
            if (popup != null)
            {
                var popupChild = popup.Child as FrameworkElement;
                if (popupChild != null)
                {
                    yield return popupChild;
                }
            }

            var itemsControl = frameworkElement as ItemsControl;
            if (itemsControl != null)
            {
                // ContainerFromIndex returns null for items whose container has not been
                // generated. OfType drops those nulls, so only existing containers are yielded.
                var containers = Enumerable.Range(0, itemsControl.Items.Count)
                    .Select(i => itemsControl.ItemContainerGenerator.ContainerFromIndex(i))
                    .OfType<FrameworkElement>();
                foreach (var container in containers)
                {
                    yield return container;
                }
            }

            var queue = new Queue<FrameworkElement>(frameworkElement.Children().OfType<FrameworkElement>());
            while (queue.Count > 0)
            {
                var current = queue.Dequeue();
                // Descent stops at an element whose logical Parent is the starting element, or at
                // a UserControl. That element is yielded, and its subtree is not searched further.
                if (current.Parent == frameworkElement || current is UserControl)
                {
                    yield return current;
                    continue;
                }

                foreach (var child in current.Children().OfType<FrameworkElement>())
                {
                    queue.Enqueue(child);
                }
            }
        }

    }
