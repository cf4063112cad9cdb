/*
 * Runs scans and cleanups over the categories ticked in Settings, each category on its own
 * background thread, gathers the items found into one shared list and reports progress through
 * ProgressBarEvent. StartScan resets the shared counters, asks the user to close running browsers,
 * works out the weight of each category and starts one thread per ticked category; each thread
 * runs TotalScanner, which calls DelegatedScan once per ticked, visible sub-option under a timeout
 * and hands each batch to AddData. StartDetox works only on Logs and Trash, using items a previous
 * scan put in ElementDataList and left ticked; it goes through TotalDetox and RemoveData. Progress
 * and size per category sit in static fields written under lockerData, and ShowProgress turns each
 * jump into one-percent steps that call the subscribed handler. A scan must run before a detox,
 * and a handler must be subscribed before either starts, because ShowProgress calls
 * progressBarHandler directly.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using Obretix;
using Obretix.Applications.Browsers;
using PridaRex.Detoxing;
using System.Diagnostics;
using System.Linq;

namespace PridaRex
{
    /// <summary>
    /// Pause, resume and stop are all driven by the IsPause flag and the twelve thread fields
    /// below; no thread is joined, so callers learn about completion only through the progress
    /// event.
    /// </summary>
    public class DetoxManager
    {
        /// <summary>
        /// Share of the 0–100 category scale split evenly across the ticked sub-options. Each
        /// category starts at 4 and adds 90/n per sub-option, reaching 94, after which a final
        /// report sets 100. With 3 ticked sub-options the reports are 4, 34, 64, 94, then 100.
        /// </summary>
        private const double MaxPercent = 90;
        /// <summary>
        /// Read by IsNewVersion, which expects the response text to begin with the version followed
        /// by UpdateDataSeparator; the same value is also passed to the updater as its first
        /// argument.
        /// </summary>
        private const string UpdateAddress = "https://updates.example/api/check-update-basic.txt";
        /// <summary>
        /// Passed to the updater as its second argument, with UpdateRegistryValue as the third;
        /// this class never reads the registry key itself.
        /// </summary>
        private const string UpdateRegistryKey = "HKEY_LOCAL_MACHINE\\SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Uninstall\\PridaRexBasic";
        private const string UpdateRegistryValue = "DisplayVersion";
        private const string UpdateDataSeparator = ";";
        /// <summary>
        /// Started by IsNewVersion through Process.Start with a name and no folder, after the user
        /// accepts the update prompt.
        /// </summary>
        private const string UpdaterName = "Updater.exe";
        /// <summary>
        /// Opened by OpenBuyWebPage; UnlockAddress below is opened by OpenUnlockWebPage.
        /// </summary>
        private const string BuyAddress = "http://store.example/order-w2/";
        private const string UnlockAddress = "http://store.example/order-w3/";

        /// <summary>
        /// Declared so DelegatedScan can be run through BeginInvoke and waited on with a timeout in
        /// TotalScanner.
        /// </summary>
        private delegate List<WtWindowsElement> GetFilesDelegate(SubOptionTypes subOptionType);

        /// <summary>
        /// Static, so it is shared by every DetoxManager; it guards writes to ElementDataList
        /// together with the progress and size fields in AddData and RemoveData, and the snapshot
        /// taken in GetElementsForDetox.
        /// </summary>
        private static object lockerData = new object();

        /// <summary>
        /// One field per scan category, and two for detox further down; each Start call replaces
        /// them, and FreeThreads aborts every one that is not null.
        /// </summary>
        private Thread threadScanHistory;
        private Thread threadScanCaches;
        private Thread threadScanLogs;
        private Thread threadScanTemporaryFiles;
        private Thread threadScanDownloads;
        private Thread threadScanLeftovers;
        private Thread threadScanWindowsExplorer;
        private Thread threadScanRegistry;
        private Thread threadScanTrash;
        private Thread threadScanLanguages;
        private Thread threadDetoxLogs;
        private Thread threadDetoxTrash;
        /// <summary>
        /// Backing field for ProgressBarEvent, called by ShowProgress from whichever worker thread
        /// is reporting.
        /// </summary>
        private ProgressBarDelegate progressBarHandler;

        /// <summary>
        /// Weight of one category in the overall bar, 1 divided by the number of categories counted
        /// for the current mode; with 4 ticked categories it is 0.25, so four categories at 100 add
        /// up to 100.
        /// </summary>
        private static double progressCoefficient;
        /// <summary>
        /// Each category's progress on its own 0–100 scale. Being static, these values are shared
        /// by all instances and reset by any constructor.
        /// </summary>
        private static double detoxHistoryProgress;
        private static double detoxCachesProgress;
        private static double detoxLogsProgress;
        private static double detoxTemporaryFilesProgress;
        private static double detoxDownloadsProgress;
        private static double detoxLeftoversProgress;
        private static double detoxRegistryProgress;
        private static double detoxWindowsExplorerProgress;
        private static double detoxTrashProgress;
        private static double detoxLanguagesProgress;
        /// <summary>
        /// Each category's size: the sum of element sizes, except that a registry element adds 1,
        /// so detoxRegistrySize counts entries rather than bytes.
        /// </summary>
        private static long detoxHistorySize;
        private static long detoxCachesSize;
        private static long detoxLogsSize;
        private static long detoxTemporaryFilesSize;
        private static long detoxDownloadsSize;
        private static long detoxLeftoversSize;
        private static long detoxRegistrySize;
        private static long detoxWindowsExplorerSize;
        private static long detoxTrashSize;
        private static long detoxLanguagesSize;
        /// <summary>
        /// Running element ID; TotalScanner raises it before creating each ElementData, so the
        /// first element gets IDOfFirstElement + 1.
        /// </summary>
        private static uint elementID;

        /// <summary>
        /// Polled by AddData, RemoveData and ShowProgress, which sleep in one-second steps while it
        /// is true; StartScan and StartDetox treat a set flag as a resume request.
        /// </summary>
        public bool IsPause { get; set; }
        /// <summary>
        /// Items found by scans. AddData appends to it, RemoveData removes detoxed items and
        /// SaveElementDataChecked copies tick state into it.
        /// </summary>
        public List<ElementData> ElementDataList { get; set; }

        public event ProgressBarDelegate ProgressBarEvent
        {
            // Subscribes without a lock: builds the combined delegate from a snapshot and stores
            // it only if the field still holds that snapshot, otherwise retries with the newer
            // value, so two threads subscribing at once cannot lose one another's handler.
            add
            {
                ProgressBarDelegate eventDelegate;
                ProgressBarDelegate invokeDelegate = progressBarHandler;

                do
                {
                    eventDelegate = invokeDelegate;
                    ProgressBarDelegate handler = (ProgressBarDelegate)Delegate.Combine(eventDelegate, value);
                    // CompareExchange returns the value found in the field; it equals
                    // eventDelegate only when the swap happened, which ends the loop.
                    invokeDelegate = Interlocked.CompareExchange(ref progressBarHandler, handler, eventDelegate);
                }
                while (invokeDelegate != eventDelegate);
            }
            // Same retry loop as add; Delegate.Remove returns null once the last handler is gone,
            // which leaves the field null.
            remove
            {
                ProgressBarDelegate eventDelegate;
                ProgressBarDelegate invokeDelegate = progressBarHandler;

                do
                {
                    eventDelegate = invokeDelegate;
                    ProgressBarDelegate handler = (ProgressBarDelegate)Delegate.Remove(eventDelegate, value);
                    invokeDelegate = Interlocked.CompareExchange(ref progressBarHandler, handler, eventDelegate);
                }
                while (invokeDelegate != eventDelegate);
            }
        }

        /// <summary>
        /// Because the progress fields are static, building a second instance also zeroes the
        /// counters an existing instance is using.
        /// </summary>
        public DetoxManager()
        {
            ElementDataList = new List<ElementData>();
            IsPause = false;

            ResetProgressSettings();
        }

        /// <summary>
        /// Calls Affiliate.Send only while Constants reports no settings file; once that file
        /// exists the report is never sent again.
        /// </summary>
        public void SendReportAboutInstall()
        {
            if (!Constants.IsFileSettingsExist())
            {
                Affiliate.Send();
            }
        }

        /// <summary>
        /// Compares the first three dot-separated numbers of the downloaded version with the local
        /// one, and the first part that differs decides. For "2.10.3" against "2.9.7", the first
        /// parts are 2 and 2, so both strings are trimmed to "10.3" and "9.7"; 10 &gt; 9 gives a
        /// newer version. A response without the separator, a version with fewer than two dots, or
        /// a part that is not a number within Int16 makes Substring or Convert.ToInt16 throw, and
        /// that exception reaches the caller.
        /// </summary>
        public bool IsNewVersion()
        {
            string data = WtInternet.GET(UpdateAddress);
            string newVersion = data.Substring(0, data.IndexOf(UpdateDataSeparator));
            // Local version in the same dotted form, compared part by part with the downloaded
            // one.
            string oldVersion = WtCommon.GetApplicationVersion(3);
            bool isNew = false;

            int endIndexNew, endIndexOld;
            string newClippedVersion = newVersion;

            for (int i = 0; i < 3; i++)
            {
                // The first two parts end at the next dot; the third part is the whole remainder
                // of the string.
                endIndexNew = (i < 2) ? newClippedVersion.IndexOf(".") : newClippedVersion.Length;
                endIndexOld = i < 2 ? oldVersion.IndexOf(".") : oldVersion.Length;

                // The first part that differs decides.
                short newPart = Convert.ToInt16(newClippedVersion.Substring(0, endIndexNew));
                short oldPart = Convert.ToInt16(oldVersion.Substring(0, endIndexOld));
                if (newPart != oldPart)
                {
                    isNew = newPart > oldPart;
                    break;
                }

                // Cuts the part just compared, together with its dot, so that the next pass reads
                // the following part from index 0.
                if (i < 2)
                {
                    newClippedVersion = newClippedVersion.Substring(endIndexNew + 1, newClippedVersion.Length - endIndexNew - 1);
                    oldVersion = oldVersion.Substring(endIndexOld + 1, oldVersion.Length - endIndexOld - 1);
                }
            }

            // Only a newer version triggers the prompt. Declining resets isNew, so true is
            // returned only when the updater has been launched.
            if(isNew)
            {
                if (Messenger.MessageOkCancel(Messenger.OkCancelType.NewVersion, newVersion, ""))
                {
                    // Arguments are separated by single spaces, in this order: address, registry
                    // key, value name.
                    Process.Start(UpdaterName, UpdateAddress + " " + UpdateRegistryKey + " " + UpdateRegistryValue);
                }
                else
                {
                    isNew = false;
                }
            }

            return isNew;
        }

        /// <summary>
        /// Copies the tick state to every list entry with the same ID; an unknown ID changes
        /// nothing. This tick state decides what GetElementsForDetox hands to a detox.
        /// </summary>
        public void SaveElementDataChecked(ElementData data)
        {
            for (int i = 0; i < ElementDataList.Count; i++)
            {
                if(ElementDataList[i].ID == data.ID)
                {
                    ElementDataList[i].IsChecked = data.IsChecked;
                }
            }
        }

        public void OpenBuyWebPage()
        {
            WtCommon.OpenInternetPageInWindowsBrowser(BuyAddress);
        }

        public void OpenUnlockWebPage()
        {
            WtCommon.OpenInternetPageInWindowsBrowser(UnlockAddress);
        }

        /// <summary>
        /// The flags let StartDetox clear progress and sizes while keeping the element ID counter;
        /// the constructor and StartScan clear all three groups.
        /// </summary>
        private void ResetProgressSettings(bool isResetProgress = true, bool isResetSizes = true, bool isResetElementID = true)
        {
            if (isResetProgress)
            {
                progressCoefficient = 0;
                detoxHistoryProgress = 0;
                detoxCachesProgress = 0;
                detoxLogsProgress = 0;
                detoxTemporaryFilesProgress = 0;
                detoxDownloadsProgress = 0;
                detoxLeftoversProgress = 0;
                detoxRegistryProgress = 0;
                detoxWindowsExplorerProgress = 0;
                detoxTrashProgress = 0;
                detoxLanguagesProgress = 0;
            }

            if (isResetSizes)
            {
                detoxHistorySize = 0;
                detoxCachesSize = 0;
                detoxLogsSize = 0;
                detoxTemporaryFilesSize = 0;
                detoxDownloadsSize = 0;
                detoxLeftoversSize = 0;
                detoxWindowsExplorerSize = 0;
                detoxRegistrySize = 0;
                detoxTrashSize = 0;
                detoxLanguagesSize = 0;
            }

            if(isResetElementID)
            {
                // Rewinding the counter lets the next scan number its elements from the start
                // again, which matches StartScan clearing ElementDataList at the same time.
                elementID = Constants.IDOfFirstElement;
            }
        }

        /// <summary>
        /// Counts the categories that will report during the given mode: every ticked option for a
        /// scan, but only ticked Logs and Trash for a detox, since those are the only ones
        /// StartDetox runs. With History, Logs and Trash ticked, a scan gets 1/3 and a detox gets
        /// 0.5. With nothing counted the coefficient is 0, so the overall progress stays 0.
        /// </summary>
        private void CalculateCoefficient(ModeType modeType)
        {
            double coefficient = 0;

            for (int i = 0; i < Settings.Instance.OptionsDictionary.Count; i++)
            {
                if (Settings.Instance.OptionsDictionary.ElementAt(i).Value.IsChecked)
                {
                    if (modeType == ModeType.Detox)
                    {
                        if (Settings.Instance.OptionsDictionary.ElementAt(i).Key == DetoxTypes.Logs ||
                            Settings.Instance.OptionsDictionary.ElementAt(i).Key == DetoxTypes.Trash)
                        {
                            coefficient++;
                        }
                    }
                    else
                    {
                        coefficient++;
                    }
                }
            }

            if (coefficient > 0)
            {
                progressCoefficient = 1 / coefficient;
            }
            else
            {
                progressCoefficient = 0;
            }
        }

        /// <summary>
        /// For each of the five browser groups, prompts only when that browser is running and at
        /// least one of its sub-options is ticked. OK closes the browser; Cancel unticks that
        /// browser's options through Settings. StartScan calls it before any thread starts, so the
        /// scanners read the updated tick state.
        /// </summary>
        private void CheckRunningApplications()
        {
            // Each flag below is true when any sub-option belonging to one browser is ticked; the
            // flags are read only after the running check that follows.
            bool isInternetExplorerChecked = Settings.Instance.SubOptionsDictionary[SubOptionTypes.InternetExplorerHistory].IsChecked ||
                Settings.Instance.SubOptionsDictionary[SubOptionTypes.InternetExplorerRecentlyTypesURLs].IsChecked ||
                Settings.Instance.SubOptionsDictionary[SubOptionTypes.InternetExplorerDownloadHistory].IsChecked ||
                Settings.Instance.SubOptionsDictionary[SubOptionTypes.InternetExplorerCookies].IsChecked;


            bool isMozillaFirefoxChecked =  Settings.Instance.SubOptionsDictionary[SubOptionTypes.MozillaFirefoxHistory].IsChecked ||
                Settings.Instance.SubOptionsDictionary[SubOptionTypes.MozillaFirefoxAutocompleteFormHistory].IsChecked ||
                Settings.Instance.SubOptionsDictionary[SubOptionTypes.MozillaFirefoxSitePreferences].IsChecked ||
                Settings.Instance.SubOptionsDictionary[SubOptionTypes.MozillaFirefoxDownloadHistory].IsChecked ||
                Settings.Instance.SubOptionsDictionary[SubOptionTypes.MozillaFirefoxTopSites].IsChecked ||
                Settings.Instance.SubOptionsDictionary[SubOptionTypes.MozillaFirefoxCaches].IsChecked ||
                Settings.Instance.SubOptionsDictionary[SubOptionTypes.MozillaFirefoxCrashReports].IsChecked ||
                Settings.Instance.SubOptionsDictionary[SubOptionTypes.MozillaFirefoxCookies].IsChecked ||
                Settings.Instance.SubOptionsDictionary[SubOptionTypes.MozillaFirefoxSessions].IsChecked ||
                Settings.Instance.SubOptionsDictionary[SubOptionTypes.MozillaFirefoxSavedPasswords].IsChecked;


            bool isSafariChecked = Settings.Instance.SubOptionsDictionary[SubOptionTypes.SafariHistory].IsChecked || 
                Settings.Instance.SubOptionsDictionary[SubOptionTypes.SafariDownloadHistory].IsChecked ||
                Settings.Instance.SubOptionsDictionary[SubOptionTypes.SafariTopSites].IsChecked ||
                Settings.Instance.SubOptionsDictionary[SubOptionTypes.SafariCaches].IsChecked ||
                Settings.Instance.SubOptionsDictionary[SubOptionTypes.SafariCookies].IsChecked ||
                Settings.Instance.SubOptionsDictionary[SubOptionTypes.SafariSessions].IsChecked;


            bool isOperaChecked = Settings.Instance.SubOptionsDictionary[SubOptionTypes.OperaHistory].IsChecked ||
                Settings.Instance.SubOptionsDictionary[SubOptionTypes.OperaRecentlyTypesURLs].IsChecked ||
                Settings.Instance.SubOptionsDictionary[SubOptionTypes.OperaDownloadHistory].IsChecked ||
                Settings.Instance.SubOptionsDictionary[SubOptionTypes.OperaCaches].IsChecked ||
                Settings.Instance.SubOptionsDictionary[SubOptionTypes.OperaCookies].IsChecked ||
                Settings.Instance.SubOptionsDictionary[SubOptionTypes.OperaSessions].IsChecked ||
                Settings.Instance.SubOptionsDictionary[SubOptionTypes.OperaSavedPasswords].IsChecked;


            bool isGoogleChromeChecked = Settings.Instance.SubOptionsDictionary[SubOptionTypes.GoogleChromeHistory].IsChecked ||
                Settings.Instance.SubOptionsDictionary[SubOptionTypes.GoogleChromeAutocompleteFormHistory].IsChecked ||
                Settings.Instance.SubOptionsDictionary[SubOptionTypes.GoogleChromeRecentlyTypesURLs].IsChecked ||
                Settings.Instance.SubOptionsDictionary[SubOptionTypes.GoogleChromeTopSites].IsChecked ||
                Settings.Instance.SubOptionsDictionary[SubOptionTypes.GoogleChromeCaches].IsChecked ||
                Settings.Instance.SubOptionsDictionary[SubOptionTypes.GoogleChromeCookies].IsChecked ||
                Settings.Instance.SubOptionsDictionary[SubOptionTypes.GoogleChromeSessions].IsChecked ||
                Settings.Instance.SubOptionsDictionary[SubOptionTypes.GoogleChromeSavedPasswords].IsChecked;

           
            // A browser that is not running is left alone with no prompt, whatever is ticked for
            // it.
            if (WtInternetExplorer.IsRunning)
            {
                if (isInternetExplorerChecked)
                {
                    if (Messenger.MessageOkCancel(Messenger.OkCancelType.InternetExplorerClose, "", ""))
                    {
                        WtInternetExplorer.Close();
                    }
                    else
                    {
                        Settings.Instance.SetInternetExplorerChecked(false);
                    }
                }
            }

            if (WtMozillaFirefox.IsRunning)
            {
                if (isMozillaFirefoxChecked)
                {
                    if (Messenger.MessageOkCancel(Messenger.OkCancelType.MozillaFirefoxClose, "", ""))
                    {
                        WtMozillaFirefox.Close();
                    }
                    else
                    {
                        Settings.Instance.SetMozillaFirefoxChecked(false);
                    }
                }
            }

            if (WtSafari.IsRunning)
            {
                if (isSafariChecked)
                {
                    if (Messenger.MessageOkCancel(Messenger.OkCancelType.SafariClose, "", ""))
                    {
                        WtSafari.Close();
                    }
                    else
                    {
                        Settings.Instance.SetSafariChecked(false);
                    }
                }
            }

            if (WtOpera.IsRunning)
            {
                if (isOperaChecked)
                {
                    if (Messenger.MessageOkCancel(Messenger.OkCancelType.OperaClose, "", ""))
                    {
                        WtOpera.Close();
                    }
                    else
                    {
                        Settings.Instance.SetOperaChecked(false);
                    }
                }
            }

            if (WtGoogleChrome.IsRunning)
            {
                if (isGoogleChromeChecked)
                {
                    if (Messenger.MessageOkCancel(Messenger.OkCancelType.GoogleChromeClose, "", ""))
                    {
                        WtGoogleChrome.Close();
                    }
                    else
                    {
                        Settings.Instance.SetGoogleChromeChecked(false);
                    }
                }
            }
        }

        #region Start/Stop/Pause public methods

        /// <summary>
        /// When paused, this only clears the flag, and the existing threads carry on from their
        /// sleep loops. Otherwise it stops every thread, clears results and all counters, runs the
        /// browser prompt, sets the scan coefficient, then starts one thread per ticked option. A
        /// ticked option with no case below starts no thread, yet still counts in the coefficient.
        /// </summary>
        public void StartScan()
        {
            if(IsPause)
            {
                IsPause = false;
                return;
            }

            // StopScan runs FreeThreads, which aborts detox threads as well as scan threads, so a
            // new scan never overlaps an earlier run.
            StopScan();
            ElementDataList.Clear();
            ResetProgressSettings();
            // Must come before the threads start: the prompt may untick sub-options that
            // TotalScanner and CalculateCountOfCheckedSubOptions then read.
            CheckRunningApplications();
            CalculateCoefficient(ModeType.Scan);

            // Threads are created in dictionary order but run at the same time, so their reports
            // interleave and are serialised only by lockerData.
            for (int i = 0; i < Settings.Instance.OptionsDictionary.Count; i++)
            {
                if (Settings.Instance.OptionsDictionary.ElementAt(i).Value.IsChecked)
                {
                    switch (Settings.Instance.OptionsDictionary.ElementAt(i).Key)
                    {
                        case DetoxTypes.History:
                            threadScanHistory = new Thread(ScanHistoryThreadFunc);
                            threadScanHistory.Start();
                            break;

                        case DetoxTypes.Caches:
                            threadScanCaches = new Thread(ScanCachesThreadFunc);
                            threadScanCaches.Start();
                            break;

                        case DetoxTypes.Logs:
                            threadScanLogs = new Thread(ScanLogsThreadFunc);
                            threadScanLogs.Start();
                            break;

                        case DetoxTypes.TemporaryFiles:
                            threadScanTemporaryFiles = new Thread(ScanTemporaryFilesThreadFunc);
                            threadScanTemporaryFiles.Start();
                            break;

                        case DetoxTypes.Downloads:
                            threadScanDownloads = new Thread(ScanDownloadsThreadFunc);
                            threadScanDownloads.Start();
                            break;

                        case DetoxTypes.Leftovers:
                            threadScanLeftovers = new Thread(ScanLeftoversThreadFunc);
                            threadScanLeftovers.Start();
                            break;

                        case DetoxTypes.Registry:
                            threadScanRegistry = new Thread(ScanRegistryThreadFunc);
                            threadScanRegistry.Start();
                            break;

                        case DetoxTypes.WindowsExplorer:
                            threadScanWindowsExplorer = new Thread(ScanWindowsExplorerThreadFunc);
                            threadScanWindowsExplorer.Start();
                            break;

                        case DetoxTypes.Trash:
                            threadScanTrash = new Thread(ScanTrashThreadFunc);
                            threadScanTrash.Start();
                            break;

                        case DetoxTypes.Languages:
                            threadScanLanguages = new Thread(ScanLanguagesThreadFunc);
                            threadScanLanguages.Start();
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Works on the items left in ElementDataList by the last scan; the list is not cleared
        /// here. Pause handling matches StartScan. Only ticked Logs and Trash get a thread, and the
        /// coefficient from CalculateCoefficient(Detox) counts exactly those two.
        /// </summary>
        public void StartDetox()
        {
            if (IsPause)
            {
                IsPause = false;
                return;
            }

            StopDetox();
            // Progress and sizes go back to zero so the bar restarts for the detox; the ID counter
            // is kept because a detox adds no elements.
            ResetProgressSettings(true, true, false);
            CalculateCoefficient(ModeType.Detox);

            for (int i = 0; i < Settings.Instance.OptionsDictionary.Count; i++)
            {
                if (Settings.Instance.OptionsDictionary.ElementAt(i).Value.IsChecked)
                {
                    switch (Settings.Instance.OptionsDictionary.ElementAt(i).Key)
                    {
                        case DetoxTypes.Logs:
                            threadDetoxLogs = new Thread(DetoxLogsThreadFunc);
                            threadDetoxLogs.Start();
                            break;

                        case DetoxTypes.Trash:
                            threadDetoxTrash = new Thread(DetoxTrashThreadFunc);
                            threadDetoxTrash.Start();
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Only sets the flag: a worker stops at its next AddData, RemoveData or ShowProgress
        /// check, so a scanner call that is already running still finishes first.
        /// </summary>
        public void PauseScan()
        {
            IsPause = true;
        }

        public void PauseDetox()
        {
            IsPause = true;
        }

        /// <summary>
        /// Clearing IsPause after the abort means the next StartScan does a full restart rather
        /// than a resume.
        /// </summary>
        public void StopScan()
        {
            FreeThreads();
            IsPause = false;
        }

        /// <summary>
        /// Same as StopScan, as both go through FreeThreads, which covers all twelve thread fields.
        /// </summary>
        public void StopDetox()
        {
            FreeThreads();
            IsPause = false;
        }

        /// <summary>
        /// Calls Thread.Abort on each thread field that is not null. The fields are not set back to
        /// null, so later calls reach threads from earlier runs again.
        /// </summary>
        public void FreeThreads()
        {
            if (threadScanHistory != null)
            {
                threadScanHistory.Abort();
            }

            if (threadScanCaches != null)
            {
                threadScanCaches.Abort();
            }

            if (threadScanLogs != null)
            {
                threadScanLogs.Abort();
            }

            if (threadScanTemporaryFiles != null)
            {
                threadScanTemporaryFiles.Abort();
            }

            if (threadScanDownloads != null)
            {
                threadScanDownloads.Abort();
            }

            if (threadScanLeftovers != null)
            {
                threadScanLeftovers.Abort();
            }

            if (threadScanWindowsExplorer != null)
            {
                threadScanWindowsExplorer.Abort();
            }

            if (threadScanRegistry != null)
            {
                threadScanRegistry.Abort();
            }

            if (threadScanTrash != null)
            {
                threadScanTrash.Abort();
            }

            if (threadScanLanguages != null)
            {
                threadScanLanguages.Abort();
            }

            if (threadDetoxLogs != null)
            {
                threadDetoxLogs.Abort();
            }

            if (threadDetoxTrash != null)
            {
                threadDetoxTrash.Abort();
            }
        }

        #endregion Start/Stop/Pause public methods




        #region Scan methods

        /// <summary>
        /// Maps one sub-option to the static scanner that returns its items. A value with no case
        /// returns an empty list, so it still counts as a progress step in TotalScanner when it is
        /// ticked and visible.
        /// </summary>
        private List<WtWindowsElement> DelegatedScan(SubOptionTypes subOptionType)
        {
            switch (subOptionType)
            {
                case SubOptionTypes.InternetExplorerHistory:
                    return DetoxHistory.ScanInternetExplorerHistory();
                case SubOptionTypes.InternetExplorerRecentlyTypesURLs:
                    return DetoxHistory.ScanInternetExplorerRecentlyTypesURLs();
                case SubOptionTypes.InternetExplorerDownloadHistory:
                    return DetoxHistory.ScanInternetExplorerDownloadHistory();
                case SubOptionTypes.MozillaFirefoxHistory:
                    return DetoxHistory.ScanMozillaFirefoxHistory();
                case SubOptionTypes.MozillaFirefoxAutocompleteFormHistory:
                    return DetoxHistory.ScanMozillaFirefoxAutocompleteFormHistory();
                case SubOptionTypes.MozillaFirefoxSitePreferences:
                    return DetoxHistory.ScanMozillaFirefoxSitePreferences();
                case SubOptionTypes.MozillaFirefoxDownloadHistory:
                    return DetoxHistory.ScanMozillaFirefoxDownloadHistory();
                case SubOptionTypes.MozillaFirefoxTopSites:
                    return DetoxHistory.ScanMozillaFirefoxTopSites();
                case SubOptionTypes.OperaHistory:
                    return DetoxHistory.ScanOperaHistory();
                case SubOptionTypes.OperaRecentlyTypesURLs:
                    return DetoxHistory.ScanOperaRecentlyTypesURLs();
                case SubOptionTypes.OperaDownloadHistory:
                    return DetoxHistory.ScanOperaDownloadHistory();
                case SubOptionTypes.SafariHistory:
                    return DetoxHistory.ScanSafariHistory();
                case SubOptionTypes.SafariDownloadHistory:
                    return DetoxHistory.ScanSafariDownloadHistory();
                case SubOptionTypes.SafariTopSites:
                    return DetoxHistory.ScanSafariTopSites();
                case SubOptionTypes.GoogleChromeHistory:
                    return DetoxHistory.ScanGoogleChromeHistory();
                case SubOptionTypes.GoogleChromeAutocompleteFormHistory:
                    return DetoxHistory.ScanGoogleChromeAutocompleteFormHistory();
                case SubOptionTypes.GoogleChromeRecentlyTypesURLs:
                    return DetoxHistory.ScanGoogleChromeRecentlyTypesURLs();
                case SubOptionTypes.GoogleChromeTopSites:
                    return DetoxHistory.ScanGoogleChromeTopSites();


                case SubOptionTypes.MozillaFirefoxCaches:
                    return DetoxCaches.ScanMozillaFirefoxCaches();
                case SubOptionTypes.OperaCaches:
                    return DetoxCaches.ScanOperaCaches();
                case SubOptionTypes.SafariCaches:
                    return DetoxCaches.ScanSafariCaches();
                case SubOptionTypes.GoogleChromeCaches:
                    return DetoxCaches.ScanGoogleChromeCaches();
                case SubOptionTypes.ApplicationCaches:
                    return DetoxCaches.ScanApplicationCaches();
                case SubOptionTypes.DNSCaches:
                    return DetoxCaches.ScanDNSCaches();
                case SubOptionTypes.FontCaches:
                    return DetoxCaches.ScanFontCaches();
                case SubOptionTypes.WindowsCaches:
                    return DetoxCaches.ScanWindowsCaches();
                case SubOptionTypes.CachedWindowsUpdateDownloads:
                    return DetoxCaches.ScanCachedWindowsUpdateDownloads();


                case SubOptionTypes.UserLogs:
                    return DetoxLogs.ScanUserLogs();
                case SubOptionTypes.SystemLogs:
                    return DetoxLogs.ScanSystemLogs();
                case SubOptionTypes.WindowsErrorReporting:
                    return DetoxLogs.ScanWindowsErrorReporting();
                case SubOptionTypes.WindowsLogFiles:
                    return DetoxLogs.ScanWindowsLogFiles();
                case SubOptionTypes.MozillaFirefoxCrashReports:
                    return DetoxLogs.ScanMozillaFirefoxCrashReports();


                case SubOptionTypes.WindowsTemporaryFiles:
                    return DetoxTemporaryFiles.ScanWindowsTemporaryFiles();
                case SubOptionTypes.WindowsClipboard:
                    return DetoxTemporaryFiles.ScanWindowsClipboard();
                case SubOptionTypes.WindowsMemoryDumps:
                    return DetoxTemporaryFiles.ScanWindowsMemoryDumps();
                case SubOptionTypes.WindowsDebugSymbols:
                    return DetoxTemporaryFiles.ScanWindowsDebugSymbols();
                case SubOptionTypes.WindowsOldPrefetchData:
                    return DetoxTemporaryFiles.ScanWindowsOldPrefetchData();
                case SubOptionTypes.ChkdskFileFragments:
                    return DetoxTemporaryFiles.ScanChkdskFileFragments();
                case SubOptionTypes.TemporaryInternetFiles:
                    return DetoxTemporaryFiles.ScanTemporaryInternetFiles();
                case SubOptionTypes.InternetExplorerCookies:
                    return DetoxTemporaryFiles.ScanInternetExplorerCookies();
                case SubOptionTypes.MozillaFirefoxCookies:
                    return DetoxTemporaryFiles.ScanMozillaFirefoxCookies();
                case SubOptionTypes.MozillaFirefoxSessions:
                    return DetoxTemporaryFiles.ScanMozillaFirefoxSessions();
                case SubOptionTypes.MozillaFirefoxSavedPasswords:
                    return DetoxTemporaryFiles.ScanMozillaFirefoxSavedPasswords();
                case SubOptionTypes.OperaCookies:
                    return DetoxTemporaryFiles.ScanOperaCookies();
                case SubOptionTypes.OperaSessions:
                    return DetoxTemporaryFiles.ScanOperaSessions();
                case SubOptionTypes.OperaSavedPasswords:
                    return DetoxTemporaryFiles.ScanOperaSavedPasswords();
                case SubOptionTypes.SafariCookies:
                    return DetoxTemporaryFiles.ScanSafariCookies();
                case SubOptionTypes.SafariSessions:
                    return DetoxTemporaryFiles.ScanSafariSessions();
                case SubOptionTypes.GoogleChromeCookies:
                    return DetoxTemporaryFiles.ScanGoogleChromeCookies();
                case SubOptionTypes.GoogleChromeSessions:
                    return DetoxTemporaryFiles.ScanGoogleChromeSessions();
                case SubOptionTypes.GoogleChromeSavedPasswords:
                    return DetoxTemporaryFiles.ScanGoogleChromeSavedPasswords();


                case SubOptionTypes.DownloadsFolder:
                    return DetoxDownloads.ScanDownloadsFolder();


                case SubOptionTypes.ApplicationLeftovers:
                    return DetoxLeftovers.ScanApplicationLeftovers();


                case SubOptionTypes.MissingSharedDLLs:
                    return DetoxRegistry.ScanMissingSharedDLLs();
                case SubOptionTypes.UnusedFileExtensions:
                    return DetoxRegistry.ScanUnusedFileExtensions();
                case SubOptionTypes.TypeLibraries:
                    return DetoxRegistry.ScanTypeLibraries();
                case SubOptionTypes.Applications:
                    return DetoxRegistry.ScanApplications();
                case SubOptionTypes.Fonts:
                    return DetoxRegistry.ScanFonts();
                case SubOptionTypes.Installer:
                    return DetoxRegistry.ScanInstaller();
                case SubOptionTypes.ObsoleteSoftware:
                    return DetoxRegistry.ScanObsoleteSoftware();
                case SubOptionTypes.RunAtStartup:
                    return DetoxRegistry.ScanRunAtStartup();
                case SubOptionTypes.StartMenuOrdering:
                    return DetoxRegistry.ScanStartMenuOrdering();
                case SubOptionTypes.SoundEvents:
                    return DetoxRegistry.ScanSoundEvents();
                case SubOptionTypes.RunInStartMenu:
                    return DetoxRegistry.ScanRunInStartMenu();
                case SubOptionTypes.ExplorerMRUs:
                    return DetoxRegistry.ScanExplorerMRUs();
                case SubOptionTypes.WindowsServices:
                    return DetoxRegistry.ScanWindowsServices();
                
                
                case SubOptionTypes.RecentDocuments:
                    return DetoxWindowsExplorer.ScanRecentDocuments();
                case SubOptionTypes.NetworkShortcuts:
                    return DetoxWindowsExplorer.ScanNetworkShortcuts();
                case SubOptionTypes.PrinterShortcuts:
                    return DetoxWindowsExplorer.ScanPrinterShortcuts();
                case SubOptionTypes.ThumbnailCache:
                    return DetoxWindowsExplorer.ScanThumbnailCache();
                case SubOptionTypes.TaskbarJumpLists:
                    return DetoxWindowsExplorer.ScanTaskbarJumpLists();
                case SubOptionTypes.PublicMultimedia:
                    return DetoxWindowsExplorer.ScanPublicMultimedia();
                

                case SubOptionTypes.RecycleBin:
                    return DetoxTrash.ScanRecycleBin();


                case SubOptionTypes.ApplicationLanguages:
                    return DetoxLanguages.ScanApplicationLanguages();


                default:
                    return new List<WtWindowsElement>();
            }
        }

        /// <summary>
        /// Scans the inclusive enum range startType..endType for one category, which relies on each
        /// category's sub-options being contiguous in SubOptionTypes. Each ticked, visible
        /// sub-option runs under a timeout, its items become ElementData with fresh IDs, and the
        /// batch plus the new percent and running size go to AddData. Two ticked sub-options in
        /// Caches give reports of 4, 49, 94, then 100. An exception from one sub-option is caught
        /// and ignored, and the loop moves on to the next one, without that step's progress.
        /// </summary>
        private void TotalScanner(DetoxTypes detoxType, SubOptionTypes startType, SubOptionTypes endType)
        {
            // Every category first reports 4 percent with no items, so the bar moves before the
            // first scanner returns.
            double percent = 4;
            long size = 0;

            List<ElementData> localElementDataList = new List<ElementData>();

            // Trash has a single sub-option and is fixed at 99 and never raised, so it shows 99
            // while the recycle bin is scanned and then jumps to 100.
            if (detoxType == DetoxTypes.Trash)
            {
                percent = 99;
            }

            AddData(localElementDataList, detoxType, percent, size);


            // Uses the same ticked-and-visible test as the loop below, so the number of percent
            // steps matches the number of additions and the last one lands on 94.
            int checkedCount = CalculateCountOfCheckedSubOptions(startType, endType);

            if (checkedCount > 0)
            {
                // The conversion forces floating division; with 7 sub-options each step is about
                // 12.857, so percent can be fractional.
                double detoxTypePercent = MaxPercent / Convert.ToDouble(checkedCount);
                List<WtWindowsElement> elements = new List<WtWindowsElement>();

                for (SubOptionTypes subOptionType = startType; subOptionType <= endType; subOptionType++)
                {
                    try
                    {
                        // A hidden sub-option is skipped even when ticked, so it never reaches
                        // DelegatedScan.
                        if (Settings.Instance.SubOptionsDictionary[subOptionType].IsChecked && Settings.Instance.SubOptionsDictionary[subOptionType].IsVisible)
                        {
                            GetFilesDelegate scan = DelegatedScan;
                            IAsyncResult asyncResult = scan.BeginInvoke(subOptionType, null, null);

                            // Waits up to Constants.MaxTimeForScan; on timeout the results are
                            // dropped, but the step still adds its percent and reports.
                            bool isNotTimeout = asyncResult.AsyncWaitHandle.WaitOne(Constants.MaxTimeForScan, true);

                            if (isNotTimeout)
                            {
                                // EndInvoke rethrows any exception from the scanner, which the
                                // catch below absorbs.
                                elements.AddRange(scan.EndInvoke(asyncResult));
                            }

                            // On timeout the list is still empty here, so no IDs are used and size
                            // stays unchanged.
                            for (int i = 0; i < elements.Count; i++)
                            {
                                elementID++;

                                if (elements[i].WinElementType != WinElementTypes.Registry)
                                {
                                    size += elements[i].Size;
                                }
                                else
                                {

                                    // Registry elements add 1 instead of a byte size, so a
                                    // category's size mixes units only if it yields both kinds.
                                    size += 1;
                                }

                                bool isChecked = false;

                                // Only Logs and Trash items start ticked, and those are the
                                // categories StartDetox can clean; items from other categories
                                // start unticked.
                                switch (detoxType)
                                {
                                    case DetoxTypes.Logs:
                                    case DetoxTypes.Trash:
                                        isChecked = true;
                                        break;
                                }

                                localElementDataList.Add(new ElementData(elementID, elements[i], detoxType, subOptionType, isChecked));
                            }

                            if (detoxType != DetoxTypes.Trash)
                            {
                                percent += detoxTypePercent;
                            }

                            // AddData copies the batch with AddRange, which is why both local
                            // lists can be cleared straight after for the next sub-option.
                            AddData(localElementDataList, detoxType, percent, size);

                            elements.Clear();
                            localElementDataList.Clear();

                            // A call that timed out still runs and sets its handle when it ends.
                            if (isNotTimeout)
                                asyncResult.AsyncWaitHandle.Close();
                        }
                    }
                    catch  {
                        
                    }
                }
            }

            // The final report always sets 100 with the total size, also when nothing was ticked,
            // in which case the category goes 4 to 100 at once.
            AddData(localElementDataList, detoxType, 100, size);
   
        }

        /// <summary>
        /// Each thread function passes the first and last sub-option of its category; the ranges
        /// must match the case groups in DelegatedScan.
        /// </summary>
        private void ScanHistoryThreadFunc()
        {
            TotalScanner(DetoxTypes.History, SubOptionTypes.InternetExplorerHistory, SubOptionTypes.GoogleChromeTopSites);
        }

        private void ScanCachesThreadFunc()
        {
            TotalScanner(DetoxTypes.Caches, SubOptionTypes.MozillaFirefoxCaches, SubOptionTypes.CachedWindowsUpdateDownloads);
        }

        private void ScanLogsThreadFunc()
        {
            TotalScanner(DetoxTypes.Logs, SubOptionTypes.UserLogs, SubOptionTypes.MozillaFirefoxCrashReports);
        }

        private void ScanTemporaryFilesThreadFunc()
        {
            TotalScanner(DetoxTypes.TemporaryFiles, SubOptionTypes.WindowsTemporaryFiles, SubOptionTypes.GoogleChromeSavedPasswords);
        }

        private void ScanDownloadsThreadFunc()
        {
            // Single-member range: DownloadsFolder as both bounds gives exactly one step.
            TotalScanner(DetoxTypes.Downloads, SubOptionTypes.DownloadsFolder, SubOptionTypes.DownloadsFolder);
        }

        private void ScanLeftoversThreadFunc()
        {
            TotalScanner(DetoxTypes.Leftovers, SubOptionTypes.ApplicationLeftovers, SubOptionTypes.ApplicationLeftovers);
        }

        private void ScanRegistryThreadFunc()
        {
            TotalScanner(DetoxTypes.Registry, SubOptionTypes.MissingSharedDLLs, SubOptionTypes.WindowsServices);
        }

        private void ScanWindowsExplorerThreadFunc()
        {
            TotalScanner(DetoxTypes.WindowsExplorer, SubOptionTypes.RecentDocuments, SubOptionTypes.PublicMultimedia);
        }

        /// <summary>
        /// RecycleBin is the only sub-option, and TotalScanner keeps Trash at 99 until the final
        /// report.
        /// </summary>
        private void ScanTrashThreadFunc()
        {
            TotalScanner(DetoxTypes.Trash, SubOptionTypes.RecycleBin, SubOptionTypes.RecycleBin);
        }

        private void ScanLanguagesThreadFunc()
        {
            TotalScanner(DetoxTypes.Languages, SubOptionTypes.ApplicationLanguages, SubOptionTypes.ApplicationLanguages);
        }

        #endregion Scan methods

        #region Detox methods

        /// <summary>
        /// Cleans the ticked items a scan left for one category and removes them from
        /// ElementDataList. Trash empties the whole recycle bin in one call if any of its items is
        /// ticked; Logs deletes each ticked item with BaseDetox.Detox, one sub-option at a time.
        /// Sizes summed here are the amount removed, reported as the category size. Any exception
        /// ends the category silently, with no report of 100.
        /// </summary>
        private void TotalDetox(DetoxTypes detoxType, SubOptionTypes startType, SubOptionTypes endType)
        {
            try
            {
                double percent = 4;
                long size = 0;

                List<ElementData> elements = new List<ElementData>();

                if (detoxType == DetoxTypes.Trash)
                {
                    percent = 99;
                }

                // A null list removes nothing; the call only reports the starting percent and size
                // 0.
                RemoveData(null, detoxType, percent, size);


                int checkedCount = CalculateCountOfCheckedSubOptions(startType, endType);

                if (checkedCount > 0)
                {
                    double detoxTypePercent = MaxPercent / Convert.ToDouble(checkedCount);

                    if (detoxType == DetoxTypes.Trash)
                    {
                        // startType is RecycleBin, the category's only sub-option.
                        elements.AddRange(GetElementsForDetox(startType));

                        // GetElementsForDetox returns only ticked items, so this flag becomes true
                        // whenever that list is not empty.
                        bool isTotalChecked = false;

                        for (int j = 0; j < elements.Count; j++)
                        {
                            size += elements[j].WinElement.Size;

                            if (!isTotalChecked)
                            {
                                if (elements[j].IsChecked)
                                {
                                    isTotalChecked = true;
                                }
                            }
                        }

                        if (isTotalChecked)
                        {
                            // Empties the entire recycle bin in one call, not only the listed
                            // items.
                            DetoxTrash.EmptyRecycle();
                        }

                        // Trash stays at 99 here; the closing RemoveData sets 100.
                        RemoveData(elements, detoxType, percent, size);
                        elements.Clear();
                    }
                    else
                    {
                        for (SubOptionTypes subOptionType = startType; subOptionType <= endType; subOptionType++)
                        {
                            // Same ticked-and-visible test as CalculateCountOfCheckedSubOptions,
                            // so the percent steps add up to 94 before the final 100.
                            if (Settings.Instance.SubOptionsDictionary[subOptionType].IsChecked && Settings.Instance.SubOptionsDictionary[subOptionType].IsVisible)
                            {
                                elements.AddRange(GetElementsForDetox(subOptionType));

                                // Elements are removed from ElementDataList only after this loop,
                                // by RemoveData, so the snapshot count stays valid.
                                int count = elements.Count;
                                for (int j = 0; j < count; j++)
                                {
                                    size += elements[j].WinElement.Size;

                                    // Only Logs deletes here; since Trash takes the branch above
                                    // and StartDetox starts only those two, this branch handles
                                    // Logs alone.
                                    switch (detoxType)
                                    {
                                        case DetoxTypes.Logs:
                                            BaseDetox.Detox(elements[j].WinElement);
                                            break;
                                    }
                                }

                                percent += detoxTypePercent;
                                RemoveData(elements, detoxType, percent, size);
                                elements.Clear();
                            }
                        }
                    }     
                }

                // Reports 100 with the total removed size, which GetAvailableForDetoxSize and
                // GetTotalSize then pick up.
                RemoveData(null, detoxType, 100, size);
            }
            catch
            {
                
            }
        }

        private void DetoxLogsThreadFunc()
        {
            TotalDetox(DetoxTypes.Logs, SubOptionTypes.UserLogs, SubOptionTypes.MozillaFirefoxCrashReports);
        }

        private void DetoxTrashThreadFunc()
        {
            TotalDetox(DetoxTypes.Trash, SubOptionTypes.RecycleBin, SubOptionTypes.RecycleBin);
        }

        #endregion Detox Methods

        #region Base methods

        /// <summary>
        /// Waits out a pause before taking the lock, so a paused thread does not block the others.
        /// Under the lock it appends items, stores progress and size, and runs ShowProgress, whose
        /// 20 ms steps keep the lock held: a jump from 4 to 49 holds it for about 46 × 20 ms ≈ 0.9
        /// s, so reports from different threads play one after another.
        /// </summary>
        private void AddData(List<ElementData> elementDataList, DetoxTypes type, double progressValue, long sizeValue)
        {
            if (IsPause)
            {
                while (IsPause)
                {
                    Thread.Sleep(1000);
                }
            }


            lock (lockerData)
            {
                // The list must not be null here; callers always pass a list, which may be empty.
                if (elementDataList.Count > 0)
                {
                    ElementDataList.AddRange(elementDataList);
                }

                // The old value is read before it is overwritten, so ShowProgress can animate from
                // it to the new one.
                double preProgress = GetProgressParameter(type);

                SetProgressParameter(type, progressValue);
                SetSizeParameter(type, sizeValue);

                ShowProgress(type, preProgress);
            }
        }

        /// <summary>
        /// Takes, under the lock, a new list of the ticked items for one sub-option. The items are
        /// the same objects held in ElementDataList, so RemoveData can later take them out with
        /// List.Remove.
        /// </summary>
        private List<ElementData> GetElementsForDetox(SubOptionTypes subOptionsType)
        {
            List<ElementData> localList;

            lock (lockerData)
            {
                localList = new List<ElementData>();

                for (int i = 0; i < ElementDataList.Count; i++)
                {
                    if (ElementDataList[i].SubOptionType == subOptionsType && ElementDataList[i].IsChecked)
                    {
                        localList.Add(ElementDataList[i]);
                    }
                }
            }

            return localList;
        }

        /// <summary>
        /// Counts the ticked and visible sub-options in the inclusive range; 0 makes both
        /// TotalScanner and TotalDetox skip straight to the final 100 report.
        /// </summary>
        private int CalculateCountOfCheckedSubOptions(SubOptionTypes startType, SubOptionTypes endType)
        {
            int count = 0;

            for (SubOptionTypes subOptionType = startType; subOptionType <= endType; subOptionType++)
            {
                if (Settings.Instance.SubOptionsDictionary[subOptionType].IsChecked && Settings.Instance.SubOptionsDictionary[subOptionType].IsVisible)
                {
                    count++;
                }
            }

            return count;
        }

        /// <summary>
        /// Opposite of AddData: removes and reports under the lock first, then waits out a pause,
        /// so a detox stops after finishing a step. A null list only updates progress. Passing true
        /// to ShowProgress weighs only Logs and Trash, matching the detox coefficient.
        /// </summary>
        private void RemoveData(List<ElementData> elementDataList, DetoxTypes type, double progressValue, long sizeValue)
        {
            lock (lockerData)
            {
                if (elementDataList != null)
                {
                    for (int i = 0; i < elementDataList.Count; i++)
                    {
                        ElementDataList.Remove(elementDataList[i]);
                    }
                }

                double preProgress = GetProgressParameter(type);

                SetProgressParameter(type, progressValue);
                SetSizeParameter(type, sizeValue);


                ShowProgress(type, preProgress, true);
            }

            if (IsPause)
            {
                while (IsPause)
                {
                    Thread.Sleep(1000);
                }
            }
        }

        /// <summary>
        /// Unknown category values match no case and write nothing; GetProgressParameter and
        /// GetSizeParameter return 0 for them.
        /// </summary>
        private void SetProgressParameter(DetoxTypes type, double progressValue)
        {
            switch (type)
            {
                case DetoxTypes.History:
                    detoxHistoryProgress = progressValue;
                    break;
                case DetoxTypes.Caches:
                    detoxCachesProgress = progressValue;
                    break;
                case DetoxTypes.Logs:
                    detoxLogsProgress = progressValue;
                    break;
                case DetoxTypes.TemporaryFiles:
                    detoxTemporaryFilesProgress = progressValue;
                    break;
                case DetoxTypes.Downloads:
                    detoxDownloadsProgress = progressValue;
                    break;
                case DetoxTypes.Leftovers:
                    detoxLeftoversProgress = progressValue;
                    break;
                case DetoxTypes.Registry:
                    detoxRegistryProgress = progressValue;
                    break;
                case DetoxTypes.WindowsExplorer:
                    detoxWindowsExplorerProgress = progressValue;
                    break;
                case DetoxTypes.Trash:
                    detoxTrashProgress = progressValue;
                    break;
                case DetoxTypes.Languages:
                    detoxLanguagesProgress = progressValue;
                    break;
            }
        }

        private void SetSizeParameter(DetoxTypes type, long sizeValue)
        {
            switch (type)
            {
                case DetoxTypes.History:
                    detoxHistorySize = sizeValue;
                    break;
                case DetoxTypes.Caches:
                    detoxCachesSize = sizeValue;
                    break;
                case DetoxTypes.Logs:
                    detoxLogsSize = sizeValue;
                    break;
                case DetoxTypes.TemporaryFiles:
                    detoxTemporaryFilesSize = sizeValue;
                    break;
                case DetoxTypes.Downloads:
                    detoxDownloadsSize = sizeValue;
                    break;
                case DetoxTypes.Leftovers:
                    detoxLeftoversSize = sizeValue;
                    break;
                case DetoxTypes.Registry:
                    detoxRegistrySize = sizeValue;
                    break;
                case DetoxTypes.WindowsExplorer:
                    detoxWindowsExplorerSize = sizeValue;
                    break;
                case DetoxTypes.Trash:
                    detoxTrashSize = sizeValue;
                    break;
                case DetoxTypes.Languages:
                    detoxLanguagesSize = sizeValue;
                    break;
            }
        }

        private double GetProgressParameter(DetoxTypes type)
        {
            double value = 0;

            switch (type)
            {
                case DetoxTypes.History:
                    value = detoxHistoryProgress;
                    break;
                case DetoxTypes.Caches:
                    value = detoxCachesProgress;
                    break;
                case DetoxTypes.Logs:
                    value = detoxLogsProgress;
                    break;
                case DetoxTypes.TemporaryFiles:
                    value = detoxTemporaryFilesProgress;
                    break;
                case DetoxTypes.Downloads:
                    value = detoxDownloadsProgress;
                    break;
                case DetoxTypes.Leftovers:
                    value = detoxLeftoversProgress;
                    break;
                case DetoxTypes.Registry:
                    value = detoxRegistryProgress;
                    break;
                case DetoxTypes.WindowsExplorer:
                    value = detoxWindowsExplorerProgress;
                    break;
                case DetoxTypes.Trash:
                    value = detoxTrashProgress;
                    break;
                case DetoxTypes.Languages:
                    value = detoxLanguagesProgress;
                    break;
            }

            return value;
        }

        private long GetSizeParameter(DetoxTypes type)
        {
            long value = 0;

            switch (type)
            {
                case DetoxTypes.History:
                    value = detoxHistorySize;
                    break;
                case DetoxTypes.Caches:
                    value = detoxCachesSize;
                    break;
                case DetoxTypes.Logs:
                    value = detoxLogsSize;
                    break;
                case DetoxTypes.TemporaryFiles:
                    value = detoxTemporaryFilesSize;
                    break;
                case DetoxTypes.Downloads:
                    value = detoxDownloadsSize;
                    break;
                case DetoxTypes.Leftovers:
                    value = detoxLeftoversSize;
                    break;
                case DetoxTypes.Registry:
                    value = detoxRegistrySize;
                    break;
                case DetoxTypes.WindowsExplorer:
                    value = detoxWindowsExplorerSize;
                    break;
                case DetoxTypes.Trash:
                    value = detoxTrashSize;
                    break;
                case DetoxTypes.Languages:
                    value = detoxLanguagesSize;
                    break;
            }

            return value;
        }

        /// <summary>
        /// Sum of the two categories StartDetox can clean; after a scan it is what a detox would
        /// remove, and after a detox it is what was removed.
        /// </summary>
        public long GetAvailableForDetoxSize()
        {
            return detoxLogsSize+detoxTrashSize;
        }

        /// <summary>
        /// Weighted sum of category progress. With four ticked categories (0.25 each), History at
        /// 100 and Caches at 49 give 25 + 12.25 = 37.25. Categories that never ran stay at 0 after
        /// the reset. With isOnlyAvailable true only Logs and Trash count, which matches the detox
        /// coefficient of 1/2 or 1.
        /// </summary>
        public double GetTotalProgress(bool isOnlyAvailable = false)
        {
            double total;

            if(!isOnlyAvailable)
            {
                total = detoxHistoryProgress * progressCoefficient +
                    detoxCachesProgress * progressCoefficient + 
                    detoxLogsProgress * progressCoefficient +
                    detoxTemporaryFilesProgress * progressCoefficient +
                    detoxLeftoversProgress * progressCoefficient +
                    detoxDownloadsProgress * progressCoefficient +
                    detoxWindowsExplorerProgress * progressCoefficient +
                    detoxRegistryProgress * progressCoefficient + 
                    detoxTrashProgress * progressCoefficient +
                    detoxLanguagesProgress * progressCoefficient;
             }
             else
             {
                total = detoxLogsProgress * progressCoefficient +
                    detoxTrashProgress * progressCoefficient;
             }

            return total;
        }

        /// <summary>
        /// Registry is left out of the total, as its size counts entries rather than bytes.
        /// </summary>
        public long GetTotalSize()
        {
            return detoxHistorySize+detoxCachesSize+detoxLogsSize+
                detoxTemporaryFilesSize+detoxLeftoversSize+detoxDownloadsSize+
                detoxWindowsExplorerSize+detoxTrashSize+detoxLanguagesSize;
        }

        /// <summary>
        /// Turns a jump in one category into one-percent steps 20 ms apart, each calling the
        /// handler with the category's progress and size and the overall progress and size. The
        /// overall value starts at the total minus this category's weighted jump and grows by the
        /// coefficient each step, so both bars move together. The flag is true on the first call of
        /// each run and on the final 100 call.
        /// </summary>
        private void ShowProgress(DetoxTypes type, double preProgress, bool isOnlyAvailable = false)
        {
            double totalValue = GetTotalProgress(isOnlyAvailable);

            // Absorbs floating error, for example three categories at 1/3 each adding to
            // 99.999..., so the finish test below sees exactly 100.
            if(totalValue > 99.9)
            {
                totalValue = 100;
            }

            double curProgress = GetProgressParameter(type);
            double remainderTotalValue = totalValue - (curProgress - preProgress) * progressCoefficient;

            bool isFirstPassed = true;

            // The loop counter keeps preProgress's fractional part, and each pass advances one
            // percent; a second report at the same value, such as Trash at 99 twice, still makes
            // one pass and one call.
            for (double i = preProgress; i <= curProgress; i++)
            {
                if (IsPause)
                {
                    while (IsPause)
                    {
                        Thread.Sleep(1000);
                    }
                }

                preProgress++;
                remainderTotalValue += progressCoefficient;

                // Snaps to the exact target on the last step, so from 4 to 16.857 the calls show 5
                // through 16 and then 16.857 with the exact overall total.
                if(preProgress >= curProgress)
                {
                    preProgress = curProgress;
                    remainderTotalValue = totalValue;
                }

                // Exact comparison works because both the clamp and the snap assign exact values.
                // At 100 the handler is called once with the flag set, and the loop ends without
                // the 20 ms sleep.
                if(remainderTotalValue == 100)
                {
                    isFirstPassed = true;
                    progressBarHandler(type, preProgress, GetSizeParameter(type), remainderTotalValue, GetTotalSize(), isFirstPassed);
                    break;
                }
                else
                {
                    progressBarHandler(type, preProgress, GetSizeParameter(type), remainderTotalValue, GetTotalSize(), isFirstPassed);
                }

                Thread.Sleep(20);
                isFirstPassed = false;
            }
        }

        #endregion Base Methods
    }
}
