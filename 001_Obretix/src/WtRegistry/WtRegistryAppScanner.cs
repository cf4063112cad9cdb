/*
 * Finds uninstall entries and App Paths entries under HKEY_LOCAL_MACHINE, read through the 32-bit
 * view, whose recorded folder or program no longer exists. Two passes run in order and fill one
 * shared list: Uninstall subkeys are judged by their InstallLocation folder, then App Paths
 * subkeys by their default value with quotes removed. Each hit becomes a DELETE_KEY problem for
 * the whole subkey, so the processor removes the entry rather than the single value.
 */
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using WtSystemEnvironment;

namespace WtRegistry
{
    class WtRegistryAppScanner : WtRegistryScanner
    {
        private const string TARGET_PATH = @"Software\Microsoft\Windows\CurrentVersion\Uninstall";
        private const string TARGET_PATH_APP = @"Software\Microsoft\Windows\CurrentVersion\App Paths";
        private const WtRegistryProblemType PROBLEM_TYPE = WtRegistryProblemType.App;
        private const string KEY_VALUE = @"InstallLocation";

        private RegistryKey SECTION = Registry.LocalMachine;

        public override List<WtRegistryProblem> Scan()
        {
            List<WtRegistryProblem> problems = new List<WtRegistryProblem>();
            RegistryKey apiKey = WtRegistryUtils._openSubKey(SECTION, TARGET_PATH, false, RegWow64Options.KEY_WOW64_32KEY);
            string[] names = apiKey.GetSubKeyNames();
            RegistryKey volume;
            string volumeDocs;

            foreach (string name in names)
            {
                volume = WtRegistryUtils._openSubKey(SECTION, TARGET_PATH + @"\" + name, false, RegWow64Options.KEY_WOW64_32KEY);

                // A subkey without InstallLocation reads as null and is skipped by the check
                // below, as is an empty string.
                volumeDocs = (string)volume.GetValue(KEY_VALUE);
                volume.Close();

                if (volumeDocs != null && volumeDocs.Length > 0 && !WtSystemEnvironmentManager.Inst.IsSystemFolderExists(volumeDocs))
                {
                    problems.Add(new WtRegistryProblem(
                                SECTION,
                               TARGET_PATH + @"\" + name,
                               KEY_VALUE,
                                volumeDocs,
                                WtRegistryActionType.DELETE_KEY,
                                WtRegistryProblemType.App));
                }
            }

            apiKey.Close();

            apiKey = WtRegistryUtils._openSubKey(SECTION, TARGET_PATH_APP, false, RegWow64Options.KEY_WOW64_32KEY);
            names = apiKey.GetSubKeyNames();
            foreach (string name in names)
            {
                volume = WtRegistryUtils._openSubKey(SECTION, TARGET_PATH_APP + @"\" + name, false, RegWow64Options.KEY_WOW64_32KEY);

                // The empty name reads the key's default value, which here holds the program path,
                // possibly wrapped in quotes.
                volumeDocs = (string)volume.GetValue("");
                volume.Close();

                if (volumeDocs != null && volumeDocs.Length > 0 && !WtSystemEnvironmentManager.Inst.IsSystemFileExists(Clean(volumeDocs)))
                {
                    problems.Add(new WtRegistryProblem(
                                SECTION,
                                TARGET_PATH_APP + @"\" + name,
                               "",
                                volumeDocs,
                                WtRegistryActionType.DELETE_KEY,
                                WtRegistryProblemType.App));
                }
            }
            return problems;
        }

        /// <summary>
        /// Removes every double quote, so "C:\a b\x.exe" in quotes becomes C:\a b\x.exe; any text
        /// after the closing quote stays in the result.
        /// </summary>
        protected string Clean(string str)
        {
            return str.Replace("\"", "");
        }
    }
}
