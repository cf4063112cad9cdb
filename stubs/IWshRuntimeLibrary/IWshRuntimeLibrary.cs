// Stand-in for the COM interop assembly of Windows Script Host (IWshRuntimeLibrary): only the
// shortcut reading that PridaRex calls. The target is read from the .lnk file itself, after the
// Shell Link binary format: the header, the optional item ID list, then the LinkInfo structure
// with the local base path and the common path suffix.
using System;
using System.IO;
using System.Text;

namespace IWshRuntimeLibrary
{
    public interface IWshShortcut
    {
        string TargetPath { get; set; }
    }

    public interface WshShell
    {
        object CreateShortcut(string PathLink);
    }

    public class WshShellClass : WshShell
    {
        private const int HeaderSize = 0x4C;
        private const int HasLinkTargetIDList = 0x1;
        private const int HasLinkInfo = 0x2;
        private const int VolumeIDAndLocalBasePath = 0x1;
        private static readonly Guid LinkClsid = new Guid("00021401-0000-0000-C000-000000000046");

        /// <summary>
        /// Reads the shortcut at PathLink. A file that is no shortcut throws.
        /// </summary>
        public object CreateShortcut(string PathLink)
        {
            byte[] data = File.ReadAllBytes(PathLink);
            if (data.Length < HeaderSize || BitConverter.ToInt32(data, 0) != HeaderSize ||
                new Guid(Subarray(data, 4, 16)) != LinkClsid)
            {
                throw new ArgumentException("The file is not a shortcut: " + PathLink);
            }

            int flags = BitConverter.ToInt32(data, 0x14);
            int offset = HeaderSize;
            if ((flags & HasLinkTargetIDList) != 0)
            {
                offset += 2 + BitConverter.ToUInt16(data, offset);
            }

            var shortcut = new WshShortcut { TargetPath = string.Empty };
            if ((flags & HasLinkInfo) != 0 && (BitConverter.ToInt32(data, offset + 8) & VolumeIDAndLocalBasePath) != 0)
            {
                int infoHeaderSize = BitConverter.ToInt32(data, offset + 4);
                if (infoHeaderSize >= 0x24)
                {
                    shortcut.TargetPath = ReadString(data, offset + BitConverter.ToInt32(data, offset + 0x1C), true) +
                                          ReadString(data, offset + BitConverter.ToInt32(data, offset + 0x20), true);
                }
                else
                {
                    shortcut.TargetPath = ReadString(data, offset + BitConverter.ToInt32(data, offset + 0x10), false) +
                                          ReadString(data, offset + BitConverter.ToInt32(data, offset + 0x18), false);
                }
            }

            return shortcut;
        }

        private static byte[] Subarray(byte[] data, int offset, int length)
        {
            var result = new byte[length];
            Array.Copy(data, offset, result, 0, length);
            return result;
        }

        private static string ReadString(byte[] data, int offset, bool unicode)
        {
            int step = unicode ? 2 : 1;
            int end = offset;
            while (end + step <= data.Length && (data[end] != 0 || (unicode && data[end + 1] != 0)))
            {
                end += step;
            }

            return unicode ? Encoding.Unicode.GetString(data, offset, end - offset) : Encoding.Default.GetString(data, offset, end - offset);
        }

        private class WshShortcut : IWshShortcut
        {
            public string TargetPath { get; set; }
        }
    }
}
