using System.Collections.Generic;

namespace Obretix.Applications
{
    /// <summary>
    /// Azureus soft work case
    /// </summary>
    public class WtAzureus : WtApplication
    {
        /// <summary>
        /// Azuruas static program path
        /// </summary>
        private const string AzureusPath = @"\Azureus";
        /// <summary>
        /// Temporary folder
        /// </summary>
        private const string TmpPath = @"\tmp";
        /// <summary>
        /// .bak files extendion
        /// </summary>
        private const string BakMask = ".bak";

        /// <summary>
        /// Gets temporary files
        /// </summary>
        public static List<WtWindowsElement> Temp
        {
            // This collects the whole Roaming\Azureus\tmp folder with no include mask.
            get { return WtDirectory.GetElementsAll(RoamingFolder + AzureusPath + TmpPath, false, false, null, MaskWithout, true); }
        }

        /// <summary>
        /// Gets .bak extendion files
        /// </summary>
        public static List<WtWindowsElement> BakFiles
        {
            get
            {
                List<string> maskWith = new List<string>();
                maskWith.Add(BakMask);
                // Only names matching ".bak" under Roaming\Azureus are returned.
                return WtDirectory.GetElementsAll(RoamingFolder + AzureusPath, true, true, maskWith, null, true);
            }
        }
    }
}
