using System.Collections.Generic;

namespace Obretix.Applications
{
    /// <summary>
    /// Microsoft Office company product work case
    /// </summary>
    public class WtMicrosoftOffice : WtApplication
    {
        /// <summary>
        /// Office static path
        /// </summary>
        protected const string OfficePath = @"\Office";
        /// <summary>
        /// Recent path
        /// </summary>
        protected const string RecentPath = @"\Recent";

        /// <summary>
        /// Gets Microsoft\Office\Recent
        /// </summary>
        public static List<WtWindowsElement> RecentDocuments { get { return WtDirectory.GetElementsAll(RoamingFolder + @"\Microsoft" + OfficePath + RecentPath, false, false, null, MaskWithout, true); } }
    }
}
