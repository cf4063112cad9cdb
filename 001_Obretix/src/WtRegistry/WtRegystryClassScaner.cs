using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Linq;
using WtSystemEnvironment;

namespace WtRegistry
{
    /// <summary>
    /// Makes two passes over HKEY_CLASSES_ROOT. First it finds CLSID entries whose InprocServer32
    /// file is missing. Then it finds top-level keys whose CLSID default value names one of those
    /// classes.
    /// </summary>
    class WtRegystryClassScaner : WtRegystryScaner
    {
        private const string TARGET_PATH = @"CLSID";
        private const WtRegystriProblemType PROBLEM_TYPE = WtRegystriProblemType.Class;
        private const string PATH_STORAGE = @"InprocServer32";

        private RegistryKey SECTION = Registry.ClassesRoot;
        private WtSysteEnvironmentManager mSysteEnvironmentManager = WtSysteEnvironmentManager.Inst;

        public override List<WtRegystryProblem> Scan()
        {
            List<WtRegystryProblem> problems = new List<WtRegystryProblem>();
            // Class key names reported in pass one, matched against in pass two.
            List<string> classForDel = new List<string>();
            RegistryKey apiKey = WtRegystryUtils._openSubKey(SECTION, TARGET_PATH, false, RegWow64Options.KEY_WOW64_32KEY);
            string[] names = apiKey.GetSubKeyNames();
            RegistryKey volume;

            foreach (string name in names)
            {
                volume = WtRegystryUtils._openSubKey(SECTION, TARGET_PATH + @"\" + name + @"\" + PATH_STORAGE, false, RegWow64Options.KEY_WOW64_32KEY);

                if (volume != null)
                {
                    // A class without a default InprocServer32 value is not reported.
                    if (volume.GetValue("") != null && !mSysteEnvironmentManager.IsSystemFileExists(Clean((string)volume.GetValue(""))))
                    {
                        problems.Add(new WtRegystryProblem(SECTION, TARGET_PATH + @"\" + name,
                                PATH_STORAGE,
                                volume.GetValue(""),
                                WtRegystriActionType.DELETE_KEY,
                                WtRegystriProblemType.Class));

                        classForDel.Add(name);
                    }

                    volume.Close();
                }
            }

            apiKey.Close();

            // Pass two enumerates the hive root itself, so each key reported there is a single
            // name with no backslash.
            apiKey = SECTION;
            names = apiKey.GetSubKeyNames();

            foreach (string name in names)
            {
                volume = WtRegystryUtils._openSubKey(SECTION, name + @"\CLSID", false, RegWow64Options.KEY_WOW64_32KEY);

                if (volume != null && volume.GetValue("") != null)
                {
                    // Exact, case-sensitive match against the CLSID key names collected in pass
                    // one.
                    if (classForDel.Contains(volume.GetValue("").ToString()))
                    {
                        problems.Add(new WtRegystryProblem(SECTION, name, null, null,
                                 WtRegystriActionType.DELETE_KEY,
                                 WtRegystriProblemType.Class));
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
