/*
 * Flags type-library registrations in HKEY_CLASSES_ROOT whose win32 or win64 file is missing, keys
 * whose CLSID points at a flagged library, and Interface keys whose references match no known id.
 * Scan's first pass fills keys with every TypeLib id and flags libraries through TestSource. Its
 * second pass checks each top-level key's CLSID default value. ScanRef then adds the CLSID subkey
 * names to keys and tests each Interface entry, so it needs Scan to have filled keys first. Each
 * problem is kept only if its key can be opened writable and a temporary value written and
 * removed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Win32;
using WtSystemEnvironment;

namespace WtRegistry
{
    public class WtRegistryTypeLibScanner : WtRegistryScanner
    {
        private const string TARGET_PATH = @"CLSID";

        private const string LIBS = @"TypeLib";
        private const string INTERFACE = @"Interface";
        private const WtRegistryProblemType PROBLEM_TYPE = WtRegistryProblemType.TypeLib;
        private RegistryKey SECTION = Registry.ClassesRoot;
        private WtSystemEnvironmentManager mSystemEnvironmentManager = WtSystemEnvironmentManager.Inst;

        /// <summary>
        /// Known ids: the TypeLib subkey names from Scan plus the CLSID subkey names added in
        /// ScanRef. It is rebuilt on each Scan.
        /// </summary>
        private List<string> keys;

        public override List<WtRegistryProblem> Scan()
        {
            List<WtRegistryProblem> res = new List<WtRegistryProblem>();
            List<string> flaggedTypeLibs = new List<string>();

            //Scan all type libs
            RegistryKey key = null;
            string[] names = null;

            key = WtRegistryUtils._openSubKey(SECTION, LIBS, false, RegWow64Options.None);
            names = key.GetSubKeyNames();

            this.keys = new List<string>();
            foreach (String name in names)
            {
                this.keys.Add(name);
                if (TestSource(name, 0))
                {
                    try
                    {
                        // Write probe: if opening for write, setting or deleting testVal fails,
                        // the catch drops this library. A null key from a failed open ends up
                        // there too. As a result, only keys that accept writes are reported.
                        RegistryKey delKeyItem = WtRegistryUtils._openSubKey(SECTION, LIBS + @"\" + name, true, RegWow64Options.None);
                        delKeyItem.SetValue("testVal", "1");
                        delKeyItem.DeleteValue("testVal");

				        res.Add(new WtRegistryProblem(SECTION,LIBS+@"\" + name,"","",WtRegistryActionType.DELETE_KEY,PROBLEM_TYPE));
                        // flaggedTypeLibs holds the flagged TypeLib ids that the second pass matches
                        // against.
                        flaggedTypeLibs.Add(name);
                    }
                    catch { }
                }
            }
            key.Close();

            // Second pass over every top-level key. A key whose CLSID subkey default equals a
            // flagged TypeLib id is itself reported, after the same write probe.
            key = SECTION;
            names = key.GetSubKeyNames();
            foreach (String name in names)
            {
                RegistryKey keyTest = WtRegistryUtils._openSubKey(SECTION, name + @"\" + TARGET_PATH, true, RegWow64Options.None);
                if (keyTest != null && keyTest.GetValue("") != null)
                {
                    // This List.Contains compares exactly, unlike ScanRef's case-insensitive
                    // check.
                    if (flaggedTypeLibs.Contains(keyTest.GetValue("").ToString()))
                    {
                        try
                        {

                            RegistryKey keyItem = WtRegistryUtils._openSubKey(SECTION, name, true, RegWow64Options.None);
                            keyItem.SetValue("testVal", "1");
                            keyItem.DeleteValue("testVal");

                            res.Add(new WtRegistryProblem(SECTION,name,null,null,WtRegistryActionType.DELETE_KEY,PROBLEM_TYPE));
                        }
                        catch { }
                    }

                    keyTest.Close();
                }
            }

            //Scan all INT's
            res.AddRange(ScanRef());

            key.Close();
            return res;
        }

        private List<WtRegistryProblem> ScanRef()
        {
            List<WtRegistryProblem> res = new List<WtRegistryProblem>();
            RegistryKey key = null;
            RegistryKey classKey = null;
            string[] names = null;

            key = WtRegistryUtils._openSubKey(SECTION, INTERFACE, false, RegWow64Options.None); 
            classKey = WtRegistryUtils._openSubKey(SECTION, TARGET_PATH, false, RegWow64Options.None);
            
            // After this, keys holds both TypeLib ids and CLSIDs, so a reference to either counts
            // as known.
            keys.AddRange(classKey.GetSubKeyNames().ToList());

            names = key.GetSubKeyNames();

            foreach (String name in names)
            {
                // Any of these three subkeys may be absent. Its reference then stays "".
                RegistryKey key1 = WtRegistryUtils._openSubKey(SECTION, INTERFACE + @"\" + name + @"\" + @"TypeLib", false, RegWow64Options.None); 
                RegistryKey key2 = WtRegistryUtils._openSubKey(SECTION, INTERFACE + @"\" + name + @"\" + @"ProxyStubClsid", false, RegWow64Options.None); 
                RegistryKey key3 = WtRegistryUtils._openSubKey(SECTION, INTERFACE + @"\" + name + @"\" + @"ProxyStubClsid32", false, RegWow64Options.None);


                string st1 = "";
                string st2 = "";
                string st3 = "";

                if(key1!=null)
                    st1 = key1.GetValue("", "").ToString();
                if (key2 != null)
                    st2 = key2.GetValue("", "").ToString();
                if (key3 != null)
                    st3 = key3.GetValue("", "").ToString();
                
                

                // Flagged only if none of the three references is a known id and at least one is
                // non-empty. The comparison ignores case, as the registry does.
                if (!keys.Contains(st1, StringComparer.OrdinalIgnoreCase) && !keys.Contains(st2, StringComparer.OrdinalIgnoreCase) && !keys.Contains(st3, StringComparer.OrdinalIgnoreCase))
                {
                    // For example, an interface whose only reference is ProxyStubClsid "{P}", and
                    // "{P}" is in neither list, is flagged. An interface with none of the three
                    // subkeys has all references empty and is skipped.
                    if (st1 != "" || st2 != "" || st3 != "")
                    {

                        try
                        {
                            RegistryKey keyItem = WtRegistryUtils._openSubKey(SECTION, INTERFACE + @"\" + name, true, RegWow64Options.None);
                            keyItem.SetValue("testVal", "1");
                            keyItem.DeleteValue("testVal");
                            
							res.Add(new WtRegistryProblem(SECTION,INTERFACE + @"\" + name,null,null,WtRegistryActionType.DELETE_KEY,PROBLEM_TYPE));
                        }
                        catch { }
                    }
                }

                if (key1 != null)
                    key1.Close();
                if (key2 != null)
                    key2.Close();
                if (key3 != null)
                    key3.Close();
            }

            key.Close();
            return res;
        }

        /// <summary>
        /// Returns true when every win32 and win64 file at this level is missing. A level with
        /// neither of them recurses into each child and stops at the first child that returns
        /// false. A key with no subkeys at all falls through with both results still true and
        /// counts as missing. Reaching depth 4 returns false, which keeps the branch from being
        /// flagged. When both win32 and win64 exist, both files must be missing.
        /// </summary>
        private bool TestSource(string name, int depth)
        {
            if (depth == 4)
                return false;

            bool result = false;
            RegistryKey key = WtRegistryUtils._openSubKey(SECTION, LIBS + @"\" + name, false, RegWow64Options.None);

            bool win32 = false;
            bool win64 = false;

            bool win32Res = true;
            bool win64Res = true;

            string[] names = key.GetSubKeyNames();
            key.Close();

            foreach (String n in names)
            {
                win32 = win32 || (n == @"win32") || (n == @"Win32");
                win64 = win64 || (n == @"win64") || (n == @"Win64");
            }

            if (win32)
            {
                key = WtRegistryUtils._openSubKey(SECTION, LIBS + @"\" + name + @"\win32", false, RegWow64Options.None);
                win32Res = false;
                // A missing default value leaves win32Res false, so the library is not flagged on
                // that side.
                if (key.GetValue("") != null && !mSystemEnvironmentManager.IsSystemFileExists(ClearPath((string)key.GetValue(""))))
                {
                    win32Res = true;
                }
                key.Close();
            }

            if (win64)
            {
                key = WtRegistryUtils._openSubKey(SECTION, LIBS + @"\" + name + @"\win64", false, RegWow64Options.None);
                win64Res = false;
                if (key.GetValue("") != null && !mSystemEnvironmentManager.IsSystemFileExists(ClearPath((string)key.GetValue(""))))
                { 
                    win64Res = true;
                }
                key.Close();
            }

            if ((!win32) && (!win64))
            {
                foreach (String n in names)
                {
                    result = TestSource(name + @"\" + n, depth + 1);
                    if (!result){
                        return result;
                    }
                }
            }
            

            if (!win32Res)
                return false;

            return win64Res;
        }

        /// <summary>
        /// Drops a leading quote and cuts after the first ".dll", or else after the first ".tdl".
        /// Both matches are case-sensitive. For "\"C:\x\lib.dll\"" the result is C:\x\lib.dll. An
        /// empty string comes back unchanged.
        /// </summary>
        private string ClearPath(string path)
        {
            string n_path = "";
            if (path.StartsWith("\"")) //some data begin to with "
                n_path = path.Substring(1);
            else
                n_path = path;

            int end = n_path.IndexOf(".dll");
            if (end == -1)
                end = n_path.IndexOf(".tdl");

            if (end != -1)
                n_path = n_path.Substring(0, end + 4);

            return n_path;
        }

    }
}
