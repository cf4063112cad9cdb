/*
 * Collects startup problems by calling ScanKey for two HKEY_CURRENT_USER keys and then for each
 * HKEY_LOCAL_MACHINE path, appending every result to one list in call order. ScanMachineKey only
 * joins a path and a suffix and passes them to ScanKey with SECTION_MACHINE.
 */
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using WtSystemEnvironment;

namespace WtRegistry
{
    /// <summary>
    /// Reports Run and RunOnce style values under HKEY_LOCAL_MACHINE, and the Run and RunOnce
    /// values of the ScanKey part under HKEY_CURRENT_USER, whose program is missing; the fix deletes
    /// the value.
    /// </summary>
    public partial class WtRegistryStartupScanner : WtRegistryScanner
    {
        private const string TARGET_DIR = @"%USERSPROFILE%\Start Menu\Programs\Startup";
        private const string DEFAULT_DIR = @"%PROGRAMFILES%\StartupPath";
        private const string NAME_KEY1 = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Run";
        private const string NAME_KEY2 = @"SOFTWARE\Microsoft\Windows\CurrentVersion\RunOnce";
        private const string NAME_KEY3 = @"SOFTWARE\Microsoft\Windows\CurrentVersion\RunServices";
        private const string NAME_KEY4 = @"SOFTWARE\Microsoft\Windows\CurrentVersion\RunServicesOnce";
        private const string NAME_KEY5 = @"SOFTWARE\Microsoft\Windows\CurrentVersion\RunOnce\Setup";
        private const string NAME_KEY6 = @"SOFTWARE\Microsoft\Windows\CurrentVersion\RunOnceEx";
        private const string NAME_KEY7 = @"SOFTWARE\Microsoft\Windows\CurrentVersion\RunOnceEx\0001";
        private const string NAME_KEY8 = @"SOFTWARE\Microsoft\Windows\CurrentVersion\RunOnceEx\0001\Depend";

        public override List<WtRegistryProblem> Scan()
        {
            List<WtRegistryProblem> problems = new List<WtRegistryProblem>();

            // HKLM's Run and RunOnce are NAME_KEY1 and NAME_KEY2, so each key is read once.
            problems.AddRange(ScanKey(SECTION_USER, TARGET_PATH_RUN));
            problems.AddRange(ScanKey(SECTION_USER, TARGET_PATH_RUN_ONCE));
            // The eight machine paths cover Run, RunOnce, RunServices and RunServicesOnce, plus
            // RunOnce\Setup and RunOnceEx down to its 0001\Depend subkey.
            problems.AddRange(ScanMachineKey(NAME_KEY1));
            problems.AddRange(ScanMachineKey(NAME_KEY2));
            problems.AddRange(ScanMachineKey(NAME_KEY3));
            problems.AddRange(ScanMachineKey(NAME_KEY4));
            problems.AddRange(ScanMachineKey(NAME_KEY5));
            problems.AddRange(ScanMachineKey(NAME_KEY6));
            problems.AddRange(ScanMachineKey(NAME_KEY7));
            problems.AddRange(ScanMachineKey(NAME_KEY8));
            // The suffix is appended with no backslash, so NAME_KEY8 with /1 names a key ending in
            // Depend/1; a slash is an ordinary character in a key name, not a separator.
            problems.AddRange(ScanMachineKey(NAME_KEY8, "/1"));
            problems.AddRange(ScanMachineKey(NAME_KEY8, "/2"));
            return problems;
        }

        /// <summary>
        /// With the default empty suffix, the path is used unchanged.
        /// </summary>
        protected List<WtRegistryProblem> ScanMachineKey(string targetPath, string add = "")
        {
            return ScanKey(SECTION_MACHINE, targetPath + add);
        }
    }
}
