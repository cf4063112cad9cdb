using System;
using System.Windows;

namespace PridaRex
{
    /// <summary>
    /// Class of constant values used in the project.
    /// </summary>
    public class Constants
    {
        /// <summary>
        /// Picture of OK button (normal state).
        /// </summary>
        public const string PictureOk = "images/ok1.png";
        /// <summary>
        /// Picture of OK button (over state).
        /// </summary>
        public const string PictureOkHover = "images/ok2.png";
        /// <summary>
        /// Picture of OK button (click state).
        /// </summary>
        public const string PictureOkClick = "images/ok3.png";
        /// <summary>
        /// Picture of CANCEL button (normal state).
        /// </summary>
        public const string PictureCancel = "images/cancel1.png";
        /// <summary>
        /// Picture of CANCEL button (over state).
        /// </summary>
        public const string PictureCancelHover = "images/cancel2.png";
        /// <summary>
        /// Picture of CANCEL button (click state).
        /// </summary>
        public const string PictureCancelClick = "images/cancel3.png";
        /// <summary>
        /// Picture of the question icon.
        /// </summary>
        public const string PictureQuestionIcon = "images/icon-question.png";
        /// <summary>
        /// Picture of the information icon.
        /// </summary>
        public const string PictureInfoIcon = "images/icon-info.png";
        /// <summary>
        /// Picture of the BUY NOW button (normal state).
        /// </summary>
        public const string PictureBuy = "images/buynow_1.png";
        /// <summary>
        /// Picture of the BUY NOW button (over state).
        /// </summary>
        public const string PictureBuyHover = "images/buynow_2.png";
        /// <summary>
        /// Picture of the BUY NOW button (click state).
        /// </summary>
        public const string PictureBuyClick = "images/buynow_3.png";
        /// <summary>
        /// Picture of the DO IT button (normal state).
        /// </summary>
        public const string PictureDoIt = "images/doitnow_1.png";
        /// <summary>
        /// Picture of the DO IT button (over state).
        /// </summary>
        public const string PictureDoItHover = "images/doitnow_2.png";
        /// <summary>
        /// Picture of the DO IT button (click state).
        /// </summary>
        public const string PictureDoItClick = "images/doitnow_3.png";

        /// <summary>
        /// Recyble bin message title.
        /// </summary>
        public const string TitleRecycleBin = "Securely erase files";
        /// <summary>
        /// Recycle bin message.
        /// </summary>
        public const string MessageRecycleBin = "Moving files to your recycle bin does not mean they are safely removed and non-recoverable from your computer. Would you like to permanantly remove these files?";
        /// <summary>
        /// Browser message title.
        /// </summary>
        public const string TitleBrowser = "Clean up after yourself!";
        /// <summary>
        /// Internet Explorer message.
        /// </summary>
        public const string MessageInternetExplorer = "Clean up your Internet Explorer history, download history and cache files to save disk space, help speed up your PC and for better security.";
        /// <summary>
        /// Mozilla Firefox message.
        /// </summary>
        public const string MessageMozillaFirefox = "Clean up your Mozilla Firefox history, download history and cache files to save disk space, help speed up your PC and for better security.";
        /// <summary>
        /// Google Chrome message.
        /// </summary>
        public const string MessageGoogleChrome = "Clean up your Google Chrome history, download history and cache files to save disk space, help speed up your PC and for better security.";
        /// <summary>
        /// Opera message.
        /// </summary>
        public const string MessageOpera = "Clean up your Opera history, download history and cache files to save disk space, help speed up your PC and for better security.";
        /// <summary>
        /// Safari message.
        /// </summary>
        public const string MessageSafari = "Clean up your Safari history, download history and cache files to save disk space, help speed up your PC and for better security.";

        /// <summary>
        /// PridaRex pro executable file name.
        /// </summary>
        public const string PridaRexProExe = "PridaRex Pro.exe";

        /// <summary>
        /// Code of Internet Explorer.
        /// </summary>
        public const string CodeInternetExplorer = "IE";
        /// <summary>
        /// Code of Mozilla Firefox.
        /// </summary>
        public const string CodeMozillaFirefox = "MF";
        /// <summary>
        /// Code of Google Chrome.
        /// </summary>
        public const string CodeGoogleChrome = "CH";
        /// <summary>
        /// Code of Opera.
        /// </summary>
        public const string CodeOpera = "OP";
        /// <summary>
        /// Code of Safari.
        /// </summary>
        public const string CodeSafari = "SF";
        /// <summary>
        /// Code of Recycle Bin.
        /// </summary>
        public const string CodeRecycleBin = "RB";

        /// <summary>
        /// Website link to where people can get support and help.
        /// </summary>
        public const string SupportAddress = "http://helpdesk.example/support/";

        /// <summary>
        /// URL PridaRex service POST address.
        /// </summary>
        public const string POSTAddress = "http://license-server.example/api/check-license.php";

        /// <summary>
        /// Text to be displayed underneath after detox history.
        /// </summary>
        public const string DetoxHistory = "Detox History";
        /// <summary>
        /// Text to be displayed underneath after detox caches.
        /// </summary>
        public const string DetoxCaches = "Detox Caches";
        /// <summary>
        /// Text to be displayed underneath after detox logs.
        /// </summary>
        public const string DetoxLogs = "Detox Logs";
        /// <summary>
        /// Text to be displayed underneath after detox temporary files.
        /// </summary>
        public const string DetoxTemporaryFiles = "Detox Temporary Files";
        /// <summary>
        /// Text to be displayed underneath after detox downloads.
        /// </summary>
        public const string DetoxDownloads = "Detox Downloads";
        /// <summary>
        /// Text to be displayed underneath after detox leftovers.
        /// </summary>
        public const string DetoxLeftovers = "Detox Leftovers";
        /// <summary>
        /// Text to be displayed underneath after detox registry.
        /// </summary>
        public const string DetoxRegistry = "Detox Registry";
        /// <summary>
        /// Text to be displayed underneath after detox windows explorer.
        /// </summary>
        public const string DetoxWindowsExplorer = "Detox Windows Explorer";
        /// <summary>
        /// Text to be displayed underneath after detox trash.
        /// </summary>
        public const string DetoxTrash = "Detox Trash";
        /// <summary>
        /// Text to be displayed underneath after detox languages.
        /// </summary>
        public const string DetoxLanguages = "Detox Languages";

        /// <summary>
        /// The ID of the first check-box element.
        /// </summary>
        public const UInt32 IDOfFirstElement = 2000;

        /// <summary>
        /// Max time for scan in milliseconds during the scanning process.
        /// </summary>
        public const int MaxTimeForScan = 120000;

        /// <summary>
        /// String constant of Internet Explorer History.
        /// </summary>
        public const string InternetExplorerHistory = "Internet Explorer History";
        /// <summary>
        /// String constant of Internet Explorer Recently Types URLs.
        /// </summary>
        public const string InternetExplorerRecentlyTypesURLs = "Internet Explorer Recently Types URLs";
        /// <summary>
        /// String constant of Internet Explorer Download History.
        /// </summary>
        public const string InternetExplorerDownloadHistory = "Internet Explorer Download History";

        /// <summary>
        /// String constant of Mozilla Firefox History.
        /// </summary>
        public const string MozillaFirefoxHistory = "Mozilla Firefox History";
        /// <summary>
        /// String constant of Mozilla Firefox Autocomplete Form History.
        /// </summary>
        public const string MozillaFirefoxAutocompleteFormHistory = "Mozilla Firefox Form History";
        /// <summary>
        /// String constant of Mozilla Firefox Site Preferences.
        /// </summary>
        public const string MozillaFirefoxSitePreferences = "Mozilla Firefox Site Preferences";
        /// <summary>
        /// String constant of Mozilla Firefox Download History.
        /// </summary>
        public const string MozillaFirefoxDownloadHistory = "Mozilla Firefox Download History";
        /// <summary>
        /// String constant of Mozilla Firefox Top Sites.
        /// </summary>
        public const string MozillaFirefoxTopSites = "Mozilla Firefox Top Sites";

        /// <summary>
        /// String constant of Opera History.
        /// </summary>
        public const string OperaHistory = "Opera History";
        /// <summary>
        /// String constant of Opera Recently Types URLs.
        /// </summary>
        public const string OperaRecentlyTypesURLs = "Opera Recently Types URLs";
        /// <summary>
        /// String constant of Opera Download History.
        /// </summary>
        public const string OperaDownloadHistory = "Opera Download History";

        /// <summary>
        /// String constant of Safari History.
        /// </summary>
        public const string SafariHistory = "Safari History";
        /// <summary>
        /// String constant of Safari Download History.
        /// </summary>
        public const string SafariDownloadHistory = "Safari Download History";
        /// <summary>
        /// String constant of Safari Top Sites.
        /// </summary>
        public const string SafariTopSites = "Safari Top Sites";

        /// <summary>
        /// String constant of Google Chrome History.
        /// </summary>
        public const string GoogleChromeHistory = "Google Chrome History";
        /// <summary>
        /// String constant of Google Chrome Autocomplete Form History.
        /// </summary>
        public const string GoogleChromeAutocompleteFormHistory = "Google Chrome Autocomplete Form History";
        /// <summary>
        /// String constant of Google Chrome Recently Types URLs.
        /// </summary>
        public const string GoogleChromeRecentlyTypesURLs = "Google Chrome Recently Types URLs";
        /// <summary>
        /// String constant of Google Chrome Top Sites.
        /// </summary>
        public const string GoogleChromeTopSites = "Google Chrome Top Sites";

        /// <summary>
        /// String constant of Mozilla Firefox Caches.
        /// </summary>
        public const string MozillaFirefoxCaches = "Mozilla Firefox Caches";
        /// <summary>
        /// String constant of Opera Caches.
        /// </summary>
        public const string OperaCaches = "Opera Caches";
        /// <summary>
        /// String constant of Safari Caches.
        /// </summary>
        public const string SafariCaches = "Safari Caches";
        /// <summary>
        /// String constant of Google Chrome Caches.
        /// </summary>
        public const string GoogleChromeCaches = "Google Chrome Caches";
        /// <summary>
        /// String constant of Application Caches.
        /// </summary>
        public const string ApplicationCaches = "Application Caches";
        /// <summary>
        /// String constant of DNS Caches.
        /// </summary>
        public const string DNSCaches = "DNS Caches";
        /// <summary>
        /// String constant of Font Caches.
        /// </summary>
        public const string FontCaches = "Font Caches";
        /// <summary>
        /// String constant of Windows Caches.
        /// </summary>
        public const string WindowsCaches = "Windows Caches";
        /// <summary>
        /// String constant of Cached Windows Update Caches.
        /// </summary>
        public const string CachedWindowsUpdateDownloads = "Cached Windows Update Downloads";

        /// <summary>
        /// String constant of User Logs.
        /// </summary>
        public const string UserLogs = "User Logs";
        /// <summary>
        /// String constant of System Logs.
        /// </summary>
        public const string SystemLogs = "System Logs";
        /// <summary>
        /// String constant of Windows Error Reporting.
        /// </summary>
        public const string WindowsErrorReporting = "Windows Error Reporting";
        /// <summary>
        /// String constant of Windows Log Files.
        /// </summary>
        public const string WindowsLogFiles = "Windows Log Files";
        /// <summary>
        /// String constant of Mozilla Firefox Cash Reports.
        /// </summary>
        public const string MozillaFirefoxCrashReports = "Mozilla Firefox Crash Reports";

        /// <summary>
        /// String constant of Windows Temporary Files.
        /// </summary>
        public const string WindowsTemporaryFiles = "Windows Temporary Files";
        /// <summary>
        /// String constant of Windows Clipboard.
        /// </summary>
        public const string WindowsClipboard = "Windows Clipboard";
        /// <summary>
        /// String constant of Windows Memory Dumps.
        /// </summary>
        public const string WindowsMemoryDumps = "Windows Memory Dumps";
        /// <summary>
        /// String constant of Windows Debug Symbols.
        /// </summary>
        public const string WindowsDebugSymbols = "Windows Debug Symbols";
        /// <summary>
        /// String constant of Windows Old Prefetch Data.
        /// </summary>
        public const string WindowsOldPrefetchData = "Windows Old Prefetch Data";
        /// <summary>
        /// String constant of Chkdsk File Fragments.
        /// </summary>
        public const string ChkdskFileFragments = "Chkdsk File Fragments";
        /// <summary>
        /// String constant of Temporary Internet Files.
        /// </summary>
        public const string TemporaryInternetFiles = "Temporary Internet Files";

        /// <summary>
        /// String constant of Internet Explorer Cookies.
        /// </summary>
        public const string InternetExplorerCookies = "Internet Explorer Cookies";
        /// <summary>
        /// String constant of Mozilla Firefox Cookies.
        /// </summary>
        public const string MozillaFirefoxCookies = "Mozilla Firefox Cookies";
        /// <summary>
        /// String constant of Mozilla Firefox Sessions.
        /// </summary>
        public const string MozillaFirefoxSessions = "Mozilla Firefox Sessions";
        /// <summary>
        /// String constant of Mozilla Firefox Save Passwords.
        /// </summary>
        public const string MozillaFirefoxSavedPasswords = "Mozilla Firefox Saved Passwords";
        /// <summary>
        /// String constant of Opera Cookies.
        /// </summary>
        public const string OperaCookies = "Opera Cookies";
        /// <summary>
        /// String constant of Opera Sessions.
        /// </summary>
        public const string OperaSessions = "Opera Sessions";
        /// <summary>
        /// String constant of Opera Save Passwords.
        /// </summary>
        public const string OperaSavedPasswords = "Opera Saved Passwords";
        /// <summary>
        /// String constant of Safari Cookies.
        /// </summary>
        public const string SafariCookies = "Safari Cookies";
        /// <summary>
        /// String constant of Safari Sessions.
        /// </summary>
        public const string SafariSessions = "Safari Sessions";
        /// <summary>
        /// String constant of Google Chrome Cookies.
        /// </summary>
        public const string GoogleChromeCookies = "Google Chrome Cookies";
        /// <summary>
        /// String constant of Google Chrome Sessions.
        /// </summary>
        public const string GoogleChromeSessions = "Google Chrome Sessions";
        /// <summary>
        /// String constant of Google Chrome Saved Passwords.
        /// </summary>
        public const string GoogleChromeSavedPasswords = "Google Chrome Saved Passwords";
        /// <summary>
        /// String constant of Downloads Folder.
        /// </summary>
        public const string DownloadsFolder = "Downloads Folder";

        /// <summary>
        /// String constant of Application Leftovers.
        /// </summary>
        public const string ApplicationLeftovers = "Application Leftovers";
        /// <summary>
        /// String constant of Missing Shared DLLs.
        /// </summary>
        public const string MissingSharedDLLs = "Missing Shared DLLs";
        /// <summary>
        /// String constant of Unused File Extensions.
        /// </summary>
        public const string UnusedFileExtensions = "Unused File Extensions";
        /// <summary>
        /// String constant of Type Libraries.
        /// </summary>
        public const string TypeLibraries = "Type Libraries";
        /// <summary>
        /// String constant of Applications.
        /// </summary>
        public const string Applications = "Applications";
        /// <summary>
        /// String constant of Fonts.
        /// </summary>
        public const string Fonts = "Fonts";
        /// <summary>
        /// String constant of Installer.
        /// </summary>
        public const string Installer = "Installer";
        /// <summary>
        /// String constant of Obsolete Software.
        /// </summary>
        public const string ObsoleteSoftware = "Obsolete Software";

        /// <summary>
        /// String constant of Run At Startup.
        /// </summary>
        public const string RunAtStartup = "Run At Startup";
        /// <summary>
        /// String constant of Start Menu Ordering.
        /// </summary>
        public const string StartMenuOrdering = "Start Menu Ordering";
        /// <summary>
        /// String constant of Sound Events.
        /// </summary>
        public const string SoundEvents = "Sound Events";
        /// <summary>
        /// String constant of Run (In Start Menu).
        /// </summary>
        public const string RunInStartMenu = "Run (In Start Menu)";
        /// <summary>
        /// String constant of Explorer MRUs.
        /// </summary>
        public const string ExplorerMRUs = "Explorer MRUs";
        /// <summary>
        /// String constant of Windows Services.
        /// </summary>
        public const string WindowsServices = "Windows Services";

        /// <summary>
        /// String constant of Recent Documents.
        /// </summary>
        public const string RecentDocuments = "Recent Documents";
        /// <summary>
        /// String constant of Network Shortcuts.
        /// </summary>
        public const string NetworkShortcuts = "Network Shortcuts";
        /// <summary>
        /// String constant of Printer Shortcuts.
        /// </summary>
        public const string PrinterShortcuts = "Printer Shortcuts";
        /// <summary>
        /// String constant of Thumbnail Cache.
        /// </summary>
        public const string ThumbnailCache = "Thumbnail Cache";
        /// <summary>
        /// String constant of Taskbar Jump Lists.
        /// </summary>
        public const string TaskbarJumpLists = "Taskbar Jump Lists";
        /// <summary>
        /// String constant of Public Multimedia.
        /// </summary>
        public const string PublicMultimedia = "Public Multimedia";

        /// <summary>
        /// String constant of Recycle Bin.
        /// </summary>
        public const string RecycleBin = "Recycle Bin";
        /// <summary>
        /// String constant of Application Languages.
        /// </summary>
        public const string ApplicationLanguages = "Application Languages";

        /// <summary>
        /// Pach of applictaion.
        /// </summary>
        public const string _PackApplication = "pack://application:,,,/";
        /// <summary>
        /// Path of images folder.
        /// </summary>
        public const string _ImagesFolderPath = "images/";
        /// <summary>
        /// Path of languages folder.
        /// </summary>
        public const string _LanguagesPath = "languages/";
        /// <summary>
        /// Folder separator.
        /// </summary>
        public const string _Separator = "/";
        /// <summary>
        /// Picture of the disabled detox button.
        /// </summary>
        public const string _PictureButtonDetoxDisabled = "images/DMPC-button-detox-disabled.png";
        /// <summary>
        /// Picture of the detox button.
        /// </summary>
        public const string _PictureButtonDetox = "images/DMPC-button-detox.png";
        /// <summary>
        /// Picture of the hover detox button.
        /// </summary>
        public const string _PictureButtonDetoxHover = "images/DMPC-button-detox-hover.png";
        /// <summary>
        /// Picture of the disabled pause detox button.
        /// </summary>
        public const string _PictureButtonPauseDetoxDisabled = "images/DMPC-button-pause-detox-disabled.png";
        /// <summary>
        /// Picture of the hover pause detox button.
        /// </summary>
        public const string _PictureButtonPauseDetoxHover = "images/DMPC-button-pause-detox-hover.png";
        /// <summary>
        /// Picture of the pause detox button.
        /// </summary>
        public const string _PictureButtonPauseDetox = "images/DMPC-button-pause-detox.png";
        /// <summary>
        /// Picture of the disabled pause scan button.
        /// </summary>
        public const string _PictureButtonPauseScanDisabled = "images/DMPC-button-pause-scan-disabled.png";
        /// <summary>
        /// Picture of the hover pause scan button.
        /// </summary>
        public const string _PictureButtonPauseScanHover = "images/DMPC-button-pause-scan-hover.png";
        /// <summary>
        /// Picture of the pause scan button.
        /// </summary>
        public const string _PictureButtonPauseScan = "images/DMPC-button-pause-scan.png";
        /// <summary>
        /// Picture of the disabled start scan button.
        /// </summary>
        public const string _PictureButtonStartScanDisabled = "images/DMPC-button-start-scan-disabled.png";
        /// <summary>
        /// Picture of the hover start scan button.
        /// </summary>
        public const string _PictureButtonStartScanHover = "images/DMPC-button-start-scan-hover.png";
        /// <summary>
        /// Picture of the start scan button.
        /// </summary>
        public const string _PictureButtonStartScan = "images/DMPC-button-start-scan.png";
        /// <summary>
        /// Picture of the disabled stop detox buttom.
        /// </summary>
        public const string _PictureButtonStopDetoxDisabled = "images/DMPC-button-stop-detox-disabled.png";
        /// <summary>
        /// Picture of the hover stop detox button.
        /// </summary>
        public const string _PictureButtonStopDetoxHover = "images/DMPC-button-stop-detox-hover.png";
        /// <summary>
        /// Picture of the stop detox button.
        /// </summary>
        public const string _PictureButtonStopDetox = "images/DMPC-button-stop-detox.png";
        /// <summary>
        /// Picture of the disabled stop scan button.
        /// </summary>
        public const string _PictureButtonStopScanDisabled = "images/DMPC-button-stop-scan-disabled.png";
        /// <summary>
        /// Picture of the hover stop scan button.
        /// </summary>
        public const string _PictureButtonStopScanHover = "images/DMPC-button-stop-scan-hover.png";
        /// <summary>
        /// Picture of the stop scan button.
        /// </summary>
        public const string _PictureButtonStopScan = "images/DMPC-button-stop-scan.png";
        /// <summary>
        /// Picture of the selected click checkbox.
        /// </summary>
        public const string _PictureCheckboxOffClick = "images/DMPC-checkbox-OFF-click.png";
        /// <summary>
        /// Picture of the disabled selected checkbox.
        /// </summary>
        public const string _PictureCheckboxOffDisabled = "images/DMPC-checkbox-OFF-disabled.png";
        /// <summary>
        /// Picture of the selected hover checkbox.
        /// </summary>
        public const string _PictureCheckboxOffHover = "images/DMPC-checkbox-OFF-hover.png";
        /// <summary>
        /// Picture of the selected checkbox.
        /// </summary>
        public const string _PictureCheckboxOff = "images/DMPC-checkbox-OFF.png";
        /// <summary>
        /// Picture of the unselected click checkbox.
        /// </summary>
        public const string _PictureCheckboxOnClick = "images/DMPC-checkbox-ON-click.png";
        /// <summary>
        /// Picture of the disabled unselected checkbox.
        /// </summary>
        public const string _PictureCheckboxOnDisabled = "images/DMPC-checkbox-ON-disabled.png";
        /// <summary>
        /// Picture of the unselected hover checkbox.
        /// </summary>
        public const string _PictureCheckboxOnHover = "images/DMPC-checkbox-ON-hover.png";
        /// <summary>
        /// Picture of the unselected checkbox.
        /// </summary>
        public const string _PictureCheckboxOn = "images/DMPC-checkbox-ON.png";
        /// <summary>
        /// Picture of the click info icon.
        /// </summary>
        public const string _PictureInfoIconClick = "images/DMPC-info-icon-click.png";
        /// <summary>
        /// Picture of the hover info icon.
        /// </summary>
        public const string _PictureInfoIconHover = "images/DMPC-info-icon-hover.png";
        /// <summary>
        /// Picture of the info icon.
        /// </summary>
        public const string _PictureInfoIcon = "images/DMPC-info-icon.png";
        /// <summary>
        /// Picture of the click options button.
        /// </summary>
        public const string _PictureOptionsClick = "images/DMPC-options-click.png";
        /// <summary>
        /// Picture of the disabled options button.
        /// </summary>
        public const string _PictureOptionsDisabled = "images/DMPC-options-disabled.png";
        /// <summary>
        /// Picture of the hover options button.
        /// </summary>
        public const string _PictureOptionsHover = "images/DMPC-options-hover.png";
        /// <summary>
        /// Picture of the options button.
        /// </summary>
        public const string _PictureOptions = "images/DMPC-options.png";
        /// <summary>
        /// Picture of the element caches.
        /// </summary>
        public const string _PictureElementCaches = "images/element-caches.png";
        /// <summary>
        /// Picture of the element downloads.
        /// </summary>
        public const string _PictureElementDownloads = "images/element-downloads.png";
        /// <summary>
        /// Picture of the element explorer.
        /// </summary>
        public const string _PictureElementExplorer = "images/element-explorer.png";
        /// <summary>
        /// Picture of the elemtn history.
        /// </summary>
        public const string _PictureElementHistory = "images/element-history.png";
        /// <summary>
        /// Picture of the element languages.
        /// </summary>
        public const string _PictureElementLanguages = "images/element-languages.png";
        /// <summary>
        /// Picute of the element leftovers.
        /// </summary>
        public const string _PictureElementLeftovers = "images/element-leftovers.png";
        /// <summary>
        /// Picture of the element logs.
        /// </summary>
        public const string _PictureElementLogs = "images/element-logs.png";
        /// <summary>
        /// Picture of the element registry.
        /// </summary>
        public const string _PictureElementRegistry = "images/element-registry.png";
        /// <summary>
        /// Picture of the element temporary files.
        /// </summary>
        public const string _PictureElementTemporaryFiles = "images/element-temporary-files.png";
        /// <summary>
        /// Picture of the element trash.
        /// </summary>
        public const string _PictureElementTrash = "images/element-trash.png";
        /// <summary>
        /// Picture of the icon idle.
        /// </summary>
        public const string _PictureIconIdle = "images/icon-idle.png";
        /// <summary>
        /// Picture of the icon processing.
        /// </summary>
        public const string _PictureIconProcessing = "images/290.gif";
        /// <summary>
        /// Picture of the icon pause.
        /// </summary>
        public const string _PictureIconPause = "images/icon-pause.png";
        /// <summary>
        /// Picture of the icon stop.
        /// </summary>
        public const string _PictureIconStop = "images/icon-stop.png";
        /// <summary>
        /// Picture of the icon finish.
        /// </summary>
        public const string _PictureIconFinish = "images/icon-tick.png";
        /// <summary>
        /// Picture of the save button.
        /// </summary>
        public const string _PictureButtonSave = "images/DMPC-button-save.png";
        /// <summary>
        /// Picture of the save button when a mouse is hovering over it.
        /// </summary>
        public const string _PictureButtonSaveHover = "images/DMPC-button-save-hover.png";
        /// <summary>
        /// Picture of the save button when it has been clicked.
        /// </summary>
        public const string _PictureButtonSaveClick = "images/DMPC-button-save-click.png";
        /// <summary>
        /// Picture of the cancel button.
        /// </summary>
        public const string _PictureButtonCancel = "images/DMPC-button-cancel.png";
        /// <summary>
        /// Picture of the cancel button when a mouse is hovering over it.
        /// </summary>
        public const string _PictureButtonCancelHover = "images/DMPC-button-cancel-hover.png";
        /// <summary>
        /// Picture of the cancel button when it has been clicked.
        /// </summary>
        public const string _PictureButtonCancelClick = "images/DMPC-button-cancel-click.png";
        /// <summary>
        /// Picture of the disabled scan mode button.
        /// </summary>
        public const string _PictureButtonScanModeDisabled = "images/btn-mode-scan-disabled.png";
        /// <summary>
        /// Picture of the scan mode button when a mouse is hovering over it.
        /// </summary>
        public const string _PictureButtonScanModeHover = "images/btn-mode-scan-hover.png";
        /// <summary>
        /// Picture of the scan mode button when it is enabled.
        /// </summary>
        public const string _PictureButtonScanMode = "images/btn-mode-scan-enabled.png";
        /// <summary>
        /// Picture of the disabled detox mode button.
        /// </summary>
        public const string _PictureButtonDetoxModeDisabled = "images/btn-mode-detox-disabled.png";
        /// <summary>
        /// Picture of the hover detox mode button.
        /// </summary>
        public const string _PictureButtonDetoxModeHover = "images/btn-mode-detox-hover.png";
        /// <summary>
        /// Picture of the detox mode button.
        /// </summary>
        public const string _PictureButtonDetoxMode = "images/btn-mode-detox-enabled.png";
        /// <summary>
        /// Picture of the directory icon.
        /// </summary>
        public const string _PictureDirectoryIcon = "images/folder-icon.png";
        /// <summary>
        /// Picture of the file icon.
        /// </summary>
        public const string _PictureFileIcon = "images/file-icon.png";
        /// <summary>
        /// Picture of the registry icon.
        /// </summary>
        public const string _PictureRegIcon = "images/reg_icon.png";
        /// <summary>
        /// Picture of Internet Explorer.
        /// </summary>
        public const string _PictureInternetExplorer = "images/ie.png";
        /// <summary>
        /// Picture of Mozilla Firefox.
        /// </summary>
        public const string _PictureMozillaFirefox = "images/mf.png";
        /// <summary>
        /// Picture of Opera.
        /// </summary>
        public const string _PictureOpera = "images/op.png";
        /// <summary>
        /// Picture of Safari.
        /// </summary>
        public const string _PictureSafari = "images/sf.png";
        /// <summary>
        /// Picture of Google Chrome.
        /// </summary>
        public const string _PictureGoogleChrome = "images/ch.png";
        /// <summary>
        /// Picture of Applications.
        /// </summary>
        public const string _PictureApplications = "images/Applications.png";
        /// <summary>
        /// Picture of User.
        /// </summary>
        public const string _PictureUser = "images/User.png";
        /// <summary>
        /// Picture of System.
        /// </summary>
        public const string _PictureSystem = "images/windows-live.png";
        /// <summary>
        /// Picture of Windows.
        /// </summary>
        public const string _PictureWindows = "images/Computer.png";
        /// <summary>
        /// Picture of Recycle Bin.
        /// </summary>
        public const string _PictureRecycleBin = "images/recycle-bin.png";
        /// <summary>
        /// Picture of Registry.
        /// </summary>
        public const string _PictureRegistry = "images/icon-registry.png";

        /// <summary>
        /// Picture of the main background.
        /// </summary>
        public const string _PictureMainBackground = "images/DMPC-main-home.png";
        /// <summary>
        /// Picture of the registration background.
        /// </summary>
        public const string _PictureRegistrationBackground = "images/DMPC-main-home-registration.png";

        /// <summary>
        /// Picture of the activate button.
        /// </summary>
        public const string _PictureActivate = "images/activate_1.png";
        /// <summary>
        /// Picture of the activate button when a mouse is hovering over it.
        /// </summary>
        public const string _PictureActivateHover = "images/activate_2.png";
        /// <summary>
        /// Picture of the activate button when it is clicked.
        /// </summary>
        public const string _PictureActivateClick = "images/activate_3.png";

        /// <summary>
        /// Language mask.
        /// </summary>
        public const string LangMask = "lang-";

        /// <summary>
        /// JPG file extension mask.
        /// </summary>
        public const string JPGMask = ".jpg";

        /// <summary>
        /// String constant for Idle.
        /// </summary>
        public const string _TextIdle = "Idle";
        /// <summary>
        /// String constant for Scanning.
        /// </summary>
        public const string _TextScan = "Scanning...";
        /// <summary>
        /// String constant for Scan Paused.
        /// </summary>
        public const string _TextScanPaused = "Scanning Paused";
        /// <summary>
        /// String constant for Scan Stopped.
        /// </summary>
        public const string _TextScanStopped = "Scanning Stopped";
        /// <summary>
        /// String constant for Scan Finished.
        /// </summary>
        public const string _TextScanFinished = "Scanning Finished!";
        /// <summary>
        /// String constan for Detoxing.
        /// </summary>
        public const string _TextDetox = "Detoxing...";
        /// <summary>
        /// String constant for Detox Paused.
        /// </summary>
        public const string _TextDetoxPaused = "Detox Paused";
        /// <summary>
        /// String constant for Detox Stopped.
        /// </summary>
        public const string _TextDetoxStopped = "Detox Stopped";
        /// <summary>
        /// String constant for Detox Finished.
        /// </summary>
        public const string _TextDetoxFinished = "Detox Finished!";
        /// <summary>
        /// String constant for Never.
        /// </summary>
        public const string _TextNever = "Never";
        /// <summary>
        /// String constant for None.
        /// </summary>
        public const string _TextNone = "None";
        /// <summary>
        /// String constant for not available, n/a.
        /// </summary>
        public const string _TextNotAvailable = "n/a";
        /// <summary>
        /// String constant for percent, %.
        /// </summary>
        public const string Percent = "%";
        /// <summary>
        /// String constant for Scanned (deferent from scanning).
        /// </summary>
        public const string TextScanned = "Scanned";
        /// <summary>
        /// String constant for Total Scanned.
        /// </summary>
        public const string TextTotalScanned = "Total Scanned";
        /// <summary>
        /// String constant for Detoxed.
        /// </summary>
        public const string TextDetoxed = "Detoxed";
        /// <summary>
        /// String constant for Total Detoxed.
        /// </summary>
        public const string TextTotalDetoxed = "Total Detoxed";
        /// <summary>
        /// String constant for entry.
        /// </summary>
        public const string TextEntry = " entry";
        /// <summary>
        /// String constant for entries.
        /// </summary>
        public const string TextEntries = " entries";
        /// <summary>
        /// String constant for title start scan.
        /// </summary>
        public const string TitleStartScan = "Start Scan";
        /// <summary>
        /// String constant for title stop scan.
        /// </summary>
        public const string TitleStopScan = "Stop Scan";
        /// <summary>
        /// String constant for title start detox.
        /// </summary>
        public const string TitleStartDetox = "Start Detox";
        /// <summary>
        /// String constant for title stop detox.
        /// </summary>
        public const string TitleStopDetox = "Stop Detox";
        /// <summary>
        /// String constant for title detox mode.
        /// </summary>
        public const string TitleDetoxMode = "Detox Mode";
        /// <summary>
        /// String constant for title scan mode.
        /// </summary>
        public const string TitleScanMode = "Scan Mode";
        /// <summary>
        /// String constant for message start scan.
        /// </summary>
        public const string MessageStartScan = "Ready to start your scan?";
        /// <summary>
        /// String constant for message stop scan.
        /// </summary>
        public const string MessageStopScan = "Stopping the current scan will mean the current process will be ended";
        /// <summary>
        /// String constant for message start detox.
        /// </summary>
        public const string MessageStartDetox = "Ready to start the detox?";
        /// <summary>
        /// String constant for message stop detox.
        /// </summary>
        public const string MessageStopDetox = "Stopping the current detox will prevent you from finishing it, are you sure?";
        /// <summary>
        /// String constant for message detox mode.
        /// </summary>
        public const string MessageDetoxMode = "Switching to Detox Mode now will end the current scan, are you sure?";
        /// <summary>
        /// String constant for message scan mode.
        /// </summary>
        public const string MessageScanMode = "Switching to Scan Mode will end the current detox, are you sure?";
        /// <summary>
        /// String constant for the message to purchase.
        /// </summary>
        public const string MessagePurchase = "Would you like to purchase PridaRex Pro now to unlock all detox and sub-detox functions for the complete PC deep-clean - backed by our rock-solid 60 day money back guarantee?";

        /// <summary>
        /// String constant for info text of option detox history.
        /// </summary>
        public const string InfoDetoxHistory = "Files containing webpage visits, preferences and history.";
        /// <summary>
        /// String constant for info text of option detox caches.
        /// </summary>
        public const string InfoDetoxCaches = "Temporary files used by your computer to save time when repeating a process.";
        /// <summary>
        /// String constant for info text of option detox logs.
        /// </summary>
        public const string InfoDetoxLogs = "Files mostly used by developers to debug programs and solve problems.";
        /// <summary>
        /// String constant for info text of option detox temporary files.
        /// </summary>
        public const string InfoDetoxTemporaryFiles = "Temporary files that are not needed by your computer.";
        /// <summary>
        /// String constant for info text of option detox downloads.
        /// </summary>
        public const string InfoDetoxDownloads = "Your downloads folder.";
        /// <summary>
        /// String constant for info text of option detox registry.
        /// </summary>
        public const string InfoDetoxRegistry = "Unused configurations and settings in the Windows registry.";
        /// <summary>
        /// String constant for info text of option detox leftovers.
        /// </summary>
        public const string InfoDetoxLeftovers = "Useless files leftover by the movement or uninstallation of applications.";
        /// <summary>
        /// String constant for info text of option detox windows explorer.
        /// </summary>
        public const string InfoDetoxWindowsExplorer = "Preferences and files that are not necessary for the running of your computer.";
        /// <summary>
        /// String constant for info text of option detox trash.
        /// </summary>
        public const string InfoDetoxTrash = "Your recycle bin.";
        /// <summary>
        /// String constant for info text of option detox languages.
        /// </summary>
        public const string InfoDetoxLanguages = "Unused language files for certain applications can be removed.";

        /// <summary>
        /// String message for successful activation.
        /// </summary>
        public const string MessageSuccessfulActivation = "Congratulations! Your license activation was successful.";
        /// <summary>
        /// String caption for sucessful activation.
        /// </summary>
        public const string CaptionSuccessfulActivation = "Activation Successful!";
        /// <summary>
        /// String message for unglailable connection.
        /// </summary>
        public const string MessageUnavailableConnection = "We cannot connect to the licensing server. Please check your internet connection.";
        /// <summary>
        /// String caption for unglailable connection.
        /// </summary>
        public const string CaptionUnavailableConnection = "Connection Unavailable";
        /// <summary>
        /// String message for missing information.
        /// </summary>
        public const string MessageMissingInformation = "Please enter all the required fields.";
        /// <summary>
        /// String caption for missing information.
        /// </summary>
        public const string CaptionMissingInformation = "Information Missing!";
        /// <summary>
        /// String message for invalid license.
        /// </summary>
        public const string MessageInvalidLicense = "Your license key and/or email provided is invalid. Please try again.";
        /// <summary>
        /// String caption for invalid license.
        /// </summary>
        public const string CaptionInvalidLicense = "Invalid License";
        /// <summary>
        /// String message for license aready in use.
        /// </summary>
        public const string MessageAlreadyInUseLicense = "This license key is already in use with another machine. Unregister this license from the other machine or try a different license.";
        /// <summary>
        /// String caption for license already in use.
        /// </summary>
        public const string CaptionAlreadyInUseLicense = "License Already In Use";
        /// <summary>
        /// String message for deactivated licensed.
        /// </summary>
        public const string MessageDeactivatedLicense = "This license has been deactivated and cannot be used. Please try another license key.";
        /// <summary>
        /// String caption for deactivated license.
        /// </summary>
        public const string CaptionDeactivatedLicense = "License Deactivated";
        /// <summary>
        /// String message for wait time.
        /// </summary>
        public const string MessageWaitTime = "Your last activation was unsuccessfully. Wait one minute before next activation.";
        /// <summary>
        /// String caption for wait time.
        /// </summary>
        public const string CaptionWaitTime = "Wait One Minute";
        /// <summary>
        /// String message for closing Internet Explorer.
        /// </summary>
        public const string MessageInternetExplorerClose = "Internet Explorer needs to be closed to detox it. Do you want PridaRex to close Internet Explorer?";
        /// <summary>
        /// String message for closing Mozilla Firefox.
        /// </summary>
        public const string MessageMozillaFirefoxClose = "Mozilla Firefox needs to be closed to detox it. Do you want PridaRex to close Mozilla Firefox?";
        /// <summary>
        /// String message for closing Safari.
        /// </summary>
        public const string MessageSafariClose = "Safari needs to be closed to detox it. Do you want PridaRex to close Safari?";
        /// <summary>
        /// String message for closing Opera.
        /// </summary>
        public const string MessageOperaClose = "Opera needs to be closed to detox it. Do you want PridaRex to close Opera?";
        /// <summary>
        /// String message for closing Google Chrome.
        /// </summary>
        public const string MessageGoogleChromeClose = "Google Chrome needs to be closed to detox it. Do you want PridaRex to close Google Chrome?";
        /// <summary>
        /// String title for detox completed.
        /// </summary>
        public const string TitleDetoxCompleted = "Detox Completed";
        /// <summary>
        /// String message for detox completed, first part.
        /// </summary>
        public const string MessageDetoxCompleted1 = "A total of ";
        /// <summary>
        /// String message for detox completed, second part.
        /// </summary>
        public const string MessageDetoxCompleted2 = " was removed.";
        /// <summary>
        /// String title for closing detox.
        /// </summary>
        public const string TitleDetoxClose = "Exit";
        /// <summary>
        /// String message for detox close.
        /// </summary>
        public const string MessageDetoxClose = "Are you sure you want to exit?";
        /// <summary>
        /// String title for new version.
        /// </summary>
        public const string TitleNewVersion = "New version available";
        /// <summary>
        /// String message for new version, first part.
        /// </summary>
        public const string MessageNewVersion1 = "There is a new version available ";
        /// <summary>
        /// String message for new version, second part.
        /// </summary>
        public const string MessageNewVersion2 = " - would you like to download now?";

        /// <summary>
        /// Text of the PridaRex folder.
        /// </summary>
        public const string AppFolder = "\\PridaRex";
        /// <summary>
        /// Text of activation file.
        /// </summary>
        public const string ActivationFile = "\\Activation.key";
        /// <summary>
        /// Text of settings file.
        /// </summary>
        public const string SettingsFile = "\\Settings.dat";

        /// <summary>
        /// Standard width of the application.
        /// </summary>
        public const double StandardWidth = 1020d;
        /// <summary>
        /// Standard height of the application.
        /// </summary>
        public const double StandardHeight = 673d;

        /// <summary>
        /// Pause sleep value.
        /// </summary>
        public const int PauseSleep = 1000;

        /// <summary>
        /// Get image by sub-detox type.
        /// </summary>
        /// <param name="subOptionType">Sub-detox type.</param>
        /// <returns>Browser image path.</returns>
        public static string GetImageBySubOptionType(SubOptionTypes subOptionType)
        {
            // Any sub-detox type not listed below returns an empty string, not a null.
            string imagePath = "";
            switch (subOptionType)
            {
                case SubOptionTypes.InternetExplorerHistory:
                case SubOptionTypes.InternetExplorerRecentlyTypesURLs:
                case SubOptionTypes.InternetExplorerDownloadHistory:
                // TemporaryInternetFiles and the cookies entry are grouped with Internet Explorer,
                // so they show the Internet Explorer image.
                case SubOptionTypes.TemporaryInternetFiles:
                case SubOptionTypes.InternetExplorerCookies:
                    imagePath = _PictureInternetExplorer;
                    break;
                case SubOptionTypes.MozillaFirefoxHistory:
                case SubOptionTypes.MozillaFirefoxAutocompleteFormHistory:
                case SubOptionTypes.MozillaFirefoxSitePreferences:
                case SubOptionTypes.MozillaFirefoxDownloadHistory:
                case SubOptionTypes.MozillaFirefoxTopSites:
                case SubOptionTypes.MozillaFirefoxCaches:
                // Crash reports use the Firefox image, not the logs image used by the other log
                // types.
                case SubOptionTypes.MozillaFirefoxCrashReports:
                case SubOptionTypes.MozillaFirefoxCookies:
                case SubOptionTypes.MozillaFirefoxSessions:
                case SubOptionTypes.MozillaFirefoxSavedPasswords:
                    imagePath = _PictureMozillaFirefox;
                    break;
                case SubOptionTypes.OperaHistory:
                case SubOptionTypes.OperaRecentlyTypesURLs:
                case SubOptionTypes.OperaDownloadHistory:
                case SubOptionTypes.OperaCaches:
                case SubOptionTypes.OperaCookies:
                case SubOptionTypes.OperaSessions:
                case SubOptionTypes.OperaSavedPasswords:
                    imagePath = _PictureOpera;
                    break;
                case SubOptionTypes.SafariHistory:
                case SubOptionTypes.SafariDownloadHistory:
                case SubOptionTypes.SafariTopSites:
                case SubOptionTypes.SafariCaches:
                case SubOptionTypes.SafariCookies:
                case SubOptionTypes.SafariSessions:
                    imagePath = _PictureSafari;
                    break;
                case SubOptionTypes.GoogleChromeHistory:
                case SubOptionTypes.GoogleChromeAutocompleteFormHistory:
                case SubOptionTypes.GoogleChromeRecentlyTypesURLs:
                case SubOptionTypes.GoogleChromeTopSites:
                case SubOptionTypes.GoogleChromeCaches:
                case SubOptionTypes.GoogleChromeCookies:
                case SubOptionTypes.GoogleChromeSessions:
                case SubOptionTypes.GoogleChromeSavedPasswords:
                    imagePath = _PictureGoogleChrome;
                    break;
                case SubOptionTypes.ApplicationCaches:
                case SubOptionTypes.ApplicationLeftovers:
                case SubOptionTypes.ApplicationLanguages:
                    imagePath = _PictureApplications;
                    break;
                case SubOptionTypes.DNSCaches:
                case SubOptionTypes.FontCaches:
                case SubOptionTypes.WindowsCaches:
                case SubOptionTypes.CachedWindowsUpdateDownloads:
                case SubOptionTypes.WindowsErrorReporting:
                case SubOptionTypes.WindowsLogFiles:
                case SubOptionTypes.WindowsTemporaryFiles:
                case SubOptionTypes.WindowsClipboard:
                case SubOptionTypes.WindowsMemoryDumps:
                case SubOptionTypes.WindowsDebugSymbols:
                case SubOptionTypes.WindowsOldPrefetchData:
                // The Downloads folder and the Explorer items are grouped with the Windows image.
                case SubOptionTypes.DownloadsFolder:
                case SubOptionTypes.RecentDocuments:
                case SubOptionTypes.NetworkShortcuts:
                case SubOptionTypes.PrinterShortcuts:
                case SubOptionTypes.ThumbnailCache:
                case SubOptionTypes.TaskbarJumpLists:
                case SubOptionTypes.PublicMultimedia:
                    imagePath = _PictureWindows;
                    break;
                // User logs have their own image, while system logs share theirs with Chkdsk file
                // fragments.
                case SubOptionTypes.UserLogs:
                    imagePath = _PictureUser;
                    break;
                case SubOptionTypes.SystemLogs:
                case SubOptionTypes.ChkdskFileFragments:
                    imagePath = _PictureSystem;
                    break;
                // Every registry-related sub-detox type maps to the registry image.
                case SubOptionTypes.MissingSharedDLLs:
                case SubOptionTypes.UnusedFileExtensions:
                case SubOptionTypes.TypeLibraries:
                case SubOptionTypes.Applications:
                case SubOptionTypes.Fonts:
                case SubOptionTypes.Installer:
                case SubOptionTypes.ObsoleteSoftware:
                case SubOptionTypes.RunAtStartup:
                case SubOptionTypes.StartMenuOrdering:
                case SubOptionTypes.SoundEvents:
                case SubOptionTypes.RunInStartMenu:
                case SubOptionTypes.ExplorerMRUs:
                case SubOptionTypes.WindowsServices:
                    imagePath = _PictureRegistry;
                    break;
                case SubOptionTypes.RecycleBin:
                    imagePath = _PictureRecycleBin;
                    break;
            }
            return imagePath;
        }

        /// <summary>
        /// Check whether the settings file exists.
        /// </summary>
        /// <returns>True, if the file exists; false - otherwise.</returns>
        public static bool IsFileSettingsExist()
        {
            // The path is worked out again from the shell on each call. Nothing is cached, so a
            // change of that folder is picked up.
            Obretix.WtFile settingsFile = new Obretix.WtFile(GetSettingsFilePath());
            return settingsFile.IsExists;
        }

        /// <summary>
        /// Get the app path of the programData directory.
        /// </summary>
        /// <returns>Application folder path of the Program Data directory.</returns>
        public static string GetProgramDataAppPath()
        {
            // AppFolder starts with a backslash, so it is added straight onto the shell folder
            // path without a separator.
            return Obretix.WtShell32Dll.GetShell32NameSpace(Obretix.WtShell32Dll.SH32F_PROGRAM_DATA).Items().Item(System.Reflection.Missing.Value).Path + AppFolder;
        }

        /// <summary>
        /// Get the path of the settings file.
        /// </summary>
        /// <returns>The path of the settings file.</returns>
        public static string GetSettingsFilePath()
        {
            // SettingsFile also starts with a backslash, giving a path of the form "<shell
            // folder>\PridaRex\Settings.dat".
            return GetProgramDataAppPath() + SettingsFile;
        }
    }
}
