/*
 * Reports installer assembly entries under HKEY_CLASSES_ROOT\Installer\Assemblies, read in the
 * 32-bit view, whose assembly file is missing. Scan runs ScanAssemblies once, for that root only,
 * and returns its list. Each hit is a DELETE_KEY problem tagged Class, with an empty value name
 * and old value, and its path is also written to the console.
 */
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using WtSystemEnvironment;

namespace WtRegistry
{
    public class WtRegistryInstallScanner : WtRegistryScanner
    {
        private const string TARGET_PATH_ROOT = @"Installer";
        private const string TARGET_PATH_USER = @"SOFTWARE\Microsoft\Installer";
        private const string TARGET_PATH_MACH = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Installer";
        private const WtRegistryProblemType PROBLEM_TYPE = WtRegistryProblemType.Class;

        private RegistryKey SECTION_ROOT = Registry.ClassesRoot;
        private RegistryKey SECTION_USER = Registry.CurrentUser;
        private RegistryKey SECTION_MACH = Registry.LocalMachine;
        public override List<WtRegistryProblem> Scan()
        {
            List<WtRegistryProblem> problems = new List<WtRegistryProblem>();

            problems.AddRange(ScanAssemblies(TARGET_PATH_ROOT, SECTION_ROOT));
            return problems;
        }

        protected List<WtRegistryProblem> ScanAssemblies(string targetPath, RegistryKey section)
        {
            List<WtRegistryProblem> problems = new List<WtRegistryProblem>();
            RegistryKey apiKey = WtRegistryUtils._openSubKey(section, targetPath + @"\Assemblies", false, RegWow64Options.KEY_WOW64_32KEY);
            string[] names = apiKey.GetSubKeyNames();

            foreach (string name in names)
            {
                // The Global subkey is never checked or reported.
                if (name != "Global" && !WtSystemEnvironmentManager.Inst.IsSystemFileExists(getPath(name)))
                {
                    Console.WriteLine(getPath(name));
                    problems.Add(new WtRegistryProblem(section, targetPath + @"\Assemblies\" + name,
                           "",
                            "",
                            WtRegistryActionType.DELETE_KEY,
                            WtRegistryProblemType.Class));
                }
            }

            apiKey.Close();

            return problems;
        }

        /// <summary>
        /// Subkey names store a file path with | in place of \, since a key name cannot hold a
        /// backslash; C:|a|b.dll becomes C:\a\b.dll.
        /// </summary>
        protected string getPath(string str)
        {
            return str.Replace("|", @"\");
        }
    }
}
