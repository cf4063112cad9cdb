/*
 * Holds the application's persisted settings as one lazily created shared object: window size and
 * state, two notification flags, the last and total detox values, and a check state for each detox
 * category and for each of its finer sub options. The constructor sets defaults, builds the
 * category and sub option tables, and then lays whatever the settings file holds over them, so the
 * tables must exist before loading. Each category owns a contiguous span of SubOptionTypes values,
 * and UpdateOptions derives a category's check from that span: it is checked when any member is.
 * The file is plain text with one value per line, written by SaveToFile and read by LoadFromFile
 * in the same fixed positional order with no keys. The check-state setters change memory only;
 * writing happens through SaveToFile or SaveServiceData.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Obretix;
using Obretix.Applications.Browsers;
namespace PridaRex
{
    /// <summary>
    /// The constructor is private, so callers reach the object only through Instance. Every method
    /// works on that one object's dictionaries and fields.
    /// </summary>
    public class Settings
    {
        /// <summary>
        /// Backing field for Instance. It stays null until Instance is first read; that read
        /// creates the object and so also triggers the file load.
        /// </summary>
        static Settings instance;

        public double WindowWidth { get; set; }

        public double WindowHeight { get; set; }

        public bool IsMaximized { get; set; }

        public ServiceData serviceData;
        
        /// <summary>
        /// One entry per DetoxTypes category, each with a display name and a check state. The check
        /// state is derived: UpdateOptions sets it from the sub options, and
        /// SaveDetoxCheckedSettings sets it from the caller. Categories are not written to the
        /// settings file, so after a reload they reflect saved state only through UpdateOptions.
        /// </summary>
        public Dictionary<DetoxTypes, Options> OptionsDictionary { get; set; }

        public Dictionary<SubOptionTypes, SubOptions> SubOptionsDictionary { get; set; }

        /// <summary>
        /// Starts empty and is neither written by SaveToFile nor read by LoadFromFile, so its
        /// contents last only while the process runs.
        /// </summary>
        public List<WtWindowsElement> NotDeletedFileList { get; set; }
        // Last Detoxed Setting
        public string LastDetoxedValue { get; set; }
        public long TotalDetoxedValue { get; set; }

        /// <summary>
        /// The order of steps matters. Defaults come first, then both tables are built, and
        /// LoadFromFile runs last, because loading overwrites the defaults and rewrites sub option
        /// entries by position, which needs the tables to exist. With no settings file, every
        /// default set here stays. If the file fails to parse, values read before the failing line
        /// are kept and the rest keep these defaults.
        /// </summary>
        private Settings()
        {
            this.NotDeletedFileList = new List<WtWindowsElement>();
            this.serviceData.isNotifyInternetBrowser = true;
            this.serviceData.isNotifyRecycleBin = true;
            this.IsMaximized = false;
            this.WindowWidth = Constants.StandardWidth;
            this.WindowHeight = Constants.StandardHeight;
            // All 10 categories and all 74 sub options start checked, so a first run without a
            // settings file has everything selected.
            this.OptionsDictionary = this.CreateOptions();
            this.SubOptionsDictionary = this.CreateSubOptions();
            this.LastDetoxedValue = "Never";
            this.TotalDetoxedValue = 0;
            // Reads the saved file, if any, over the defaults above. LoadFromFile swallows any
            // exception it meets, so a missing or damaged file never makes construction fail.
            LoadFromFile();
        }

        #region Creator

        /// <summary>
        /// Builds the category table with every category checked. Each DetoxTypes key listed here
        /// needs a case in the switches of UpdateOptions and SaveDetoxCheckedSettings, since those
        /// switches map a key to its span of sub options.
        /// </summary>
        private Dictionary<DetoxTypes, Options> CreateOptions()
        {
            // These initial checks are later overridden only through UpdateOptions, because
            // category states are not stored in the file.
            return new Dictionary<DetoxTypes, Options>
            {
                { DetoxTypes.History, new Options("Detox History", true) },
                { DetoxTypes.Caches, new Options("Detox Caches", true) },
                { DetoxTypes.Logs, new Options("Detox Logs", true) },
                { DetoxTypes.TemporaryFiles, new Options("Detox Temporary Files", true) },
                { DetoxTypes.Downloads, new Options("Detox Downloads", true) },
                { DetoxTypes.Leftovers, new Options("Detox Leftovers", true) },
                { DetoxTypes.Registry, new Options("Detox Registry", true) },
                { DetoxTypes.WindowsExplorer, new Options("Detox Windows Explorer", true) },
                { DetoxTypes.Trash, new Options("Detox Trash", true) },
                { DetoxTypes.Languages, new Options("Detox Languages", true) },
            };
        }

        /// <summary>
        /// Builds the sub option table with every entry checked. A browser entry is visible only
        /// when its browser was found installed at the moment the table is built. All other entries
        /// use IsVisibleShared and are always visible. Entries are added grouped by category, in
        /// the order marked by the category comments below.
        /// </summary>
        private Dictionary<SubOptionTypes, SubOptions> CreateSubOptions()
        {
            // Insertion order here is also the order SaveToFile and LoadFromFile walk by position,
            // so moving an entry changes which file line it maps to.
            Dictionary<SubOptionTypes, SubOptions> tmpDict = new Dictionary<SubOptionTypes, SubOptions>();

            // Each install check is read once and reused for every entry of that browser. All of a
            // browser's entries therefore share one visibility, fixed for this object's lifetime.
            bool IsInstalledInternetExplorer = WtInternetExplorer.IsInstalled;
            bool IsInstalledGoogleChrome = WtGoogleChrome.IsInstalled;
            bool IsInstalledFirefox = WtMozillaFirefox.IsInstalled;
            bool IsInstalledOpera = WtOpera.IsInstalled;
            bool IsInstalledSafari = WtSafari.IsInstalled;
            // Visibility for entries that do not depend on a browser install; it is always true.
            bool IsVisibleShared = true;

            //DetoxHistory
            tmpDict.Add(SubOptionTypes.InternetExplorerHistory, new SubOptions(DetoxTypes.History, "Internet Explorer History", true, IsInstalledInternetExplorer));
            tmpDict.Add(SubOptionTypes.InternetExplorerRecentlyTypesURLs, new SubOptions(DetoxTypes.History, "Internet Explorer Recently Types URLs", true, IsInstalledInternetExplorer));
            tmpDict.Add(SubOptionTypes.InternetExplorerDownloadHistory, new SubOptions(DetoxTypes.History, "Internet Explorer Download History", true, IsInstalledInternetExplorer));
            tmpDict.Add(SubOptionTypes.MozillaFirefoxHistory, new SubOptions(DetoxTypes.History, "Mozilla Firefox History", true, IsInstalledFirefox));
            tmpDict.Add(SubOptionTypes.MozillaFirefoxAutocompleteFormHistory, new SubOptions(DetoxTypes.History, "Mozilla Firefox Form History", true, IsInstalledFirefox));
            tmpDict.Add(SubOptionTypes.MozillaFirefoxSitePreferences, new SubOptions(DetoxTypes.History, "Mozilla Firefox Site Preferences", true, IsInstalledFirefox));
            tmpDict.Add(SubOptionTypes.MozillaFirefoxDownloadHistory, new SubOptions(DetoxTypes.History, "Mozilla Firefox Download History", true, IsInstalledFirefox));
            tmpDict.Add(SubOptionTypes.MozillaFirefoxTopSites, new SubOptions(DetoxTypes.History, "Mozilla Firefox Top Sites", true, IsInstalledFirefox));
            tmpDict.Add(SubOptionTypes.OperaHistory, new SubOptions(DetoxTypes.History, "Opera History", true, IsInstalledOpera));
            tmpDict.Add(SubOptionTypes.OperaRecentlyTypesURLs, new SubOptions(DetoxTypes.History, "Opera Recently Types URLs", true, IsInstalledOpera));
            tmpDict.Add(SubOptionTypes.OperaDownloadHistory, new SubOptions(DetoxTypes.History, "Opera Download History", true, IsInstalledOpera));
            tmpDict.Add(SubOptionTypes.SafariHistory, new SubOptions(DetoxTypes.History, "Safari History", true, IsInstalledSafari));
            tmpDict.Add(SubOptionTypes.SafariDownloadHistory, new SubOptions(DetoxTypes.History, "Safari Download History", true, IsInstalledSafari));
            tmpDict.Add(SubOptionTypes.SafariTopSites, new SubOptions(DetoxTypes.History, "Safari Top Sites", true, IsInstalledSafari));
            tmpDict.Add(SubOptionTypes.GoogleChromeHistory, new SubOptions(DetoxTypes.History, "Google Chrome History", true, IsInstalledGoogleChrome));
            tmpDict.Add(SubOptionTypes.GoogleChromeAutocompleteFormHistory, new SubOptions(DetoxTypes.History, "Google Chrome Autocomplete Form History", true, IsInstalledGoogleChrome));
            tmpDict.Add(SubOptionTypes.GoogleChromeRecentlyTypesURLs, new SubOptions(DetoxTypes.History, "Google Chrome Recently Types URLs", true, IsInstalledGoogleChrome));
            tmpDict.Add(SubOptionTypes.GoogleChromeTopSites, new SubOptions(DetoxTypes.History, "Google Chrome Top Sites", true, IsInstalledGoogleChrome));
            
            //DetoxCaches
            tmpDict.Add(SubOptionTypes.MozillaFirefoxCaches, new SubOptions(DetoxTypes.Caches, "Mozilla Firefox Caches", true, IsInstalledFirefox));
            tmpDict.Add(SubOptionTypes.OperaCaches, new SubOptions(DetoxTypes.Caches, "Opera Caches", true, IsInstalledOpera));
            tmpDict.Add(SubOptionTypes.SafariCaches, new SubOptions(DetoxTypes.Caches, "Safari Caches", true, IsInstalledSafari));
            tmpDict.Add(SubOptionTypes.GoogleChromeCaches, new SubOptions(DetoxTypes.Caches, "Google Chrome Caches", true, IsInstalledGoogleChrome));
            // From this point on, the Caches entries do not depend on a browser and are always
            // visible.
            tmpDict.Add(SubOptionTypes.ApplicationCaches, new SubOptions(DetoxTypes.Caches, "Application Caches", true, IsVisibleShared));
            tmpDict.Add(SubOptionTypes.DNSCaches, new SubOptions(DetoxTypes.Caches, "DNS Caches", true, IsVisibleShared));
            tmpDict.Add(SubOptionTypes.FontCaches, new SubOptions(DetoxTypes.Caches, "Font Caches", true, IsVisibleShared));
            tmpDict.Add(SubOptionTypes.WindowsCaches, new SubOptions(DetoxTypes.Caches, "Windows Caches", true, IsVisibleShared));
            tmpDict.Add(SubOptionTypes.CachedWindowsUpdateDownloads, new SubOptions(DetoxTypes.Caches, "Cached Windows Update Downloads", true, IsVisibleShared));
            
            //DetoxLogs
            tmpDict.Add(SubOptionTypes.UserLogs, new SubOptions(DetoxTypes.Logs, "User Logs", true, IsVisibleShared));
            tmpDict.Add(SubOptionTypes.SystemLogs, new SubOptions(DetoxTypes.Logs, "System Logs", true, IsVisibleShared));
            tmpDict.Add(SubOptionTypes.WindowsErrorReporting, new SubOptions(DetoxTypes.Logs, "Windows Error Reporting", true, IsVisibleShared));
            tmpDict.Add(SubOptionTypes.WindowsLogFiles, new SubOptions(DetoxTypes.Logs, "Windows Log Files", true, IsVisibleShared));
            tmpDict.Add(SubOptionTypes.MozillaFirefoxCrashReports, new SubOptions(DetoxTypes.Logs, "Mozilla Firefox Crash Reports", true, IsInstalledFirefox));

            //DetoxTemporaryFiles
            tmpDict.Add(SubOptionTypes.WindowsTemporaryFiles, new SubOptions(DetoxTypes.TemporaryFiles, "Windows Temporary Files", true, IsVisibleShared));
            tmpDict.Add(SubOptionTypes.WindowsClipboard, new SubOptions(DetoxTypes.TemporaryFiles, "Windows Clipboard", true, IsVisibleShared));
            tmpDict.Add(SubOptionTypes.WindowsMemoryDumps, new SubOptions(DetoxTypes.TemporaryFiles, "Windows Memory Dumps", true, IsVisibleShared));
            tmpDict.Add(SubOptionTypes.WindowsDebugSymbols, new SubOptions(DetoxTypes.TemporaryFiles, "Windows Debug Symbols", true, IsVisibleShared));
            tmpDict.Add(SubOptionTypes.WindowsOldPrefetchData, new SubOptions(DetoxTypes.TemporaryFiles, "Windows Old Prefetch Data", true, IsVisibleShared));
            tmpDict.Add(SubOptionTypes.ChkdskFileFragments, new SubOptions(DetoxTypes.TemporaryFiles, "Chkdsk File Fragments", true, IsVisibleShared));
            // These two TemporaryFiles entries plus the three History entries make five entries
            // whose visibility follows the Internet Explorer install check.
            tmpDict.Add(SubOptionTypes.TemporaryInternetFiles, new SubOptions(DetoxTypes.TemporaryFiles, "Temporary Internet Files", true, IsInstalledInternetExplorer));
            tmpDict.Add(SubOptionTypes.InternetExplorerCookies, new SubOptions(DetoxTypes.TemporaryFiles, "Internet Explorer Cookies", true, IsInstalledInternetExplorer));
            tmpDict.Add(SubOptionTypes.MozillaFirefoxCookies, new SubOptions(DetoxTypes.TemporaryFiles, "Mozilla Firefox Cookies", true, IsInstalledFirefox));
            tmpDict.Add(SubOptionTypes.MozillaFirefoxSessions, new SubOptions(DetoxTypes.TemporaryFiles, "Mozilla Firefox Sessions", true, IsInstalledFirefox));
            tmpDict.Add(SubOptionTypes.MozillaFirefoxSavedPasswords, new SubOptions(DetoxTypes.TemporaryFiles, "Mozilla Firefox Saved Passwords", true, IsInstalledFirefox));
            tmpDict.Add(SubOptionTypes.OperaCookies, new SubOptions(DetoxTypes.TemporaryFiles, "Opera Cookies", true, IsInstalledOpera));
            tmpDict.Add(SubOptionTypes.OperaSessions, new SubOptions(DetoxTypes.TemporaryFiles, "Opera Sessions", true, IsInstalledOpera));
            tmpDict.Add(SubOptionTypes.OperaSavedPasswords, new SubOptions(DetoxTypes.TemporaryFiles, "Opera Saved Passwords", true, IsInstalledOpera));
            tmpDict.Add(SubOptionTypes.SafariCookies, new SubOptions(DetoxTypes.TemporaryFiles, "Safari Cookies", true, IsInstalledSafari));
            tmpDict.Add(SubOptionTypes.SafariSessions, new SubOptions(DetoxTypes.TemporaryFiles, "Safari Sessions", true, IsInstalledSafari));
            tmpDict.Add(SubOptionTypes.GoogleChromeCookies, new SubOptions(DetoxTypes.TemporaryFiles, "Google Chrome Cookies", true, IsInstalledGoogleChrome));
            tmpDict.Add(SubOptionTypes.GoogleChromeSessions, new SubOptions(DetoxTypes.TemporaryFiles, "Google Chrome Sessions", true, IsInstalledGoogleChrome));
            tmpDict.Add(SubOptionTypes.GoogleChromeSavedPasswords , new SubOptions(DetoxTypes.TemporaryFiles, "Google Chrome Saved Passwords", true, IsInstalledGoogleChrome));
               
            //DetoxDownloads
            tmpDict.Add(SubOptionTypes.DownloadsFolder, new SubOptions(DetoxTypes.Downloads, "Downloads Folder", true, IsVisibleShared));
            //DetoxLeftovers
            tmpDict.Add(SubOptionTypes.ApplicationLeftovers, new SubOptions(DetoxTypes.Leftovers, "Application Leftovers", true, IsVisibleShared));
            //DetoxRegistry
            tmpDict.Add(SubOptionTypes.MissingSharedDLLs, new SubOptions(DetoxTypes.Registry, "Missing Shared DLLs", true, IsVisibleShared));
            tmpDict.Add(SubOptionTypes.UnusedFileExtensions, new SubOptions(DetoxTypes.Registry, "Unused File Extensions", true, IsVisibleShared));
            tmpDict.Add(SubOptionTypes.TypeLibraries, new SubOptions(DetoxTypes.Registry, "Type Libraries", true, IsVisibleShared));
            tmpDict.Add(SubOptionTypes.Applications, new SubOptions(DetoxTypes.Registry, "Applications", true, IsVisibleShared));
            tmpDict.Add(SubOptionTypes.Fonts, new SubOptions(DetoxTypes.Registry, "Fonts", true, IsVisibleShared));
            tmpDict.Add(SubOptionTypes.Installer, new SubOptions(DetoxTypes.Registry, "Installer", true, IsVisibleShared));
            tmpDict.Add(SubOptionTypes.ObsoleteSoftware, new SubOptions(DetoxTypes.Registry, "Obsolete Software", true, IsVisibleShared));
            tmpDict.Add(SubOptionTypes.RunAtStartup, new SubOptions(DetoxTypes.Registry, "Run At Startup", true, IsVisibleShared));
            tmpDict.Add(SubOptionTypes.StartMenuOrdering, new SubOptions(DetoxTypes.Registry, "Start Menu Ordering", true, IsVisibleShared));
            tmpDict.Add(SubOptionTypes.SoundEvents, new SubOptions(DetoxTypes.Registry, "Sound Events", true, IsVisibleShared));
            tmpDict.Add(SubOptionTypes.RunInStartMenu, new SubOptions(DetoxTypes.Registry, "Run (In Start Menu)", true, IsVisibleShared));
            tmpDict.Add(SubOptionTypes.ExplorerMRUs, new SubOptions(DetoxTypes.Registry, "Explorer MRUs", true, IsVisibleShared));
            tmpDict.Add(SubOptionTypes.WindowsServices, new SubOptions(DetoxTypes.Registry, "Windows Services", true, IsVisibleShared));

            //DetoxWindowsExplorer
            tmpDict.Add(SubOptionTypes.RecentDocuments, new SubOptions(DetoxTypes.WindowsExplorer, "Recent Documents", true, IsVisibleShared));
            tmpDict.Add(SubOptionTypes.NetworkShortcuts, new SubOptions(DetoxTypes.WindowsExplorer, "Network Shortcuts", true, IsVisibleShared));
            tmpDict.Add(SubOptionTypes.PrinterShortcuts, new SubOptions(DetoxTypes.WindowsExplorer, "Printer Shortcuts", true, IsVisibleShared));
            tmpDict.Add(SubOptionTypes.ThumbnailCache, new SubOptions(DetoxTypes.WindowsExplorer, "Thumbnail Cache", true, IsVisibleShared));
            tmpDict.Add(SubOptionTypes.TaskbarJumpLists, new SubOptions(DetoxTypes.WindowsExplorer, "Taskbar Jump Lists", true, IsVisibleShared));
            tmpDict.Add(SubOptionTypes.PublicMultimedia, new SubOptions(DetoxTypes.WindowsExplorer, "Public Multimedia", true, IsVisibleShared));
            
            //DetoxTrash
            tmpDict.Add(SubOptionTypes.RecycleBin, new SubOptions(DetoxTypes.Trash, "Recycle Bin", true, IsVisibleShared));

            //DetoxLanguages
            tmpDict.Add(SubOptionTypes.ApplicationLanguages, new SubOptions(DetoxTypes.Languages, "Application Languages", true, IsVisibleShared));

            // The table ends with 74 entries: 18 History, 9 Caches, 5 Logs, 19 TemporaryFiles, 13
            // Registry, 6 WindowsExplorer, and one each for Downloads, Leftovers, Trash and
            // Languages. SaveToFile writes one line per entry and LoadFromFile reads the same
            // count, so adding or removing an entry shifts every later line position in the
            // settings file.
            return tmpDict;
        }
        /// <summary>
        /// Recomputes every category's check state from its sub options. A category becomes checked
        /// when at least one sub option in its span is checked, and unchecked otherwise. For
        /// example, if SafariTopSites is the only checked entry among the 18 History entries, the
        /// scan breaks there and History becomes checked; if all 18 are unchecked, History becomes
        /// unchecked. The helpers below call this after changing sub options so the categories
        /// follow.
        /// </summary>
        private void UpdateOptions()
        {
            // Declared outside the loop, so each iteration depends on the switch below assigning
            // both bounds. Every key in OptionsDictionary therefore needs a case there.
            SubOptionTypes start = SubOptionTypes.Unknown;
            SubOptionTypes stop = SubOptionTypes.Unknown;

            // Walks the categories by position with ElementAt, which enumerates the dictionary
            // again on each call. Rewriting an existing key at the end of the body leaves the
            // count unchanged, so positions stay valid for the whole loop.
            for (int j = 0; j < this.OptionsDictionary.Count; j++)
            {
                // Maps each category to the first and last SubOptionTypes value of its group in
                // CreateSubOptions. Single-entry categories use the same value for both bounds.
                switch (this.OptionsDictionary.ElementAt(j).Key)
                {
                    case DetoxTypes.History:
                        start = SubOptionTypes.InternetExplorerHistory;
                        stop = SubOptionTypes.GoogleChromeTopSites;
                        break;
                    case DetoxTypes.Caches:
                        start = SubOptionTypes.MozillaFirefoxCaches;
                        stop = SubOptionTypes.CachedWindowsUpdateDownloads;
                        break;
                    case DetoxTypes.Logs:
                        start = SubOptionTypes.UserLogs;
                        stop = SubOptionTypes.MozillaFirefoxCrashReports;
                        break;
                    case DetoxTypes.TemporaryFiles:
                        start = SubOptionTypes.WindowsTemporaryFiles;
                        stop = SubOptionTypes.GoogleChromeSavedPasswords;
                        break;
                    case DetoxTypes.Downloads:
                        start = SubOptionTypes.DownloadsFolder;
                        stop = SubOptionTypes.DownloadsFolder;
                        break;
                    case DetoxTypes.Leftovers:
                        start = SubOptionTypes.ApplicationLeftovers;
                        stop = SubOptionTypes.ApplicationLeftovers;
                        break;
                    case DetoxTypes.Registry:
                        start = SubOptionTypes.MissingSharedDLLs;
                        stop = SubOptionTypes.WindowsServices;
                        break;
                    case DetoxTypes.WindowsExplorer:
                        start = SubOptionTypes.RecentDocuments;
                        stop = SubOptionTypes.PublicMultimedia;
                        break;
                    case DetoxTypes.Trash:
                        start = SubOptionTypes.RecycleBin;
                        stop = SubOptionTypes.RecycleBin;
                        break;
                    case DetoxTypes.Languages:
                        start = SubOptionTypes.ApplicationLanguages;
                        stop = SubOptionTypes.ApplicationLanguages;
                        break;
                }

                // this code executed always for options and sub options

                bool isChecked = false;
                // Steps through SubOptionTypes values in numeric order from start to stop
                // inclusive. Every enum value in that span must therefore have an entry in
                // SubOptionsDictionary, or the indexer throws KeyNotFoundException.
                for (SubOptionTypes i = start; i <= stop; i++)
                {
                    // Hidden entries count too, since IsVisible is not consulted here.
                    if (this.SubOptionsDictionary[i].IsChecked)
                    {
                        isChecked = true;
                        break; // if at least one is checked then break
                    }
                }
                // Stores a new Options that keeps the old name and carries the computed state.
                this.OptionsDictionary[this.OptionsDictionary.ElementAt(j).Key] = 
                    new Options(this.OptionsDictionary[this.OptionsDictionary.ElementAt(j).Key].Name, isChecked); // toggle main option check
            }
        }

        #endregion Creator

        #region Setup Methods
        
        /// <summary>
        /// Applies a change to one category's check. The category always takes isChecked. When
        /// isChangedSubOptions is true, every sub option in the category's span, visible or not, is
        /// set to the same value. Otherwise the sub options stay as they were, and the category may
        /// disagree with them until UpdateOptions next runs. Nothing is saved here, and since the
        /// file holds only sub option states, a reload derives the category from its sub options
        /// again.
        /// </summary>
        public void SaveDetoxCheckedSettings(DetoxTypes detoxType, bool isChecked, bool isChangedSubOptions)
        {
            SubOptionTypes start = SubOptionTypes.Unknown;
            SubOptionTypes stop = SubOptionTypes.Unknown;

            // change options key        
            this.OptionsDictionary[detoxType] = new Options(this.OptionsDictionary[detoxType].Name, isChecked);

            // This is the same category-to-span table as in UpdateOptions, so a change to one must
            // be repeated in the other.
            switch (detoxType)
            {
                case DetoxTypes.History:
                    start = SubOptionTypes.InternetExplorerHistory;
                    stop = SubOptionTypes.GoogleChromeTopSites;
                    break;
                case DetoxTypes.Caches:
                    start = SubOptionTypes.MozillaFirefoxCaches;
                    stop = SubOptionTypes.CachedWindowsUpdateDownloads;
                    break;
                case DetoxTypes.Logs:
                    start = SubOptionTypes.UserLogs;
                    stop = SubOptionTypes.MozillaFirefoxCrashReports;
                    break;
                case DetoxTypes.TemporaryFiles:
                    start = SubOptionTypes.WindowsTemporaryFiles;
                    stop = SubOptionTypes.GoogleChromeSavedPasswords;
                    break;
                case DetoxTypes.Downloads:
                    start = SubOptionTypes.DownloadsFolder;
                    stop = SubOptionTypes.DownloadsFolder;
                    break;
                case DetoxTypes.Leftovers:
                    start = SubOptionTypes.ApplicationLeftovers;
                    stop = SubOptionTypes.ApplicationLeftovers;
                    break;
                case DetoxTypes.Registry:
                    start = SubOptionTypes.MissingSharedDLLs;
                    stop = SubOptionTypes.WindowsServices;
                    break;
                case DetoxTypes.WindowsExplorer:
                    start = SubOptionTypes.RecentDocuments;
                    stop = SubOptionTypes.PublicMultimedia;
                    break;
                case DetoxTypes.Trash:
                    start = SubOptionTypes.RecycleBin;
                    stop = SubOptionTypes.RecycleBin;
                    break;
                case DetoxTypes.Languages:
                    start = SubOptionTypes.ApplicationLanguages;
                    stop = SubOptionTypes.ApplicationLanguages;
                    break;
            }

            // update all sub options
            if (isChangedSubOptions)
            {
                // Inclusive loop over the enum span, with the same rule as UpdateOptions: every
                // value in it must be a key. Downloads, for example, touches only DownloadsFolder
                // because its start and stop are equal.
                for (SubOptionTypes i = start; i <= stop; i++)
                    this.SubOptionsDictionary[i] = new SubOptions(
                        this.SubOptionsDictionary[i].DetoxType, 
                        this.SubOptionsDictionary[i].Name, 
                        isChecked, 
                        this.SubOptionsDictionary[i].IsVisible);
            }
        }

        #endregion Setup Methods

        /// <summary>
        /// Creates the single Settings object on the first read and returns that same object
        /// afterwards. The first read therefore also builds both tables, runs the browser install
        /// checks and loads the settings file.
        /// </summary>
        public static Settings Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new Settings();
                }
                return instance;
            }
        }

        #region File Write/Read Methods
        
        /// <summary>
        /// Writes every persisted value as text, one per line. The order is the two notification
        /// flags, window width, window height, maximized flag, last detoxed value and total, then
        /// one check state per sub option in the table's enumeration order. Category states,
        /// visibility and NotDeletedFileList are not written, and with 74 sub options the file
        /// holds 81 lines.
        /// </summary>
        public void SaveToFile()
        {

            // Creates the application's data folder first, so the settings file can be placed
            // inside it on the first save.
            if (!Directory.Exists(Constants.GetProgramDataAppPath()))
                Directory.CreateDirectory(Constants.GetProgramDataAppPath());

            WtFile file = new WtFile(Constants.GetSettingsFilePath());
            // The first value goes through Rewrite and each later one through Append. The order of
            // these calls is the line numbering LoadFromFile reads back, so a new value must be
            // added at the same position on both sides.
            file.Rewrite(this.serviceData.isNotifyInternetBrowser.ToString()); // 1
            file.Append(this.serviceData.isNotifyRecycleBin.ToString()); // 2
            file.Append(this.WindowWidth.ToString()); // 3
            file.Append(this.WindowHeight.ToString()); // 4
            file.Append(this.IsMaximized.ToString()); // 5
            file.Append(this.LastDetoxedValue.ToString()); // 6
            file.Append(this.TotalDetoxedValue.ToString()); // 7

            // Positional only: no key is written, so a sub option's line is fixed by its position
            // in SubOptionsDictionary, the same position LoadFromFile uses when reading.
            for (int i = 0; i < this.SubOptionsDictionary.Count; i++)
                file.Append(this.SubOptionsDictionary.ElementAt(i).Value.IsChecked.ToString());    // 8 and following, one line per sub option
        }

        /// <summary>
        /// Lays saved values over the current ones when the settings file exists, and changes
        /// nothing when it does not. Values are read by line number, starting at 1, in the order
        /// SaveToFile writes them. The categories are then recomputed from the loaded sub options.
        /// Any exception, such as a value that does not parse, is swallowed by the empty catch:
        /// fields read before the failure keep their new values and the rest keep their earlier
        /// ones.
        /// </summary>
        public void LoadFromFile()
        {
            try
            {
                WtFile file = new WtFile(Constants.GetSettingsFilePath());

                // Without a file, the constructor's defaults stay untouched, including every
                // category checked.
                if (file.IsExists)
                {                    
                    // Convert.ToBoolean accepts the True and False text that bool.ToString wrote,
                    // ignoring case.
                    this.serviceData.isNotifyInternetBrowser = Convert.ToBoolean(file.ReadLine(1));
                    this.serviceData.isNotifyRecycleBin = Convert.ToBoolean(file.ReadLine(2));
                    // Parsed in the current culture, the same culture double.ToString used when
                    // saving.
                    this.WindowWidth = Convert.ToDouble(file.ReadLine(3));
                    this.WindowHeight = Convert.ToDouble(file.ReadLine(4));
                    this.IsMaximized = Convert.ToBoolean(file.ReadLine(5));
                    // Taken verbatim as text, with no parsing.
                    this.LastDetoxedValue = file.ReadLine(6);
                    this.TotalDetoxedValue = Convert.ToInt64(file.ReadLine(7));

                    int sharedLinesNumber = 8; // line of the first sub option (after lines 1,...,7)
                    for (int i = 0; i < this.SubOptionsDictionary.Count; i++)
                    {
                        this.SubOptionsDictionary[this.SubOptionsDictionary.ElementAt(i).Key] =
                            new SubOptions(
                                this.SubOptionsDictionary.ElementAt(i).Value.DetoxType, 
                                this.SubOptionsDictionary.ElementAt(i).Value.Name, 
                                Convert.ToBoolean(file.ReadLine(i + sharedLinesNumber)),
                                this.SubOptionsDictionary.ElementAt(i).Value.IsVisible);
                    }

                    // Runs only once every sub option has loaded, so the categories reflect the
                    // file. If the loop above throws, this call is skipped and the categories keep
                    // their earlier states.
                    this.UpdateOptions();
                }
            }
            catch { }
        }

        #endregion File Write/Read Methods

        #region Helper Methods

        /// <summary>
        /// Sets every sub option to isChecked, hidden ones included, then recomputes the
        /// categories. Every category's span is non-empty, so each category ends up equal to
        /// isChecked. Nothing is saved.
        /// </summary>
        public void SetCheckedToAllSubOptions(bool isChecked)
        {
            for (int j = 0; j < this.SubOptionsDictionary.Count; j++)
                this.SubOptionsDictionary[this.SubOptionsDictionary.ElementAt(j).Key] =
                    new SubOptions(
                        this.SubOptionsDictionary.ElementAt(j).Value.DetoxType, 
                        this.SubOptionsDictionary.ElementAt(j).Value.Name, 
                        isChecked, 
                        this.SubOptionsDictionary.ElementAt(j).Value.IsVisible);
            // Without this call the categories would keep their previous states while every sub
            // option had changed.
            this.UpdateOptions();
        }
        
        /// <summary>
        /// Sets four Internet Explorer entries to isChecked, the three History ones and the cookies
        /// entry, then recomputes all categories. TemporaryInternetFiles, which also follows
        /// Internet Explorer visibility, keeps its state. Visibility is left as built, so hidden
        /// entries change too.
        /// </summary>
        public void SetInternetExplorerChecked(bool isChecked)
        {
            this.SubOptionsDictionary[SubOptionTypes.InternetExplorerHistory] =
                new SubOptions(
                    this.SubOptionsDictionary[SubOptionTypes.InternetExplorerHistory].DetoxType, 
                    this.SubOptionsDictionary[SubOptionTypes.InternetExplorerHistory].Name, 
                    isChecked, 
                    this.SubOptionsDictionary[SubOptionTypes.InternetExplorerHistory].IsVisible);
            this.SubOptionsDictionary[SubOptionTypes.InternetExplorerRecentlyTypesURLs] =
                new SubOptions(
                    this.SubOptionsDictionary[SubOptionTypes.InternetExplorerRecentlyTypesURLs].DetoxType, 
                    this.SubOptionsDictionary[SubOptionTypes.InternetExplorerRecentlyTypesURLs].Name, 
                    isChecked, 
                    this.SubOptionsDictionary[SubOptionTypes.InternetExplorerRecentlyTypesURLs].IsVisible);
            this.SubOptionsDictionary[SubOptionTypes.InternetExplorerDownloadHistory] =
                new SubOptions(
                    this.SubOptionsDictionary[SubOptionTypes.InternetExplorerDownloadHistory].DetoxType, 
                    this.SubOptionsDictionary[SubOptionTypes.InternetExplorerDownloadHistory].Name, 
                    isChecked, 
                    this.SubOptionsDictionary[SubOptionTypes.InternetExplorerDownloadHistory].IsVisible);
            this.SubOptionsDictionary[SubOptionTypes.InternetExplorerCookies] =
                new SubOptions(
                    this.SubOptionsDictionary[SubOptionTypes.InternetExplorerCookies].DetoxType, 
                    this.SubOptionsDictionary[SubOptionTypes.InternetExplorerCookies].Name, 
                    isChecked, 
                    this.SubOptionsDictionary[SubOptionTypes.InternetExplorerCookies].IsVisible);

            // History and TemporaryFiles follow the new states here. Either becomes unchecked only
            // when no entry in its span is still checked.
            this.UpdateOptions();
        }
        
        /// <summary>
        /// Sets to isChecked all ten entries whose visibility follows the Firefox install check,
        /// spread over History, Caches, Logs and TemporaryFiles, then recomputes the categories.
        /// Checking them makes all four categories checked. Unchecking them leaves a category
        /// checked only if another entry in its span still is.
        /// </summary>
        public void SetMozillaFirefoxChecked(bool isChecked)
        {
            this.SubOptionsDictionary[SubOptionTypes.MozillaFirefoxHistory] =
                    new SubOptions(
                        this.SubOptionsDictionary[SubOptionTypes.MozillaFirefoxHistory].DetoxType, 
                        this.SubOptionsDictionary[SubOptionTypes.MozillaFirefoxHistory].Name,
                        isChecked, 
                        this.SubOptionsDictionary[SubOptionTypes.MozillaFirefoxHistory].IsVisible);
            this.SubOptionsDictionary[SubOptionTypes.MozillaFirefoxAutocompleteFormHistory] =
                    new SubOptions(
                        this.SubOptionsDictionary[SubOptionTypes.MozillaFirefoxAutocompleteFormHistory].DetoxType, 
                        this.SubOptionsDictionary[SubOptionTypes.MozillaFirefoxAutocompleteFormHistory].Name, 
                        isChecked, 
                        this.SubOptionsDictionary[SubOptionTypes.MozillaFirefoxAutocompleteFormHistory].IsVisible);
            this.SubOptionsDictionary[SubOptionTypes.MozillaFirefoxSitePreferences] =
                    new SubOptions(
                        this.SubOptionsDictionary[SubOptionTypes.MozillaFirefoxSitePreferences].DetoxType, 
                        this.SubOptionsDictionary[SubOptionTypes.MozillaFirefoxSitePreferences].Name, 
                        isChecked, 
                        this.SubOptionsDictionary[SubOptionTypes.MozillaFirefoxSitePreferences].IsVisible);
            this.SubOptionsDictionary[SubOptionTypes.MozillaFirefoxDownloadHistory] =
                    new SubOptions(
                        this.SubOptionsDictionary[SubOptionTypes.MozillaFirefoxDownloadHistory].DetoxType, 
                        this.SubOptionsDictionary[SubOptionTypes.MozillaFirefoxDownloadHistory].Name, 
                        isChecked, 
                        this.SubOptionsDictionary[SubOptionTypes.MozillaFirefoxDownloadHistory].IsVisible);
            this.SubOptionsDictionary[SubOptionTypes.MozillaFirefoxTopSites] =
                    new SubOptions(
                        this.SubOptionsDictionary[SubOptionTypes.MozillaFirefoxTopSites].DetoxType, 
                        this.SubOptionsDictionary[SubOptionTypes.MozillaFirefoxTopSites].Name, 
                        isChecked, 
                        this.SubOptionsDictionary[SubOptionTypes.MozillaFirefoxTopSites].IsVisible);
            this.SubOptionsDictionary[SubOptionTypes.MozillaFirefoxCaches] =
                    new SubOptions(
                        this.SubOptionsDictionary[SubOptionTypes.MozillaFirefoxCaches].DetoxType, 
                        this.SubOptionsDictionary[SubOptionTypes.MozillaFirefoxCaches].Name, 
                        isChecked, 
                        this.SubOptionsDictionary[SubOptionTypes.MozillaFirefoxCaches].IsVisible);
            this.SubOptionsDictionary[SubOptionTypes.MozillaFirefoxCrashReports] =
                    new SubOptions(
                        this.SubOptionsDictionary[SubOptionTypes.MozillaFirefoxCrashReports].DetoxType, 
                        this.SubOptionsDictionary[SubOptionTypes.MozillaFirefoxCrashReports].Name, 
                        isChecked, 
                        this.SubOptionsDictionary[SubOptionTypes.MozillaFirefoxCrashReports].IsVisible);
            this.SubOptionsDictionary[SubOptionTypes.MozillaFirefoxCookies] =
                    new SubOptions(
                        this.SubOptionsDictionary[SubOptionTypes.MozillaFirefoxCookies].DetoxType, 
                        this.SubOptionsDictionary[SubOptionTypes.MozillaFirefoxCookies].Name, 
                        isChecked, 
                        this.SubOptionsDictionary[SubOptionTypes.MozillaFirefoxCookies].IsVisible);
            this.SubOptionsDictionary[SubOptionTypes.MozillaFirefoxSessions] =
                    new SubOptions(
                        this.SubOptionsDictionary[SubOptionTypes.MozillaFirefoxSessions].DetoxType, 
                        this.SubOptionsDictionary[SubOptionTypes.MozillaFirefoxSessions].Name, 
                        isChecked, 
                        this.SubOptionsDictionary[SubOptionTypes.MozillaFirefoxSessions].IsVisible);
            this.SubOptionsDictionary[SubOptionTypes.MozillaFirefoxSavedPasswords] =
                    new SubOptions(
                        this.SubOptionsDictionary[SubOptionTypes.MozillaFirefoxSavedPasswords].DetoxType, 
                        this.SubOptionsDictionary[SubOptionTypes.MozillaFirefoxSavedPasswords].Name, 
                        isChecked, 
                        this.SubOptionsDictionary[SubOptionTypes.MozillaFirefoxSavedPasswords].IsVisible);

            // Recomputing once after all ten writes evaluates each affected category against the
            // final states.
            this.UpdateOptions();
        }

        /// <summary>
        /// Sets all six Safari entries to isChecked: three History, one Caches, and the cookies and
        /// sessions entries under TemporaryFiles. It then recomputes the categories, and does not
        /// save.
        /// </summary>
        public void SetSafariChecked(bool isChecked)
        {
            this.SubOptionsDictionary[SubOptionTypes.SafariHistory] =
                    new SubOptions(
                        this.SubOptionsDictionary[SubOptionTypes.SafariHistory].DetoxType, 
                        this.SubOptionsDictionary[SubOptionTypes.SafariHistory].Name, 
                        isChecked, 
                        this.SubOptionsDictionary[SubOptionTypes.SafariHistory].IsVisible);
            this.SubOptionsDictionary[SubOptionTypes.SafariDownloadHistory] =
                    new SubOptions(
                        this.SubOptionsDictionary[SubOptionTypes.SafariDownloadHistory].DetoxType, 
                        this.SubOptionsDictionary[SubOptionTypes.SafariDownloadHistory].Name, 
                        isChecked, 
                        this.SubOptionsDictionary[SubOptionTypes.SafariDownloadHistory].IsVisible);
            this.SubOptionsDictionary[SubOptionTypes.SafariTopSites] =
                    new SubOptions(
                        this.SubOptionsDictionary[SubOptionTypes.SafariTopSites].DetoxType, 
                        this.SubOptionsDictionary[SubOptionTypes.SafariTopSites].Name, 
                        isChecked, 
                        this.SubOptionsDictionary[SubOptionTypes.SafariTopSites].IsVisible);
            this.SubOptionsDictionary[SubOptionTypes.SafariCaches] =
                    new SubOptions(
                        this.SubOptionsDictionary[SubOptionTypes.SafariCaches].DetoxType, 
                        this.SubOptionsDictionary[SubOptionTypes.SafariCaches].Name, 
                        isChecked, 
                        this.SubOptionsDictionary[SubOptionTypes.SafariCaches].IsVisible);
            this.SubOptionsDictionary[SubOptionTypes.SafariCookies] =
                    new SubOptions(
                        this.SubOptionsDictionary[SubOptionTypes.SafariCookies].DetoxType, 
                        this.SubOptionsDictionary[SubOptionTypes.SafariCookies].Name, 
                        isChecked, 
                        this.SubOptionsDictionary[SubOptionTypes.SafariCookies].IsVisible);
            this.SubOptionsDictionary[SubOptionTypes.SafariSessions] =
                    new SubOptions(
                        this.SubOptionsDictionary[SubOptionTypes.SafariSessions].DetoxType, 
                        this.SubOptionsDictionary[SubOptionTypes.SafariSessions].Name, 
                        isChecked, 
                        this.SubOptionsDictionary[SubOptionTypes.SafariSessions].IsVisible);
            // History, Caches and TemporaryFiles are re-derived here from the six new states
            // together with the other browsers' entries in their spans.
            this.UpdateOptions();
        }

        /// <summary>
        /// Sets all seven Opera entries to isChecked: three History, one Caches and three
        /// TemporaryFiles. Visibility is kept as built, and the categories are recomputed
        /// afterwards.
        /// </summary>
        public void SetOperaChecked(bool isChecked)
        {
            this.SubOptionsDictionary[SubOptionTypes.OperaHistory] =
                    new SubOptions(
                        this.SubOptionsDictionary[SubOptionTypes.OperaHistory].DetoxType, 
                        this.SubOptionsDictionary[SubOptionTypes.OperaHistory].Name, 
                        isChecked, 
                        this.SubOptionsDictionary[SubOptionTypes.OperaHistory].IsVisible);
            this.SubOptionsDictionary[SubOptionTypes.OperaRecentlyTypesURLs] =
                    new SubOptions(
                        this.SubOptionsDictionary[SubOptionTypes.OperaRecentlyTypesURLs].DetoxType, 
                        this.SubOptionsDictionary[SubOptionTypes.OperaRecentlyTypesURLs].Name, 
                        isChecked, 
                        this.SubOptionsDictionary[SubOptionTypes.OperaRecentlyTypesURLs].IsVisible);
            this.SubOptionsDictionary[SubOptionTypes.OperaDownloadHistory] =
                    new SubOptions(
                        this.SubOptionsDictionary[SubOptionTypes.OperaDownloadHistory].DetoxType, 
                        this.SubOptionsDictionary[SubOptionTypes.OperaDownloadHistory].Name, 
                        isChecked, 
                        this.SubOptionsDictionary[SubOptionTypes.OperaDownloadHistory].IsVisible);
            this.SubOptionsDictionary[SubOptionTypes.OperaCaches] =
                    new SubOptions(
                        this.SubOptionsDictionary[SubOptionTypes.OperaCaches].DetoxType, 
                        this.SubOptionsDictionary[SubOptionTypes.OperaCaches].Name, 
                        isChecked, 
                        this.SubOptionsDictionary[SubOptionTypes.OperaCaches].IsVisible);
            this.SubOptionsDictionary[SubOptionTypes.OperaCookies] =
                    new SubOptions(
                        this.SubOptionsDictionary[SubOptionTypes.OperaCookies].DetoxType, 
                        this.SubOptionsDictionary[SubOptionTypes.OperaCookies].Name, 
                        isChecked, 
                        this.SubOptionsDictionary[SubOptionTypes.OperaCookies].IsVisible);
            this.SubOptionsDictionary[SubOptionTypes.OperaSessions] =
                    new SubOptions(
                        this.SubOptionsDictionary[SubOptionTypes.OperaSessions].DetoxType, 
                        this.SubOptionsDictionary[SubOptionTypes.OperaSessions].Name, 
                        isChecked, 
                        this.SubOptionsDictionary[SubOptionTypes.OperaSessions].IsVisible);
            this.SubOptionsDictionary[SubOptionTypes.OperaSavedPasswords] =
                    new SubOptions(
                        this.SubOptionsDictionary[SubOptionTypes.OperaSavedPasswords].DetoxType, 
                        this.SubOptionsDictionary[SubOptionTypes.OperaSavedPasswords].Name, 
                        isChecked, 
                        this.SubOptionsDictionary[SubOptionTypes.OperaSavedPasswords].IsVisible);
            // As with the other browser setters, nothing is written to disk; a later SaveToFile or
            // SaveServiceData persists these states.
            this.UpdateOptions();
        }

        /// <summary>
        /// Sets all eight Google Chrome entries to isChecked: four History, one Caches and three
        /// TemporaryFiles. It then recomputes the categories, and does not save.
        /// </summary>
        public void SetGoogleChromeChecked(bool isChecked)
        {
            this.SubOptionsDictionary[SubOptionTypes.GoogleChromeHistory] =
                    new SubOptions(
                        this.SubOptionsDictionary[SubOptionTypes.GoogleChromeHistory].DetoxType, 
                        this.SubOptionsDictionary[SubOptionTypes.GoogleChromeHistory].Name, 
                        isChecked, 
                        this.SubOptionsDictionary[SubOptionTypes.GoogleChromeHistory].IsVisible);
            this.SubOptionsDictionary[SubOptionTypes.GoogleChromeAutocompleteFormHistory] =
                    new SubOptions(
                        this.SubOptionsDictionary[SubOptionTypes.GoogleChromeAutocompleteFormHistory].DetoxType,
                        this.SubOptionsDictionary[SubOptionTypes.GoogleChromeAutocompleteFormHistory].Name,
                        isChecked, 
                        this.SubOptionsDictionary[SubOptionTypes.GoogleChromeAutocompleteFormHistory].IsVisible);
            this.SubOptionsDictionary[SubOptionTypes.GoogleChromeRecentlyTypesURLs] =
                    new SubOptions(
                        this.SubOptionsDictionary[SubOptionTypes.GoogleChromeRecentlyTypesURLs].DetoxType,
                        this.SubOptionsDictionary[SubOptionTypes.GoogleChromeRecentlyTypesURLs].Name,
                        isChecked, 
                        this.SubOptionsDictionary[SubOptionTypes.GoogleChromeRecentlyTypesURLs].IsVisible);
            this.SubOptionsDictionary[SubOptionTypes.GoogleChromeTopSites] =
                    new SubOptions(
                        this.SubOptionsDictionary[SubOptionTypes.GoogleChromeTopSites].DetoxType, 
                        this.SubOptionsDictionary[SubOptionTypes.GoogleChromeTopSites].Name, 
                        isChecked, 
                        this.SubOptionsDictionary[SubOptionTypes.GoogleChromeTopSites].IsVisible);
            this.SubOptionsDictionary[SubOptionTypes.GoogleChromeCaches] =
                    new SubOptions(
                        this.SubOptionsDictionary[SubOptionTypes.GoogleChromeCaches].DetoxType, 
                        this.SubOptionsDictionary[SubOptionTypes.GoogleChromeCaches].Name, 
                        isChecked, 
                        this.SubOptionsDictionary[SubOptionTypes.GoogleChromeCaches].IsVisible);
            this.SubOptionsDictionary[SubOptionTypes.GoogleChromeCookies] =
                    new SubOptions(
                        this.SubOptionsDictionary[SubOptionTypes.GoogleChromeCookies].DetoxType, 
                        this.SubOptionsDictionary[SubOptionTypes.GoogleChromeCookies].Name, 
                        isChecked, 
                        this.SubOptionsDictionary[SubOptionTypes.GoogleChromeCookies].IsVisible);
            this.SubOptionsDictionary[SubOptionTypes.GoogleChromeSessions] =
                    new SubOptions(
                        this.SubOptionsDictionary[SubOptionTypes.GoogleChromeSessions].DetoxType,
                        this.SubOptionsDictionary[SubOptionTypes.GoogleChromeSessions].Name,
                        isChecked, 
                        this.SubOptionsDictionary[SubOptionTypes.GoogleChromeSessions].IsVisible);
            this.SubOptionsDictionary[SubOptionTypes.GoogleChromeSavedPasswords] =
                    new SubOptions(
                        this.SubOptionsDictionary[SubOptionTypes.GoogleChromeSavedPasswords].DetoxType,
                        this.SubOptionsDictionary[SubOptionTypes.GoogleChromeSavedPasswords].Name,
                        isChecked, 
                        this.SubOptionsDictionary[SubOptionTypes.GoogleChromeSavedPasswords].IsVisible);
            // Recomputing after all eight writes evaluates History, Caches and TemporaryFiles once
            // against the final states.
            this.UpdateOptions();
        }

        /// <summary>
        /// Returns the serviceData currently held by this object, as last set by the constructor,
        /// LoadFromFile or SaveServiceData.
        /// </summary>
        public ServiceData GetServiceData()
        {
            return serviceData;
        }

        /// <summary>
        /// Replaces both notification flags at once and persists them immediately.
        /// </summary>
        public void SaveServiceData(ServiceData serviceData)
        {
            this.serviceData = serviceData;
            // Rewrites the whole settings file, not only the two flags, so the current window
            // size, detox values and sub option checks are saved along with them.
            this.SaveToFile();
        }
        #endregion Helper Methods
    }
}
