using System.Collections.Generic;

namespace Obretix.Applications
{
    /// <summary>
    /// TeamViewer soft work case
    /// </summary>
    public class WtTeamViewer : WtApplication
    {
        /// <summary>
        /// TeamViewer path
        /// </summary>
        protected const string TeamViewerPath = @"\TeamViewer";
        /// <summary>
        /// Most Recently Used folder path
        /// </summary>
        protected const string MRUPath = @"\MRU";

        /// <summary>
        /// Gets Most Recently Used folder
        /// </summary>
        public static List<WtWindowsElement> MRU { get { return WtDirectory.GetElementsAll(RoamingFolder + TeamViewerPath + MRUPath, true, true, null, MaskWithout, true); } }

        /// <summary>
        /// Gets logs stored in folder
        /// </summary>
        public new static List<WtWindowsElement> Logs { get { return WtDirectory.GetElementsAll(RoamingFolder + TeamViewerPath, false, true, null, MaskWithout, true); } }
    }
}
