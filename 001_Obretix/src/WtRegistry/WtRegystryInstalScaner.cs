using Microsoft.Win32;
using System;
using System.Collections.Generic;
using WtSystemEnvironment;

namespace WtRegistry
{
    /// <summary>
    /// Checks installer assembly entries under HKEY_CLASSES_ROOT; each entry whose file is missing
    /// is reported as a key delete.
    /// </summary>
    public class WtRegystryInstalScaner : WtRegystryScaner
    {
        private const string TARGET_PATH_ROOT = @"Installer";
        private const string TARGET_PATH_USER = @"SOFTWARE\Microsoft\Installer";
        private const string TARGET_PATH_MACH = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Installer";
        private const WtRegystriProblemType PROBLEM_TYPE = WtRegystriProblemType.Class;

        private RegistryKey SECTION_ROOT = Registry.ClassesRoot;
        private RegistryKey SECTION_USER = Registry.CurrentUser;
        private RegistryKey SECTION_MACH = Registry.LocalMachine;
        public override List<WtRegystryProblem> Scan()
        {
            List<WtRegystryProblem> problems = new List<WtRegystryProblem>();

            problems.AddRange(worcer(TARGET_PATH_ROOT, SECTION_ROOT));
            return problems;
        }

        protected List<WtRegystryProblem> worcer(string targetPath, RegistryKey section)
        {
            List<WtRegystryProblem> problems = new List<WtRegystryProblem>();
            // Throws if Installer\Assemblies is absent, since the result is used without a null
            // check.
            RegistryKey apiKey = WtRegystryUtils._openSubKey(section, targetPath + @"\Assemblies", false, RegWow64Options.KEY_WOW64_32KEY);
            string[] names = apiKey.GetSubKeyNames();

            foreach (string name in names)
            {
                // Subkey names encode a file path and are converted with getPath before the check.
                // The name Global is always skipped.
                if (name != "Global" && !WtSysteEnvironmentManager.Inst.IsSystemFileExists(getPath(name)))
                {
                    Console.WriteLine(getPath(name));
                    problems.Add(new WtRegystryProblem(section, targetPath + @"\Assemblies\" + name,
                           "",
                            "",
                            WtRegystriActionType.DELETE_KEY,
                            WtRegystriProblemType.Class));
                }
            }

            apiKey.Close();

            return problems;
        }

        /// <summary>
        /// Replaces every | with a backslash, e.g. C:|Windows|a.dll becomes C:\Windows\a.dll.
        /// </summary>
        protected string getPath(string str)
        {
            return str.Replace("|", @"\");
        }
    }
}
