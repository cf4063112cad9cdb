using Microsoft.Win32;
using System.Collections.Generic;
using System.IO;

namespace WtRegistry
{
    /// <summary>
    /// Reports recent-file and history keys under the current user and local machine. Each listed
    /// key that opens and accepts a write becomes a delete-key problem.
    /// </summary>
    class WtRegistryMruScanner : WtRegistryScanner
    {
        /// <summary>
        /// Hive roots used as key bases by the element list, so a subclass that overrides config
        /// can reuse them.
        /// </summary>
        protected RegistryKey ROOT = Registry.ClassesRoot;
        protected RegistryKey USER = Registry.CurrentUser;
        protected RegistryKey LOCAL = Registry.LocalMachine;
        protected RegistryKey USERS = Registry.Users;
        protected WtRegistryProblemType PROBLEM_TYPE = WtRegistryProblemType.Mur;
        protected List<WtRegistryElement> elements;
        /// <summary>
        /// Subkey names directly under HKEY_USERS, filled by createUsernames before config runs.
        /// </summary>
        protected List<string> usernames;

        /// <summary>
        /// Rebuilds the list from scratch on every scan, so repeated scans do not accumulate
        /// entries. A path listed twice, like RunMRU for the current user, is checked twice and can
        /// yield two problems for the same key.
        /// </summary>
        protected virtual void config()
        {
            elements = new List<WtRegistryElement>();
            elements.Add(new WtRegistryElement(USER, @"Software\Microsoft\Windows\CurrentVersion\Explorer\Doc Find Spec MRU"));
            elements.Add(new WtRegistryElement(USER, @"Software\Microsoft\Windows\CurrentVersion\Explorer\FindComputerMRU"));
            elements.Add(new WtRegistryElement(USER, @"Software\Microsoft\Windows\CurrentVersion\Explorer\PrnPortsMRU"));
            elements.Add(new WtRegistryElement(USER, @"Software\Microsoft\Windows\CurrentVersion\Explorer\RunMRU"));
            elements.Add(new WtRegistryElement(USER, @"Software\Microsoft\Windows\CurrentVersion\Explorer\StreamMRU"));
            elements.Add(new WtRegistryElement(USER, @"Software\Microsoft\Search Assistant\ACMru\5603"));
            elements.Add(new WtRegistryElement(USER, @"Software\Microsoft\Search Assistant\ACMru\5001"));
            elements.Add(new WtRegistryElement(USER, @"Software\Microsoft\Search Assistant\ACMru\5647"));
            elements.Add(new WtRegistryElement(USER, @"Software\Microsoft\Windows\CurrentVersion\Explorer\RecentDocs"));
            elements.Add(new WtRegistryElement(USER, @"Software\Microsoft\Terminal Server Client\Default [MRUnumber]"));
            elements.Add(new WtRegistryElement(USER, @"Software\Microsoft\Windows\CurrentVersion\Explorer\RunMRU"));
            elements.Add(new WtRegistryElement(LOCAL, @"Software\Microsoft\Search Assistant\ACMru\5603"));
            elements.Add(new WtRegistryElement(LOCAL, @"Software\Microsoft\Search Assistant\ACMru\5001"));
            elements.Add(new WtRegistryElement(LOCAL, @"Software\Microsoft\Search Assistant\ACMru\5647"));
            elements.Add(new WtRegistryElement(LOCAL, @"Software\Microsoft\Windows\CurrentVersion\Explorer\RecentDocs"));
            elements.Add(new WtRegistryElement(LOCAL, @"Software\Microsoft\Terminal Server Client\Default [MRUnumber]"));
            elements.Add(new WtRegistryElement(LOCAL, @"Software\Microsoft\Windows\CurrentVersion\Explorer\RunMRU"));
            elements.Add(new WtRegistryElement(USER, @"Software\Microsoft\Windows\CurrentVersion\Applets\Paint\Recent File List"));
            elements.Add(new WtRegistryElement(USER, @"Software\Microsoft\Windows\CurrentVersion\Applets\Wordpad\Recent File List"));
            elements.Add(new WtRegistryElement(USER, @"Software\Microsoft\Windows\CurrentVersion\Explorer\ComDlg32\LastVisitedMRU"));
            elements.Add(new WtRegistryElement(USER, @"Software\Microsoft\Windows\CurrentVersion\Explorer\ComDlg32\OpenSaveMRU"));
            elements.Add(new WtRegistryElement(USER, @"Software\Microsoft\MediaPlayer\Player\RecentURLList"));
            elements.Add(new WtRegistryElement(USER, @"Identities\{C19958F2-22F3-4C6A-9AE0-12049CE0706F}\Software\Microsoft\Outlook Express\5.0\Recent Stationery List (ID=example)"));
            elements.Add(new WtRegistryElement(USER, @"Identities\{C19958F2-22F3-4C6A-9AE0-12049CE0706F}\Software\Microsoft\Outlook Express\5.0\Recent Stationery Wide List (ID=example)"));
            elements.Add(new WtRegistryElement(USER, @"Software\Microsoft\Windows\CurrentVersion\Explorer\Map Network Drive MRU"));
            elements.Add(new WtRegistryElement(LOCAL, @"Software\Microsoft\Windows\CurrentVersion\Applets\Paint\Recent File List"));
            elements.Add(new WtRegistryElement(LOCAL, @"Software\Microsoft\Windows\CurrentVersion\Applets\Wordpad\Recent File List"));
            elements.Add(new WtRegistryElement(LOCAL, @"Software\Microsoft\Windows\CurrentVersion\Explorer\ComDlg32\LastVisitedMRU"));
            elements.Add(new WtRegistryElement(LOCAL, @"Software\Microsoft\Windows\CurrentVersion\Explorer\ComDlg32\OpenSaveMRU"));
            elements.Add(new WtRegistryElement(LOCAL, @"Software\Microsoft\MediaPlayer\Player\RecentURLList"));
            elements.Add(new WtRegistryElement(LOCAL, @"Identities\{C19958F2-22F3-4C6A-9AE0-12049CE0706F}\Software\Microsoft\Outlook Express\5.0\Recent Stationery List (ID=example)"));
            elements.Add(new WtRegistryElement(LOCAL, @"Identities\{C19958F2-22F3-4C6A-9AE0-12049CE0706F}\Software\Microsoft\Outlook Express\5.0\Recent Stationery Wide List (ID=example)"));
        }

        public override List<WtRegistryProblem> Scan()
        {
            List<WtRegistryProblem> problems = new List<WtRegistryProblem>();

            // Order matters: usernames must be filled before config, because an override that
            // calls createUsernameElements reads that list.
            createUsernames();
            config();

            WtRegistryProblem problem;

            foreach (WtRegistryElement item in elements)
            {
                problem = doElement(item);
                if (problem != null)
                    problems.Add(problem);
            }

            return problems;
        }

        protected void createUsernames()
        {
            // Lists every subkey of HKEY_USERS. If the open returns null, GetSubKeyNames throws
            // and the whole scan stops.
            RegistryKey usersProfile = WtRegistryUtils._openSubKey(USERS, "", false, RegWow64Options.KEY_WOW64_32KEY);
            string[] usernames_array = usersProfile.GetSubKeyNames();
            usersProfile.Close();
            usernames = new List<string>();

            foreach (var name in usernames_array)
                usernames.Add(name);
        }

        /// <summary>
        /// Adds one element per user hive by prefixing the hive name, e.g. hive S-1-5-18 and path
        /// Software\X give S-1-5-18\Software\X under HKEY_USERS.
        /// </summary>
        protected void createUsernameElements(string path)
        {
            foreach (var name in usernames)
                elements.Add(new WtRegistryElement(USERS, name + @"\" + path));
        }

        /// <summary>
        /// Returns a problem only when the key exists and is writable. A missing key, a read-only
        /// key or any exception gives null.
        /// </summary>
        protected WtRegistryProblem doElement(WtRegistryElement item)
        {
            try
            {
                RegistryKey apiKey;
                apiKey = WtRegistryUtils._openSubKey(item.keyBase, item.path, false, RegWow64Options.KEY_WOW64_32KEY);
                if (apiKey != null)
                {
                    apiKey.Close();
                    try
                    {
                        // Writes and then removes a throwaway value to prove write access. If the
                        // writable open returns null, SetValue throws and the catch returns null.
                        using (RegistryKey w = WtRegistryUtils._openSubKey(item.keyBase, item.path, true, RegWow64Options.KEY_WOW64_32KEY))
                        {
                            w.SetValue("testVal", "1");
                            w.DeleteValue("testVal");
                        }
                        return new WtRegistryProblem(item.keyBase, item.path, "", "", WtRegistryActionType.DELETE_KEY, PROBLEM_TYPE);
                    }
                    catch
                    {
                        return null;
                    }
                    
                }
            }
            catch
            {

            }
            return null;
        }
    }
}
