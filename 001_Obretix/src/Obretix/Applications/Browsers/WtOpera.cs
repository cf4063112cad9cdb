using System;
using System.Collections.Generic;
using System.Diagnostics;
using IWshRuntimeLibrary;
using Microsoft.Win32;

namespace Obretix.Applications.Browsers
{
    /// <summary>
    /// Class for deleting opera history cache
    /// <remarks>Support for 12.11 version</remarks>
    /// </summary>
    public class WtOpera : WtBrowser
    {
        /// <summary>
        /// Application name
        /// </summary>
        public new const string Name = "Opera";
        /// <summary>
        /// Application executable image name
        /// </summary>
        public new const string ApplicationName = "opera";
        /// <summary>
        /// Opera path
        /// </summary>
        private const string OperaPath = @"\Opera";
        /// <summary>
        /// Fast started engine cache
        /// </summary>
        private const string OpCachePath = @"\opcache";
        /// <summary>
        /// Favorites site icons (like Google icon) caches
        /// </summary>
        private const string IconsPath = @"\icons";
        /// <summary>
        /// Downloaded file but not saved in downloads dir (remained after cancel or server not found)
        /// </summary>
        private const string TemporaryDownloadPath = @"\temporary_downloads";
        /// <summary>
        /// Turbo and manual mode pages cache
        /// </summary>
        private const string ApplicationCachePath = @"\application_cache";
        /// <summary>
        /// Vps folder
        /// </summary>
        private const string VpsPath = @"\vps";
        /// <summary>
        /// Urls entered into URL textbox
        /// </summary>
        private const string GlobalHistoryDatMask = "global_history.dat";
        /// <summary>
        /// Search field history with unfocus saving (disabled by default)
        /// </summary>
        private const string SearchFieldHistoryDatMask = "search_field_history.dat";
        /// <summary>
        ///  Adding to favorites history
        /// </summary>
        private const string VLink4DatMask = "vlink4.dat";
        /// <summary>
        ///  Downloads history
        /// </summary>
        private const string DownloadDatMask = "download.dat";
        /// <summary>
        /// Folder with cookies
        /// </summary>
        private const string PStoragePath = @"\pstorage";
        /// <summary>
        /// Typed history
        /// </summary>
        private const string TypedHistoryMask = "typed_history";
        /// <summary>
        /// Sessions folder
        /// </summary>
        private const string SessionsPath = @"\sessions";
        /// <summary>
        /// Saved passwords (urls and logins only)
        /// </summary>
        private const string WandDatMask = "wand.dat";
        /// <summary>
        /// File defines language used in interface
        /// </summary>
        private const string DefaultIniMask = "default.ini";
        /// <summary>
        /// Resource folder
        /// </summary>
        private const string ResourcesMask = "{Resources}";

        #region static

        /// <summary>
        /// Checks if opera instaled on windows
        /// </summary>
        public static bool IsInstalled
        {
            get
            {
                // Opera counts as installed when any InstalledPrograms entry contains "Opera".
                // string.Contains is ordinal and case-sensitive, so an entry with only "opera" in
                // lower case does not match. An empty list gives false.
                List<string> installedPrograms = InstalledPrograms;
                bool isInstalled = false;
                for (int i = 0; i < installedPrograms.Count; i++)
                {
                    if (installedPrograms[i].Contains(WtOpera.Name))
                    {
                        isInstalled = true;
                        // The first match settles the answer, so the rest of the list is not
                        // scanned.
                        break;
                    }
                }
                return isInstalled;
            }
        }

        /// <summary>
        /// Closes opera
        /// </summary>
        public new static void Close()
        {
            // The process name is "opera" without the ".exe" extension, the form
            // GetProcessesByName expects. An empty array leaves nothing to close.
            Process[] operaProcesses = Process.GetProcessesByName(ApplicationName);
            // CloseMainWindow only asks each main window to close and returns at once. It neither
            // waits for the process to exit nor kills it. The try wraps the whole loop, so an
            // exception from one process stops the requests to the rest.
            try { foreach (Process process in operaProcesses) { process.CloseMainWindow(); } }
            catch { }
        }

        /// <summary>
        /// Checks if Opera runned
        /// </summary>
        public new static bool IsRunning { get { return IsRunningApplication(ApplicationName); } }

        /// <summary>
        /// Gets system languages
        /// </summary>
        public static List<WtWindowsElement> Languages
        {
            get
            {
                // Only default.ini files are wanted, and they are searched under both Program
                // Files roots.
                List<string> maskWith = new List<string>();
                maskWith.Add(DefaultIniMask);
                List<WtWindowsElement> response = new List<WtWindowsElement>();
                List<WtWindowsElement> allDefaultiniPaths = WtDirectory.GetElementsAll(ProgramFilesFolder + OperaPath, false, true, maskWith, null, false, true);
                allDefaultiniPaths.AddRange(WtDirectory.GetElementsAll(ProgramFilesX86Folder + OperaPath, false, true, maskWith, null, false, true));
                for (int i = 0; i < allDefaultiniPaths.Count; i++)
                {
                    // Directories in the listing are skipped; only files are parsed.
                    if (allDefaultiniPaths[i].WinElementType == WinElementTypes.File)
                    {
                        WtFile defaultIni = new WtFile(allDefaultiniPaths[i].Path);
                        string text = defaultIni.ReadText();
                        // This parses the text that follows ResourcesMask. For text
                        // "{Resources}abc\de\n", indexAfterSplitter points at "a" and slashIndex
                        // points just past the backslash. versionPath is then "abc\", keeping its
                        // trailing backslash, and languageFolderName is "de".
                        int resourcesSplitterIndex = text.IndexOf(ResourcesMask);
                        int indexAfterSplitter = resourcesSplitterIndex + ResourcesMask.Length;
                        // The parse expects the file to hold ResourcesMask, then a backslash, then
                        // a newline. A file without them is skipped.
                        int slashIndex = text.IndexOf(@"\", indexAfterSplitter) + 1;
                        if (resourcesSplitterIndex < 0 || slashIndex == 0 || text.IndexOf("\n", slashIndex) < 0)
                        {
                            continue;
                        }
                        string versionPath = text.Substring(indexAfterSplitter, slashIndex - indexAfterSplitter);
                        string languageFolderName = text.Substring(slashIndex, text.IndexOf("\n", slashIndex) - slashIndex);
                        List<string> maskWithout = MaskWithout;
                        // The language in use is added to the exclusions, so its folder is never
                        // offered. Only the other entries of the version folder are collected.
                        maskWithout.Add(languageFolderName);
                        // versionPath already ends in a backslash, so the example above gives
                        // Program Files\Opera\abc\. Both roots are searched.
                        List<WtWindowsElement> languagesCheck = WtDirectory.GetElementsAll(ProgramFilesFolder + "\\Opera\\" + versionPath, false, false, null, maskWithout, false, true);
                        languagesCheck.AddRange(WtDirectory.GetElementsAll(ProgramFilesX86Folder + "\\Opera\\" + versionPath, false, false, null, maskWithout, false, true));
                        // AddLanguageToPath is called only when at least one other entry was
                        // found.
                        if (languagesCheck.Count > 0)
                        {
                            response.AddRange(WtLanguages.AddLanguageToPath(languagesCheck, languageFolderName));
                        }
                    }
                }
                return response;
            }
        }

        /// <summary>
        /// Gets opera caches
        /// </summary>
        public static List<WtWindowsElement> Caches
        {
            get
            {
                // All cache folders sit under Local\Opera\Opera. "\Cache" is written inline, while
                // the other four names use constants.
                List<WtWindowsElement> response = WtDirectory.GetElementsAll(LocalFolder + @"\Opera\Opera\Cache", false, false, null, MaskWithout, true);
                response.AddRange(WtDirectory.GetElementsAll(LocalFolder + @"\Opera\Opera" + OpCachePath, false, false, null, MaskWithout, true));
                response.AddRange(WtDirectory.GetElementsAll(LocalFolder + @"\Opera\Opera" + IconsPath, false, false, null, MaskWithout, true));
                response.AddRange(WtDirectory.GetElementsAll(LocalFolder + @"\Opera\Opera" + TemporaryDownloadPath, false, false, null, MaskWithout, true));
                response.AddRange(WtDirectory.GetElementsAll(LocalFolder + @"\Opera\Opera" + ApplicationCachePath, false, false, null, MaskWithout, true));
                return response;
            }
        }

        /// <summary>
        /// Gets opera history
        /// </summary>
        public static List<WtWindowsElement> History
        {
            get
            {
                List<string> maskWith = new List<string>();
                maskWith.Add(GlobalHistoryDatMask);
                maskWith.Add(SearchFieldHistoryDatMask);
                maskWith.Add(VLink4DatMask);
                // History takes the whole vps folder from Local, plus the three named .dat files
                // from the Roaming profile.
                List<WtWindowsElement> response = WtDirectory.GetElementsAll(LocalFolder + @"\Opera\Opera" + VpsPath, false, false, null, MaskWithout, true);
                response.AddRange(GetFilesFromRoamingFolder(maskWith, null));
                return response;
            }
        }

        /// <summary>
        /// Gets download history
        /// </summary>
        public static List<WtWindowsElement> DownloadHistory
        {
            get
            {
                List<string> maskWith = new List<string>();
                maskWith.Add(DownloadDatMask);
                return GetFilesFromRoamingFolder(maskWith, null);
            }
        }

        /// <summary>
        /// Gets cookies list
        /// </summary>
        public new static List<WtWindowsElement> Cookies
        {
            get
            {
                List<string> maskWith = new List<string>();
                maskWith.Add(CookiesMask);
                // Cookies combine the pstorage folder under Local with CookiesMask matches under
                // Roaming. This scan passes false as its last argument, unlike the other folder
                // scans in this class.
                List<WtWindowsElement> response = WtDirectory.GetElementsAll(LocalFolder + @"\Opera\Opera" + PStoragePath, false, false, null, MaskWithout, false);
                response.AddRange(GetFilesFromRoamingFolder(maskWith, null));
                return response;
            }
        }

        /// <summary>
        /// Gets recently typed URL list
        /// </summary>
        public static List<WtWindowsElement> RecentlyTypesURL
        {
            get
            {
                List<string> maskWith = new List<string>();
                maskWith.Add(TypedHistoryMask);
                return GetFilesFromRoamingFolder(maskWith, null);
            }
        }

        /// <summary>
        /// Gets sessions list
        /// </summary>
        public new static List<WtWindowsElement> Sessions
        {
            get
            {
                return WtDirectory.GetElementsAll(RoamingFolder + @"\Opera\Opera" + SessionsPath, false, false, null, MaskWithout, true);
            }
        }

        /// <summary>
        /// Gets saved passwords
        /// </summary>
        public static List<WtWindowsElement> SavedPasswords
        {
            get
            {
                List<string> maskWith = new List<string>();
                maskWith.Add(WandDatMask);
                return GetFilesFromRoamingFolder(maskWith, null);
            }
        }

        /// <summary>
        /// Gets files and (files in directories) from roaming folder By Mask lists
        /// </summary>
        /// <param name="maskWith">mask files with what must contain</param>
        /// <param name="maskWithout">mask files without what must not contain</param>
        private static List<WtWindowsElement> GetFilesFromRoamingFolder(List<string> maskWith, List<string> maskWithout)
        {
            // Every mask-based lookup in this class goes through Roaming\Opera\Opera. Callers here
            // always pass null for maskWithout.
            return WtDirectory.GetElementsAll(RoamingFolder + @"\Opera\Opera", false, true, maskWith, maskWithout, true);
        }

        #endregion
    }
}
