/*
 * Reports COM class registrations under HKEY_CLASSES_ROOT whose in-process server file is missing,
 * then the top-level keys that point at those classes. The first pass checks
 * CLSID\{name}\InprocServer32 in the 32-bit view and records each failing class name in
 * classForDel. The second pass scans every top-level key's CLSID subkey and relies on that list,
 * so the passes must stay in this order. Problems from both passes are DELETE_KEY.
 */
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Linq;
using WtSystemEnvironment;

namespace WtRegistry
{
    class WtRegistryClassScanner : WtRegistryScanner
    {
        private const string TARGET_PATH = @"CLSID";
        private const WtRegistryProblemType PROBLEM_TYPE = WtRegistryProblemType.Class;
        private const string PATH_STORAGE = @"InprocServer32";

        private RegistryKey SECTION = Registry.ClassesRoot;
        private WtSystemEnvironmentManager mSystemEnvironmentManager = WtSystemEnvironmentManager.Inst;

        public override List<WtRegistryProblem> Scan()
        {
            List<WtRegistryProblem> problems = new List<WtRegistryProblem>();
            List<string> classForDel = new List<string>();
            RegistryKey apiKey = WtRegistryUtils._openSubKey(SECTION, TARGET_PATH, false, RegWow64Options.KEY_WOW64_32KEY);
            string[] names = apiKey.GetSubKeyNames();
            RegistryKey volume;

            foreach (string name in names)
            {
                volume = WtRegistryUtils._openSubKey(SECTION, TARGET_PATH + @"\" + name + @"\" + PATH_STORAGE, false, RegWow64Options.KEY_WOW64_32KEY);

                // A null here is skipped, so only classes that have an InprocServer32 subkey are
                // checked.
                if (volume != null)
                {
                    if (volume.GetValue("") != null && !mSystemEnvironmentManager.IsSystemFileExists(Clean((string)volume.GetValue(""))))
                    {
                        problems.Add(new WtRegistryProblem(SECTION, TARGET_PATH + @"\" + name,
                                PATH_STORAGE,
                                volume.GetValue(""),
                                WtRegistryActionType.DELETE_KEY,
                                WtRegistryProblemType.Class));

                        // Only the bare subkey name is stored, e.g. {x}, which the second pass
                        // compares against CLSID default values.
                        classForDel.Add(name);
                    }

                    volume.Close();
                }
            }

            apiKey.Close();

            apiKey = SECTION;
            names = apiKey.GetSubKeyNames();

            foreach (string name in names)
            {
                volume = WtRegistryUtils._openSubKey(SECTION, name + @"\CLSID", false, RegWow64Options.KEY_WOW64_32KEY);

                if (volume != null && volume.GetValue("") != null)
                {
                    // List.Contains compares exactly and case-sensitively, so a CLSID default
                    // value that differs in letter case from the CLSID subkey name is not matched.
                    if (classForDel.Contains(volume.GetValue("").ToString()))
                    {
                        // The top-level key itself is reported, with no value name and no old
                        // value.
                        problems.Add(new WtRegistryProblem(SECTION, name, null, null,
                                 WtRegistryActionType.DELETE_KEY,
                                 WtRegistryProblemType.Class));
                    }

                    volume.Close();
                }
            }

            apiKey.Close();
            return problems;
        }

        protected string Clean(string str)
        {
            return str.Replace("\"", "");
        }
    }

}
