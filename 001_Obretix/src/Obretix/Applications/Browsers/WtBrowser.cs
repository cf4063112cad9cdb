/*
 * Finds browser data on disk for listing and cleanup. Each browser class builds absolute paths
 * from the shell-resolved Local and Roaming folders in WtApplication, pairs them with include and
 * exclude name masks, and passes them to WtDirectory.GetElementsAll. The WtWindowsElement lists
 * returned for each path are joined into one list per category. Exclusion lists start from
 * WtApplication.MaskWithout, which is rebuilt on every read, so adding a browser-specific mask
 * such as journal or counters.dat affects only that one query. Every property re-reads the disk
 * and registry on each access and caches nothing. Firefox first lists its profile folders and then
 * repeats the same query inside each one.
 */
using System.Collections.Generic;
namespace Obretix.Applications.Browsers
{
    /// <summary>
    /// Shared constants for the browser classes. The Name, ApplicationName, IsInstalled, Close and
    /// IsRunning members of each browser are static and declared per class, so callers must name the
    /// browser class directly.
    /// </summary>
    public class WtBrowser : WtApplication
    {
        /// <summary>
        /// Used only as an extra exclusion mask in TemporaryInternetFiles, so files with this name
        /// are kept out of that listing.
        /// </summary>
        protected const string COUNTERSDAT = "counters.dat";
        protected const string CookiesMask = "Cookies";
        protected const string CookiesPath = @"\Cookies";
        protected const string CachePath = @"\Cache";
        /// <summary>
        /// Recursive listing of the shell Temporary Internet Files folder, filtered by the shared
        /// exclusions plus counters.dat.
        /// </summary>
        public static List<WtWindowsElement> TemporaryInternetFiles
        {
            get
            {
                List<string> maskWithout = WtApplication.MaskWithout;
                // MaskWithout hands back a newly built list on every read, so this Add changes
                // only the list used by this query and not the exclusions seen by other
                // properties.
                maskWithout.Add(COUNTERSDAT);
                return WtDirectory.GetElementsAll(WtApplication.TemporaryInternetFilesFolder, true, true, null, maskWithout, true, true);
            }
        }
    }
    public class WtGoogleChrome : WtBrowser
    {
        public const string Name = "Google Chrome";
        public const string ApplicationName = "chrome";
        private const string GoogleChromePath = @"\Google\Chrome";
        private const string UserDataPath = @"\User Data";
        private const string MediaCachePath = @"\Media Cache";
        private const string JournalMask = "journal";
        private const string TopSitesFile = "Top Sites";
        private const string HistoryFiles = "History";
        private const string HistoryTabsFiles = "Tabs";
        private const string NetworkActionPredictorFile = "Network Action Predictor";
        private const string JumpListIconsPath = @"\JumpListIcons";
        private const string JumpListIconsOldPath = @"\JumpListIconsOld";
        private const string SessionStoragePath = @"\Session Storage";
        private const string SessionsFile = "Session";
        private const string LocalStoragePath = @"\Local Storage";
        private const string LoginDataMask = "Login Data";
        private const string VisitedLinksMask = "Visited Links";
        private const string WebDataMask = "Web Data";
        private const string FaviconsMask = "Favicons";
        private const string DataBasesPath = @"\databases";
        private const string DataBasesMask = "Databases.db";
        /// <summary>
        /// Scans every DisplayName collected from both registry uninstall keys and stops at the
        /// first one that contains Name as a case-sensitive substring, so an entry such as "Google
        /// Chrome Beta" also counts. An empty program list gives false.
        /// </summary>
        public static bool IsInstalled
        {
            get
            {
                List<string> InstalledPrograms = WtApplication.InstalledPrograms;
                bool Installed = false;
                for (int i = 0; i < InstalledPrograms.Count; i++)
                {
                    if (InstalledPrograms[i].Contains(Name))
                    {
                        Installed = true;
                        break;
                    }
                }
                return Installed;
            }
        }
        /// <summary>
        /// CloseMainWindow only asks each process's main window to close and does not wait.
        /// Processes without a main window return false and keep running, so IsRunning can still be
        /// true right after this returns.
        /// </summary>
        public static void Close()
        {
            // GetProcessesByName matches process names without the .exe extension, which is why
            // ApplicationName is chrome and not chrome.exe.
            System.Diagnostics.Process[] processes = System.Diagnostics.Process.GetProcessesByName(ApplicationName);
            foreach (var p in processes)
            {
                // A process that exits meanwhile throws; the others still get the request.
                try
                {
                    p.CloseMainWindow();
                }
                catch { }
            }
        }
        /// <summary>
        /// True when at least one process named chrome exists at the moment of the call. The result
        /// can change right after it is read.
        /// </summary>
        public static bool IsRunning
        {
            get
            {
                return WtApplication.IsRunningApplication(ApplicationName);
            }
        }
        /// <summary>
        /// Combines three scans: the full recursive contents of JumpListIcons and JumpListIconsOld,
        /// and the files directly in Default whose names match History, Tabs or Network Action
        /// Predictor.
        /// </summary>
        public static List<WtWindowsElement> History
        {
            get
            {
                List<WtWindowsElement> elements = new List<WtWindowsElement>();

                List<string> masksWith = new List<string>();
                masksWith.Add(HistoryFiles);
                masksWith.Add(HistoryTabsFiles);
                masksWith.Add(NetworkActionPredictorFile);

                // The journal exclusion built here is passed only to the two jump-list scans. The
                // Default scan below passes null for exclusions and relies on its include masks
                // alone.
                List<string> masksWithout = WtApplication.MaskWithout;
                masksWithout.Add(JournalMask);

                elements.AddRange(WtDirectory.GetElementsAll(WtApplication.LocalFolder + GoogleChromePath + UserDataPath + @"\Default" + JumpListIconsPath, true, true, null, masksWithout, true, true));
                elements.AddRange(WtDirectory.GetElementsAll(WtApplication.LocalFolder + GoogleChromePath + UserDataPath + @"\Default" + JumpListIconsOldPath, true, true, null, masksWithout, true, true));
                elements.AddRange(WtDirectory.GetElementsAll(WtApplication.LocalFolder + GoogleChromePath + UserDataPath + @"\Default", false, true, masksWith, null, true, true));

                return elements;
            }
        }
        /// <summary>
        /// Collects Cache and Media Cache under Default, a recursive scan of the whole User Data
        /// tree filtered by the journal mask list, the Favicons files in Default, and the databases
        /// folder minus Databases.db.
        /// </summary>
        public static List<WtWindowsElement> Caches
        {
            get
            {
                List<WtWindowsElement> elements = new List<WtWindowsElement>();

                List<string> masksWithout1 = new List<string>();
                masksWithout1.Add(JournalMask);

                elements.AddRange(WtDirectory.GetElementsAll(WtApplication.LocalFolder + GoogleChromePath + UserDataPath + @"\Default\Cache", false, false, null, WtApplication.MaskWithout, true, true));
                elements.AddRange(WtDirectory.GetElementsAll(WtApplication.LocalFolder + GoogleChromePath + UserDataPath + @"\Default\Media Cache", false, false, null, WtApplication.MaskWithout, true, true));
                // This scan starts at User Data rather than Default, so it reaches every profile
                // folder under Chrome's user data root.
                elements.AddRange(WtDirectory.GetElementsAll(WtApplication.LocalFolder + GoogleChromePath + UserDataPath, true, true, masksWithout1, null, true, true));

                List<string> masksWith1 = new List<string>();
                masksWith1.Add(FaviconsMask);

                elements.AddRange(WtDirectory.GetElementsAll(WtApplication.LocalFolder + GoogleChromePath + UserDataPath + @"\Default", false, true, masksWith1, null, true, true));

                // A fresh MaskWithout list, so adding Databases.db keeps that file out of the
                // databases scan only.
                List<string> masksWithout = WtApplication.MaskWithout;
                masksWithout.Add(DataBasesMask);

                elements.AddRange(WtDirectory.GetElementsAll(WtApplication.LocalFolder + GoogleChromePath + UserDataPath + @"\Default" + DataBasesPath, false, false, null, masksWithout, true, true));

                return elements;
            }
        }
        /// <summary>
        /// Returns the files in Default whose names match Visited Links. No exclusion list is
        /// applied.
        /// </summary>
        public static List<WtWindowsElement> RecentlyTypesURLs
        {
            get
            {
                List<string> masksWith = new List<string>();
                masksWith.Add(VisitedLinksMask);
                return WtDirectory.GetElementsAll(WtApplication.LocalFolder + GoogleChromePath + UserDataPath + @"\Default", false, true, masksWith, null, true, true);
            }
        }
        /// <summary>
        /// Returns the Web Data files in Default, with journal added to the shared exclusions for
        /// this one query.
        /// </summary>
        public static List<WtWindowsElement> AutocompleteFormHistory
        {
            get
            {
                List<string> masksWith = new List<string>();
                masksWith.Add(WebDataMask);

                List<string> masksWithout = WtApplication.MaskWithout;
                masksWithout.Add(JournalMask);

                return WtDirectory.GetElementsAll(WtApplication.LocalFolder + GoogleChromePath + UserDataPath + @"\Default", false, true, masksWith, masksWithout, true, true);
            }
        }
        /// <summary>
        /// Returns the whole Default\Session Storage tree, minus the shared exclusions, plus the
        /// files in Default whose names match Session.
        /// </summary>
        public static List<WtWindowsElement> Sessions
        {
            get
            {
                List<WtWindowsElement> elements = new List<WtWindowsElement>();

                List<string> masksWith = new List<string>();
                masksWith.Add(SessionsFile);

                elements.AddRange(WtDirectory.GetElementsAll(WtApplication.LocalFolder + GoogleChromePath + UserDataPath + @"\Default" + SessionStoragePath, true, true, null, WtApplication.MaskWithout, true, true));
                elements.AddRange(WtDirectory.GetElementsAll(WtApplication.LocalFolder + GoogleChromePath + UserDataPath + @"\Default", false, true, masksWith, null, true, true));
                return elements;
            }
        }
        /// <summary>
        /// Reports everything under Default\Local Storage together with the Default files matching
        /// Cookies, so site local storage is listed in the same category as the cookie database.
        /// </summary>
        public static List<WtWindowsElement> Cookies
        {
            get
            {
                List<WtWindowsElement> elements = new List<WtWindowsElement>();
                List<string> masksWith = new List<string>();
                masksWith.Add(CookiesMask);
                elements.AddRange(WtDirectory.GetElementsAll(WtApplication.LocalFolder + GoogleChromePath + UserDataPath + @"\Default" + LocalStoragePath, true, true, null, WtApplication.MaskWithout, true, true));
                elements.AddRange(WtDirectory.GetElementsAll(WtApplication.LocalFolder + GoogleChromePath + UserDataPath + @"\Default", false, true, masksWith, null, true, true));
                return elements;
            }
        }
        /// <summary>
        /// Returns the Login Data files from Default only, with no exclusion list.
        /// </summary>
        public static List<WtWindowsElement> SavedPasswords
        {
            get
            {
                List<string> masksWith = new List<string>();
                masksWith.Add(LoginDataMask);
                return WtDirectory.GetElementsAll(WtApplication.LocalFolder + GoogleChromePath + UserDataPath + @"\Default", false, true, masksWith, null, true, true);
            }
        }
        /// <summary>
        /// Returns the Top Sites files in Default, with journal added to a fresh copy of the shared
        /// exclusions.
        /// </summary>
        public static List<WtWindowsElement> TopSites
        {
            get
            {
                List<string> masksWith = new List<string>();
                masksWith.Add(TopSitesFile);

                List<string> masksWithout = WtApplication.MaskWithout;
                masksWithout.Add(JournalMask);

                return WtDirectory.GetElementsAll(WtApplication.LocalFolder + GoogleChromePath + UserDataPath + @"\Default", false, true, masksWith, masksWithout, true, true);
            }
        }
    }
    /// <summary>
    /// Internet Explorer data is spread over the Local and Roaming shell folders and the shell
    /// History folder rather than kept under one profile root.
    /// </summary>
    public class WtInternetExplorer : WtBrowser
    {
        public const string Name = "Internet Explorer";
        public const string ApplicationName = "iexplore";
        private const string HistoryPath = @"\History";
        private const string HistoryIE5Path = @"\History.IE5";
        private const string InternetExplorerPath = @"\Internet Explorer";
        private const string RecoveryPath = @"\Recovery";
        private const string IEDownloadHistoryPath = @"\IEDownloadHistory";
        private const string UserDataPath = @"\UserData";
        private const string DOMStorePath = @"\DOMStore";
        private const string LowPath = @"Low";
        private const string IndexDatMask = "index.dat";
        /// <summary>
        /// Always reports Internet Explorer as installed without reading the registry, unlike the
        /// Chrome and Firefox checks.
        /// </summary>
        public static bool IsInstalled
        {
            get
            {
                return true;
            }
        }
        public static void Close()
        {
            // Matches processes named iexplore. Each one only gets a close request, so some can
            // still be running after this returns.
            System.Diagnostics.Process[] processes = System.Diagnostics.Process.GetProcessesByName(ApplicationName);
            foreach (var p in processes)
            {
                // A process that exits meanwhile throws; the others still get the request.
                try
                {
                    p.CloseMainWindow();
                }
                catch { }
            }
        }

        public static bool IsRunning
        {
            get
            {
                return WtApplication.IsRunningApplication(ApplicationName);
            }
        }
        /// <summary>
        /// Concatenates four recursive scans, each using only the shared exclusions:
        /// Local\Microsoft\Windows\History, Local\Microsoft\Internet Explorer\Recovery,
        /// Local\History, and History.IE5 under the shell History folder.
        /// </summary>
        public static List<WtWindowsElement> History
        {
            get
            {
                List<WtWindowsElement> elements = WtDirectory.GetElementsAll(WtApplication.LocalFolder + @"\Microsoft\Windows" + WtInternetExplorer.HistoryPath, true, true, null, WtApplication.MaskWithout, true, true);
                elements.AddRange(WtDirectory.GetElementsAll(WtApplication.LocalFolder + @"\Microsoft\Internet Explorer" + WtInternetExplorer.RecoveryPath, true, true, null, WtApplication.MaskWithout, true, true));
                elements.AddRange(WtDirectory.GetElementsAll(WtApplication.LocalFolder + WtInternetExplorer.HistoryPath, true, true, null, WtApplication.MaskWithout, true, true));
                elements.AddRange(WtDirectory.GetElementsAll(WtApplication.HistoryFolder + WtInternetExplorer.HistoryIE5Path, true, true, null, WtApplication.MaskWithout, true, true));
                return elements;
            }
        }
        /// <summary>
        /// Recursive contents of Roaming\Microsoft\Windows\IEDownloadHistory, minus the shared
        /// exclusions.
        /// </summary>
        public static List<WtWindowsElement> DownloadHistory
        {
            get
            {
                return WtDirectory.GetElementsAll(WtApplication.RoamingFolder + @"\Microsoft\Windows" + WtInternetExplorer.IEDownloadHistoryPath, true, true, null, WtApplication.MaskWithout, true, true);
            }
        }
        /// <summary>
        /// Joins the Roaming Cookies folder, Roaming UserData, and both the Local and LocalLow
        /// DOMStore folders into one list.
        /// </summary>
        public static List<WtWindowsElement> Cookies
        {
            get
            {
                List<WtWindowsElement> elements = new List<WtWindowsElement>();
                elements.AddRange(WtDirectory.GetElementsAll(WtApplication.RoamingFolder + @"\Microsoft\Windows" + WtInternetExplorer.CookiesPath, true, true, null, WtApplication.MaskWithout, true, true));
                elements.AddRange(WtDirectory.GetElementsAll(WtApplication.RoamingFolder + @"\Microsoft\Internet Explorer" + WtInternetExplorer.UserDataPath, true, true, null, WtApplication.MaskWithout, true, true));
                elements.AddRange(WtDirectory.GetElementsAll(WtApplication.LocalFolder + @"\Microsoft\Internet Explorer" + WtInternetExplorer.DOMStorePath, true, true, null, WtApplication.MaskWithout, true, true));
                // Appending "Low" directly after LocalFolder turns a path ending in \AppData\Local
                // into \AppData\LocalLow, the folder Windows uses for low-integrity storage.
                elements.AddRange(WtDirectory.GetElementsAll(WtApplication.LocalFolder + @"Low\Microsoft\Internet Explorer" + WtInternetExplorer.DOMStorePath, true, true, null, WtApplication.MaskWithout, true, true));
                return elements;
            }
        }
        /// <summary>
        /// Recursive search under Roaming\Microsoft\Windows for files matching index.dat, with no
        /// exclusions. Because this tree contains the Cookies folder scanned above, the same file
        /// can appear in both lists.
        /// </summary>
        public static List<WtWindowsElement> IndexDat
        {
            get
            {
                List<string> masksWith = new List<string>();
                masksWith.Add(IndexDatMask);
                return WtDirectory.GetElementsAll(WtApplication.RoamingFolder + @"\Microsoft\Windows", true, true, masksWith, null, true, true);
            }
        }
    }
    /// <summary>
    /// Firefox files are found per profile. Each helper first lists the folders under Profiles,
    /// then runs the same query in each one, so several profiles give one merged list and no
    /// profiles give an empty list.
    /// </summary>
    public class WtMozillaFirefox : WtBrowser
    {
        public const string Name = "Mozilla Firefox";
        public const string ApplicationNameExe = "firefox.exe";
        public const string ApplicationName = "firefox";
        private const string MozillaFirefoxPath = @"\Mozilla\Firefox";
        private const string ProfilesPath = @"\Profiles";
        private const string ThumbnailsPath = @"\thumbnails";
        private const string PlacesSqliteMask = "places.sqlite";
        private const string DownloadsHistoryMask = "downloads.sqlite";
        private const string OfflineCachePath = @"\OfflineCache";
        private const string CookiesSqliteMask = "cookies.sqlite";
        private const string SessionstoreMask = "sessionstore";
        private const string FormHistorySqliteMask = "formhistory.sqlite";
        private const string JumpListCachePath = @"\jumpListCache";
        private const string SignonsSqliteMask = "signons.sqlite";
        private const string ContentPrefsSqlite = "content-prefs.sqlite";
        private const string CrashReportsPath = @"\Crash Reports";
        /// <summary>
        /// Same case-sensitive substring test as the Chrome check, using Mozilla Firefox as the
        /// name to find.
        /// </summary>
        public static bool IsInstalled
        {
            get
            {
                List<string> InstalledPrograms = WtApplication.InstalledPrograms;
                bool Installed = false;
                for (int i = 0; i < InstalledPrograms.Count; i++)
                {
                    if (InstalledPrograms[i].Contains(Name))
                    {
                        Installed = true;
                        break;
                    }
                }
                return Installed;
            }
        }
        public static void Close()
        {
            System.Diagnostics.Process[] processes = System.Diagnostics.Process.GetProcessesByName(ApplicationName);
            foreach (var p in processes)
            {
                // A process that exits meanwhile throws; the others still get the request.
                try
                {
                    p.CloseMainWindow();
                }
                catch { }
            }
        }

        public static bool IsRunning
        {
            get
            {
                return WtApplication.IsRunningApplication(ApplicationName);
            }
        }
        /// <summary>
        /// Not profile-based: looks directly in Roaming\Mozilla\Firefox\Crash Reports, with the
        /// shared exclusions.
        /// </summary>
        public static List<WtWindowsElement> CrashReports
        {
            get
            {
                return WtDirectory.GetElementsAll(WtApplication.RoamingFolder + @"\Mozilla\Firefox\Crash Reports", false, false, null, WtApplication.MaskWithout, true, true);
            }
        }
        /// <summary>
        /// Returns the thumbnails folder of every local profile, scanned recursively.
        /// </summary>
        public static List<WtWindowsElement> History
        {
            get
            {
                return WtMozillaFirefox.GetFilesFromLocalFolder(ThumbnailsPath, true, true, null, WtApplication.MaskWithout);
            }
        }
        /// <summary>
        /// Returns places.sqlite at the root of each roaming profile. An empty AdditionalPath means
        /// the profile folder itself is searched.
        /// </summary>
        public static List<WtWindowsElement> TopSites
        {
            get
            {
                List<string> masksWith = new List<string>();
                masksWith.Add(PlacesSqliteMask);
                return WtMozillaFirefox.GetFilesFromRoamingFolder("", false, true, masksWith);
            }
        }
        public static List<WtWindowsElement> DownloadHistory
        {
            get
            {
                List<string> masksWith = new List<string>();
                masksWith.Add(DownloadsHistoryMask);
                return WtMozillaFirefox.GetFilesFromRoamingFolder("", false, true, masksWith);
            }
        }
        /// <summary>
        /// Joins the OfflineCache folder of each local profile with the cookies.sqlite files found
        /// in each roaming profile.
        /// </summary>
        public static List<WtWindowsElement> Cookies
        {
            get
            {
                List<WtWindowsElement> elements = WtMozillaFirefox.GetFilesFromLocalFolder(OfflineCachePath, true, true, null, WtApplication.MaskWithout);
                List<string> masksWith = new List<string>();
                masksWith.Add(CookiesSqliteMask);
                elements.AddRange(WtMozillaFirefox.GetFilesFromRoamingFolder("", false, true, masksWith));
                return elements;
            }
        }
        /// <summary>
        /// Returns the files matching sessionstore at the root of each roaming profile.
        /// </summary>
        public static List<WtWindowsElement> Sessions
        {
            get
            {
                List<string> masksWith = new List<string>();
                masksWith.Add(SessionstoreMask);
                return WtMozillaFirefox.GetFilesFromRoamingFolder("", false, true, masksWith);
            }
        }
        public static List<WtWindowsElement> AutocompleteFormHistory
        {
            get
            {
                List<string> masksWith = new List<string>();
                masksWith.Add(FormHistorySqliteMask);
                return WtMozillaFirefox.GetFilesFromRoamingFolder("", false, true, masksWith);
            }
        }
        /// <summary>
        /// Joins the Cache folder and the recursive jumpListCache folder of each local profile.
        /// </summary>
        public static List<WtWindowsElement> Caches
        {
            get
            {
                List<WtWindowsElement> elements = WtMozillaFirefox.GetFilesFromLocalFolder(CachePath, false, false, null, WtApplication.MaskWithout);
                elements.AddRange(WtMozillaFirefox.GetFilesFromLocalFolder(JumpListCachePath, true, true, null, WtApplication.MaskWithout));
                return elements;
            }
        }
        /// <summary>
        /// Returns signons.sqlite from each roaming profile root.
        /// </summary>
        public static List<WtWindowsElement> SavedPasswords
        {
            get
            {
                List<string> masksWith = new List<string>();
                masksWith.Add(SignonsSqliteMask);
                return WtMozillaFirefox.GetFilesFromRoamingFolder("", false, true, masksWith);
            }
        }
        /// <summary>
        /// Returns content-prefs.sqlite from each roaming profile root.
        /// </summary>
        public static List<WtWindowsElement> SitePreferences
        {
            get
            {
                List<string> masksWith = new List<string>();
                masksWith.Add(ContentPrefsSqlite);
                return WtMozillaFirefox.GetFilesFromRoamingFolder("", false, true, masksWith);
            }
        }
        /// <summary>
        /// Lists the profile folders under LocalFolder\Mozilla\Firefox\Profiles, then appends
        /// AdditionalPath to each and collects the matches. For example, a profile at
        /// ...\Profiles\abc.default with AdditionalPath \thumbnails is searched at
        /// ...\Profiles\abc.default\thumbnails.
        /// </summary>
        private static List<WtWindowsElement> GetFilesFromLocalFolder(string AdditionalPath = "", bool isSubDirectories = false, bool isOnlyFiles = false, List<string> maskWith = null, List<string> maskWithout = null)
        {
            List<WtWindowsElement> elements = new List<WtWindowsElement>();
            // No masks are passed here, so every entry directly under Profiles is treated as a
            // profile folder to search.
            List<WtWindowsElement> elementFolders = WtDirectory.GetElementsAll(WtApplication.LocalFolder + WtMozillaFirefox.MozillaFirefoxPath + WtMozillaFirefox.ProfilesPath, false, false, null, null, false, false);
            for (int i = 0; i < elementFolders.Count; i++)
            {
                elements.AddRange(WtDirectory.GetElementsAll(elementFolders[i].Path + AdditionalPath, isSubDirectories, isOnlyFiles, maskWith, WtApplication.MaskWithout, true, true));
            }
            return elements;
        }
        /// <summary>
        /// Same two-step walk over the Roaming profiles. The caller's maskWithout is forwarded as
        /// given, and every roaming query in this class leaves it null.
        /// </summary>
        private static List<WtWindowsElement> GetFilesFromRoamingFolder(string AdditionalPath = "", bool isSubDirectories = false, bool isOnlyFiles = false, List<string> maskWith = null, List<string> maskWithout = null)
        {
            List<WtWindowsElement> elements = new List<WtWindowsElement>();
            List<WtWindowsElement> elementFolders = WtDirectory.GetElementsAll(WtApplication.RoamingFolder + WtMozillaFirefox.MozillaFirefoxPath + WtMozillaFirefox.ProfilesPath, false, false, null, null, false, false);
            for (int i = 0; i < elementFolders.Count; i++)
            {
                elements.AddRange(WtDirectory.GetElementsAll(elementFolders[i].Path + AdditionalPath, isSubDirectories, isOnlyFiles, maskWith, maskWithout, true, true));
            }
            return elements;
        }
    }
}
