namespace Updater
{
    using System;
    using System.ComponentModel;
    using System.Threading;
    using System.Windows;

    /// <summary>
    ///     Логика взаимодействия для MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        #region .ctor

        public MainWindow()
        {
            this.InitializeComponent();
            var args = App.mArgs;
            if (args == null)
            {
                Application.Current.Shutdown();
                return;
            }

            // Only the first argument is checked here, and it is the URL that LoadAddresses later
            // fetches.
            if (args[0].StartsWith(this.StartArg))
            {
                this.isSuccessFinishing = false;
                UpdateProcessing.ProgressBarEvent += this.ProgressBarProgress;
                UpdateProcessing.CloseEvent += this.CloseWindow;
                this.updatingThread = new Thread(this.Updating);
                this.updatingThread.Start();
            }
            else
            {
                Application.Current.Shutdown();
            }
        }

        #endregion

        #region Private

        private string StartArg = "https://";

        private Thread updatingThread;

        private bool isSuccessFinishing;

        private void Updating()
        {
            new UpdateProcessing().StartUpdate();
        }

        #endregion
        /// <summary>
        /// isSuccessFinishing is set only in CloseWindow, so closing by hand during an update, or
        /// after a failure (which shows a message but raises no close event), leads to abort and
        /// rollback.
        /// </summary>
        private void Window_Closing(object sender, CancelEventArgs e)
        {
            if (this.updatingThread != null && !this.isSuccessFinishing)
            {
                this.updatingThread.Abort();

                // Join waits for the aborted thread to unwind, so the rollback does not run while
                // the worker is still moving or downloading files.
                this.updatingThread.Join();
                UpdateProcessing.RestoreOldData();
            }
        }

        private void ProgressBarProgress(double progress, string message)
        {
            // Called on the worker thread, and WPF controls may only be changed on their own
            // thread, so the change is queued through the dispatcher.
            this.loadingBar.Dispatcher.BeginInvoke(new Action(() =>
            {
                loadingBar.Value = progress;
                loadingLabel.Content = message;
            }));
        }

        private void CloseWindow()
        {
            this.loadingBar.Dispatcher.BeginInvoke(new Action(() =>
            {
                // Set before Close, so Window_Closing skips the rollback after a successful
                // update.
                isSuccessFinishing = true;
                Close();
            }));
        }
    }
}
