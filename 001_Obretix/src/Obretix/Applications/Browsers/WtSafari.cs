using System;
using System.Collections.Generic;
using System.Diagnostics;
using IWshRuntimeLibrary;
using Microsoft.Win32;

namespace Obretix.Applications.Browsers
{
    /// <summary>
    /// Class for deleting safari history cache
    /// </summary>
    class WtSafari : WtBrowser
    {
        /// <summary>
        /// Application name
        /// </summary>
        public new const string Name = "Safari";
        /// <summary>
        /// Application executable image name
        /// </summary>
        public new const string ApplicationName = "Safari";
        /// <summary>
        /// Apple path
        /// </summary>
        private const string AppleComputerPath = @"\Apple Computer";
        /// <summary>
        /// Safari path
        /// </summary>
        private const string SafariPath = @"\Safari";
        /// <summary>
        /// In this folder .plist and .webhistory file cache stores
        /// </summary>
        private const string HistoryPath = @"\History";
        /// <summary>
        /// Web pages caches folder
        /// </summary>
        private const string WebPagePreviewsPath = @"\Webpage Previews";
        /// <summary>
        /// Program history from start
        /// </summary>
        private const string HistoryMask = "History.plist";
        /// <summary>
        /// Program downloads from start
        /// </summary>
        private const string DownloadsMask = "Downloads.plist";
        /// <summary>
        /// Reopening window data
        /// </summary>
        private const string LastSessionsMask = "LastSession.plist";
        /// <summary>
        /// Quick address data
        /// </summary>
        private const string TopSitesMask = "TopSites.plist";
        /// <summary>
        /// Folder with LocalStorage
        /// </summary>
        private const string LocalStoragePath = @"\LocalStorage";
        /// <summary>
        /// Databases folder
        /// </summary>
        private const string DatabasesPath = @"\Databases";

        #region static

        /// <summary>
        /// Checks if safari installed
        /// </summary>
        public static bool IsInstalled
        {
            get
            {
                // This is the same test as in WtOpera: an ordinal, case-sensitive substring match
                // of "Safari" against each installed program name. The first hit ends the loop.
                List<string> installedPrograms = InstalledPrograms;
                bool isInstalled = false;
                for (int i = 0; i < installedPrograms.Count; i++)
                {
                    if (installedPrograms[i].Contains(WtSafari.Name))
                    {
                        isInstalled = true;
                        break;
                    }
                }
                return isInstalled;
            }
        }

        /// <summary>
        /// Closes safari
        /// </summary>
        public new static void Close()
        {
            // The process name is "Safari" without extension. CloseMainWindow does not wait for
            // exit, and an exception skips the remaining processes.
            Process[] operaProcesses = Process.GetProcessesByName(ApplicationName);
            try { foreach (Process process in operaProcesses) { process.CloseMainWindow(); } }
            catch { }
        }

        /// <summary>
        /// Checks if safari runned
        /// </summary>
        public new static bool IsRunning { get { return IsRunningApplication(ApplicationName); } }

        /// <summary>
        /// Get safari history
        /// </summary>
        public static List<WtWindowsElement> History
        {
            get
            {
                List<string> maskWith = new List<string>();
                maskWith.Add(HistoryMask);
                // History combines three sources. The whole History and Webpage Previews folders
                // come from Local\Apple Computer\Safari, and History.plist comes from the Roaming
                // Safari folder.
                List<WtWindowsElement> response = WtDirectory.GetElementsAll(LocalFolder + AppleComputerPath + SafariPath + HistoryPath, false, false, null, MaskWithout, true);
                response.AddRange(WtDirectory.GetElementsAll(LocalFolder + AppleComputerPath + SafariPath + WebPagePreviewsPath, false, false, null, MaskWithout, true));
                response.AddRange(GetFilesFromRoamingFolder(maskWith, null));
                return response;
            }
        }

        /// <summary>
        /// Gets Safari caches, including caches in Apple computer soft app data local dir
        /// </summary>
        public new static List<WtWindowsElement> Caches
        {
            get
            {
                List<string> maskWith = new List<string>();
                maskWith.Add(CacheMask);
                // Caches are only the CacheMask matches under Local\Apple Computer\Safari. The
                // Roaming folder is not searched.
                return GetFilesFromLocalFolder(maskWith, null);
            }
        }

        /// <summary>
        /// Gets downloads history
        /// </summary>
        public static List<WtWindowsElement> DownloadHistory
        {
            get
            {
                List<string> maskWith = new List<string>();
                // Downloads.plist, TopSites.plist and LastSession.plist are all looked up under
                // Roaming\Apple Computer\Safari through the same helper.
                maskWith.Add(DownloadsMask);
                return GetFilesFromRoamingFolder(maskWith, null);
            }
        }

        /// <summary>
        /// Gets top sites
        /// </summary>
        public static List<WtWindowsElement> TopSites
        {
            get
            {
                List<string> maskWith = new List<string>();
                maskWith.Add(TopSitesMask);
                return GetFilesFromRoamingFolder(maskWith, null);
            }
        }

        /// <summary>
        /// Gets last session info
        /// </summary>
        public static List<WtWindowsElement> LastSessions
        {
            get
            {
                List<string> maskWith = new List<string>();
                maskWith.Add(LastSessionsMask);
                return GetFilesFromRoamingFolder(maskWith, null);
            }
        }

        /// <summary>
        /// Gets cookies
        /// </summary>
        public new static List<WtWindowsElement> Cookies
        {
            get
            {
                // The Cookies folder is taken from Roaming, while LocalStorage and Databases come
                // from Local. All three are scanned with no include mask.
                List<WtWindowsElement> response = WtDirectory.GetElementsAll(RoamingFolder + AppleComputerPath + SafariPath + @"\Cookies", false, false, null, MaskWithout, true);
                response.AddRange(WtDirectory.GetElementsAll(LocalFolder + AppleComputerPath + SafariPath + LocalStoragePath, false, false, null, MaskWithout, true));
                response.AddRange(WtDirectory.GetElementsAll(LocalFolder + AppleComputerPath + SafariPath + DatabasesPath, false, false, null, MaskWithout, true));
                return response;
            }
        }


        /// <summary>
        /// Gets files and (files in directories) from full Apple soft address data local folder By Mask lists
        /// </summary>
        /// <param name="maskWith">mask files with what must contain</param>
        /// <param name="maskWithout">mask files without what must not contain</param>
        private static List<WtWindowsElement> GetFilesFromLocalFolder(List<string> maskWith, List<string> maskWithout)
        {
            // The Local and Roaming helpers differ only in the root folder. Both append Apple
            // Computer\Safari and pass the same flags.
            return WtDirectory.GetElementsAll(LocalFolder + AppleComputerPath + SafariPath, false, true, maskWith, maskWithout, true);
        }

        /// <summary>
        /// Gets files and (files in directories) from full Apple soft address data roaming folder By Mask lists
        /// </summary>
        /// <param name="maskWith">mask files with what must contain</param>
        /// <param name="maskWithout">mask files without what must not contain</param>
        private static List<WtWindowsElement> GetFilesFromRoamingFolder(List<string> maskWith, List<string> maskWithout)
        {
            return WtDirectory.GetElementsAll(RoamingFolder + AppleComputerPath + SafariPath, false, true, maskWith, maskWithout, true);
        }

        #endregion
    }
}
