using System.Diagnostics;
using System.Reflection;
using System.Management;
using System;

namespace Obretix
{
    public class WtCommon
    {
        /// <summary>
        /// Method to opento the specific web link in the internet browser installed on the computer.
        /// </summary>
        /// <param name="internetAddress">Web address to be opened in the default internet browser.</param>
        public static void OpenInternetPageInWindowsBrowser(string internetAddress)
        {
            // The string goes to the shell, so any registered URL, file path or program name is
            // opened by its associated handler.
            System.Diagnostics.Process.Start(internetAddress);
        }

        /// <summary>
        /// Method to get the full path of the current directory from where the application is running.
        /// </summary>
        /// <returns>Full path of the current directory as string.</returns>
        public static string GetExeFileLocation()
        {
            // Uses the assembly that holds this code, so from a library DLL the folder returned is
            // the library's, not necessarily the one the process was started from.
            string path = Assembly.GetExecutingAssembly().Location;
            // Cuts everything after the last backslash and keeps a trailing separator, so callers
            // can append a bare file name. For example, "C:\App\tool.dll" becomes "C:\App\".
            path = path.Substring(0, path.LastIndexOf('\\')) + "\\";
            return path;
        }

        /// <summary>
        /// Method to get the full path of the directory location of this application.
        /// </summary>
        /// <returns>String type variable of the full directory location of this application.</returns>
        public static string GetDirectoryLocation()
        {
            // Unlike GetExeFileLocation, this uses the entry assembly and returns the folder
            // without a trailing separator.
            return System.IO.Path.GetDirectoryName(Assembly.GetEntryAssembly().Location);
        }

        /// <summary>
        /// Get the application version from the AssemblyInfo file.
        /// </summary>
        /// <param name="accuracy">Accuracy level of the version 1, 2 or 3.</param>
        /// <returns>Full version, major version or minor version of the application</returns>
        public static string GetApplicationVersion(ushort accuracy = 4)
        {
            string version = Assembly.GetExecutingAssembly().GetName().Version.ToString();
            // Only 1 to 3 trim the version. The default 4, 0 and anything above 4 return the full
            // string.
            if (accuracy > 0 && accuracy < 4)
            {
                for (int i = 3; i >= accuracy; i--)
                {
                    version = version.Substring(0, version.LastIndexOf("."));
                }
            }
            return version;
        }

        /// <summary>
        /// Convert bytes to readable number.
        /// </summary>
        /// <param name="bytes">The number of bytes.</param>
        /// <returns>String value of KB, MB, TB, GM formatted bytes.</returns>
        public static string ConvertBytes(long bytes)
        {
            long scale = 1024;
            if (bytes < scale)
            {
                // Sizes under 1024 have no decimals or space, for example "512B". Negative sizes
                // also take this branch.
                return bytes + "B";
            }
            string result = string.Empty;
            int value;
            // value 1 to 5 picks KB, MB, GB, TB or PB, and the matching scale is 1024 raised to
            // that value.
            for (value = 1; value < 6; value++)
            {
                if (bytes >= scale && bytes < scale * 1024)
                {
                    long firstValue = bytes / scale;
                    // Two decimal places are taken by integer arithmetic, so they are truncated,
                    // not rounded. For example, 1536 gives 1 and 153600 / 1024 - 100 = 50, so the
                    // result is "1.50". 1535 also gives "1.49", not "1.50".
                    result = firstValue + "." + (bytes * 100 / scale - (bytes / scale * 100)).ToString("00");
                    break;
                }
                // Moves to the next unit when bytes are at or above 1024 times the current scale.
                scale *= 1024;
            }
            switch (value)
            {
                case 1: result += " KB"; break;
                case 2: result += " MB"; break;
                case 3: result += " GB"; break;
                case 4: result += " TB"; break;
                case 5: result += " PB"; break;
            }
            return result;
        }
    }
}
