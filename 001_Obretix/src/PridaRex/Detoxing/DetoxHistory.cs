//System
using System.Collections.Generic;
using Microsoft.Win32;


//WT
using Obretix;
using Obretix.Applications.Browsers;

namespace PridaRex.Detoxing
{
    /// <summary>
    /// Each scan passes one browser property's list on, as DetoxLogs does; only Internet
    /// Explorer's typed URLs are read here, from the registry.
    /// </summary>
    public class DetoxHistory : BaseDetox
    {
        /// <summary>
        /// This path is relative to HKEY_CURRENT_USER. The same text also prefixes every reported
        /// element path.
        /// </summary>
        private const string InternetExplorerTypedURLsPath = @"Software\Microsoft\Internet Explorer\TypedURLs";

        public static List<WtWindowsElement> ScanInternetExplorerHistory()
        {
            return WtInternetExplorer.History;
        }

        /// <summary>
        /// Internet Explorer keeps each typed URL as a value of its TypedURLs key
        /// </summary>
        /// <returns>One registry element a value</returns>
        public static List<WtWindowsElement> ScanInternetExplorerRecentlyTypesURLs()
        {
            List<WtWindowsElement> list = new List<WtWindowsElement>();
            // OpenSubKey with only a name opens read-only. A missing key gives null, and the
            // method then returns an empty list.
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(InternetExplorerTypedURLsPath))
            {
                if (key != null)
                {
                    foreach (string name in key.GetValueNames())
                    {
                        list.Add(new WtWindowsElement(InternetExplorerTypedURLsPath + @"\" + name, WinElementTypes.Registry));
                    }
                }
            }
            // The key is disposed before this point. The elements carry only path text.
            return list;
        }

        public static List<WtWindowsElement> ScanInternetExplorerDownloadHistory()
        {
            return WtInternetExplorer.DownloadHistory;
        }

        public static List<WtWindowsElement> ScanMozillaFirefoxHistory()
        {
            return WtMozillaFirefox.History;
        }

        public static List<WtWindowsElement> ScanMozillaFirefoxAutocompleteFormHistory()
        {
            return WtMozillaFirefox.AutocompleteFormHistory;
        }

        public static List<WtWindowsElement> ScanMozillaFirefoxSitePreferences()
        {
            return WtMozillaFirefox.SitePreferences;
        }

        public static List<WtWindowsElement> ScanMozillaFirefoxDownloadHistory()
        {
            return WtMozillaFirefox.DownloadHistory;
        }

        public static List<WtWindowsElement> ScanMozillaFirefoxTopSites()
        {
            return WtMozillaFirefox.TopSites;
        }

        public static List<WtWindowsElement> ScanOperaHistory()
        {
            return WtOpera.History;
        }

        public static List<WtWindowsElement> ScanOperaRecentlyTypesURLs()
        {
            return WtOpera.RecentlyTypesURL;
        }

        public static List<WtWindowsElement> ScanOperaDownloadHistory()
        {
            return WtOpera.DownloadHistory;
        }

        public static List<WtWindowsElement> ScanSafariHistory()
        {
            return WtSafari.History;
        }

        public static List<WtWindowsElement> ScanSafariDownloadHistory()
        {
            return WtSafari.DownloadHistory;
        }

        public static List<WtWindowsElement> ScanSafariTopSites()
        {
            return WtSafari.TopSites;
        }

        public static List<WtWindowsElement> ScanGoogleChromeHistory()
        {
            return WtGoogleChrome.History;
        }

        public static List<WtWindowsElement> ScanGoogleChromeAutocompleteFormHistory()
        {
            return WtGoogleChrome.AutocompleteFormHistory;
        }

        public static List<WtWindowsElement> ScanGoogleChromeRecentlyTypesURLs()
        {
            return WtGoogleChrome.RecentlyTypesURLs;
        }

        public static List<WtWindowsElement> ScanGoogleChromeTopSites()
        {
            return WtGoogleChrome.TopSites;
        }
    }
}
