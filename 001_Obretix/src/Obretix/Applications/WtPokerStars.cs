using System.Collections.Generic;

namespace Obretix.Applications
{
    /// <summary>
    /// PokerStars soft class work case
    /// </summary>
    public class WtPokerStars : WtApplication
    {
        /// <summary>
        /// PokerStars path
        /// </summary>
        protected const string PokerStarsPath = @"\PokerStars";
        /// <summary>
        /// Image cache path
        /// </summary>
        protected const string imgCachePath = @"\ImgCache";

        /// <summary>
        /// Gets cache
        /// </summary>
        public static List<WtWindowsElement> ImgCache { get { return WtDirectory.GetElementsAll(LocalFolder + PokerStarsPath + imgCachePath, false, false, null, MaskWithout, true); } }
    }
}
