/*
 * Entry point: locates installs, selects one and starts it. If none is found, it logs the failure
 * and ends the process at once through Environment.FailFast, so the return after it is never
 * reached.
 */
using System;

namespace TelveLia.Bootstrapper
{
    public static class Program
    {
        public static void Main()
        {
            var installDir = InstallDirSelector.Select(InstallDirLocator.Locate());
            if (installDir == null)
            {
                BootstrapperLog.WriteLine("Unable to find any installed instances of TelveLia");
                Environment.FailFast("Unable to find any installed instances of TelveLia");
                return;
            }
            installDir.Start();
        }
    }
}
