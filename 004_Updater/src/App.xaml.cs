/*
 * Stores the command-line arguments and lets only one instance run. A named mutex is requested at
 * startup, and an instance that finds the mutex already created shuts itself down.
 */
namespace Updater
{
    using System;
    using System.Threading;
    using System.Windows;

    public partial class App
    {
        private const string ApplicationName = "Updater";

        private Mutex mut;

        public static string[] mArgs;

        private void Application_Startup(object sender, StartupEventArgs e)
        {
            try
            {
                bool createdNew;
                mut = new Mutex(true, ApplicationName, out createdNew);
                // mArgs stays null when there are no arguments, and MainWindow treats that as a
                // reason to shut down.
                if (e.Args.Length > 0)
                {
                    mArgs = e.Args;
                }

                if (!createdNew)
                {
                    Shutdown();
                }
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message);
            }
        }
    }
}
