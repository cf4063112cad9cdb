using System;
using System.Collections.Generic;
using Microsoft.Win32;
using WtSystemEnvironment;

namespace WtRegistry
{
    /// <summary>
    /// Reports every value under HKLM SharedDLLs whose name is a file path the environment manager
    /// says is missing. Each problem deletes only that value, not the key.
    /// </summary>
    public class WtRegystrySharedDllsScaner : WtRegystryScaner
    {
        private const string TARGET_PATH = @"SOFTWARE\Microsoft\Windows\CurrentVersion\SharedDLLs";
        private const WtRegystriProblemType PROBLEM_TYPE = WtRegystriProblemType.SharedDll;

        private RegistryKey SECTION = Registry.LocalMachine;

        public List<WtRegystryProblem> Scan()
        {
            List<WtRegystryProblem> res = new List<WtRegystryProblem>();

            // Opened read-only in the 32-bit registry view, so on 64-bit Windows this reads the
            // redirected copy of the key.
            RegistryKey key = WtRegystryUtils._openSubKey(SECTION, TARGET_PATH, false, RegWow64Options.KEY_WOW64_32KEY);
            
            string[] names = key.GetValueNames();
            
            foreach (String n in names)
            {  
                if (!WtSysteEnvironmentManager.Inst.IsSystemFileExists(n))
                {
                    res.Add(new WtRegystryProblem(SECTION, TARGET_PATH, n, key.GetValue(n), WtRegystriActionType.DELETE_VALUE, PROBLEM_TYPE));
                }
            }
            key.Close();

            return res;
        }

    }

}
