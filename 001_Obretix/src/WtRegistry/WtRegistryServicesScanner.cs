/*
 * Reports services and drivers under HKEY_LOCAL_MACHINE\SYSTEM\CurrentControlSet\services, read in
 * the 32-bit view, whose image file is missing. For each subkey the ImagePath is cut after its
 * first .exe or .sys, cleaned and checked. A missing file yields a DELETE_KEY problem for the
 * whole service key, with the trimmed path as the old value.
 */
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using WtSystemEnvironment;

namespace WtRegistry
{
    public class WtRegistryServicesScanner : WtRegistryScanner
    {
        private const string TARGET_PATH = @"SYSTEM\CurrentControlSet\services";
        private const WtRegistryProblemType PROBLEM_TYPE = WtRegistryProblemType.Services;
        private const string KEY_VALUE = @"ImagePath";
        private const string DRIVER_DEFAULT_PATH = @"systemroot\SYSTEM32\DRIVERS";
        private const string SERVICE_DEFAULT_PATH = @"systemroot\SYSTEM32";

        private RegistryKey SECTION = Registry.LocalMachine;

        public override List<WtRegistryProblem> Scan()
        {
            List<WtRegistryProblem> problems = new List<WtRegistryProblem>();
            RegistryKey apiKey = WtRegistryUtils._openSubKey(SECTION, TARGET_PATH, false, RegWow64Options.KEY_WOW64_32KEY);
            string[] names = apiKey.GetSubKeyNames();
            RegistryKey volume;
            string volumeDocs, volumeDefaultDocs;
            int index;

            foreach (string name in names)
            {
                volume = WtRegistryUtils._openSubKey(SECTION, TARGET_PATH + @"\" + name, false, RegWow64Options.KEY_WOW64_32KEY);

                volumeDocs = (string)volume.GetValue(KEY_VALUE);
                volume.Close();
                volumeDefaultDocs = null;

                // With no ImagePath the service is checked as systemroot\SYSTEM32\<name>.exe, and
                // the key is still kept if systemroot\SYSTEM32\DRIVERS\<name>.sys exists.
                if (volumeDocs == null)
                {
                    volumeDocs = SERVICE_DEFAULT_PATH + @"\" + name + ".exe";
                    volumeDefaultDocs = DRIVER_DEFAULT_PATH + @"\" + name + ".sys";
                }

                index = volumeDocs.IndexOf(@".exe");
                // An index of 0 is treated like not found, so .sys is tried only when no .exe
                // appears after the first character.
                if (index <= 0)
                {
                    index = volumeDocs.IndexOf(@".sys");
                }

                // Paths with neither extension are not checked and never reported.
                if (index > 0)
                {
                    // Cutting drops arguments: C:\a\svc.exe -k x becomes C:\a\svc.exe.
                    volumeDocs = volumeDocs.Substring(0, index + 4);

                    if (!WtSystemEnvironmentManager.Inst.IsSystemFileExists(Clean(volumeDocs)))
                    {
                        if (volumeDefaultDocs != null && WtSystemEnvironmentManager.Inst.IsSystemFileExists(Clean(volumeDefaultDocs)))
                        {
                            continue;
                        }

                        problems.Add(new WtRegistryProblem(SECTION, TARGET_PATH + @"\" + name,
                                KEY_VALUE,
                                volumeDocs,
                                WtRegistryActionType.DELETE_KEY,
                                WtRegistryProblemType.Services));
                    }
                }
            }

            apiKey.Close();
            return problems;
        }

        /// <summary>
        /// A :\ found past index 1 marks a drive path after some prefix, and text before the drive
        /// letter is dropped, e.g. \??\C:\d\x.sys has :\ at 5 and becomes C:\d\x.sys; quotes are
        /// removed afterwards.
        /// </summary>
        protected string Clean(string str)
        {
            string res = str;
            if (str.IndexOf(":\\") > 1)
            {
               res= res.Substring(str.IndexOf(":\\")-1);
            }
            return res.Replace("\"","");
        }
    }
}
