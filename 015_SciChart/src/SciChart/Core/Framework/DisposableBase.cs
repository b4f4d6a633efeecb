using System;

namespace SciChart.Core.Framework
{
    /// <summary>
    /// Subclasses release everything in Dispose(bool); disposing is false when the finalizer calls
    /// it.
    /// </summary>
    public abstract class DisposableBase : IDisposable
    {
        protected abstract void Dispose(bool disposing);

        ~DisposableBase()
        {
            Dispose(false);
        }

        public void Dispose()
        {
            // Take yourself off the Finalization queue 
            // to prevent finalization code for this object
            // from executing a second time.
            Dispose(true);
            // After an explicit Dispose the finalizer is skipped, so Dispose(false) does not run
            // again.
            GC.SuppressFinalize(this);
        }
    }
}
