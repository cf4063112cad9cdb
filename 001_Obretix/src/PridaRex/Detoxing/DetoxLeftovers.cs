//System
using System.Collections.Generic;


//WT
using Obretix;
using Obretix.Applications;

namespace PridaRex.Detoxing
{
    public class DetoxLeftovers : BaseDetox
    {
        /// <summary>
        /// Scans the application for the files created by the user
        /// </summary>
        /// <returns>The files found</returns>
         public static List<WtWindowsElement> ScanApplicationLeftovers()
        {
            // Returns the list from WtWindowsExplorer.Leftovers as it is; this method makes no
            // copy.
            return WtWindowsExplorer.Leftovers;
        }
    }
}
