using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.IO;
using WtSystemEnvironment;

namespace WtRegistry
{
    /// <summary>
    /// Checks the win32 file of language 0 for every type library version; a missing file yields a
    /// delete-key problem.
    /// </summary>
    public class WtRegystryTypeLebScaner : WtRegystryScaner
    {
        private const string NAME_FOLDER = @"TYPELIB";
        private const WtRegystriProblemType PROBLEM_TYPE = WtRegystriProblemType.TypeLib;
        private const string PATH_STORAGE = @"win32";

        private RegistryKey SECTION = Registry.ClassesRoot;

        public List<WtRegystryProblem> Scan()
        {
            List<WtRegystryProblem> problems = new List<WtRegystryProblem>();
            RegistryKey apiKey = WtRegystryUtils._openSubKey(SECTION, NAME_FOLDER, false, RegWow64Options.KEY_WOW64_32KEY);
            string[] names = apiKey.GetSubKeyNames();
            RegistryKey volume;
            string[] subVolumes;

            foreach (string name in names)
            {
                Console.WriteLine("Versions:" + name);
                volume = WtRegystryUtils._openSubKey(SECTION, NAME_FOLDER + @"\" + name, false, RegWow64Options.KEY_WOW64_32KEY);

                if (volume == null)
                {
                    continue;
                }

                subVolumes = volume.GetSubKeyNames();

                foreach (string subVolume in subVolumes)
                {
                     Console.WriteLine(NAME_FOLDER + @"\" + name + @"\" + subVolume + @"\" + PATH_STORAGE+";");

                    // Only the language subkey named 0 is read.
                    RegistryKey apiResult = WtRegystryUtils._openSubKey(SECTION, NAME_FOLDER + @"\" + name + @"\" + subVolume+@"\0\win32", false, RegWow64Options.KEY_WOW64_32KEY);
                    
                    if (apiResult == null)
                        continue;

                    object apiResultData = apiResult.GetValue("");

                    if (apiResultData == null)
                        continue;

                    Console.WriteLine("path=" + apiResultData);

                    // File.Exists does not expand environment variables, so a path written with
                    // them counts as missing.
                    if (!File.Exists((string)apiResultData))
                    {
                        // The reported path leaves out the 0 level, e.g. checking
                        // TYPELIB\{g}\1.0\0\win32 reports TYPELIB\{g}\1.0\win32.
                        problems.Add(new WtRegystryProblem(SECTION, 
                            NAME_FOLDER + @"\" + name + @"\" + subVolume + @"\" + PATH_STORAGE,
                              "",
                              apiResultData,
                              WtRegystriActionType.DELETE_KEY,
                              WtRegystriProblemType.Instal));
                    }
                    
                    
                }

                volume.Close();
            }

            apiKey.Close();

            return problems;
        }
    }
}
