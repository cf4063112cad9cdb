using Microsoft.Win32;
using System.Collections.Generic;
using WtSystemEnvironment;

namespace WtRegistry
{
    /// <summary>
    /// SharedDLLs value names are the file paths themselves, and the value data is kept as the old
    /// value.
    /// </summary>
    public partial class WtRegystrySharedDllsScaner : WtRegystryScaner
    {
        private const string TARGET_PATH = @"SOFTWARE\Microsoft\Windows\CurrentVersion\SharedDLLs";
        private const WtRegystriProblemType PROBLEM_TYPE = WtRegystriProblemType.SharedDll;

        private RegistryKey SECTION = Registry.LocalMachine;

        public override List<WtRegystryProblem> Scan()
        {
            List<WtRegystryProblem> problems = new List<WtRegystryProblem>();
            RegistryKey apiKey = WtRegystryUtils._openSubKey(SECTION, TARGET_PATH, false, RegWow64Options.KEY_WOW64_32KEY);
            string[] names = apiKey.GetValueNames();

            foreach (string name in names)
            {
                // The check uses the value name, not its data.
                if (!WtSysteEnvironmentManager.Inst.IsSystemFileExists(name))
                {
                    problems.Add(new WtRegystryProblem(SECTION,
                               TARGET_PATH,
                               name,
                                apiKey.GetValue(name),
                                WtRegystriActionType.DELETE_VALUE,
                                WtRegystriProblemType.SharedDll));

                }
            }

            apiKey.Close();

            return problems;
        }
    }

}
