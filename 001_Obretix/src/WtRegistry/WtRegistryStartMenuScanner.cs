using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.IO;
using WtSystemEnvironment;

namespace WtRegistry
{
    /// <summary>
    /// Reads AppUserModelId from each app key and reports the key when the id contains a start menu
    /// location but no file exists at it, then adds the MRU keys that the MruKeys part configures.
    /// </summary>
    partial class WtRegistryStartMenuScanner
    {
        private const string TARGET_PATH = @"Software\Microsoft\Windows\CurrentVersion\Explorer\StartMenu\StartPanel\MFUDesktopStart\Apps";
        private const string TARGET_DIR = @"%USERSPROFILE%\Start Menu\Programs";
        private static string[] mTargetDirKeys = { @"%USERSPROFILE%\Start Menu\Programs", @"%CSIDL_COMMON_STARTMENU%\Programs", @"%CSIDL_COMMON_STARTMENU%" };

        private RegistryKey SECTION = Registry.CurrentUser;

        public override List<WtRegistryProblem> Scan()
        {
            List<WtRegistryProblem> problems = new List<WtRegistryProblem>();
            RegistryKey apiKey = WtRegistryUtils._openSubKey(SECTION, TARGET_PATH, false, RegWow64Options.KEY_WOW64_32KEY);
            // Without the StartPanel key only the MRU keys are scanned.
            if (apiKey == null)
                return base.Scan();
            string[] names = apiKey.GetSubKeyNames();
            RegistryKey volume;
            string volumeDocs;
            bool findKeypath;

            foreach (string name in names)
            {
                volume = WtRegistryUtils._openSubKey(SECTION, TARGET_PATH + @"\" + name, false, RegWow64Options.KEY_WOW64_32KEY);

                // The app key's own value is checked once; a key without it reads as empty.
                volumeDocs = (string)volume.GetValue("AppUserModelId", "");
                findKeypath = false;

                foreach (string mTargetDir in mTargetDirKeys)
                {
                    if (mTargetDir.Length == 0 && volumeDocs.Length == 0)
                    {
                        findKeypath = true;
                    }
                    else if (volumeDocs.IndexOf(mTargetDir) >= 0)
                    {
                        findKeypath = true;
                    }
                }

                if (findKeypath && !File.Exists(volumeDocs))
                {
                    problems.Add(new WtRegistryProblem(SECTION, TARGET_PATH + @"\" + name,
                                "AppUserModelId",
                               volumeDocs,
                                WtRegistryActionType.DELETE_KEY,
                                WtRegistryProblemType.StartMenu));
                }

                volume.Close();
            }

            apiKey.Close();

            problems.AddRange(base.Scan());
            return problems;
        }
    }
}
