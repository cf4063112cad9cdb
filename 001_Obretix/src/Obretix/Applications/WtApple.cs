using System.Collections.Generic;

namespace Obretix.Applications
{
    /// <summary>
    /// Apple soft work case
    /// </summary>
    public class WtApple : WtApplication
    {
        /// <summary>
        /// Apple static programs path
        /// </summary>
        protected const string ApplePath = @"\Apple";
        /// <summary>
        /// Apple computers static programs path
        /// </summary>
        protected const string AppleComputerPath = @"\Apple Computer";
        /// <summary>
        /// Installer cache folder
        /// </summary>
        protected const string InstallerCachePath = @"\Installer Cache";
        /// <summary>
        /// In this folder you can search Apple soft Language.dll files
        /// </summary>
        private const string AppleApplicationSupportPath = "\\Apple Application Support";
        /// <summary>
        /// Path were .lproj provided in all subfolders separately
        /// </summary>
        private const string CFNetworkResourcesPath = "\\CFNetwork.resources";
        /// <summary>
        /// Path were .lproj provided in all subfolders separately
        /// </summary>
        private const string CoreFoundationResourcesPath = "\\CoreFoundation.resources";
        /// <summary>
        /// Path were .lproj provided in all subfolders separately
        /// </summary>
        private const string WebKitResourcesPath = "\\WebKit.resources";
        /// <summary>
        /// In this folder you can search Apple soft Language.dll files
        /// </summary>
        private const string MobileDeviceSupportPath = "\\Mobile Device Support";
        /// <summary>
        /// Short language length
        /// </summary>
        private const int ShortLanguageLength = 2;
        /// <summary>
        /// Additional path to finish file path
        /// </summary>
        private const string AdditionalPath = ".lproj";

        /// <summary>
        /// Gets languages of ApplicationSupport dir
        /// </summary>
        public static List<WtWindowsElement> ApplicationSupportLanguages
        {
            get
            {
                // This lists Common Files\Apple\Apple Application Support under both Program Files
                // roots. Each directory found there is analyzed with its own full path.
                List<WtWindowsElement> files = WtDirectory.GetElementsAll(ProgramFilesFolder + @"\Common Files" + ApplePath + AppleApplicationSupportPath, true, false, null, MaskWithout);
                files.AddRange(WtDirectory.GetElementsAll(ProgramFilesX86Folder + @"\Common Files" + ApplePath + AppleApplicationSupportPath, true, false, null, MaskWithout));
                List<WtWindowsElement> response = new List<WtWindowsElement>();
                for (int i = 0; i < files.Count; i++)
                {
                    // Files in the listing are skipped; only directories are passed on for .lproj
                    // analysis.
                    if (files[i].WinElementType == WinElementTypes.Directory)
                    {
                        response.AddRange(AnalyzeLanguages(files[i].Path, true));
                    }
                }
                return response;
            }
        }

        /// <summary>
        /// Gets languages of MobileDeviceSupport dir
        /// </summary>
        public static List<WtWindowsElement> MobileDeviceSupportLanguages
        {
            get
            {
                // This follows the same pattern as ApplicationSupportLanguages, rooted at Mobile
                // Device Support.
                List<WtWindowsElement> files = WtDirectory.GetElementsAll(ProgramFilesFolder + @"\Common Files" + ApplePath + MobileDeviceSupportPath, true, false, null, MaskWithout);
                files.AddRange(WtDirectory.GetElementsAll(ProgramFilesX86Folder + @"\Common Files" + ApplePath + MobileDeviceSupportPath, true, false, null, MaskWithout));
                List<WtWindowsElement> response = new List<WtWindowsElement>();
                for (int i = 0; i < files.Count; i++)
                {
                    if (files[i].WinElementType == WinElementTypes.Directory)
                    {
                        response.AddRange(AnalyzeLanguages(files[i].Path, true));
                    }
                }
                return response;
            }
        }

        /// <summary>
        /// Gets caches, which stores in All Users folder
        /// </summary>
        public new static List<WtWindowsElement> Caches
        {
            get
            {
                List<string> maskWith = new List<string>();
                maskWith.Add(CacheMask);
                // CacheMask matches come from All Users\Apple, and the Installer Cache folder is
                // added with no include mask.
                List<WtWindowsElement> response = WtDirectory.GetElementsAll(AllUsersFolder + ApplePath, true, true, maskWith, null);
                response.AddRange(WtDirectory.GetElementsAll(AllUsersFolder + ApplePath + InstallerCachePath, false, false, null, MaskWithout));
                return response;
            }
        }

        /// <summary>
        /// Gets Cache from computer installer
        /// From what is unknown. Windows installer its not. 
        /// Program packed to directory hardly identified
        /// </summary>
        public static List<WtWindowsElement> ComputerInstallerCache
        {
            get
            {
                List<string> maskWith = new List<string>();
                maskWith.Add(CacheMask);
                // This works the same way as Caches, but is rooted at All Users\Apple Computer.
                List<WtWindowsElement> response = WtDirectory.GetElementsAll(AllUsersFolder + AppleComputerPath, true, true, maskWith, null);
                response.AddRange(WtDirectory.GetElementsAll(AllUsersFolder + AppleComputerPath + InstallerCachePath, false, false, null, MaskWithout));
                return response;
            }
        }

        /// <summary>
        /// Makes .lproj analise
        /// </summary>
        /// <param name="path">path to analyze</param>
        /// <param name="isFullPath">fullPath</param>
        protected static List<WtWindowsElement> AnalyzeLanguages(string path, bool isFullPath = false)
        {
            List<WtWindowsElement> response = new List<WtWindowsElement>();
            List<WtWindowsElement> directories = new List<WtWindowsElement>();
            // With isFullPath set, the path is searched as given. Otherwise it is relative, as
            // Bonjour, iPod and iTunes pass it, and it is appended to both Program Files roots.
            if (isFullPath)
            {
                directories.AddRange(WtDirectory.GetElementsAll(path, false, false, null, MaskWithout, true));
            }

            else
            {
                directories.AddRange(WtDirectory.GetElementsAll(ProgramFilesFolder + path, false, false, null, MaskWithout, true));
                directories.AddRange(WtDirectory.GetElementsAll(ProgramFilesX86Folder + path, false, false, null, MaskWithout, true));
            }
            // Both system language forms are read once, so every folder is compared against the
            // same values.
            string systemShortLanguage = WtLanguages.GetSystemShortLanguage();
            string systemLanguage = WtLanguages.GetSystemLanguage();
            for (int i = 0; i < directories.Count; i++)
            {
                // Two cases make Substring throw: a last path segment shorter than two characters,
                // or a path without ".lproj". The catch drops that entry and the loop continues.
                try
                {
                    if (directories[i].WinElementType == WinElementTypes.Directory)
                    {
                        // The language code is the first two characters of the last path segment.
                        // For example, "...\WebKit.resources\fr.lproj" gives "fr".
                        int rightIndex = directories[i].Path.LastIndexOf(@"\") + 1;
                        int length = ShortLanguageLength;
                        string language = directories[i].Path.Substring(rightIndex, length);
                        // The test is a substring match. If the system language is "en-US", it
                        // contains "en", so en.lproj stays off the list.
                        if (!systemShortLanguage.Contains(language) && !systemLanguage.Contains(language))
                        {
                            // Path is overwritten in place. It becomes LanguageByPath's result for
                            // the path cut before its first ".lproj", then ": ", then the original
                            // path. Callers therefore get a display string, not a bare path.
                            directories[i].Path = WtLanguages.LanguageByPath(directories[i].Path.Substring(0, directories[i].Path.IndexOf(AdditionalPath))) + ": " + directories[i].Path;
                            response.Add(directories[i]);
                        }
                    }
                }
                catch { }
            }
            return response;
        }

    }
}
