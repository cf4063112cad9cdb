using Microsoft.Win32;
using System;
using System.Collections.Generic;
using WtSystemEnvironment;

namespace WtRegistry
{
    /// <summary>
    /// Reports Run and RunOnce style values under HKEY_LOCAL_MACHINE whose target is missing; the
    /// fix deletes the value.
    /// </summary>
    public class WtRegystryStartupScaner : WtRegystryScaner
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

        private const WtRegystriProblemType PROBLEM_TYPE = WtRegystriProblemType.Fonts;

        private RegistryKey SECTION = Registry.LocalMachine;

        public List<WtRegystryProblem> Scan()
        {
            List<WtRegystryProblem> problems = new List<WtRegystryProblem>();

            problems.AddRange(worcer(NAME_KEY1));
            problems.AddRange(worcer(NAME_KEY2));
            problems.AddRange(worcer(NAME_KEY3));
            problems.AddRange(worcer(NAME_KEY4));
            problems.AddRange(worcer(NAME_KEY5));
            problems.AddRange(worcer(NAME_KEY6));
            problems.AddRange(worcer(NAME_KEY7));
            problems.AddRange(worcer(NAME_KEY8));
            // Depend is also read with /1 and /2 appended; a key that does not open adds nothing.
            problems.AddRange(worcer(NAME_KEY8, "/1"));
            problems.AddRange(worcer(NAME_KEY8, "/2"));
            return problems;
        }

        protected List<WtRegystryProblem> worcer(string targetPath, string add = "")
        {
            List<WtRegystryProblem> problems = new List<WtRegystryProblem>();
            RegistryKey apiKey = WtRegystryUtils._openSubKey(SECTION, targetPath + add, false, RegWow64Options.KEY_WOW64_32KEY);
            // A missing key is expected here and yields an empty list.
            if (apiKey == null)
            {
                return problems;
            }
            string[] names = apiKey.GetValueNames();

            string data, pathStorage;

            foreach (string name in names)
            {
                // The cast assumes string data; any other type throws.
                data = (string)apiKey.GetValue(name);
                pathStorage = "";

                // Data without a drive marker is checked with TARGET_DIR prepended as is.
                if (data.IndexOf(@":\") == -1)
                {
                    pathStorage = TARGET_DIR;
                }

                // The whole value is checked, arguments and quotes included.
                if (!WtSysteEnvironmentManager.Inst.IsSystemFileExists(pathStorage + data))
                {
                    // The path keeps the suffix, so the fix opens the same key that was read.
                    problems.Add(new WtRegystryProblem(SECTION, targetPath + add,
                               name,
                                data,
                                WtRegystriActionType.DELETE_VALUE,
                                WtRegystriProblemType.Startup));
                }
            }

            apiKey.Close();

            return problems;
        }
    }
}
