/*
 * Checks startup-style value lists. ScanKey opens the given key in the 32-bit view, reduces each
 * value's command line to an executable path with ClearPath, and adds a DELETE_VALUE problem for
 * each path WtSystemEnvironmentManager does not find. A key that cannot be opened yields an empty
 * list. The constants and section fields name the Run and RunOnce keys under both the user and
 * machine hives.
 */
using System;
using System.Collections.Generic;
using Microsoft.Win32;
using WtSystemEnvironment;

namespace WtRegistry
{
    public partial class WtRegistryStartupScanner : WtRegistryScanner
    {
        private const string TARGET_PATH_RUN = @"Software\Microsoft\Windows\CurrentVersion\Run";
        private const string TARGET_PATH_RUN_ONCE = @"Software\Microsoft\Windows\CurrentVersion\RunOnce";
        private const WtRegistryProblemType PROBLEM_TYPE = WtRegistryProblemType.Startup;

        private RegistryKey SECTION_USER = Registry.CurrentUser;
        private RegistryKey SECTION_MACHINE = Registry.LocalMachine;

        private List<WtRegistryProblem> ScanKey(RegistryKey section, string targetPath)
        {
            List<WtRegistryProblem> res = new List<WtRegistryProblem>();
            RegistryKey key = WtRegistryUtils._openSubKey(section, targetPath, false, RegWow64Options.KEY_WOW64_32KEY);
            if (key == null)
                return res;

            string[] names = key.GetValueNames();
            string fullName;
            foreach (String n in names)
            {
                fullName = ClearPath((string)key.GetValue(n));

                if (!WtSystemEnvironmentManager.Inst.IsSystemFileExists(fullName))
                {
                    Console.WriteLine(fullName);
                    // The problem keeps the raw value, not the cleaned path.
                    res.Add(new WtRegistryProblem(section, targetPath, n, key.GetValue(n), WtRegistryActionType.DELETE_VALUE, WtRegistryProblemType.Startup));
                }
            }
            key.Close();

            return res;
        }

        private string ClearPath(string path)
        {
            if (path.Length == 0)
                return "";
            
            string n_path = "";
            // For "\"C:\P\app.exe\" /min" the leading quote is dropped and the text is cut after
            // ".exe", giving C:\P\app.exe. The match is case-sensitive, so a value ending in
            // ".EXE" keeps its arguments.
            if (path[0] == '\"') //some data begin to with "
                n_path = path.Substring(1);
            else
                n_path = path;

            int end = n_path.IndexOf(".exe");
            if (end != -1)
                n_path = n_path.Substring(0, end + 4);

            return n_path;
        }

    }
}
