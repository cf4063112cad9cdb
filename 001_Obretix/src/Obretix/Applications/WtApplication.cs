/*
 * Provides the shared lookups the browser classes build on: shell-resolved folder paths, the
 * default exclusion mask list, installed-program names from the registry, and process checks. Each
 * folder property asks WtShell32Dll for a shell namespace and returns the Path of its item. The
 * machine-wide user folders are derived by trimming the last segment from the current user's
 * profile path. MaskWithout and InstalledPrograms build new lists on every read, so callers may
 * modify what they receive. Nothing is cached; every read goes back to the shell, the registry or
 * the process table.
 */
using PridaRex;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
namespace Obretix.Applications
{
    public class WtApplication
    {
        protected const string SlashSeparator = "\\";
        protected const string EnterSeparator = "\n";
        protected const string DESKTOPINI = "desktop.ini";
        protected const string DESKTOPINI2 = "Desktop.ini";
        protected const string TILDA = "~";
        protected const string AllUsersPath = "\\All Users";
        protected const string DefaultPath = "\\Default";
        protected const string DefaultUserPath = "\\Default User";
        protected const string AppDataPath = "\\AppData";
        protected const string RoamingPath = "\\Roaming";
        protected const string MicrosoftPath = "\\Microsoft";
        protected const string WindowsPath = "\\Windows";
        protected const string X86Additional = " (x86)";
        protected const string LocalPath = "\\Local";
        protected const string CacheMask = "cache";
        protected const string CommonFilesPath = "\\Common Files";
        /// <summary>
        /// Both uninstall keys are read because, on 64-bit Windows, 32-bit programs register under
        /// the Wow6432Node copy.
        /// </summary>
        protected const string RegistryUninstallPath = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall";
        protected const string RegistryUninstallWow64Path = @"SOFTWARE\Wow6432Node\Microsoft\Windows\CurrentVersion\Uninstall";
        /// <summary>
        /// Always starts with both casings of desktop.ini, followed by each Path in
        /// Settings.Instance.NotDeletedFileList. Wherever this list is passed as an exclusion,
        /// those user-listed files are kept out of the results.
        /// </summary>
        protected static List<string> MaskWithout
        {
            get
            {
                List<string> maskWithout = new List<string>();
                maskWithout.Add(DESKTOPINI);
                maskWithout.Add(DESKTOPINI2);
                for (int i = 0; i < Settings.Instance.NotDeletedFileList.Count; i++)
                {
                    maskWithout.Add(Settings.Instance.NotDeletedFileList[i].Path);
                }
                return maskWithout;
            }
        }
        /// <summary>
        /// Collects the DisplayName of each subkey under both HKLM uninstall keys and skips subkeys
        /// without one. A program listed under both keys appears twice, which the browser checks
        /// accept because they only look for any match.
        /// </summary>
        public static List<string> InstalledPrograms
        {
            get
            {
                List<string> applications = new List<string>();
                RegistryKey regKey = Registry.LocalMachine.OpenSubKey(RegistryUninstallPath);
                if (regKey != null)
                {
                    string[] subKeys = regKey.GetSubKeyNames();
                    int count = subKeys.Length;
                    for (int i = 0; i < count; i++)
                    {
                        RegistryKey subKeyRegKey = regKey.OpenSubKey(subKeys[i]);
                        string name;
                        try
                        {
                            // GetValue returns null when DisplayName is absent, and calling
                            // ToString on null throws, so the catch below is how such entries are
                            // skipped. A subkey that fails to open also ends up there as null.
                            name = subKeyRegKey.GetValue("DisplayName").ToString();
                        }
                        catch (Exception)
                        {
                            // The null check is needed because OpenSubKey can return null, in
                            // which case there is nothing to close.
                            if (subKeyRegKey != null)
                                subKeyRegKey.Close();
                            continue;
                        }
                        applications.Add(name);
                        subKeyRegKey.Close();
                    }
                    regKey.Close();
                }
                // Same loop over the Wow6432Node key. If that key is missing, the list from the
                // first pass is returned unchanged.
                regKey = Registry.LocalMachine.OpenSubKey(RegistryUninstallWow64Path);
                if (regKey != null)
                {
                    string[] subKeys = regKey.GetSubKeyNames();
                    int count = subKeys.Length;
                    for (int i = 0; i < count; i++)
                    {
                        RegistryKey subKeyRegKey = regKey.OpenSubKey(subKeys[i]);
                        string name;
                        try
                        {
                            name = subKeyRegKey.GetValue("DisplayName").ToString();
                        }
                        catch (Exception)
                        {
                            if (subKeyRegKey != null)
                                subKeyRegKey.Close();
                            continue;
                        }
                        applications.Add(name);
                        subKeyRegKey.Close();
                    }
                    regKey.Close();
                }
                return applications;
            }
        }
        /// <summary>
        /// Takes a process name without its extension, as GetProcessesByName expects. The loop only
        /// sets the flag when the returned array is non-empty, so one or more matches give true.
        /// </summary>
        public static bool IsRunningApplication(string ApplicationName)
        {
            System.Diagnostics.Process[] processes = System.Diagnostics.Process.GetProcessesByName(ApplicationName);
            bool flag = false;
            foreach (var p in processes)
            {
                flag = true;
            }
            return flag;
        }
        /// <summary>
        /// Returns the full executable path of each process whose main module can be read.
        /// </summary>
        public static List<string> RunningApplications
        {
            get
            {
                List<string> applications = new List<string>();
                System.Diagnostics.Process[] processes = System.Diagnostics.Process.GetProcesses();
                foreach (var process in processes)
                {
                    try
                    {
                        // Reading MainModule throws for processes the caller cannot open, such as
                        // system processes or, from a 32-bit process, 64-bit ones. The empty catch
                        // drops those entries, so the list can be shorter than the number of
                        // processes.
                        applications.Add(System.IO.Path.GetFullPath(process.MainModule.FileName));
                    }
                    catch { }
                    // Each process is disposed whether or not its path was read.
                    process.Dispose();
                }
                return applications;
            }
        }
        protected static string RoamingFolder
        {
            get
            {
                // Missing.Value fills the optional argument of the COM Item call. The folder
                // properties below repeat this pattern, each with a different shell constant.
                return WtShell32Dll.GetShell32NameSpace(WtShell32Dll.SH32F_ROAMING).Items().Item(System.Reflection.Missing.Value).Path;
            }
        }
        protected static string LocalFolder
        {
            get
            {
                return WtShell32Dll.GetShell32NameSpace(WtShell32Dll.SH32F_LOCAL).Items().Item(System.Reflection.Missing.Value).Path;
            }
        }
        protected static string WindowsFolder
        {
            get
            {
                return WtShell32Dll.GetShell32NameSpace(WtShell32Dll.SH32F_WINDOWS).Items().Item(System.Reflection.Missing.Value).Path;
            }
        }
        protected static string ProgramDataFolder
        {
            get
            {
                return WtShell32Dll.GetShell32NameSpace(WtShell32Dll.SH32F_PROGRAM_DATA).Items().Item(System.Reflection.Missing.Value).Path;
            }
        }
        protected static string ProgramFilesFolder
        {
            get
            {
                return WtShell32Dll.GetShell32NameSpace(WtShell32Dll.SH32F_PROGRAM_FILES).Items().Item(System.Reflection.Missing.Value).Path;
            }
        }
        protected static string ProgramFilesX86Folder
        {
            get
            {
                // Appends " (x86)" to the Program Files path, so C:\Program Files becomes
                // C:\Program Files (x86). It does not check that this folder exists.
                return WtShell32Dll.GetShell32NameSpace(WtShell32Dll.SH32F_PROGRAM_FILES).Items().Item(System.Reflection.Missing.Value).Path + X86Additional;
            }
        }
        protected static string System32Folder
        {
            get
            {
                return WtShell32Dll.GetShell32NameSpace(WtShell32Dll.SH32F_SYSTEM32).Items().Item(System.Reflection.Missing.Value).Path;
            }
        }
        protected static string UserFolder
        {
            get
            {
                return WtShell32Dll.GetShell32NameSpace(WtShell32Dll.SH32F_USER).Items().Item(System.Reflection.Missing.Value).Path;
            }
        }
        protected static string AllUsersFolder
        {
            get
            {
                string Folder = WtShell32Dll.GetShell32NameSpace(WtShell32Dll.SH32F_USER).Items().Item(System.Reflection.Missing.Value).Path;
                int i = Folder.LastIndexOf("\\");
                Folder = Folder.Substring(0, i);
                return Folder + AllUsersPath;
            }
        }
        protected static string DefaultUserFolder
        {
            get
            {
                // Same trimming as AllUsersFolder, with \Default User appended instead.
                string Folder = WtShell32Dll.GetShell32NameSpace(WtShell32Dll.SH32F_USER).Items().Item(System.Reflection.Missing.Value).Path;
                int i = Folder.LastIndexOf("\\");
                Folder = Folder.Substring(0, i);
                return Folder + DefaultUserPath;
            }
        }
        protected static string UsersFolder
        {
            get
            {
                // Parent of the current user's folder. It is the root for DefaultRoamingFolder,
                // DefaultUserRoamingFolder and AllUserAddressFolders.
                string Folder = WtShell32Dll.GetShell32NameSpace(WtShell32Dll.SH32F_USER).Items().Item(System.Reflection.Missing.Value).Path;
                int i = Folder.LastIndexOf("\\");
                Folder = Folder.Substring(0, i);
                return Folder;
            }
        }
        protected static string DefaultRoamingFolder
        {
            get
            {
                // Builds the Default profile's Roaming path under UsersFolder, for example
                // C:\Users\Default\AppData\Roaming.
                return UsersFolder + @"\Default\AppData\Roaming";
            }
        }
        protected static string DefaultUserRoamingFolder
        {
            get
            {
                // Same construction for the Default User profile folder, for example
                // C:\Users\Default User\AppData\Roaming.
                return UsersFolder + @"\Default User\AppData\Roaming";
            }
        }
        protected static string RecentDocumentsFolder
        {
            get
            {
                return WtShell32Dll.GetShell32NameSpace(WtShell32Dll.SH32F_RECENT_DOCUMENTS).Items().Item(System.Reflection.Missing.Value).Path;
            }
        }
        protected static string TemporaryInternetFilesFolder
        {
            get
            {
                return WtShell32Dll.GetShell32NameSpace(WtShell32Dll.SH32F_TEMPORARY_INTERNET_FILES).Items().Item(System.Reflection.Missing.Value).Path;
            }
        }
        protected static string HistoryFolder
        {
            get
            {
                return WtShell32Dll.GetShell32NameSpace(WtShell32Dll.SH32F_HISTORY).Items().Item(System.Reflection.Missing.Value).Path;
            }
        }
        public static List<WtWindowsElement> AllUserAddressFolders
        {
            get
            {
                // Lists the entries directly under UsersFolder, with MaskWithout as the exclusion
                // list so desktop.ini and the protected paths are left out.
                return WtDirectory.GetElementsAll(UsersFolder, false, false, null, MaskWithout, false, false);
            }
        }
        protected static string CommonMusicFolder
        {
            get
            {
                return WtShell32Dll.GetShell32NameSpace(WtShell32Dll.SH32F_COMMON_MUSIC).Items().Item(System.Reflection.Missing.Value).Path;
            }
        }
        protected static string CommonPicturesFolder
        {
            get
            {
                return WtShell32Dll.GetShell32NameSpace(WtShell32Dll.SH32F_COMMON_PICTURES).Items().Item(System.Reflection.Missing.Value).Path;
            }
        }
        protected static string CommonVideosFolder
        {
            get
            {
                return WtShell32Dll.GetShell32NameSpace(WtShell32Dll.SH32F_COMMON_VIDEO).Items().Item(System.Reflection.Missing.Value).Path;
            }
        }
        protected static string MainMenuFolder
        {
            get
            {
                return WtShell32Dll.GetShell32NameSpace(WtShell32Dll.SH32F_MAIN_MENU).Items().Item(System.Reflection.Missing.Value).Path;
            }
        }
        protected static string DesktopFolder
        {
            get
            {
                return WtShell32Dll.GetShell32NameSpace(WtShell32Dll.SH32F_DESKTOP_).Items().Item(System.Reflection.Missing.Value).Path;
            }
        }
    }
}
