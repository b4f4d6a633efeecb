using System.Windows;
using CTManagerModule;

// Not in namespace CTManagerModule: there the generated Main would take that name for the module class.
namespace CTManager
{
    /// <summary>
    /// The CT Manager program: the bootstrapper shows the shell and loads the modules into it.
    /// </summary>
    public partial class App : Application
    {
        protected override void OnStartup(StartupEventArgs e)
        {
            base.OnStartup(e);
            new Bootstrapper().Run();
        }
    }
}
