// Stand-in for the traits of the SciChart.Wpf.UI framework: a behaviour attached to a view model,
// holding the subscriptions it makes until the view model is disposed.
using System;
using System.Reactive.Disposables;

namespace SciChart.Wpf.UI.Reactive.Traits
{
    public abstract class ViewModelTrait : IDisposable
    {
        private readonly CompositeDisposable _disposables = new CompositeDisposable();

        internal void Add(IDisposable disposable)
        {
            _disposables.Add(disposable);
        }

        public virtual void Dispose()
        {
            _disposables.Dispose();
        }
    }

    public abstract class ViewModelTrait<T> : ViewModelTrait
    {
        protected ViewModelTrait(T target)
        {
            Target = target;
        }

        public T Target { get; private set; }
    }
}
