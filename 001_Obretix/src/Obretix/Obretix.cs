/*
 * Wraps a few Windows and file-system chores. WtOSVersionInfo reads the OS version string and the
 * registry EditionID. WtDrive lists drive roots, filters them by DriveInfo type, formats a volume
 * through the WMI Win32_Volume class and opens or closes the CD door through MCI commands in
 * winmm.dll. WtFile keeps only a path and reopens the file on every call, so no handle or other
 * state lives between calls.
 */
namespace Obretix
{
    using System;
    using System.Collections.Generic;
    using System.Management;
    using System.IO;
    using System.Runtime.InteropServices;
    using System.Text;
    using Microsoft.Win32;

    /// <summary>
    /// Member names must stay spelled like the matching System.IO.DriveType names, because
    /// GetDrives compares the two as text.
    /// </summary>
    public enum WtDriveTypes
    {
        CDRom,
        Fixed,
        Removable
    }

    /// <summary>
    /// The running Windows: Name is its version string, Edition the EditionID that Windows keeps in
    /// the registry (empty where there is none).
    /// </summary>
    public class WtOSVersionInfo
    {
        /// <summary>
        /// Registry.GetValue takes the hive inside the key name, so the path starts with
        /// HKEY_LOCAL_MACHINE.
        /// </summary>
        private const string CurrentVersionKey = @"HKEY_LOCAL_MACHINE\SOFTWARE\Microsoft\Windows NT\CurrentVersion";

        public static string Name
        {
            get
            {
                return Environment.OSVersion.VersionString;
            }
        }

        public static string Edition
        {
            get
            {
                try
                {
                    // A missing value gives the empty default and a missing key gives null, which
                    // Convert.ToString turns into an empty string; the catch maps any read failure
                    // to empty as well.
                    return Convert.ToString(Registry.GetValue(CurrentVersionKey, "EditionID", string.Empty));
                }
                catch
                {
                    return string.Empty;
                }
            }
        }
    }

    public class WtDrive
    {
        [DllImportAttribute("winmm.dll", EntryPoint = "mciSendStringA", CharSet = CharSet.Ansi)]
        protected static extern int mciSendString(string mciCommand, StringBuilder returnValue,
            int returnLength, System.IntPtr callback);

        /// <summary>
        /// Returns the roots as the runtime gives them, for example "C:\", with no type filter and
        /// no check that media is present.
        /// </summary>
        public static List<string> GetAllDrives()
        {
            string[] logicalDrives = Environment.GetLogicalDrives();
            List<string> result = new List<string>();

            for (int count = 0; count < logicalDrives.Length; ++count)
                result.Add(logicalDrives[count]);

            return result;
        }

        /// <summary>
        /// Only the three WtDriveTypes kinds can be asked for, so network, RAM and other drive
        /// kinds are never returned; names come back as roots such as "D:\".
        /// </summary>
        public static List<string> GetDrives(WtDriveTypes driveType)
        {
            DriveInfo[] allDrives;
            allDrives = DriveInfo.GetDrives();
            List<string> result = new List<string>();

            string driveTypeAsString = string.Empty;
            switch (driveType)
            {
                case WtDriveTypes.CDRom:
                    driveTypeAsString = "CDRom";
                    break;
                case WtDriveTypes.Fixed:
                    driveTypeAsString = "Fixed";
                    break;
                case WtDriveTypes.Removable:
                    driveTypeAsString = "Removable";
                    break;
            }

            for (int i = 0; i < allDrives.Length; i++)
                if (allDrives[i].DriveType.ToString() == driveTypeAsString)
                    result.Add(allDrives[i].Name);

            return result;
        }

        /// <summary>
        /// Expects a bare letter and colon such as "E:"; "E:\" or "EF" returns false before WMI is
        /// queried. Returns true only when at least one volume has that letter and every matching
        /// volume's Format call returns 0.
        /// </summary>
        public static bool FormatDrive(string driveLetter, string fileSystem = "NTFS",
            bool quickFormat = true, int clusterSize = 0, string label = "",
            bool enableCompression = false)
        {
            if ((driveLetter.Length != 2) || (driveLetter[1] != ':') || (!char.IsLetter(driveLetter[0])))
                return false;

            // The check above means that only one letter and a colon ever go inside the quoted WQL
            // value.
            string searchQuery = string.Format("select * from Win32_Volume where DriveLetter = '{0}'", driveLetter);

            using (ManagementObjectSearcher searchProcedure = new ManagementObjectSearcher(searchQuery))
            {
                using (ManagementObjectCollection queryCollection = searchProcedure.Get())
                {
                    if (queryCollection.Count > 0)
                    {
                        foreach (ManagementObject mObj in queryCollection)
                        {
                            // The arguments reach Win32_Volume.Format by position, so their order
                            // must stay file system, quick flag, cluster size, label, compression.
                            int formatResult = Convert.ToInt32(mObj.InvokeMethod("Format",
                                new object[] { fileSystem, quickFormat, clusterSize, label, enableCompression }));

                            // Any nonzero code returns false at once and skips any further
                            // matching volumes; zero matches falls through to the final false.
                            switch (formatResult)
                            {
                                case 0: // Successful completion
                                    break;
                                case 3: // Access denied
                                    return false;
                                default:
                                    return false;
                            }
                        }
                        return true;
                    }
                }
            }
            return false;
        }

        public static int EjectCDRom()
        {
            // Sends an MCI command string to the cdaudio device and returns its MCI error code, 0
            // on success; no reply buffer is used.
            return mciSendString("set cdaudio door open", null, 0, IntPtr.Zero);
        }

        public static int InsertCDRom()
        {
            return mciSendString("set cdaudio door closed", null, 0, IntPtr.Zero);
        }
    }

    /// <summary>
    /// Wraps one path; FullFileName can be changed at any time, and every later call then works on
    /// the new path.
    /// </summary>
    public class WtFile
    {
        private string fullFileName;
        /// <summary>
        /// For "C:\a\b.txt" the last backslash is at 4, so the name starts at 5 and is "b.txt".
        /// </summary>
        public string FileName
        {
            get
            {
                // Splits on "/" and "\"; without either, the whole path is the name.
                return fullFileName.Substring(fullFileName.LastIndexOfAny(new[] { '/', '\\' }) + 1);
            }
        }

        public string FullFileName
        {
            get
            {
                return fullFileName;
            }
            set
            {
                fullFileName = value;
            }
        }

        public bool IsExists
        {
            get
            {
                return File.Exists(fullFileName);
            }
        }

        public string FileNameWithoutExtension
        {
            get
            {
                // Cuts at the last dot, so "b.tar.gz" gives "b.tar". A name without a dot is
                // returned whole.
                int dot = FileName.LastIndexOf(".");
                return dot < 0 ? FileName : FileName.Substring(0, dot);
            }
        }

        public WtFile(string fullFileName)
        {
            this.fullFileName = fullFileName;
        }

        /// <summary>
        /// Creates the file or truncates it, then writes the text plus a line break, so the file
        /// always ends with a newline.
        /// </summary>
        public void Rewrite(string text)
        {
            using (StreamWriter sw = new StreamWriter(fullFileName))
            {
                sw.WriteLine(text);
                sw.Close();
            }
        }

        /// <summary>
        /// AppendText creates the file when it is absent; each call adds the text and a line break
        /// at the end.
        /// </summary>
        public void Append(string text)
        {
            FileInfo fileInfo = new FileInfo(fullFileName);

            StreamWriter sw;
            sw = fileInfo.AppendText();

            sw.WriteLine(text);
            sw.Close();
        }

        /// <summary>
        /// Rebuilds the text with "\n" after every line, so CRLF endings become LF and a trailing
        /// "\n" appears even when the file had none; an empty file gives an empty string.
        /// </summary>
        public string ReadText()
        {
            using (StreamReader sr = new StreamReader(fullFileName))
            {
                string result = string.Empty;

                while (!sr.EndOfStream)
                    result += sr.ReadLine() + "\n";

                return result;
            }
        }

        /// <summary>
        /// Line numbers start at 1. The whole file is read even after the line is found, and a
        /// number below 1 or past the last line gives an empty string, the same as an empty line.
        /// </summary>
        public string ReadLine(int lineNumber)
        {
            using (StreamReader sr = new StreamReader(fullFileName))
            {
                string result = string.Empty;
                int currentLine = 1;

                while (!sr.EndOfStream)
                {
                    if (currentLine == lineNumber)
                        result += sr.ReadLine();
                    else
                        sr.ReadLine();

                    currentLine++;
                }

                return result;
            }
        }

        public static void Delete(string fileName)
        {
            // Clearing the attributes first lets a read-only file be deleted, which File.Delete
            // alone refuses.
            File.SetAttributes(fileName, FileAttributes.Normal);
            File.Delete(fileName);
        }

        /// <summary>
        /// Unlike the static overload this leaves attributes alone, so a read-only file makes
        /// FileInfo.Delete throw.
        /// </summary>
        public void Delete()
        {
            FileInfo fileInfo = new FileInfo(fullFileName);
            fileInfo.Delete();
        }


        /// <summary>
        /// Uses NTFS file encryption, which ties the file to the current Windows user; Decrypt
        /// reverses it for that user.
        /// </summary>
        public void Encrypt()
        {
            FileInfo fileInfo = new FileInfo(fullFileName);
            fileInfo.Encrypt();
        }

        public void Decrypt()
        {
            FileInfo fileInfo = new FileInfo(fullFileName);
            fileInfo.Decrypt();
        }
    }
}
