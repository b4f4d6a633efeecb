/*
 * Bindable base for all view models, holding loading and admin flags whose changes notify the
 * bound view.
 */
using Prism.Mvvm;

namespace Athena.Common
{
    public class BaseViewModel : BindableBase
    {
        private bool isLoading;

        public bool IsLoading
        {
            get => isLoading;
            set => SetProperty(ref isLoading, value);
        }

        private bool isAdminflag;


        public bool IsAdminflag
        {
            get { return isAdminflag; }
            set { SetProperty(ref isAdminflag, value); }
        }
    }
}
