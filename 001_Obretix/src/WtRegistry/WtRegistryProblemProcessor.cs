/*
 * Applies a scanner's WtRegistryProblem to the registry. FixProblem picks one of three methods
 * from ActionType. Each opens the problem's KeyPath, or only its first segment for key deletion,
 * under Section with write access, changes it, closes it and reports success as a bool. Both
 * delete methods turn failed deletion calls into false, while ChangeValue lets a SetValue
 * exception reach the caller after the key is closed.
 */
using Microsoft.Win32;
using System;

namespace WtRegistry
{
   public class WtRegistryProblemProcessor
    {
        /// <summary>
        /// Splits KeyPath at its first backslash. The head is opened writable under Section and the
        /// rest is deleted beneath it, e.g. CLSID\{x} opens CLSID and deletes {x}. A path with no
        /// backslash names a key directly under Section.
        /// </summary>
        private bool DeleteKey(WtRegistryProblem problem)
        {
            // Only the part after the first backslash is deleted, and DeleteSubKeyTree accepts a
            // multi-level path: Installer\Assemblies\C:|a|b.dll opens Installer and removes only
            // the C:|a|b.dll key and its children, not Assemblies.
            string parentPath = problem.KeyPath.Contains("\\") ? problem.KeyPath.Substring(0, problem.KeyPath.IndexOf("\\")) : string.Empty;
            RegistryKey apiKey = null;
            try
            {
                apiKey = WtRegistryUtils._openSubKey(problem.Section, parentPath, true, RegWow64Options.KEY_WOW64_32KEY);
                try
                {
                    // DeleteSubKeyTree removes the key with all its children; if it throws,
                    // DeleteSubKey is tried, which removes only a key that has no subkeys.
                    apiKey.DeleteSubKeyTree(problem.KeyPath.Substring(problem.KeyPath.IndexOf("\\") + 1));
                }
                catch
                {
                    apiKey.DeleteSubKey(problem.KeyPath.Substring(problem.KeyPath.IndexOf("\\") + 1));
                }
                

                apiKey.Close();
                return true;
            }
            catch
            {
                // Any failure in the 32-bit attempt, including a null key from _openSubKey, lands
                // here, and the same deletion is repeated with no view flag.
                if (apiKey != null)
                    apiKey.Close();
                apiKey = WtRegistryUtils._openSubKey(problem.Section, parentPath, true, RegWow64Options.None);
                try
                {
                    apiKey.DeleteSubKeyTree(problem.KeyPath.Substring(problem.KeyPath.IndexOf("\\") + 1));
                }
                catch
                {
                    try
                    {
                        apiKey.DeleteSubKey(problem.KeyPath.Substring(problem.KeyPath.IndexOf("\\") + 1));
                    }
                    catch
                    {
                        // Reaching here means both deletion calls failed in this view too,
                        // including when this open returned null.
                        if (apiKey != null)
                            apiKey.Close();
                        return false;
                    }
                }
                apiKey.Close();
                return true;
            }

            // The scanners read the 32-bit view, so a key deleted above is not looked for again in
            // the 64-bit view: both attempts above return, and this one is not reached.
            apiKey = WtRegistryUtils._openSubKey(problem.Section, parentPath, true, RegWow64Options.KEY_WOW64_64KEY);
            try
            {
                apiKey.DeleteSubKeyTree(problem.KeyPath.Substring(problem.KeyPath.IndexOf("\\") + 1));
            }
            catch
            {
                try
                {
                    apiKey.DeleteSubKey(problem.KeyPath.Substring(problem.KeyPath.IndexOf("\\") + 1));
                }
                catch
                {
                    return false;
                }
            }
            

            apiKey.Close();
            return true;
        }

        private bool DeleteValue(WtRegistryProblem problem)
        {
            RegistryKey apiKey = null;
            try
            {
                {
                    apiKey = WtRegistryUtils._openSubKey(problem.Section, problem.KeyPath, true, RegWow64Options.KEY_WOW64_32KEY);
                }
                if (apiKey == null)
                    return false;

                // RegistryKey.DeleteValue throws when the value is absent, so a value that is
                // already gone yields false rather than true.
                apiKey.DeleteValue(problem.KeyValue);

                apiKey.Close();
            }
            catch
            {
                if (apiKey != null)
                    apiKey.Close();
                return false;
            }

            return true;
        }

        private bool ChangeValue(WtRegistryProblem problem)
        {
            RegistryKey apiKey = WtRegistryUtils._openSubKey(problem.Section, problem.KeyPath, true, RegWow64Options.KEY_WOW64_32KEY);

            if (apiKey == null)
                return false;

            try
            {
                // Writes NewValue under the KeyValue name, creating the value if it is absent.
                apiKey.SetValue(problem.KeyValue, problem.NewValue);
            }
            finally
            {
                apiKey.Close();
            }

            return true;
        }

        public bool FixProblem(WtRegistryProblem problem)
        {
            if (problem.ActionType == WtRegistryActionType.CHANGE_VALUE)
                return ChangeValue(problem);

            if (problem.ActionType == WtRegistryActionType.DELETE_KEY)
                return DeleteKey(problem);

            if (problem.ActionType == WtRegistryActionType.DELETE_VALUE)
                return DeleteValue(problem);

            // An action type outside the three known ones is not applied.
            return false;
        }
    }
}
