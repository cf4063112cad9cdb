//System
using System.Collections.Generic;


//WT
using Obretix;
using Obretix.Applications;
using Obretix.Applications.Browsers;

namespace PridaRex.Detoxing
{
    /// <summary>
    /// Each scan passes one provider's list on, as DetoxLogs does; only the application caches
    /// join several lists.
    /// </summary>
    public class DetoxCaches : BaseDetox
    {
        public static List<WtWindowsElement> ScanMozillaFirefoxCaches()
        {
            // The provider's list is returned as it comes. Nothing is filtered or added here.
            return WtMozillaFirefox.Caches;
        }

        public static List<WtWindowsElement> ScanOperaCaches()
        {
            return WtOpera.Caches;
        }

        public static List<WtWindowsElement> ScanSafariCaches()
        {
            return WtSafari.Caches;
        }

        public static List<WtWindowsElement> ScanGoogleChromeCaches()
        {
            return WtGoogleChrome.Caches;
        }

        /// <summary>
        /// Joins the caches of the applications that keep one
        /// </summary>
        /// <returns>The files found</returns>
        public static List<WtWindowsElement> ScanApplicationCaches()
        {
            // The joined list keeps the order of these AddRange calls, and a path reported by two
            // providers appears twice. AddRange throws ArgumentNullException if any provider gives
            // null.
            List<WtWindowsElement> aFullList = new List<WtWindowsElement>();
            aFullList.AddRange(WtApple.Caches);
            aFullList.AddRange(WtItunes.iTunesCaches);
            aFullList.AddRange(WtTortoiseSVN.Caches);
            aFullList.AddRange(WtWindowsDefender.Caches);
            aFullList.AddRange(WtWindowsLive.Caches);
            aFullList.AddRange(WtWindowsMediaPlayer.Caches);
            aFullList.AddRange(WtMacromediaFlashPlayer.AssetCache);
            aFullList.AddRange(WtPokerStars.ImgCache);
            aFullList.AddRange(WtUtorrent.ImageCache);
            return aFullList;
        }

        public static List<WtWindowsElement> ScanDNSCaches()
        {
            // The DNS, font and Windows caches all come from WtWindowsExplorer.
            return WtWindowsExplorer.DNSCaches;
        }

        public static List<WtWindowsElement> ScanFontCaches()
        {
            return WtWindowsExplorer.FontCache;
        }

        public static List<WtWindowsElement> ScanWindowsCaches()
        {
            return WtWindowsExplorer.Caches;
        }

        public static List<WtWindowsElement> ScanCachedWindowsUpdateDownloads()
        {
            return WtWindowsExplorer.CachedWindowsUpdateDownloads;
        }
    }
}
