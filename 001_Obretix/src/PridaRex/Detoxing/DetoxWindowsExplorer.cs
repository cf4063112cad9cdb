//System
using System.Collections.Generic;

//WT
using Obretix;
using Obretix.Applications;
using Obretix.Applications.Browsers;

namespace PridaRex.Detoxing
{
    /// <summary>
    /// Each scan returns one WtWindowsExplorer property's list unchanged; which paths apply to the
    /// running Windows version is decided there.
    /// </summary>
    public class DetoxWindowsExplorer : BaseDetox
    {
        /// <summary>
        /// Scans the application for this specific windows version for the
        /// most recently opened documents
        /// </summary>
        /// <returns>The files found</returns>
        public static List<WtWindowsElement> ScanRecentDocuments()
        {
            return WtWindowsExplorer.RecentDocuments;
        }


        /// <summary>
        /// Scans the application for this specific windows version for the history of the users 
        /// network shortcuts
        /// </summary>
        /// <returns>The files found</returns>
        public static List<WtWindowsElement> ScanNetworkShortcuts()
        {
            return WtWindowsExplorer.NetworkShortcuts;
        }


        /// <summary>
        /// Scans the application for this specific windows version for the history of the users 
        /// printer shortcuts
        /// </summary>
        /// <returns>The files found</returns>
        public static List<WtWindowsElement> ScanPrinterShortcuts()
        {
            return WtWindowsExplorer.PrinterShortcuts;
        }


        /// <summary>
        /// Scans the application for this specific windows version for the
        /// thumbnail cache
        /// </summary>
        /// <returns>The files found</returns>
        public static List<WtWindowsElement> ScanThumbnailCache()
        {
            return WtWindowsExplorer.ThumbnailCache;
        }


        /// <summary>
        /// Scans the application for this specific windows version for
        /// the most recently opened windows files related to te taskbar
        /// </summary>
        /// <returns>The files found</returns>
        public static List<WtWindowsElement> ScanTaskbarJumpLists()
        {
            return WtWindowsExplorer.TaskbarJumpLists;
        }

        /// <summary>
        /// Scans the application for the this spacific windows folder with the
        /// songs, videos and picturse that have beeen saved in the windows libaray
        /// </summary>
        /// <returns>The files found</returns>
        public static List<WtWindowsElement> ScanPublicMultimedia()
        {
            // Unlike the history and cache scans here, this one lists saved songs, videos and
            // pictures from the public library folders.
            return WtWindowsExplorer.PublicMultimedia;
        }
    }
}
