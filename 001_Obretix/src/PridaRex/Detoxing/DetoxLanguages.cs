//System
using System.Collections.Generic;


//WT
using Obretix;
using Obretix.Applications;
using Obretix.Applications.Browsers;

namespace PridaRex.Detoxing
{
    public class DetoxLanguages : BaseDetox
    {
         /// <summary>
        /// Scans all the application, and detects their languages files
        /// </summary>
        /// <returns>The files found</returns>
        public static List<WtWindowsElement> ScanApplicationLanguages()
        {
            // AddRange appends to the very list WtOpera.Languages returned; no new list is built
            // here, so the other applications' language files end up in that same object.
            List<WtWindowsElement> aFullList;
            aFullList =WtOpera.Languages;
            aFullList.AddRange(WtItunes.Languages);
            aFullList.AddRange(WtItunes.HelperLanguages);
            aFullList.AddRange(WtItunes.MiniPlayerLanguages);
            aFullList.AddRange(WtIpod.Languages);
            aFullList.AddRange(WtApple.ApplicationSupportLanguages);
            aFullList.AddRange(WtApple.MobileDeviceSupportLanguages);
            aFullList.AddRange(WtBonjour.Languages);
            return aFullList;
        }

         /// <summary>
         /// Detoxes the the languages folder
         /// </summary>
        /// <param name="element"> </param>
        public static void Detox(WtWindowsElement element)
        {
            // RemoveLanguageFromPath takes and returns a list, so the single element is wrapped in
            // one; only the first returned item is detoxed.
            List<WtWindowsElement> list = new List<WtWindowsElement>();
            list.Add(element);
            list = WtLanguages.RemoveLanguageFromPath(list);
            BaseDetox.Detox(list[0]);
        }

    }
}
