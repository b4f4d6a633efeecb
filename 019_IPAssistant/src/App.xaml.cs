using System.Windows;

namespace IPAssistant
{
    public partial class App : Application
    {
        protected override void OnStartup(StartupEventArgs e)
        {
            base.OnStartup(e);

            // The timers refresh the bound collections from worker threads.
            CollectionSyncHelpers.UiDispatcher = Dispatcher;

            new MainWindow().Show();
        }
    }
}
