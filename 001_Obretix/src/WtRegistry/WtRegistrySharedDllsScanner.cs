using System;
using Microsoft.Win32;
using System.Collections.Generic;
using WtSystemEnvironment;

namespace WtRegistry
{
    /// <summary>
    /// Reports every value under HKLM SharedDLLs whose name is a file path the environment manager
    /// says is missing. Each problem deletes only that value, not the key.
    /// SharedDLLs value names are the file paths themselves, and the value data is kept as the old
    /// value.
    /// </summary>
    public class WtRegistrySharedDllsScanner : WtRegistryScanner
    {
        private const string TARGET_PATH = @"SOFTWARE\Microsoft\Windows\CurrentVersion\SharedDLLs";
        private const WtRegistryProblemType PROBLEM_TYPE = WtRegistryProblemType.SharedDll;

        private RegistryKey SECTION = Registry.LocalMachine;

        public override List<WtRegistryProblem> Scan()
        {
            List<WtRegistryProblem> problems = new List<WtRegistryProblem>();
            RegistryKey apiKey = WtRegistryUtils._openSubKey(SECTION, TARGET_PATH, false, RegWow64Options.KEY_WOW64_32KEY);
            string[] names = apiKey.GetValueNames();

            foreach (string name in names)
            {
                // The check uses the value name, not its data.
                if (!WtSystemEnvironmentManager.Inst.IsSystemFileExists(name))
                {
                    problems.Add(new WtRegistryProblem(SECTION,
                               TARGET_PATH,
                               name,
                                apiKey.GetValue(name),
                                WtRegistryActionType.DELETE_VALUE,
                                WtRegistryProblemType.SharedDll));

                }
            }

            apiKey.Close();

            return problems;
        }
    }

}
