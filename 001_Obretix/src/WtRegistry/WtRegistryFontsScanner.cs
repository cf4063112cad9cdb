/*
 * Reports values of the Fonts key under HKEY_LOCAL_MACHINE, read in the 32-bit view, whose font
 * file is missing. Each value name is a font entry and its data is a file name; a DELETE_VALUE
 * problem names that value and leaves the Fonts key in place.
 */
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using WtSystemEnvironment;

namespace WtRegistry
{
    public class WtRegistryFontsScanner : WtRegistryScanner
    {
        private const string TARGET_PATH = @"SOFTWARE\Microsoft\Windows NT\CurrentVersion\Fonts";
        private const WtRegistryProblemType PROBLEM_TYPE = WtRegistryProblemType.Fonts;
        private const string TARGET_DIR = @"%WINDIR%\Fonts";

        private RegistryKey SECTION = Registry.LocalMachine;

        public override List<WtRegistryProblem> Scan()
        {
            List<WtRegistryProblem> problems = new List<WtRegistryProblem>();
            RegistryKey apiKey = WtRegistryUtils._openSubKey(SECTION, TARGET_PATH, false, RegWow64Options.KEY_WOW64_32KEY);
            string[] names = apiKey.GetValueNames();
            string versionFile, pathStorage;

            foreach (string name in names)
            {
                versionFile = (string)apiKey.GetValue(name);
                pathStorage = "";

                // Data without :\ counts as a bare file name in the fonts folder, e.g. arial.ttf
                // is checked as %WINDIR%\Fonts\arial.ttf, while C:\f\x.ttf is checked as it is.
                if (versionFile.IndexOf(@":\") == -1)
                {
                    pathStorage = TARGET_DIR + @"\";
                }

                if (!WtSystemEnvironmentManager.Inst.IsSystemFileExists(pathStorage + versionFile))
                {
                    problems.Add(new WtRegistryProblem(SECTION,
                               TARGET_PATH,
                               name,
                               versionFile,
                                WtRegistryActionType.DELETE_VALUE,
                                WtRegistryProblemType.Fonts));
                }
            }

            apiKey.Close();

            return problems;
        }
    }
}
