/*
 * Runs one whole update on the worker thread and reports each stage through static events.
 * StartUpdate fetches a list from the URL in the first argument and names each https address by
 * its file name. It then closes running processes with that name, renames the existing files to
 * .old, downloads the replacements into the working directory, writes the version to the registry,
 * deletes the .old copies and restarts what it closed. The stages are separated by one-second
 * pauses. Any exception rolls back through RestoreOldData, which is static, like oldApplications,
 * so the window can call it after aborting the thread.
 */
namespace Updater
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.IO;
    using System.Net;
    using System.Threading;
    using System.Windows;
    using Obretix;

    /// <summary>
    /// Receives a percentage between 0 and 100 and a message naming the current stage.
    /// </summary>
    public delegate void ProgressBarDelegate(double progress, string message);

    public delegate void CloseDelegate();

    public class UpdateProcessing
    {
        #region Static

        protected const string NameAdditional = ".old";
        protected const string UpdateDataSeparator = ";";
        protected const string FinishMessage = "Finished";
        protected const string LoadAddressesMessage = "Loading...";
        protected const string StartUpdatingMessage = "Starting...";
        protected const string CloseApplicationsMessage = "Closing Applications...";
        protected const string SaveOldDataMessage = "Saving Old Data...";
        protected const string DownloadUpdatesMessage = "Downloading Updates...";
        protected const string DeleteOldDataMessage = "Deleting Old Data...";
        protected const string RunApplicationsMessage = "Running Applications...";
        protected const string UpdatingRegistryRowMessage = "Updating Rows in Registry...";
        protected const string InsecureAddressMessage = "Updates are downloaded over https only: ";
        protected const string SecureScheme = "https://";

        #endregion

        #region Properties

        protected List<string> addressesForDownloading;

        protected List<UpdateAppInfo> currentApplications;

        /// <summary>
        /// Static so that RestoreOldData can reach the renamed files without an instance; it stays
        /// null until StartUpdate gets past parsing, and RestoreOldData checks for that.
        /// </summary>
        protected static List<UpdateAppInfo> oldApplications;

        protected List<UpdateAppInfo> closedApplications;
        /// <summary>
        /// Text before the first ';' of the downloaded list; UpdatingRegistryRow writes it to the
        /// registry.
        /// </summary>
        protected string version;
        #endregion

        #region Delegates
        /// <summary>
        /// Both events are invoked without a null check, so a handler must be attached before
        /// StartUpdate or RestoreOldData runs; MainWindow subscribes before it starts the thread.
        /// </summary>
        public static event ProgressBarDelegate ProgressBarEvent;

        public static event CloseDelegate CloseEvent;
        #endregion

        #region Methods

        public void StartUpdate()
        {
            try
            {
                ProgressBarEvent(0, StartUpdatingMessage);
                addressesForDownloading = LoadAddresses();
                // An empty list reports completion and returns without raising CloseEvent, so the
                // window stays open.
                if (addressesForDownloading.Count == 0)
                {
                    ProgressBarEvent(100, FinishMessage);
                    return;
                }

                currentApplications = ParseAddresses(addressesForDownloading);
                oldApplications = new List<UpdateAppInfo>();
                closedApplications = new List<UpdateAppInfo>();
                // Processes are closed first, so their files are not in use when SaveOldData
                // renames them.
                CloseApplications();
                Thread.Sleep(1000);
                SaveOldData();
                Thread.Sleep(1000);
                DownloadUpdates();
                Thread.Sleep(1000);
                UpdatingRegistryRow();
                Thread.Sleep(1000);
                DeleteOldData();
                Thread.Sleep(1000);
                RunApplications();
                Thread.Sleep(1000);
                ProgressBarEvent(100, FinishMessage);
                Thread.Sleep(1000);
                CloseEvent();
            }
            catch (Exception exc)
            {
                // The .old files are moved back before the error text is shown; CloseEvent is not
                // raised, so the window keeps showing the message.
                RestoreOldData();
                ProgressBarEvent(100, exc.Message);
            }
        }

        private List<string> LoadAddresses()
        {
            var args = App.mArgs;
            ProgressBarEvent(1, LoadAddressesMessage);
            var addresses = WtInternet.GET(args[0]);
            version = addresses.Substring(0, addresses.IndexOf(UpdateDataSeparator));
            var done = false;
            var lists = new List<string>();
            // Everything after the first ';'.
            var rest = addresses.Substring(addresses.IndexOf(UpdateDataSeparator) + 1, addresses.Length - addresses.IndexOf(UpdateDataSeparator) - 1);
            while (!done)
            {
                if (!rest.Contains("http"))
                {
                    done = true;
                    continue;
                }

                var last = 0;
                if (rest.Contains(UpdateDataSeparator))
                {
                    last = rest.IndexOf(UpdateDataSeparator);
                }
                else
                {
                    last = rest.Length;
                    done = true;
                }

                lists.Add(rest.Substring(0, last));
                if (!done)
                {
                    rest = rest.Substring(last + 1);
                }
            }

            return lists;
        }

        protected void CloseApplications()
        {
            ProgressBarEvent(2, CloseApplicationsMessage);
            for (var i = 0; i < currentApplications.Count; i++)
            {
                var wasRunning = false;
                // Processes are matched by Name, the file name without its extension, which is the
                // form GetProcessesByName expects.
                Process[] processes = Process.GetProcessesByName(currentApplications[i].Name);
                foreach (Process process in processes)
                {
                    // CloseMainWindow asks the process to close, and WaitForExit waits up to 10
                    // seconds. The app counts as closed whether or not it exited, and Close only
                    // releases the Process handle.
                    process.CloseMainWindow();
                    process.WaitForExit(10000);
                    process.Close();
                    wasRunning = true;
                }
                // Only apps with at least one running instance are restarted later.
                if (wasRunning)
                    closedApplications.Add(new UpdateAppInfo(currentApplications[i].FullName, currentApplications[i].Type));
            }
        }

        private List<UpdateAppInfo> ParseAddresses(List<string> addressesForDownloading)
        {
            ProgressBarEvent(2, LoadAddressesMessage);
            var result = new List<UpdateAppInfo>();
            if (addressesForDownloading != null)
            {
                for (var i = 0; i < addressesForDownloading.Count; i++)
                {
                    if (!addressesForDownloading[i].StartsWith(SecureScheme))
                    {
                        throw new WebException(InsecureAddressMessage + addressesForDownloading[i]);
                    }

                    string name = addressesForDownloading[i].Substring(addressesForDownloading[i].LastIndexOf("/") + 1, addressesForDownloading[i].Length - addressesForDownloading[i].LastIndexOf("/") - 1);
                    result.Add(new UpdateAppInfo(name, ApType.Executable));
                }

            }

            return result;
        }

        protected void DownloadUpdates()
        {
            if (addressesForDownloading.Count > 0)
            {
                double progress = 15;
                const double to = 80;
                // Progress is spread evenly between 15 and 80; with 5 addresses each step is (80 -
                // 15) / 5 = 13.
                var step = (to - progress) / addressesForDownloading.Count;
                ProgressBarEvent(progress, DownloadUpdatesMessage);
                for (var i = 0; i < addressesForDownloading.Count; i++)
                {
                    using (var client = new WebClient())
                    {
                        // The file is saved under the name that SaveOldData moved aside, in the
                        // current directory; DownloadFile overwrites any existing file.
                        var filePath = addressesForDownloading[i].Substring(addressesForDownloading[i].LastIndexOf("/") + 1);
                        client.DownloadFile(addressesForDownloading[i], filePath);
                    }
                    progress += step;
                    ProgressBarEvent(progress, DownloadUpdatesMessage);
                }
            }
        }

        protected void UpdatingRegistryRow()
        {
            ProgressBarEvent(82, UpdatingRegistryRowMessage);
            var args = App.mArgs;
            // The second and third arguments are the registry key path and the value name.
            // Registry.SetValue needs the key path to begin with a root such as HKEY_CURRENT_USER.
            // With fewer than three arguments the registry is left unchanged.
            if (args.Length > 2 && args[1] != null && args[2] != null)
            {
                Microsoft.Win32.Registry.SetValue(args[1], args[2], version);
            }
        }

        protected void RunApplications()
        {
            ProgressBarEvent(96, RunApplicationsMessage);
            for (var i = 0; i < closedApplications.Count; i++)
            {
                // Only Executable targets are started again; entries of other kinds are skipped.
                switch (closedApplications[i].Type)
                {
                    case ApType.Executable:
                        Process.Start(closedApplications[i].FullName);
                        break;
                }
            }

            closedApplications.Clear();
        }

        protected void SaveOldData()
        {
            ProgressBarEvent(10, SaveOldDataMessage);
            for (var i = 0; i < currentApplications.Count; i++)
            {
                // A target with no existing file is skipped and not recorded, so it is neither
                // restored nor deleted later. If the .old name already exists, File.Move throws an
                // IOException, which is not caught here and so triggers a rollback.
                try
                {
                    // For example, "app.exe" is moved to "app.exe.old".
                    var oldName = currentApplications[i].FullName + NameAdditional;
                    File.Move(currentApplications[i].FullName, oldName);
                    oldApplications.Add(new UpdateAppInfo(oldName, currentApplications[i].Type));
                }
                catch (FileNotFoundException)
                {
                }
            }
        }

        /// <summary>
        /// Undoes SaveOldData by deleting the file now at the original name and moving the .old
        /// copy back. Each file is handled on its own, so a failure shows a message box and the
        /// remaining files are still tried.
        /// </summary>
        public static void RestoreOldData()
        {
            ProgressBarEvent(0, RunApplicationsMessage);
            if (oldApplications != null)
            {
                for (var i = 0; i < oldApplications.Count; i++)
                {
                    try
                    {
                        // Removes the four-character ".old" suffix, so "app.exe.old" becomes
                        // "app.exe".
                        string nameWithoutAdditional = oldApplications[i].FullName.Substring(0, oldApplications[i].FullName.Length - NameAdditional.Length);
                        // File.Delete does nothing when the file is missing, so targets whose
                        // download never happened are restored as well.
                        File.Delete(nameWithoutAdditional);
                        File.Move(oldApplications[i].FullName, nameWithoutAdditional);
                    }
                    catch (Exception exc)
                    {
                        MessageBox.Show(exc.Message);
                    }
                }

                // Cleared so that a second call finds nothing to move, for example when
                // Window_Closing rolls back again after StartUpdate has already done so.
                oldApplications.Clear();
            }
            ProgressBarEvent(100, RunApplicationsMessage);
        }

        /// <summary>
        /// Runs only after the downloads and the registry write succeed. Once the .old files are
        /// deleted and the list is cleared, a later rollback has nothing to restore.
        /// </summary>
        protected void DeleteOldData()
        {
            ProgressBarEvent(90, DeleteOldDataMessage);
            for (var i = 0; i < oldApplications.Count; i++)
            {
                File.Delete(oldApplications[i].FullName);
            }

            oldApplications.Clear();
        }

        #endregion
    }
}
