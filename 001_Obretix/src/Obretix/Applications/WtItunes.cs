using System.Collections.Generic;

namespace Obretix.Applications
{
    /// <summary>
    /// iTunes folder work case.
    /// iTunes is Apple program
    /// </summary>
    public class WtItunes : WtApple
    {
        /// <summary>
        /// iTunes static program path
        /// </summary>
        private const string ITunesPath = @"\iTunes";
        /// <summary>
        /// Resources additional folder mask
        /// </summary>
        private const string ResourcesAdditional = ".Resources";
        /// <summary>
        /// HelperResources additional folder mask
        /// </summary>
        private const string HelperResourcesAdditional = "Helper.Resources";
        /// <summary>
        /// MiniPlayerResources additional folder mask
        /// </summary>
        private const string MiniPlayerResourcesAdditional = "MiniPlayer.Resources";

        /// <summary>
        /// Gets all languages from ITunes folder
        /// </summary>
        public static List<WtWindowsElement> Languages
        {
            // The relative path is "\iTunes\iTunes.Resources", searched under both Program Files
            // roots.
            get { return WtApple.AnalyzeLanguages(ITunesPath + ITunesPath + ResourcesAdditional); }
        }

        /// <summary>
        /// Gets all languages from ITunesHelper folder
        /// </summary>
        public static List<WtWindowsElement> HelperLanguages
        {
            // The suffix has no leading dot, so it joins the folder name directly:
            // "\iTunes\iTunesHelper.Resources".
            get { return WtApple.AnalyzeLanguages(ITunesPath + ITunesPath + HelperResourcesAdditional); }
        }

        /// <summary>
        /// Gets all languages from ITunesMiniPlayer folder
        /// </summary>
        public static List<WtWindowsElement> MiniPlayerLanguages
        {
            // Likewise, this gives "\iTunes\iTunesMiniPlayer.Resources".
            get { return WtApple.AnalyzeLanguages(ITunesPath + ITunesPath + MiniPlayerResourcesAdditional); }
        }

        /// <summary>
        /// Gets ITunes caches
        /// </summary>
        public static List<WtWindowsElement> iTunesCaches
        {
            get
            {
                List<string> maskWith = new List<string>();
                maskWith.Add(CacheMask);
                // Cache matches come from Local\Apple Computer\iTunes, not from Program Files.
                return WtDirectory.GetElementsAll(LocalFolder + AppleComputerPath + ITunesPath, true, true, maskWith, null);
            }
        }
    }
}
