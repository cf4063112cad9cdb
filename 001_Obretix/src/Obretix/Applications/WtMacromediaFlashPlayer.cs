using System.Collections.Generic;

namespace Obretix.Applications
{
    /// <summary>
    /// Macromedia flash player soft work case
    /// </summary>
    public class WtMacromediaFlashPlayer : WtApplication
    {
        /// <summary>
        /// Adobe static path
        /// </summary>
        protected const string AdobePath = @"\Adobe";
        /// <summary>
        /// Macromedia static path
        /// </summary>
        protected const string MacromediaPath = @"\Macromedia";
        /// <summary>
        /// Flash player static path
        /// </summary>
        protected const string FlashPlayerPath = @"\Flash Player";
        /// <summary>
        /// Path with caches
        /// </summary>
        protected const string AssetCachePath = @"\AssetCache";

        /// <summary>
        /// Gets AssetCache folder files
        /// </summary>
        public static List<WtWindowsElement> AssetCache { get { return WtDirectory.GetElementsAll(RoamingFolder + AdobePath + FlashPlayerPath + AssetCachePath, false, false, null, MaskWithout, true); } }

        /// <summary>
        /// Gets Macromedia\Flash Player folder files of all users
        /// </summary>
        public static List<WtWindowsElement> Temp
        {
            get
            {
                // AssetCache reads only the current user's Roaming folder. This property instead
                // walks every profile folder from AllUserAddressFolders.
                List<WtWindowsElement> folders = AllUserAddressFolders;
                List<WtWindowsElement> response = new List<WtWindowsElement>();
                    for (int i = 0; i < folders.Count; i++)
                    {
                        // Each profile contributes its AppData\Roaming\Macromedia\Flash Player
                        // folder. An empty profile list gives an empty result.
                        response.AddRange(WtDirectory.GetElementsAll(folders[i].Path + @"\AppData\Roaming" + MacromediaPath + FlashPlayerPath, true, true, null, MaskWithout, true));
                    }
                return response;

            }
        }
    }
}
