/*
 * Walks the current user's AppEvents\Schemes\Apps in the 32-bit registry view, recursing through
 * subkeys down to a depth limit. A leaf whose default value looks like a file name that
 * WtSystemEnvironmentManager does not find becomes a DELETE_KEY problem, and its name is noted in
 * deleteItems. Scan resets deleteItems before getProblem appends to it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Win32;
using WtSystemEnvironment;

namespace WtRegistry
{
    /// <summary>
    /// Checks the sound file of every leaf key under Apps; a missing file becomes a delete-key
    /// problem.
    /// </summary>
    public class WtRegistrySoundEventScanner : WtRegistryScanner
    {
        private const string TARGET_PATH = @"AppEvents\Schemes\Apps";
        private const string TARGET_LABEL_PATH = @"AppEvents\EventLabels";
        private const WtRegistryProblemType PROBLEM_TYPE = WtRegistryProblemType.SoundEvent;
        private RegistryKey SECTION = Registry.CurrentUser;

        /// <summary>
        /// Names of flagged leaves with the first segment removed. It is rebuilt on each Scan.
        /// </summary>
        private List<string> deleteItems;

        public override List<WtRegistryProblem> Scan()
        {
            List<WtRegistryProblem> res = new List<WtRegistryProblem>();
            RegistryKey key = WtRegistryUtils._openSubKey(SECTION, TARGET_PATH, false, RegWow64Options.KEY_WOW64_32KEY);

            deleteItems = new List<string>();
            string[] names = key.GetSubKeyNames();
            foreach (String name in names)
            {
                res.AddRange(getProblem(name, 0));
            }


            key.Close();
            return res;
        }

        /// <summary>
        /// name is relative to Apps, and depth counts levels below the application keys Scan passes
        /// in at depth 0.
        /// </summary>
        private List<WtRegistryProblem> getProblem(string name, int depth)
        {
            // Beyond depth 4 the method returns null instead of an empty list.
            if (depth > 4)
                return null;

            List<WtRegistryProblem> res = new List<WtRegistryProblem>();
            RegistryKey key = WtRegistryUtils._openSubKey(SECTION, TARGET_PATH + @"\" + name, false, RegWow64Options.KEY_WOW64_32KEY);
            if (key.GetSubKeyNames().Count() > 0)
            {
                string[] names = key.GetSubKeyNames();
                foreach (string n in names)
                {
                    res.AddRange(getProblem(name + @"\" + n, depth + 1));
                }
            }
            else
            {
                string exePath = (string)key.GetValue("");
                // The default value must be non-empty, have a dot after its first character, and
                // not exist as a file. "ding.wav" passes the dot test, while ".wav" fails it.
                if (exePath != null && exePath != "" && exePath.IndexOf(".") > 0 && !WtSystemEnvironmentManager.Inst.IsSystemFileExists(exePath))
                {
                    res.Add(new WtRegistryProblem(SECTION, TARGET_PATH + @"\" + name, "", exePath, WtRegistryActionType.DELETE_KEY, PROBLEM_TYPE));

                    // Only the first segment is removed, so "Explorer\Navigating\.Current" is
                    // stored as "Navigating\.Current". A name with no backslash is kept whole.
                    if (name.IndexOf(@"\") > 0)
                    {
                        deleteItems.Add(name.Substring(name.IndexOf(@"\") + 1));
                    }
                    else
                    {
                        deleteItems.Add(name);
                    }

                }
            }

            key.Close();
            return res;
        }

    }
}
