/*
 * Declares shared enumerations and one flag struct: ten top-level cleanup categories, numbered
 * sub-options that each sit in a category's hundred-block, three views, run states and modes for
 * scan and detox, and the kind of Windows object an entry refers to. Nothing here has behavior;
 * the types only fix the numeric values that other code stores and compares.
 */
using System.IO;
using Microsoft.Win32;
using Obretix;
using PridaRex;
using System.Windows;
using System.Windows.Controls;
using System.Linq.Expressions;
namespace PridaRex

{
    /// <summary>
    /// Numbering starts at 1, so default(DetoxTypes), which is 0, names no category; explicit
    /// values mean reordering members never renumbers them.
    /// </summary>
    public enum DetoxTypes : uint
        {
            History = 1,
            Caches = 2,
            Logs = 3,
            TemporaryFiles = 4,
            Downloads = 5,
            Leftovers = 6,
            Registry = 7,
            WindowsExplorer = 8,
            Trash = 9,
            Languages = 10
        }
     /// <summary>
     /// Values are grouped by hundreds so that integer division by 100 gives the matching
     /// DetoxTypes value: 117 / 100 = 1 (History), 412 / 100 = 4 (TemporaryFiles), 1001 / 100 = 10
     /// (Languages). A new sub-option has to stay inside its category's block to keep this mapping.
     /// </summary>
     public enum SubOptionTypes : uint
        {
            /// <summary>
            /// Unknown = 0 is the default value and divides to 0, which matches no category.
            /// </summary>
            Unknown = 0,
            InternetExplorerHistory = 101,
            InternetExplorerRecentlyTypesURLs = 102,
            InternetExplorerDownloadHistory = 103,
            MozillaFirefoxHistory = 104,
            MozillaFirefoxAutocompleteFormHistory = 105,
            MozillaFirefoxSitePreferences = 106,
            MozillaFirefoxDownloadHistory = 107,
            MozillaFirefoxTopSites = 108,
            OperaHistory = 109,
            OperaRecentlyTypesURLs = 110,
            OperaDownloadHistory = 111,
            SafariHistory = 112,
            SafariDownloadHistory = 113, 
            SafariTopSites = 114,
            GoogleChromeHistory = 115,
            GoogleChromeAutocompleteFormHistory = 116,
            GoogleChromeRecentlyTypesURLs = 117,
            GoogleChromeTopSites = 118,        
            MozillaFirefoxCaches = 201,
            OperaCaches = 202,
            SafariCaches = 203,
            GoogleChromeCaches = 204,
            ApplicationCaches = 205,
            DNSCaches = 206,
            FontCaches = 207,
            WindowsCaches = 208,
            CachedWindowsUpdateDownloads = 209,
            UserLogs = 301,
            SystemLogs = 302,
            WindowsErrorReporting = 303,
            WindowsLogFiles = 304,
            MozillaFirefoxCrashReports = 305,
            WindowsTemporaryFiles = 401,
            WindowsClipboard = 402,
            WindowsMemoryDumps = 403,
            WindowsDebugSymbols = 404,
            WindowsOldPrefetchData = 405,
            ChkdskFileFragments = 406,
            TemporaryInternetFiles = 407,
            InternetExplorerCookies = 408,
            MozillaFirefoxCookies = 409,
            MozillaFirefoxSessions = 410,
            MozillaFirefoxSavedPasswords = 411,
            OperaCookies = 412,
            OperaSessions = 413,
            OperaSavedPasswords = 414,
            SafariCookies = 415,
            SafariSessions = 416,
            GoogleChromeCookies = 417,
            GoogleChromeSessions = 418,
            GoogleChromeSavedPasswords = 419,
            DownloadsFolder = 501,
            ApplicationLeftovers = 601,
            MissingSharedDLLs = 701,
            UnusedFileExtensions = 702,
            TypeLibraries = 703,
            Applications = 704,
            Fonts = 705,
            Installer = 706,
            ObsoleteSoftware = 707,
            RunAtStartup = 708,
            StartMenuOrdering = 709,
            SoundEvents = 710,
            RunInStartMenu = 711,
            ExplorerMRUs = 712,
            WindowsServices = 713,
            RecentDocuments = 801,
            NetworkShortcuts = 802,
            PrinterShortcuts = 803,
            ThumbnailCache = 804,
            TaskbarJumpLists = 805,
            PublicMultimedia = 806,
            RecycleBin = 901,
            ApplicationLanguages = 1001
        }
    /// <summary>
    /// No explicit values, so Registration = 0 is also what an uninitialised field of this type
    /// holds.
    /// </summary>
    public enum ViewTypes
      {
            Registration,
            Main,
            Tree
      }

    /// <summary>
    /// Both flags start false in a default struct, and since this is a value type, assigning it
    /// copies both flags.
    /// </summary>
    public struct ServiceData
    {
        public bool isNotifyInternetBrowser;
        public bool isNotifyRecycleBin;
    }

    /// <summary>
    /// Only Idle is numbered; the rest follow declaration order, so StartScan = 1 through
    /// FinishDetox = 8, and inserting a member shifts every later value.
    /// </summary>
    internal enum ResultStatuses
    {
        Idle=0, StartScan, StartDetox, PauseScan, PauseDetox, StopScan, StopDetox, FinishScan, FinishDetox
    }

    /// <summary>
    /// Scan = 0, so an unset mode reads as Scan.
    /// </summary>
    internal enum ModeType
    {
        Scan, Detox
    }
}
namespace Obretix
{
    #region необходимые объявления
    /// <summary>
    /// тип объекта Windows: директория, файл, рэгедит и т.п.
    /// </summary>
    public enum WinElementTypes
    {
        /// <summary>
        /// Unknown is listed first and so equals 0, making it the value of any unset field.
        /// </summary>
        Unknown, Directory, File, Registry
    }
    #endregion
}    
