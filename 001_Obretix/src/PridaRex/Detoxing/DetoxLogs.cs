//System
using System.Collections.Generic;


//WT
using Obretix;
using Obretix.Applications;
using Obretix.Applications.Browsers;

namespace PridaRex.Detoxing
{
    /// <summary>
    /// Each scan passes one property's list through unchanged; nothing here filters, merges or
    /// copies the results.
    /// </summary>
    public class DetoxLogs : BaseDetox
    {
        /// <summary>
        /// Scans the user logs on the application
        /// </summary>
        /// <returns>The files found</returns>
        public static List<WtWindowsElement> ScanUserLogs()
        {
            return WtWindowsExplorer.UserLogs;
        }


        /// <summary>
        /// Scans the system logs on the application
        /// </summary>
        /// <returns>The files found</returns>
        public static List<WtWindowsElement> ScanSystemLogs()
        {
            return WtWindowsExplorer.SystemLogs;
        }

        /// <summary>
        /// Scans the windows error reporting on the application
        /// </summary>
        /// <returns>The files found</returns>
        public static List<WtWindowsElement> ScanWindowsErrorReporting()
        {
            return WtWindowsExplorer.ErrorReporting;
        }

        /// <summary>
        /// Scans the windows log files on the application
        /// </summary>
        /// <returns>The files found</returns>
        public static List<WtWindowsElement> ScanWindowsLogFiles()
        {
            return WtWindowsExplorer.Logs;
        }

        /// <summary>
        /// Scans the mozilla firefox crash reports on the application
        /// </summary>
        /// <returns>The files found</returns>
        public static List<WtWindowsElement> ScanMozillaFirefoxCrashReports()
        {
            // Firefox crash reports come from WtMozillaFirefox, while every other log scan here
            // reads WtWindowsExplorer.
            return WtMozillaFirefox.CrashReports;
        }


        

    }
}
