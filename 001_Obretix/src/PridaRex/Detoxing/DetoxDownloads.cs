//System
using System.Collections.Generic;


//WT
using Obretix;
using Obretix.Applications;

namespace PridaRex.Detoxing
{
    public class DetoxDownloads : BaseDetox
    {
        /// <summary>
        /// Scans the user's downloads folder
        /// </summary>
        /// <returns>The files found</returns>
        public static List<WtWindowsElement> ScanDownloadsFolder()
        {
            return WtWindowsExplorer.Downloads;
        }
    }
}
