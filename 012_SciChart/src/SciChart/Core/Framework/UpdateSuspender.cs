using System;
using System.Collections.Generic;

namespace SciChart.Core.Framework
{
    /// <summary>
    /// An object whose change notifications can be held back while it is altered in a batch.
    /// </summary>
    public interface ISuspendable
    {
        bool IsSuspended { get; }

        IUpdateSuspender SuspendUpdates();

        void ResumeUpdates(IUpdateSuspender updateSuspender);

        void DecrementSuspend();
    }

    /// <summary>
    /// Returned by <see cref="ISuspendable.SuspendUpdates"/>; disposing it ends the suspension.
    /// </summary>
    public interface IUpdateSuspender : IDisposable
    {
        bool ResumeTargetOnDispose { get; set; }

        object Tag { get; }
    }

    /// <summary>
    /// Counts the open suspensions of each target. When the last one is disposed the target is
    /// resumed, so nested SuspendUpdates calls resume once, at the outermost dispose.
    /// </summary>
    public class UpdateSuspender : IUpdateSuspender
    {
        private static readonly Dictionary<ISuspendable, int> SuspendCounts = new Dictionary<ISuspendable, int>();

        private readonly ISuspendable _target;
        private bool _disposed;

        public UpdateSuspender(ISuspendable target)
            : this(target, null)
        {
        }

        public UpdateSuspender(ISuspendable target, object tag)
        {
            _target = target;
            Tag = tag;
            ResumeTargetOnDispose = true;
            lock (SuspendCounts)
            {
                int count;
                SuspendCounts.TryGetValue(target, out count);
                SuspendCounts[target] = count + 1;
            }
        }

        public bool ResumeTargetOnDispose { get; set; }

        public object Tag { get; private set; }

        public static bool GetIsSuspended(ISuspendable target)
        {
            lock (SuspendCounts)
            {
                return SuspendCounts.ContainsKey(target);
            }
        }

        public void Dispose()
        {
            if (_disposed)
            {
                return;
            }
            _disposed = true;

            bool isLast;
            lock (SuspendCounts)
            {
                var count = SuspendCounts[_target] - 1;
                isLast = count == 0;
                if (isLast)
                {
                    SuspendCounts.Remove(_target);
                }
                else
                {
                    SuspendCounts[_target] = count;
                }
            }

            if (isLast)
            {
                _target.ResumeUpdates(this);
            }
            else
            {
                // An inner suspension of a target that took a lock (the Tag) gives its own hold
                // back here; the outermost one is released by the target's ResumeUpdates.
                if (Tag != null)
                {
                    System.Threading.Monitor.Exit(Tag);
                }
                _target.DecrementSuspend();
            }
        }
    }

    public static class SuspendableExtensions
    {
        public static bool GetIsSuspended(this ISuspendable target)
        {
            return UpdateSuspender.GetIsSuspended(target);
        }
    }
}
