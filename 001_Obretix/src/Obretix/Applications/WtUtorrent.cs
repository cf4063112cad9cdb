using System.Collections.Generic;

namespace Obretix.Applications
{
    /// <summary>
    /// Utorrent soft class work case
    /// </summary>
    public class WtUtorrent : WtApplication
    {
        /// <summary>
        /// Utorrent path
        /// </summary>
        protected const string UtorrentPath = @"\uTorrent";
        /// <summary>
        /// .torrent extendion mask
        /// </summary>
        protected const string TorrentMask = @".torrent";
        /// <summary>
        /// dat.old extendion mask
        /// </summary>
        protected const string DatOldMask = @"dat.old";
        /// <summary>
        /// Image cache path
        /// </summary>
        protected const string DlimagecachePath = @"\dlimagecache";

        /// <summary>
        /// Gets files with .torrent extendion
        /// </summary>
        public static List<WtWindowsElement> TorrentFiles
        {
            get
            {
                List<string> maskWith = new List<string>();
                maskWith.Add(TorrentMask);
                return WtDirectory.GetElementsAll(RoamingFolder + UtorrentPath, false, true, maskWith, null, true);
            }
        }

        /// <summary>
        /// Gets files with dat.old extendion
        /// </summary>
        public static List<WtWindowsElement> OldData
        {
            get
            {
                List<string> maskWith = new List<string>();
                maskWith.Add(DatOldMask);
                // The mask "dat.old" has no leading dot, unlike ".torrent".
                return WtDirectory.GetElementsAll(RoamingFolder + UtorrentPath, false, true, maskWith, null, true);
            }
        }

        /// <summary>
        /// Gets cache
        /// </summary>
        public static List<WtWindowsElement> ImageCache { get { return WtDirectory.GetElementsAll(RoamingFolder + @"\uTorrent" + DlimagecachePath, false, false, null, MaskWithout, true); } }
    }
}
