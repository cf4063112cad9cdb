using System.Collections.Generic;

namespace Obretix.Applications
{
    /// <summary>
    /// Bonjour folder work case.
    /// Bonjour is Apple program
    /// </summary>
    public class WtBonjour : WtApple
    {
        /// <summary>
        /// Bonjour static program path
        /// </summary>
        private const string BonjourPath = @"\Bonjour";
        /// <summary>
        /// Resources additional folder mask
        /// </summary>
        private const string ResourcesAdditional = ".Resources";

        /// <summary>
        /// Gets all languages from Bonjour folder
        /// </summary>
        public static List<WtWindowsElement> Languages
        {
            // The relative path is "\Bonjour\Bonjour.Resources", and AnalyzeLanguages appends it
            // to both Program Files roots.
            get { return WtApple.AnalyzeLanguages(BonjourPath + BonjourPath + ResourcesAdditional); }
        }
    }
}
