/*
 * Static helpers with no shared state. One passes a string to Process.Start, two find the folder
 * of the executing or the entry assembly, one formats the executing assembly's version, and
 * ConvertBytes turns a byte count into a size string with a binary unit.
 */
using System;
using System.Diagnostics;
using System.Reflection;
using System.IO;

namespace Obretix
{
    public class WtCommon
    {

        public static void OpenInternetPageInWindowsBrowser(string internetAddress)
        {
            Process.Start(internetAddress);
        }

        public static string GetExeFileLocation()
        {
            string ret;

            ret = Assembly.GetExecutingAssembly().Location;
            // Keeps everything up to and including the last backslash, so "C:\App\x.dll" gives
            // "C:\App\". Unlike GetDirectoryLocation, the result ends in a separator. A path with
            // no backslash makes Substring throw.
            ret = ret.Substring(0, ret.LastIndexOf('\\')) + "\\";
            return ret;
        }

        public static string GetDirectoryLocation()
        {
            return Path.GetDirectoryName(Assembly.GetEntryAssembly().Location);
        }

        public static string GetApplicationVersion(ushort accuracy = 4)
        {
            //accuracy - 0-3
            string res = Assembly.GetExecutingAssembly().GetName().Version.ToString();

            if (accuracy > 0 && accuracy < 4)
            {
                for (int i = 3; i >= accuracy; i--)
                    res = res.Substring(0, res.LastIndexOf("."));
            }

            return res;
        }



        public static string ConvertBytes(long bytes)
        {
            long limitVol = 1024;

            if (bytes < limitVol)
                return bytes.ToString() + "B";

            string size = string.Empty;

            int i = 1;
            for (; i < 6; i++)
            {
                // Each pass tests one unit band, [1024^i, 1024^(i+1)). With i = 1 the band is KB
                // and limitVol is 1024.
                if (bytes >= limitVol && bytes < limitVol * 1024)
                {
                    long leftPart = bytes / limitVol;
                    // Two decimals come from integer math and are truncated, not rounded. For 1536
                    // bytes, leftPart is 1 and 153600 / 1024 - 100 = 50, so the result is "1.50".
                    size = leftPart.ToString() + "." + ((bytes * 100) / limitVol - ((bytes / limitVol) * 100)).ToString("00");
                    break;
                }
                limitVol *= 1024;
            }

            // i is the unit index the loop stopped at. At 1024^6 bytes or more the loop runs out
            // with i = 6, no case matches, and an empty string is returned.
            switch (i)
            {
                case 1:
                    size += " KB";
                    break;
                case 2:
                    size += " MB";
                    break;
                case 3:
                    size += " GB";
                    break;
                case 4:
                    size += " TB";
                    break;
                case 5:
                    size += " PB";
                    break;
            }

            return size;
        }
    }
}
