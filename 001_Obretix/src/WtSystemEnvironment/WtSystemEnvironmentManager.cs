using System;
using System.IO;

namespace WtSystemEnvironment
{
    /// <summary>
    /// Answers whether a path read from the registry names a file or folder that exists. The path
    /// may hold %VAR% forms, start with a bare systemroot, or be a bare name, which is looked up in
    /// the Windows folders. Anything that cannot be resolved answers false; nothing throws.
    /// </summary>
    public class WtSystemEnvironmentManager
    {
        private const string SYSTEM_ROOT = "systemroot";
        private static readonly string[] mSystemFolders = { "", "System32", "SysWOW64", "System" };

        private static readonly WtSystemEnvironmentManager mInst = new WtSystemEnvironmentManager();

        public static WtSystemEnvironmentManager Inst
        {
            get
            {
                return mInst;
            }
        }

        public bool IsSystemFileExists(string path)
        {
            return IsExists(path, File.Exists);
        }

        public bool IsSystemFolderExists(string path)
        {
            return IsExists(path, Directory.Exists);
        }

        private bool IsExists(string path, Func<string, bool> exists)
        {
            try
            {
                if (string.IsNullOrEmpty(path))
                    return false;

                string windows = Environment.GetEnvironmentVariable("SystemRoot") ?? Environment.GetFolderPath(Environment.SpecialFolder.Windows);
                string full = Environment.ExpandEnvironmentVariables(path.Trim());

                // Service image paths may begin with a bare "systemroot\" or "\SystemRoot\".
                string rooted = full.TrimStart('\\');
                if (rooted.StartsWith(SYSTEM_ROOT + @"\", StringComparison.OrdinalIgnoreCase))
                    full = windows + rooted.Substring(SYSTEM_ROOT.Length);

                if (full.IndexOfAny(new[] { '\\', '/' }) >= 0)
                    return exists(full);

                foreach (string folder in mSystemFolders)
                {
                    if (windows.Length > 0 && exists(Path.Combine(windows, folder, full)))
                        return true;
                }
            }
            catch
            {
            }

            return false;
        }
    }
}
