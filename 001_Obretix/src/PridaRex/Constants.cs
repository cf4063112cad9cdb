/*
 * Holds the app's fixed values: relative image paths, tree titles, dialog captions and messages,
 * state texts, two-letter button codes and file-name pieces, plus three static helpers.
 * GetImageBySubOptionType maps a sub-option to one of the icon paths defined here, and
 * DetoxImageConverter calls it for sub-option rows in the tree. GetSettingsFilePath asks the
 * Windows shell for the common application data folder, then appends AppFolder and SettingsFile.
 * IsFileSettingsExist checks that path through WtFile. Nothing is cached, so every path query
 * repeats the shell lookup.
 */
using System;
using System.IO;
using System.Diagnostics;


using Obretix;


using Microsoft.Win32;

namespace PridaRex
{
	/// <summary>
	/// Every member is const or static, so nothing needs an instance and no state is kept between
	/// calls.
	/// </summary>
	public class Constants
	{
		#region pictures

		//some little pictures
		public const string PictureOk			= "images/ok1.png";
		/// <summary>
		/// Buttons come in triples: the plain picture, then the hover and click variants, with file
		/// suffixes 1, 2 and 3. All are relative paths under images/, so each needs a base such as
		/// _PackApplication to become a full resource URI.
		/// </summary>
		public const string PictureOkHover		= "images/ok2.png";
		public const string PictureOkClick		= "images/ok3.png";

		public const string PictureCancel		= "images/cancel1.png";
		public const string PictureCancelHover	= "images/cancel2.png";
		public const string PictureCancelClick	= "images/cancel3.png";

		/// <summary>
		/// Single-state icons, with no hover or click variant, unlike the button triples around
		/// them.
		/// </summary>
		public const string PictureQuestionIcon = "images/icon-question.png";
		public const string PictureInfoIcon		= "images/icon-info.png";

		public const string PictureBuy			= "images/buynow_1.png";
		public const string PictureBuyHover		= "images/buynow_2.png";
		public const string PictureBuyClick		= "images/buynow_3.png";

		public const string PictureDoIt			= "images/doitnow_1.png";
		public const string PictureDoItHover	= "images/doitnow_2.png";
		public const string PictureDoItClick	= "images/doitnow_3.png";

		#endregion

		#region constants

		#region Recycle Bin Securely Erase

		//title of the securely erase files window
		public const string TitleRecycleBin		= "Securely erase files";

		/// <summary>
		/// Prompt text kept in the same region as its caption TitleRecycleBin.
		/// </summary>
		public const string MessageRecycleBin	= "Moving files to your recycle bin does not mean they are safely removed and non-recoverable from your computer. Would you like to permanantly remove these files?";

		#endregion

		#region Browser Windows

		//title of browser windows
		public const string TitleBrowser = "Clean up after yourself!";

		/// <summary>
		/// Five per-browser prompt texts share the single caption TitleBrowser and differ only in
		/// the browser name, so a wording change has to be made in all five.
		/// </summary>
		public const string MessageInternetExplorer	= "Clean up your Internet Explorer history, download history and cache files to save disk space, help speed up your PC and for better security.";
		public const string MessageMozillaFirefox	= "Clean up your Mozilla Firefox history, download history and cache files to save disk space, help speed up your PC and for better security.";
		public const string MessageGoogleChrome		= "Clean up your Google Chrome history, download history and cache files to save disk space, help speed up your PC and for better security.";
		public const string MessageOpera			= "Clean up your Opera history, download history and cache files to save disk space, help speed up your PC and for better security.";
		public const string MessageSafari			= "Clean up your Safari history, download history and cache files to save disk space, help speed up your PC and for better security.";

		#endregion

		#region Exe

		/// <summary>
		/// A bare file name with no folder and with a space in it, so a caller has to join it to a
		/// directory and quote it if it goes on a command line.
		/// </summary>
		public const string PridaRexProExe = "PridaRex Pro.exe";

		#endregion

		#region Codes

		//code to action buttons
		public const string CodeInternetExplorer	= "IE";
		/// <summary>
		/// Lowercased, the five browser codes match the icon file names ie.png, mf.png, ch.png,
		/// op.png and sf.png further down. RB has no such matching file.
		/// </summary>
		public const string CodeMozillaFirefox		= "MF";
		public const string CodeGoogleChrome		= "CH";
		public const string CodeOpera				= "OP";
		public const string CodeSafari				= "SF";
		public const string CodeRecycleBin			= "RB";

		#endregion

		#region References

		//support website's address
		public const string SupportAddress = "http://support-site.example/support/";

		//licensing webservice
		public const string POSTAddress = "http://license-server.example/api/check-license.php";

		#endregion

		#region Parent Options

		//These are the titles for the first layer options in the tree view
		public const string DetoxHistory			= "Detox History";
		/// <summary>
		/// Ten first-level titles, one for each of the ten DetoxTypes cases that
		/// DetoxImageConverter maps to an element picture. The Info* texts and _PictureElement*
		/// paths below come in the same ten.
		/// </summary>
		public const string DetoxCaches				= "Detox Caches";
		public const string DetoxLogs				= "Detox Logs";
		public const string DetoxTemporaryFiles		= "Detox Temporary Files";
		public const string DetoxDownloads			= "Detox Downloads";
		public const string DetoxLeftovers			= "Detox Leftovers";
		public const string DetoxRegistry			= "Detox Registry";
		public const string DetoxWindowsExplorer	= "Detox Windows Explorer";
		public const string DetoxTrash				= "Detox Trash";
		public const string DetoxLanguages			= "Detox Languages";

		#endregion

		#region IDs

		//this is the start of id for the elements in the tree view
		public const uint IDOfFirstElement = 2000;

		#endregion

		#region Times

		// Max time for scan is 2 minutes
		public const int MaxTimeForScan = 120000;

		#endregion

		#region options titles

		#region History Options

		/// <summary>
		/// Sub-option titles reuse the identifiers of the matching SubOptionTypes members, but the
		/// shown text can differ from the identifier: MozillaFirefoxAutocompleteFormHistory shows
		/// only "Form History".
		/// </summary>
		public const string InternetExplorerHistory				= "Internet Explorer History";
		public const string InternetExplorerRecentlyTypesURLs	= "Internet Explorer Recently Types URLs";
		public const string InternetExplorerDownloadHistory		= "Internet Explorer Download History";

		public const string MozillaFirefoxHistory					= "Mozilla Firefox History";
		public const string MozillaFirefoxAutocompleteFormHistory	= "Mozilla Firefox Form History";
		public const string MozillaFirefoxSitePreferences			= "Mozilla Firefox Site Preferences";
		public const string MozillaFirefoxDownloadHistory			= "Mozilla Firefox Download History";
		public const string MozillaFirefoxTopSites					= "Mozilla Firefox Top Sites";

		public const string OperaHistory					= "Opera History";
		public const string OperaRecentlyTypesURLs			= "Opera Recently Types URLs";
		public const string OperaDownloadHistory			= "Opera Download History";

		public const string SafariHistory					= "Safari History";
		public const string SafariDownloadHistory			= "Safari Download History";
		public const string SafariTopSites					= "Safari Top Sites";

		public const string GoogleChromeHistory						= "Google Chrome History";
		public const string GoogleChromeAutocompleteFormHistory		= "Google Chrome Autocomplete Form History";
		public const string GoogleChromeRecentlyTypesURLs			= "Google Chrome Recently Types URLs";
		public const string GoogleChromeTopSites					= "Google Chrome Top Sites";

		#endregion

		#region Caches Options

		/// <summary>
		/// Browser caches get their browser's own icon in GetImageBySubOptionType, while
		/// ApplicationCaches gets the generic applications icon.
		/// </summary>
		public const string MozillaFirefoxCaches	= "Mozilla Firefox Caches";
		public const string OperaCaches				= "Opera Caches";
		public const string SafariCaches			= "Safari Caches";
		public const string GoogleChromeCaches		= "Google Chrome Caches";
		public const string ApplicationCaches		= "Application Caches";

		/// <summary>
		/// These four system-level caches all map to _PictureWindows.
		/// </summary>
		public const string DNSCaches					= "DNS Caches";
		public const string FontCaches					= "Font Caches";
		public const string WindowsCaches				= "Windows Caches";
		public const string CachedWindowsUpdateDownloads= "Cached Windows Update Downloads";

		#endregion

		#region Logs Options

		/// <summary>
		/// Logs are split across icons: UserLogs gets _PictureUser, SystemLogs gets _PictureSystem,
		/// the two Windows entries get _PictureWindows, and the crash reports get their browser's
		/// icon.
		/// </summary>
		public const string UserLogs					= "User Logs";
		public const string SystemLogs					= "System Logs";
		public const string WindowsErrorReporting		= "Windows Error Reporting";
		public const string WindowsLogFiles				= "Windows Log Files";
		public const string MozillaFirefoxCrashReports	= "Mozilla Firefox Crash Reports";

		#endregion

		#region TemporaryFiles Options

		/// <summary>
		/// All temporary-file options map to _PictureWindows except ChkdskFileFragments, which
		/// shares _PictureSystem with SystemLogs.
		/// </summary>
		public const string WindowsTemporaryFiles	= "Windows Temporary Files";
		public const string WindowsClipboard		= "Windows Clipboard";
		public const string WindowsMemoryDumps		= "Windows Memory Dumps";
		public const string WindowsDebugSymbols		= "Windows Debug Symbols";
		public const string WindowsOldPrefetchData	= "Windows Old Prefetch Data";
		public const string ChkdskFileFragments		= "Chkdsk File Fragments";

		#endregion

		#region Downloads Options

		/// <summary>
		/// TemporaryInternetFiles falls in the same switch group as the cookies entry just below
		/// it, so it shows that browser's icon and not the Windows one.
		/// </summary>
		public const string TemporaryInternetFiles				= "Temporary Internet Files";

		public const string InternetExplorerCookies				= "Internet Explorer Cookies";
		public const string MozillaFirefoxCookies				= "Mozilla Firefox Cookies";
		public const string MozillaFirefoxSessions				= "Mozilla Firefox Sessions";
		public const string MozillaFirefoxSavedPasswords		= "Mozilla Firefox Saved Passwords";

		public const string OperaCookies						= "Opera Cookies";
		public const string OperaSessions						= "Opera Sessions";
		public const string OperaSavedPasswords					= "Opera Saved Passwords";

		public const string SafariCookies						= "Safari Cookies";
		public const string SafariSessions						= "Safari Sessions";

		public const string GoogleChromeCookies					= "Google Chrome Cookies";
		public const string GoogleChromeSessions				= "Google Chrome Sessions";
		public const string GoogleChromeSavedPasswords			= "Google Chrome Saved Passwords";

		/// <summary>
		/// Sits among browser data here, but GetImageBySubOptionType maps it to _PictureWindows.
		/// </summary>
		public const string DownloadsFolder						= "Downloads Folder";
		#endregion

		#region Leftovers Options

		/// <summary>
		/// Leftovers, like ApplicationLanguages and ApplicationCaches, maps to
		/// _PictureApplications.
		/// </summary>
		public const string ApplicationLeftovers	= "Application Leftovers";

		#endregion

		#region Registry Options

		/// <summary>
		/// All thirteen registry options map to _PictureRegistry. The icon for an individual
		/// registry row is a different file, _PictureRegIcon, which DetoxImageConverter picks.
		/// </summary>
		public const string MissingSharedDLLs		= "Missing Shared DLLs";
		public const string UnusedFileExtensions	= "Unused File Extensions";
		public const string TypeLibraries			= "Type Libraries";
		public const string Applications			= "Applications";
		public const string Fonts					= "Fonts";
		public const string Installer				= "Installer";
		public const string ObsoleteSoftware		= "Obsolete Software";
		public const string RunAtStartup			= "Run At Startup";
		public const string StartMenuOrdering		= "Start Menu Ordering";
		public const string SoundEvents				= "Sound Events";
		public const string RunInStartMenu			= "Run (In Start Menu)";
		public const string ExplorerMRUs			= "Explorer MRUs";
		public const string WindowsServices			= "Windows Services";

		#endregion

		#region WindowsExplorer Options

		/// <summary>
		/// All six explorer options map to _PictureWindows.
		/// </summary>
		public const string RecentDocuments			= "Recent Documents";
		public const string NetworkShortcuts		= "Network Shortcuts";
		public const string PrinterShortcuts		= "Printer Shortcuts";
		public const string ThumbnailCache			= "Thumbnail Cache";
		public const string TaskbarJumpLists		= "Taskbar Jump Lists";
		public const string PublicMultimedia		= "Public Multimedia";

		#endregion

		#region Trash Options

		/// <summary>
		/// The only trash option, with its own recycle-bin icon.
		/// </summary>
		public const string RecycleBin	= "Recycle Bin";

		#endregion

		#region Languages Options

		/// <summary>
		/// The only language option, shown with _PictureApplications.
		/// </summary>
		public const string ApplicationLanguages	= "Application Languages";

		#endregion

		#endregion

		#region const common

		#region paths

		public const string _PackApplication	= "pack://application:,,,/";

		/// <summary>
		/// Both folder pieces end in a slash so they can be joined directly.
		/// DetoxImageConverter.GetLanguageIcon builds _ImagesFolderPath + _LanguagesPath + LangMask
		/// + code + JPGMask this way.
		/// </summary>
		public const string _ImagesFolderPath	= "images/";

		public const string _LanguagesPath		= "languages/";

		/// <summary>
		/// A forward slash, matching the URI-style image paths, not the backslashes used in
		/// AppFolder and the file names.
		/// </summary>
		public const string _Separator			= "/";

		// button
		public const string _PictureButtonDetoxDisabled			= "images/DMPC-button-detox-disabled.png";
		/// <summary>
		/// Each control picture has plain, hover and disabled variants, and start, pause and stop
		/// exist separately for scan and for detox.
		/// </summary>
		public const string _PictureButtonDetox					= "images/DMPC-button-detox.png";
		public const string _PictureButtonDetoxHover			= "images/DMPC-button-detox-hover.png";
		public const string _PictureButtonPauseDetoxDisabled	= "images/DMPC-button-pause-detox-disabled.png";
		public const string _PictureButtonPauseDetoxHover		= "images/DMPC-button-pause-detox-hover.png";
		public const string _PictureButtonPauseDetox			= "images/DMPC-button-pause-detox.png";
		public const string _PictureButtonPauseScanDisabled		= "images/DMPC-button-pause-scan-disabled.png";
		public const string _PictureButtonPauseScanHover		= "images/DMPC-button-pause-scan-hover.png";
		public const string _PictureButtonPauseScan				= "images/DMPC-button-pause-scan.png";
		public const string _PictureButtonStartScanDisabled		= "images/DMPC-button-start-scan-disabled.png";
		public const string _PictureButtonStartScanHover		= "images/DMPC-button-start-scan-hover.png";
		public const string _PictureButtonStartScan				= "images/DMPC-button-start-scan.png";
		public const string _PictureButtonStopDetoxDisabled		= "images/DMPC-button-stop-detox-disabled.png";
		public const string _PictureButtonStopDetoxHover		= "images/DMPC-button-stop-detox-hover.png";
		public const string _PictureButtonStopDetox				= "images/DMPC-button-stop-detox.png";
		public const string _PictureButtonStopScanDisabled		= "images/DMPC-button-stop-scan-disabled.png";
		public const string _PictureButtonStopScanHover			= "images/DMPC-button-stop-scan-hover.png";
		public const string _PictureButtonStopScan				= "images/DMPC-button-stop-scan.png";

		// checkbox
		public const string _PictureCheckboxOffClick			= "images/DMPC-checkbox-OFF-click.png";
		/// <summary>
		/// Checkbox pictures cover both states in plain, hover, click and disabled forms.
		/// DetoxImageCheckBoxConverter returns only the two plain ones.
		/// </summary>
		public const string _PictureCheckboxOffDisabled			= "images/DMPC-checkbox-OFF-disabled.png";
		public const string _PictureCheckboxOffHover			= "images/DMPC-checkbox-OFF-hover.png";
		public const string _PictureCheckboxOff					= "images/DMPC-checkbox-OFF.png";
		public const string _PictureCheckboxOnClick				= "images/DMPC-checkbox-ON-click.png";
		public const string _PictureCheckboxOnDisabled			= "images/DMPC-checkbox-ON-disabled.png";
		public const string _PictureCheckboxOnHover				= "images/DMPC-checkbox-ON-hover.png";
		public const string _PictureCheckboxOn					= "images/DMPC-checkbox-ON.png";

		// info icon
		public const string _PictureInfoIconClick				= "images/DMPC-info-icon-click.png";
		/// <summary>
		/// Info icon in plain, hover and click forms, with no disabled form.
		/// </summary>
		public const string _PictureInfoIconHover				= "images/DMPC-info-icon-hover.png";
		public const string _PictureInfoIcon					= "images/DMPC-info-icon.png";

		// options
		public const string _PictureOptionsClick				= "images/DMPC-options-click.png";
		/// <summary>
		/// Options button pictures, the only group here with all four of plain, hover, click and
		/// disabled.
		/// </summary>
		public const string _PictureOptionsDisabled				= "images/DMPC-options-disabled.png";
		public const string _PictureOptionsHover				= "images/DMPC-options-hover.png";
		public const string _PictureOptions						= "images/DMPC-options.png";

		// main background
		public const string _PictureElementCaches				= "images/element-caches.png";
		/// <summary>
		/// One picture per top-level category, chosen by DetoxType in DetoxImageConverter for rows
		/// that have neither a sub-option nor an element type.
		/// </summary>
		public const string _PictureElementDownloads			= "images/element-downloads.png";
		public const string _PictureElementExplorer				= "images/element-explorer.png";
		public const string _PictureElementHistory				= "images/element-history.png";
		public const string _PictureElementLanguages			= "images/element-languages.png";
		public const string _PictureElementLeftovers			= "images/element-leftovers.png";
		public const string _PictureElementLogs					= "images/element-logs.png";
		public const string _PictureElementRegistry				= "images/element-registry.png";
		public const string _PictureElementTemporaryFiles		= "images/element-temporary-files.png";
		public const string _PictureElementTrash				= "images/element-trash.png";

		// state icons
		public const string _PictureIconIdle					= "images/icon-idle.png";
		/// <summary>
		/// The processing state is the only GIF among the five state icons; the other four are PNG
		/// files.
		/// </summary>
		public const string _PictureIconProcessing				= "images/290.gif";
		public const string _PictureIconPause					= "images/icon-pause.png";
		public const string _PictureIconStop					= "images/icon-stop.png";
		public const string _PictureIconFinish					= "images/icon-tick.png";

		// save & cancel buttons
		public const string _PictureButtonSave					= "images/DMPC-button-save.png";
		/// <summary>
		/// Save and cancel pictures have plain, hover and click forms but no disabled form.
		/// </summary>
		public const string _PictureButtonSaveHover				= "images/DMPC-button-save-hover.png";
		public const string _PictureButtonSaveClick				= "images/DMPC-button-save-click.png";
		public const string _PictureButtonCancel				= "images/DMPC-button-cancel.png";
		public const string _PictureButtonCancelHover			= "images/DMPC-button-cancel-hover.png";
		public const string _PictureButtonCancelClick			= "images/DMPC-button-cancel-click.png";

		// tab
		public const string _PictureButtonScanModeDisabled		= "images/btn-mode-scan-disabled.png";
		/// <summary>
		/// Mode tab pictures have enabled, hover and disabled forms but no click form.
		/// </summary>
		public const string _PictureButtonScanModeHover			= "images/btn-mode-scan-hover.png";
		public const string _PictureButtonScanMode				= "images/btn-mode-scan-enabled.png";
		public const string _PictureButtonDetoxModeDisabled		= "images/btn-mode-detox-disabled.png";
		public const string _PictureButtonDetoxModeHover		= "images/btn-mode-detox-hover.png";
		public const string _PictureButtonDetoxMode				= "images/btn-mode-detox-enabled.png";

		// detox icon
		public const string _PictureDirectoryIcon				= "images/folder-icon.png";
		/// <summary>
		/// Fallback and registry-row icons: DetoxImageConverter returns the file or folder icon
		/// when the per-path icon lookup throws, and _PictureRegIcon for every registry row.
		/// </summary>
		public const string _PictureFileIcon					= "images/file-icon.png";
		public const string _PictureRegIcon						= "images/reg_icon.png";
		public const string _PictureInternetExplorer			= "images/ie.png";
		public const string _PictureMozillaFirefox				= "images/mf.png";
		public const string _PictureOpera						= "images/op.png";
		public const string _PictureSafari						= "images/sf.png";
		public const string _PictureGoogleChrome				= "images/ch.png";
		public const string _PictureApplications				= "images/Applications.png";
		public const string _PictureUser						= "images/User.png";
		/// <summary>
		/// _PictureSystem is used for SystemLogs and ChkdskFileFragments, and _PictureWindows for
		/// most system-level options.
		/// </summary>
		public const string _PictureSystem						= "images/windows-live.png";
		public const string _PictureWindows						= "images/Computer.png";
		public const string _PictureRecycleBin					= "images/recycle-bin.png";
		public const string _PictureRegistry					= "images/icon-registry.png";

		// backgrounds
		public const string _PictureMainBackground				= "images/DMPC-main-home.png";
		/// <summary>
		/// Alternative main background kept alongside _PictureMainBackground.
		/// </summary>
		public const string _PictureRegistrationBackground		= "images/DMPC-main-home-registration.png";

		// activation
		public const string _PictureActivate					= "images/activate_1.png";
		/// <summary>
		/// Activation button triple, in the same plain/hover/click order as the buttons above.
		/// </summary>
		public const string _PictureActivateHover				= "images/activate_2.png";
		public const string _PictureActivateClick				= "images/activate_3.png";

		#endregion

		#region Language About

		/// <summary>
		/// File-name pieces for language pictures: a short language code is wrapped as "lang-" +
		/// code + ".jpg".
		/// </summary>
		public const string LangMask							= "lang-";
		public const string JPGMask								= ".jpg";

		#endregion

		#region States

		/// <summary>
		/// State texts: idle, then scanning or detoxing, each of which can end as paused, stopped
		/// or finished.
		/// </summary>
		public const string _TextIdle							= "Idle";
		public const string _TextScan							= "Scanning...";
		public const string _TextScanPaused						= "Scanning Paused";
		public const string _TextScanStopped					= "Scanning Stopped";
		public const string _TextScanFinished					= "Scanning Finished!";
		public const string _TextDetox							= "Detoxing...";
		public const string _TextDetoxPaused					= "Detox Paused";
		public const string _TextDetoxStopped					= "Detox Stopped";
		public const string _TextDetoxFinished					= "Detox Finished!";

		#endregion

		public const string _TextNever							= "Never";
		public const string _TextNone							= "None";
		public const string _TextNotAvailable = "n/a";

		/// <summary>
		/// Meant to follow a number, for example "45" + Percent gives "45%".
		/// </summary>
		public const string Percent								= "%";

		public const string TextScanned							= "Scanned";
		public const string TextTotalScanned					= "Total Scanned";
		public const string TextDetoxed							= "Detoxed";
		public const string TextTotalDetoxed					= "Total Detoxed";
		/// <summary>
		/// Both start with a space so they can follow a count directly: "1" + TextEntry gives "1
		/// entry" and "5" + TextEntries gives "5 entries". The caller picks the singular or plural
		/// form.
		/// </summary>
		public const string TextEntry							= " entry";
		public const string TextEntries							= " entries";

		#region Uses for buttons

		/// <summary>
		/// Six captions, each paired with the Message* text of the same action just below.
		/// </summary>
		public const string TitleStartScan	= "Start Scan";
		public const string TitleStopScan	= "Stop Scan";
		public const string TitleStartDetox	= "Start Detox";
		public const string TitleStopDetox	= "Stop Detox";
		public const string TitleDetoxMode	= "Detox Mode";
		public const string TitleScanMode = "Scan Mode";

		public const string MessageStartScan = "Ready to start your scan?";
		public const string MessageStopScan = "Stopping the current scan will mean the current process will be ended";
		public const string MessageStartDetox = "Ready to start the detox?";
		public const string MessageStopDetox	= "Stopping the current detox will prevent you from finishing it, are you sure?";
		public const string MessageDetoxMode = "Switching to Detox Mode now will end the current scan, are you sure?";
		public const string MessageScanMode	= "Switching to Scan Mode will end the current detox, are you sure?";

		#endregion

		#region Info

		#region Main Options

		public const string MessagePurchase = "Would you like to purchase PridaRex Pro now to unlock all detox and sub-detox functions for the complete PC deep-clean - backed by our rock-solid 60 day money back guarantee?";

		/// <summary>
		/// One description for each of the ten Detox* titles, though Registry and Leftovers are
		/// listed here in the opposite order.
		/// </summary>
		public const string InfoDetoxHistory	= "Files containing webpage visits, preferences and history.";
		public const string InfoDetoxCaches		= "Temporary files used by your computer to save time when repeating a process.";
		public const string InfoDetoxLogs		= "Files mostly used by developers to debug programs and solve problems.";
		public const string InfoDetoxTemporaryFiles = "Temporary files that are not needed by your computer.";
		public const string InfoDetoxDownloads	= "Your downloads folder.";
		public const string InfoDetoxRegistry	= "Unused configurations and settings in the Windows registry.";
		public const string InfoDetoxLeftovers	= "Useless files leftover by the movement or uninstallation of applications.";
		public const string InfoDetoxWindowsExplorer = "Preferences and files that are not necessary for the running of your computer.";
		public const string InfoDetoxTrash		= "Your recycle bin.";
		public const string InfoDetoxLanguages	= "Unused language files for certain applications can be removed.";

		#endregion

		#region Activation
		
		/// <summary>
		/// Activation results come as Message/Caption pairs, one pair for each of seven outcomes:
		/// success, no connection, missing fields, invalid key, key in use, deactivated key, and
		/// wait before retrying.
		/// </summary>
		public const string MessageSuccessfulActivation			= "Congratulations! Your license activation was successful.";
		public const string CaptionSuccessfulActivation	= "Activation Successful!";
		public const string MessageUnavailableConnection					= "We cannot connect to the licensing server. Please check your internet connection.";
		public const string CaptionUnavailableConnection			= "Connection Unavailable";
		public const string MessageMissingInformation					= "Please enter all the required fields.";
		public const string CaptionMissingInformation			= "Information Missing!";
		public const string MessageInvalidLicense						= "Your license key and/or email provided is invalid. Please try again.";
		public const string CaptionInvalidLicense				= "Invalid License";
		public const string MessageAlreadyInUseLicense		= "This license key is already in use with another machine. Unregister this license from the other machine or try a different license.";
		public const string CaptionAlreadyInUseLicense			= "License Already In Use";
		public const string MessageDeactivatedLicense				= "This license has been deactivated and cannot be used. Please try another license key.";
		public const string CaptionDeactivatedLicense		= "License Deactivated";
		public const string MessageWaitTime					= "Your last activation was unsuccessfully. Wait one minute before next activation.";
		public const string CaptionWaitTime						= "Wait One Minute";

		#endregion

		#region Detox Status

		/// <summary>
		/// One close-before-detox prompt for each of the five browsers that has a Code* value.
		/// </summary>
		public const string MessageInternetExplorerClose = "Internet Explorer needs to be closed to detox it. Do you want PridaRex to close Internet Explorer?";
		public const string MessageMozillaFirefoxClose = "Mozilla Firefox needs to be closed to detox it. Do you want PridaRex to close Mozilla Firefox?";
		public const string MessageSafariClose = "Safari needs to be closed to detox it. Do you want PridaRex to close Safari?";
		public const string MessageOperaClose = "Opera needs to be closed to detox it. Do you want PridaRex to close Opera?";
		public const string MessageGoogleChromeClose = "Google Chrome needs to be closed to detox it. Do you want PridaRex to close Google Chrome?";

		#endregion

		#region Completed

		public const string TitleDetoxCompleted		= "Detox Completed";

		/// <summary>
		/// The total is wrapped between the two halves, whose inner spaces supply the gaps:
		/// MessageDetoxCompleted1 + "120 MB" + MessageDetoxCompleted2 gives "A total of 120 MB was
		/// removed.".
		/// </summary>
		public const string MessageDetoxCompleted1	= "A total of ";
		public const string MessageDetoxCompleted2	= " was removed.";

		#endregion

		#region Close

		public const string TitleDetoxClose = "Exit";
		public const string MessageDetoxClose = "Are you sure you want to exit?";

		#endregion

		#region New Version

		public const string TitleNewVersion = "New version available";
		/// <summary>
		/// Same split pattern: MessageNewVersion1 + version text + MessageNewVersion2, where the
		/// first half ends with a space and the second starts with " - ".
		/// </summary>
		public const string MessageNewVersion1 = "There is a new version available ";
		public const string MessageNewVersion2 = " - would you like to download now?";

		#endregion

		#endregion

		/// <summary>
		/// These path pieces start with a backslash and have none at the end, so they are appended
		/// as is. For example, "C:\ProgramData" + AppFolder + SettingsFile gives
		/// "C:\ProgramData\PridaRex\Settings.dat".
		/// </summary>
		public const string AppFolder		= "\\PridaRex";

		/// <summary>
		/// Same leading-backslash form as AppFolder, so appending it to GetProgramDataAppPath()
		/// puts the key file next to the settings file.
		/// </summary>
		public const string ActivationFile	= "\\Activation.key";

		public const string SettingsFile	= "\\Settings.dat";

		#endregion

		#region values

		/// <summary>
		/// Kept as double, the type WPF uses for widths and heights.
		/// </summary>
		public const double StandardWidth	= 1020d;
		public const double StandardHeight	= 673d;

		public const int PauseSleep			= 1000;

		#endregion

		#endregion

		#region Methods

		#region Icons

		/// <summary>
		/// Returns the icon path by falling through grouped cases. Any value not listed, such as
		/// SubOptionTypes.Unknown, returns the empty string. For example,
		/// SubOptionTypes.ChkdskFileFragments gives "images/windows-live.png". DetoxImageConverter
		/// calls this only when SubOptionType is not Unknown, so a sub-option added to the enum
		/// without a case here shows no picture.
		/// </summary>
		public static string GetImageBySubOptionType(SubOptionTypes subOptionType)
		{
			// Result for unlisted values, since the switch has no default branch.
			string image = "";

			switch (subOptionType)
			{
				case SubOptionTypes.InternetExplorerHistory:
				case SubOptionTypes.InternetExplorerRecentlyTypesURLs:
				case SubOptionTypes.InternetExplorerDownloadHistory:
				case SubOptionTypes.TemporaryInternetFiles:
				case SubOptionTypes.InternetExplorerCookies:
					image = _PictureInternetExplorer;
					break;
				case SubOptionTypes.MozillaFirefoxHistory:
				case SubOptionTypes.MozillaFirefoxAutocompleteFormHistory:
				case SubOptionTypes.MozillaFirefoxSitePreferences:
				case SubOptionTypes.MozillaFirefoxDownloadHistory:
				case SubOptionTypes.MozillaFirefoxTopSites:
				case SubOptionTypes.MozillaFirefoxCaches:
				case SubOptionTypes.MozillaFirefoxCrashReports:
				case SubOptionTypes.MozillaFirefoxCookies:
				case SubOptionTypes.MozillaFirefoxSessions:
				case SubOptionTypes.MozillaFirefoxSavedPasswords:
					image = _PictureMozillaFirefox;
					break;
				case SubOptionTypes.OperaHistory:
				case SubOptionTypes.OperaRecentlyTypesURLs:
				case SubOptionTypes.OperaDownloadHistory:
				case SubOptionTypes.OperaCaches:
				case SubOptionTypes.OperaCookies:
				case SubOptionTypes.OperaSessions:
				case SubOptionTypes.OperaSavedPasswords:
					image = _PictureOpera;
					break;
				case SubOptionTypes.SafariHistory:
				case SubOptionTypes.SafariDownloadHistory:
				case SubOptionTypes.SafariTopSites:
				case SubOptionTypes.SafariCaches:
				case SubOptionTypes.SafariCookies:
				case SubOptionTypes.SafariSessions:
					image = _PictureSafari;
					break;
				case SubOptionTypes.GoogleChromeHistory:
				case SubOptionTypes.GoogleChromeAutocompleteFormHistory:
				case SubOptionTypes.GoogleChromeRecentlyTypesURLs:
				case SubOptionTypes.GoogleChromeTopSites:
				case SubOptionTypes.GoogleChromeCaches:
				case SubOptionTypes.GoogleChromeCookies:
				case SubOptionTypes.GoogleChromeSessions:
				case SubOptionTypes.GoogleChromeSavedPasswords:
					image = _PictureGoogleChrome;
					break;
				case SubOptionTypes.ApplicationCaches:
				case SubOptionTypes.ApplicationLeftovers:
				case SubOptionTypes.ApplicationLanguages:
					image = _PictureApplications;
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
				case SubOptionTypes.DownloadsFolder:
				case SubOptionTypes.RecentDocuments:
				case SubOptionTypes.NetworkShortcuts:
				case SubOptionTypes.PrinterShortcuts:
				case SubOptionTypes.ThumbnailCache:
				case SubOptionTypes.TaskbarJumpLists:
				case SubOptionTypes.PublicMultimedia:
					image = _PictureWindows;
					break;
				case SubOptionTypes.UserLogs:
					image = _PictureUser;
					break;
				case SubOptionTypes.SystemLogs:
				case SubOptionTypes.ChkdskFileFragments:
					image = _PictureSystem;
					break;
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
					image = _PictureRegistry;
					break;
				case SubOptionTypes.RecycleBin:
					image = _PictureRecycleBin;
					break;			
			}

			return image;
		}

		#endregion

		#region Settings

		/// <summary>
		/// Resolves the settings path on every call and returns WtFile's IsExists for that path.
		/// </summary>
		public static bool IsFileSettingsExist()
		{
			WtFile file = new WtFile(GetSettingsFilePath());

			return file.IsExists;
		}

		#region Static Functions

		/// <summary>
		/// Returns the app folder inside program data
		/// </summary>
		/// <returns>String that represents the app folder</returns>
		public static string GetProgramDataAppPath()
		{
			// Asks the Windows shell for the common application data special folder
			// (ssfCOMMONAPPDATA), reads Path from the item that Items().Item returns with
			// Missing.Value as the index, and appends AppFolder. The result has no trailing
			// backslash, so SettingsFile or ActivationFile can be appended directly.
			return WtShell32Dll.GetShell32NameSpace((int)Shell32.ShellSpecialFolderConstants.ssfCOMMONAPPDATA).Items().Item(System.Reflection.Missing.Value).Path + AppFolder;
		}

		/// <summary>
		/// Returns the settings.dat file path
		/// </summary>
		/// <returns>
		/// String that represents the configuration file
		/// </returns>
		public static string GetSettingsFilePath()
		{
			// Each call repeats the shell lookup in GetProgramDataAppPath, and neither method
			// catches, so any exception from the shell reaches the caller.
			return GetProgramDataAppPath() + SettingsFile;
		}

		#endregion

		#endregion

		#endregion

	}

}
