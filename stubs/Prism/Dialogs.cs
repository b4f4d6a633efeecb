// Stand-in for Prism's dialog contracts (namespace Prism.Services.Dialogs): the interfaces a
// dialog view model implements.
using System;

namespace Prism.Services.Dialogs
{
    public interface IDialogParameters
    {
    }

    public interface IDialogResult
    {
        IDialogParameters Parameters { get; }
    }

    public interface IDialogAware
    {
        string Title { get; }

        event Action<IDialogResult> RequestClose;

        bool CanCloseDialog();

        void OnDialogClosed();

        void OnDialogOpened(IDialogParameters parameters);
    }
}
