using Microsoft.Win32;
using System;

namespace WtRegistry
{
   public class WtRegystriProblemProcessor
    {
        /// <summary>
        /// Splits KepPath at its first backslash. The head is opened writable under Section and the
        /// rest is deleted beneath it, e.g. CLSID\{x} opens CLSID and deletes {x}. A path with no
        /// backslash throws from Substring.
        /// </summary>
        private bool DeleteKey(WtRegystryProblem problem)
        {
            RegistryKey apiKey;
            try
            {
                apiKey = WtRegystryUtils._openSubKey(problem.Section, problem.KepPath.Substring(0, problem.KepPath.IndexOf("\\")), true, RegWow64Options.KEY_WOW64_32KEY);
                try
                {
                    // Tree delete comes first. The plain DeleteSubKey fallback only succeeds for a
                    // key without subkeys.
                    apiKey.DeleteSubKeyTree(problem.KepPath.Substring(problem.KepPath.IndexOf("\\") + 1));
                }
                catch
                {
                    apiKey.DeleteSubKey(problem.KepPath.Substring(problem.KepPath.IndexOf("\\") + 1));
                }
                

                apiKey.Close();
            }
            catch
            {
                // Retried with the None option after any failure above, including a null parent
                // key.
                apiKey = WtRegystryUtils._openSubKey(problem.Section, problem.KepPath.Substring(0, problem.KepPath.IndexOf("\\")), true, RegWow64Options.None);
                try
                {
                    apiKey.DeleteSubKeyTree(problem.KepPath.Substring(problem.KepPath.IndexOf("\\") + 1));
                }
                catch
                {
                    try
                    {
                        apiKey.DeleteSubKey(problem.KepPath.Substring(problem.KepPath.IndexOf("\\") + 1));
                    }
                    catch
                    {
                        return false;
                    }
                }
                apiKey.Close();
            }

            // This third attempt runs on every path that reaches it, and its failure alone decides
            // a false result.
            apiKey = WtRegystryUtils._openSubKey(problem.Section, problem.KepPath.Substring(0, problem.KepPath.IndexOf("\\")), true, RegWow64Options.KEY_WOW64_64KEY);
            try
            {
                apiKey.DeleteSubKeyTree(problem.KepPath.Substring(problem.KepPath.IndexOf("\\") + 1));
            }
            catch
            {
                try
                {
                    apiKey.DeleteSubKey(problem.KepPath.Substring(problem.KepPath.IndexOf("\\") + 1));
                }
                catch
                {
                    return false;
                }
            }
            

            apiKey.Close();
            return true;
        }

        /// <summary>
        /// Removes the single named value. A missing key, a missing value or an access error
        /// returns false.
        /// </summary>
        private bool DeleteValue(WtRegystryProblem problem)
        {
            try
            {
                RegistryKey apiKey;
                {
                    apiKey = apiKey = WtRegystryUtils._openSubKey(problem.Section, problem.KepPath, true, RegWow64Options.KEY_WOW64_32KEY);
                }
                if (apiKey == null)
                    return false;

                apiKey.DeleteValue(problem.KeyValue);

                apiKey.Close();
            }
            catch
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Writes NewValue under KeyValue. Exceptions from SetValue are not caught here and reach
        /// the caller.
        /// </summary>
        private bool ChangeValue(WtRegystryProblem problem)
        {
            RegistryKey apiKey = WtRegystryUtils._openSubKey(problem.Section, problem.KepPath, true, RegWow64Options.KEY_WOW64_32KEY);

            if (apiKey == null)
                return false;

            apiKey.SetValue(problem.KeyValue, problem.NewValue);
            apiKey.Close();

            return true;
        }

        /// <summary>
        /// Dispatches on ActionType; any other action counts as failed.
        /// </summary>
        public bool FixProblem(WtRegystryProblem problem)
        {
            if (problem.ActionType == WtRegystriActionType.CHANGE_VALUE)
                return ChangeValue(problem);

            if (problem.ActionType == WtRegystriActionType.DELETE_KEY)
                return DeleteKey(problem);

            if (problem.ActionType == WtRegystriActionType.DELETE_VALUE)
                return DeleteValue(problem);

            return false;
        }
    }
}
