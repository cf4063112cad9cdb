using System.Collections.Generic;

namespace Obretix.Applications
{
    /// <summary>
    /// iPod folder work case.
    /// iPod is Apple program
    /// </summary>
    public class WtIpod : WtApple
    {
        /// <summary>
        /// iPod static program path
        /// </summary>
        private const string IPodPath = @"\iPod";
        /// <summary>
        ///  bin path
        /// </summary>
        private const string BinPath = @"\bin";
        /// <summary>
        ///  iPodService.Resources path
        /// </summary>
        private const string IPodServiceResourcesPath = @"\iPodService.Resources";

        /// <summary>
        /// Gets all languages from iPod folder
        /// </summary>
        public static List<WtWindowsElement> Languages
        {
            // This builds the relative path "\iPod\bin\iPodService.Resources", which
            // AnalyzeLanguages searches under both Program Files and Program Files (x86).
            get { return WtApple.AnalyzeLanguages(IPodPath + BinPath + IPodServiceResourcesPath); }
        }
    }
}
