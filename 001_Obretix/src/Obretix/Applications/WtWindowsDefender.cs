using Microsoft.Win32;
using System.Collections.Generic;

namespace Obretix.Applications
{
    /// <summary>
    /// Windows Defender soft work case
    /// </summary>
    public class WtWindowsDefender : WtApplication
    {
        /// <summary>
        /// Windows Defender path
        /// </summary>
        protected const string WindowsDefenderPath = @"\Windows Defender";
        /// <summary>
        /// Results path
        /// </summary>
        protected const string ScansHistoryResultsPath = @"\Scans\History\Results";
        /// <summary>
        /// Logs extendion
        /// </summary>
        protected const string LogMask = ".log";

        /// <summary>
        /// Gets Windows Defender\Scans\History\Results
        /// </summary>
        public static List<WtWindowsElement> Results { get { return WtDirectory.GetElementsAll(ProgramDataFolder + @"\Microsoft" + WindowsDefenderPath + ScansHistoryResultsPath, true, true, null, MaskWithout, true); } }

        /// <summary>
        /// Gets Windows Defender logs
        /// </summary>
        public new static List<WtWindowsElement> Logs
        {
            get
            {
                List<string> maskWith = new List<string>();
                maskWith.Add(LogMask);
                // Logs and Caches both search ProgramData\Microsoft\Windows Defender with the same
                // flags. Only the mask differs: ".log" here and CacheMask below.
                return WtDirectory.GetElementsAll(ProgramDataFolder + @"\Microsoft" + WindowsDefenderPath, true, true, maskWith, null, true);
            }
        }

        /// <summary>
        /// Gets all windows defender caches grouped with directory
        /// </summary>
        public new static List<WtWindowsElement> Caches
        {
            get
            {
                List<string> maskWith = new List<string>();
                maskWith.Add(CacheMask);
                // The root is the same as for Logs, so any change to the folder path should be
                // made in both properties.
                return WtDirectory.GetElementsAll(ProgramDataFolder + @"\Microsoft" + WindowsDefenderPath, true, true, maskWith, null, true);
            }
        }
    }
}
