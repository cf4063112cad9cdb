//System
using System.Collections.Generic;

//WT
using Obretix;
using Obretix.Applications;
using Obretix.Applications.Browsers;

using WtRegistry;

namespace PridaRex.Detoxing
{
    /// <summary>
    /// Each scan hands back one property's list unchanged. This category mixes Windows temporary
    /// data with browser cookies, sessions and saved passwords.
    /// </summary>
    public class DetoxTemporaryFiles : BaseDetox
    {

        #region Methods
        #region Scan
        /// <summary>
        /// Scans the windows temporary files on the application
        /// </summary>
        /// <returns>The files found</returns>
        public static List<WtWindowsElement> ScanWindowsTemporaryFiles()
        {
            return WtWindowsExplorer.TemporaryFiles;
        }


        /// <summary>
        /// Scans the windows clipboard on the application
        /// </summary>
        /// <returns>The files found</returns>
        public static List<WtWindowsElement> ScanWindowsClipboard()
        {
            // The clipboard is returned as the same element list type as files, so it can be
            // listed beside them.
            return WtWindowsExplorer.Clipboard;
        }


        /// <summary>
        /// Scans the windows memory dumps on the application
        /// </summary>
        /// <returns>The files found</returns>
        public static List<WtWindowsElement> ScanWindowsMemoryDumps()
        {
            return WtWindowsExplorer.WindowsMemoryDumps;
        }



        /// <summary>
        /// Scans the windows debug symbols on the application
        /// </summary>
        /// <returns>The files found</returns>
        public static List<WtWindowsElement> ScanWindowsDebugSymbols()
        {
            return WtWindowsExplorer.DebugSymbols;
        }

        /// <summary>
        /// Scans the windows old prefetch data on the application
        /// </summary>
        /// <returns>The files found</returns>
        public static List<WtWindowsElement> ScanWindowsOldPrefetchData()
        {
            return WtWindowsExplorer.OldPrefetchData;
        }

        /// <summary>
        /// Scans the windows chkdsk file fragments on the application
        /// </summary>
        /// <returns>The files found</returns>
        public static List<WtWindowsElement> ScanChkdskFileFragments()
        {
            return WtWindowsExplorer.ChkdskFileFragments;
        }

        /// <summary>
        /// Scans the temporary internet files on the application
        /// </summary>
        /// <returns>The files found</returns>
        public static List<WtWindowsElement> ScanTemporaryInternetFiles()
        {
            // Temporary internet files come from WtBrowser rather than from a single browser
            // class.
            return WtBrowser.TemporaryInternetFiles;

        }


        /// <summary>
        /// Scans the windows internet explorer cookies on the application
        /// </summary>
        /// <returns>The files found</returns>
        public static List<WtWindowsElement> ScanInternetExplorerCookies()
        {
            return WtInternetExplorer.Cookies;
        }


        /// <summary>
        /// Scans the mozilla firefox cookies on the application
        /// </summary>
        /// <returns>The files found</returns>
        public static List<WtWindowsElement> ScanMozillaFirefoxCookies()
        {
            return WtMozillaFirefox.Cookies;
        }


        /// <summary>
        /// Scans the application for the mozilla firefox sessions
        /// </summary>
        /// <returns>The files found</returns>
        public static List<WtWindowsElement> ScanMozillaFirefoxSessions()
        {
            return WtMozillaFirefox.Sessions;
        }


        /// <summary>
        /// Scans the mozilla firefox saved passwords on the application
        /// </summary>
        /// <returns>The files found</returns>
        public static List<WtWindowsElement> ScanMozillaFirefoxSavedPasswords()
        {
            // Saved passwords are grouped here with cookies and sessions, not in a category of
            // their own.
            return WtMozillaFirefox.SavedPasswords;
        }


        /// <summary>
        /// Scans the opera cookies on the application
        /// </summary>
        /// <returns>The files found</returns>
        public static List<WtWindowsElement> ScanOperaCookies()
        {
            return WtOpera.Cookies;
        }


        /// <summary>
        /// Scans the opera sessions on the application
        /// </summary>
        /// <returns>The files found</returns>
        public static List<WtWindowsElement> ScanOperaSessions()
        {
            return WtOpera.Sessions;
        }


        /// <summary>
        /// Scans the opera saved passwords on the application
        /// </summary>
        /// <returns>The files found</returns>
        public static List<WtWindowsElement> ScanOperaSavedPasswords()
        {
            return WtOpera.SavedPasswords;
        }


        /// <summary>
        /// Scans the apple safari cookies on the application
        /// </summary>
        /// <returns>The files found</returns>
        public static List<WtWindowsElement> ScanSafariCookies()
        {
            return WtSafari.Cookies;
        }


        /// <summary>
        /// Scans the apple safari sessions on the application
        /// </summary>
        /// <returns>The files found</returns>
        public static List<WtWindowsElement> ScanSafariSessions()
        {
            // Safari sessions read the LastSessions property, while the other browsers expose
            // Sessions.
            return WtSafari.LastSessions;
        }


        /// <summary>
        /// Scans the google chrome cookies on the application
        /// </summary>
        /// <returns>The files found</returns>
        public static List<WtWindowsElement> ScanGoogleChromeCookies()
        {
            return WtGoogleChrome.Cookies;
        }


        /// <summary>
        /// Scans the google chrome sessions on the application
        /// </summary>
        /// <returns>The files found</returns>
        public static List<WtWindowsElement> ScanGoogleChromeSessions()
        {
            return WtGoogleChrome.Sessions;
        }


        /// <summary>
        /// Scans the google chrome saved passwords on the application
        /// </summary>
        /// <returns>The files found</returns>
        public static List<WtWindowsElement> ScanGoogleChromeSavedPasswords()
        {
            return WtGoogleChrome.SavedPasswords;
        }


        #endregion





        #endregion

    }
}
