/*
 * Reports firewall rule values whose program file is missing, for each control set under
 * HKEY_LOCAL_MACHINE\SYSTEM read in the 32-bit view. Scan returns only FirewallPolicy's list. For
 * each rule value, GetPath pulls the program path out of the rule text, and a missing file yields
 * a DELETE_VALUE problem on that rule value in that control set.
 */
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using WtSystemEnvironment;

namespace WtRegistry
{
    class WtRegistryObsSoftScanner : WtRegistryScanner
    {
        private const string TARGET_PATH_FW = @"SYSTEM";
        private const string FIREWALL_PATH = @"services\SharedAccess\Parameters\FirewallPolicy\FirewallRules";
        private const WtRegistryProblemType PROBLEM_TYPE = WtRegistryProblemType.ObsSoft;

        private RegistryKey SECTION = Registry.LocalMachine;

        public override List<WtRegistryProblem> Scan()
        {
            List<WtRegistryProblem> problems = new List<WtRegistryProblem>();
            problems.AddRange(FirewallPolicy());
            return problems;
        }

        protected List<WtRegistryProblem> FirewallPolicy()
        {
            List<WtRegistryProblem> problems = new List<WtRegistryProblem>();
            RegistryKey apiKey = WtRegistryUtils._openSubKey(SECTION, TARGET_PATH_FW, false, RegWow64Options.KEY_WOW64_32KEY);
            string[] names = apiKey.GetSubKeyNames();
            RegistryKey volume;
            string[] valueNames;
            string data, path;

            foreach (string name in names)
            {
                // Only names starting with ControlSet pass, e.g. ControlSet001; CurrentControlSet
                // has it at index 7 and is skipped, so the same rules are not read again through
                // that name.
                if (name.IndexOf("ControlSet") == 0)
                {
                    volume = WtRegistryUtils._openSubKey(SECTION, TARGET_PATH_FW + @"\" + name + @"\" + FIREWALL_PATH, false, RegWow64Options.KEY_WOW64_32KEY);
                    valueNames = volume.GetValueNames();

                    foreach (string valueName in valueNames)
                    {
                        data = (string)volume.GetValue(valueName);
                        path = GetPath(data);

                        // An empty result means no App= program was found, so rules without a
                        // program path are never reported.
                        if (path != "" && !WtSystemEnvironmentManager.Inst.IsSystemFileExists(path))
                        {
                            problems.Add(new WtRegistryProblem(SECTION, TARGET_PATH_FW + @"\" + name + @"\" + FIREWALL_PATH,
                                     valueName,
                                     data,
                                     WtRegistryActionType.DELETE_VALUE,
                                     WtRegistryProblemType.ObsSoft));
                        }
                    }

                    volume.Close();
                }
            }
            apiKey.Close();
            return problems;
        }

        /// <summary>
        /// Returns the text from after App= through the first .exe after it, e.g.
        /// Action=Allow|App=C:\x\y.exe|Name=z gives C:\x\y.exe. Returns empty when App= is absent
        /// or no .exe follows it.
        /// </summary>
        protected string GetPath(string value)
        {
            if (value.IndexOf("App=") < 0 || value.IndexOf(".exe") < 0)
            {
                return "";
            }

            // A last .exe before App= means none follows it; otherwise the search from urlStart
            // below is sure to find one, since .exe cannot start inside App=.
            if (value.LastIndexOf(".exe") < value.IndexOf("App="))
            {
                return "";
            }

            // Example: for Action=Allow|App=C:\x\y.exe|Name=z, App= is at 13 so urlStart is 17,
            // .exe is at 23, and the length is 23 + 4 - 17 = 10.
            int urlStart = value.IndexOf("App=");
            urlStart += 4;
            // This is a length, not an end index: it spans from urlStart to four characters past
            // the start of the first .exe after it.
            int urlEnd = value.IndexOf(".exe", urlStart) + 4 - urlStart;
            return value.Substring(urlStart, urlEnd);
        }
    }
}
