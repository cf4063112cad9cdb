using System.Collections.Generic;

namespace Obretix.Applications
{
    /// <summary>
    /// TortoiseSVN soft work case
    /// </summary>
    public class WtTortoiseSVN : WtApplication
    {
        /// <summary>
        /// TortoiseSVN path
        /// </summary>
        protected const string TortoiseSVNPath = @"\TortoiseSVN";
        /// <summary>
        /// Cache path
        /// </summary>
        protected const string LogcachePath = @"\logcache";
        /// <summary>
        /// .chm files extendion
        /// </summary>
        protected const string ChmMask = ".chm";

        /// <summary>
        /// Gets logcache folder files
        /// </summary>
        public static List<WtWindowsElement> Caches { get { return WtDirectory.GetElementsAll(RoamingFolder + TortoiseSVNPath + LogcachePath, false, false, null, MaskWithout, true); } }

        /// <summary>
        /// Gets logs stored in folder
        /// </summary>
        public new static List<WtWindowsElement> Logs { get { return WtDirectory.GetElementsAll(RoamingFolder + TortoiseSVNPath, false, true, null, MaskWithout, true); } }

        /// <summary>
        /// Gets .chm extendion files
        /// </summary>
        public static List<WtWindowsElement> HelpFiles
        {
            get
            {
                List<string> maskWith = new List<string>();
                maskWith.Add(ChmMask);
                // .chm help files are collected from TortoiseSVN under both Program Files roots.
                // Caches and Logs look only in the Roaming profile.
                List<WtWindowsElement> response = WtDirectory.GetElementsAll(ProgramFilesFolder + TortoiseSVNPath, true, true, maskWith, null, true);
                response.AddRange(WtDirectory.GetElementsAll(ProgramFilesX86Folder + TortoiseSVNPath, true, true, maskWith, null, true));
                return response;
            }
        }        
    }
}
