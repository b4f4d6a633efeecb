using System.Windows;
using IT_480.Model;

namespace IT_480
{
    /// <summary>
    /// The program: shows the splash image, takes the .itb file to open from the command line
    /// (as when a data file is opened from Explorer) and starts the mode select window.
    /// </summary>
    public partial class App : Application
    {
        /// <summary>The .itb file given on the command line; the acquisition window opens it at start.</summary>
        public static string OpenFilePath { get; set; }

        /// <summary>True in a Debug build: the automatic adjustment then logs its samples.</summary>
        public static bool IsDebug
        {
            get
            {
#if DEBUG
                return true;
#else
                return false;
#endif
            }
        }

        protected override void OnStartup(StartupEventArgs e)
        {
            base.OnStartup(e);
            if (e.Args.Length > 0)
            {
                OpenFilePath = e.Args[0];
            }

            new SplashScreen(OemSettingFile.SplashImagePath).Show(true);
            new View.ModeSelectView().Show();
        }
    }
}
