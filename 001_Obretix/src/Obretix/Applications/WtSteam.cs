/*
 * Collects Steam log files and crash dumps from both the 64-bit and x86 Program Files roots. Each
 * property builds its list from ProgramFilesFolder first, then appends the matches from
 * ProgramFilesX86Folder.
 */
using System.Collections.Generic;

namespace Obretix.Applications
{
    /// <summary>
    /// Steam work case
    /// </summary>
    public class WtSteam : WtApplication
    {
        /// <summary>
        /// Steam static path
        /// </summary>
        protected const string SteamPath = @"\Steam";
        
        /// <summary>
        /// Steam logs
        /// </summary>
        protected const string LogTxtMask = @"_log.txt";
        
        /// <summary>
        /// Steam logs
        /// </summary>
        protected const string LogMask = @".log";

        /// <summary>
        /// Steam dump static path
        /// </summary>
        protected const string DumpsPath = @"\dumps";

        /// <summary>
        /// Steam logs
        /// </summary>
        public new static List<WtWindowsElement> Logs
        {
            get
            {
                // A new mask list is built on every get, so callers never share or change it; it
                // holds the "_log.txt" and ".log" masks.
                List<string> maskWith = new List<string>();
                maskWith.Add(LogTxtMask);
                maskWith.Add(LogMask);
                List<WtWindowsElement> response = WtDirectory.GetElementsAll(ProgramFilesFolder + SteamPath, true, true, maskWith, null, true);
                // The x86 matches come after the 64-bit ones in the returned list.
                response.AddRange(WtDirectory.GetElementsAll(ProgramFilesX86Folder + SteamPath, true, true, maskWith, null, true));
                return response;
            }
        }

        /// <summary>
        /// Steam dump
        /// </summary>
        public static List<WtWindowsElement> Dumps
        {
            get
            {
                // The literal path equals SteamPath + DumpsPath, but it does not use them, so
                // changing those constants leaves Dumps unchanged.
                List<WtWindowsElement> response = WtDirectory.GetElementsAll(ProgramFilesFolder + @"\Steam\dumps", false, false, null, MaskWithout, true);
                response.AddRange(WtDirectory.GetElementsAll(ProgramFilesX86Folder + @"\Steam\dumps", false, false, null, MaskWithout, true));
                return response;
            }
        }
    }
}
