using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using Shell32;

namespace Obretix
{
    public class WtRecycleBin
    {
        //Definition of the Library Imports:
        [DllImport("shell32.dll", EntryPoint = "SHFileOperation", CharSet = CharSet.Auto)]
        static extern int SHFileOperation_x86(ref SHFILEOPSTRUCT_x86 FileOp);
        [DllImport("shell32.dll", EntryPoint = "SHFileOperation", CharSet = CharSet.Auto)]
        static extern int SHFileOperation_x64(ref SHFILEOPSTRUCT_x64 FileOp);
        [DllImport("shell32.dll")]
        static extern int SHEmptyRecycleBin(IntPtr hWnd, string pszRootPath, uint dwFlags);

        public static bool IsWOW64Process()
        {
            if(IntPtr.Size == 8)
                return true;
            else 
                return false;
        }

        public static bool Send(string path, FileOperationFlags flags)
        {
            try
            {
                //The Recycle Bin itself
                int result;
                if (IsWOW64Process())
                {
                    SHFILEOPSTRUCT_x64 shf64 = new SHFILEOPSTRUCT_x64();
                    shf64.wFunc = FileOperationType.FO_DELETE;
                    shf64.pFrom = path + '\0' + '\0';
                    shf64.fFlags = FileOperationFlags.FOF_ALLOWUNDO | flags;
                    result = SHFileOperation_x64(ref shf64);
                }
                else
                {
                    SHFILEOPSTRUCT_x86 shf32 = new SHFILEOPSTRUCT_x86();
                    shf32.wFunc = FileOperationType.FO_DELETE;
                    shf32.pFrom = path + '\0' + '\0';
                    shf32.fFlags = FileOperationFlags.FOF_ALLOWUNDO | flags;
                    result = SHFileOperation_x86(ref shf32);
                }
                return result == 0;
            }
            catch
            {
                return false;
            }
        }

        [Flags]
        public enum FileOperationFlags : ushort
        {
            FOF_SILENT = 0x0004,
            FOF_NOCONFIRMATION = 0x0010,
            FOF_ALLOWUNDO = 0x0040,
            FOF_SIMPLEPROGRESS = 0x0100,
            FOF_NOERRORUI = 0x0400,
            FOF_WANTNUKEWARNING = 0x4000,
        }

        public enum FileOperationType : uint
        {
            FO_MOVE = 0x0001,
            FO_COPY = 0x0002,
            FO_DELETE = 0x0003,
            FO_RENAME = 0x0004,
        }

        [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Auto)]
        struct SHFILEOPSTRUCT_x86
        {
            public IntPtr hwnd;
            [MarshalAs(UnmanagedType.U4)]
            public FileOperationType wFunc;
            public string pFrom;
            public string pTo;
            public FileOperationFlags fFlags;
            [MarshalAs(UnmanagedType.Bool)]
            public bool fAnyOperationsAborted;
            public IntPtr hNameMappings;
            public string lpszProgressTitle;
        }
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
        struct SHFILEOPSTRUCT_x64
        {
            public IntPtr hwnd;
            [MarshalAs(UnmanagedType.U4)]
            public FileOperationType wFunc;
            public string pFrom;
            public string pTo;
            public FileOperationFlags fFlags;
            [MarshalAs(UnmanagedType.Bool)]
            public bool fAnyOperationsAborted;
            public IntPtr hNameMappings;
            public string lpszProgressTitle;
        }

        private const string SEPARATOR = "\\";

        //for right click function
        //http://msdn.microsoft.com/en-us/library/windows/desktop/bb762252%28v=vs.85%29.aspx
        private const int RestoreCommand = 0;
        private const int CutCommand = 1;
        private const int DeleteCommand = 2;
        private const int PropertiesCommand = 3;

        //parameter for:
        //Delete
        //http://msdn.microsoft.com/en-us/library/windows/desktop/bb762164%28v=vs.85%29.aspx
        //http://msdn.microsoft.com/en-us/library/windows/desktop/bb761717%28v=vs.85%29.aspx ERRORS

        private const int SHERB_NOCONFIRMATION = 0x00000001;
        private const int SHERB_NOPROGRESSUI = 0x00000002;
        private const int SHERB_NOSOUND = 0x00000004;

        public static List<WtWindowsElement> LoadRecycle()
        {
            List<WtWindowsElement> recycle = new List<WtWindowsElement>();

            Shell32.Folder recycleBin = WtShell32Dll.GetShell32NameSpace(WtShell32Dll.SH32F_TRASH);
            foreach (Shell32.FolderItem2 oldRecycle in recycleBin.Items())
            {
                WinElementTypes type = WinElementTypes.Unknown;
                string originalPath = oldRecycle.ExtendedProperty("{9B174B33-40FF-11D2-A27E-00C04FC30871}2") + SEPARATOR + oldRecycle.Name;
                long size = Convert.ToInt64(oldRecycle.ExtendedProperty("{B725F130-47EF-101A-A5F1-02608C9EEBAC}12"));
                if (oldRecycle.IsFolder)
                {
                    type = WinElementTypes.Directory;
                }
                else
                {
                    type = WinElementTypes.File;
                }

                recycle.Add(new WtWindowsElement(originalPath,type,size));
            }

            return recycle;
        }

        public static void Restore(WtWindowsElement element)
        {
            Shell32.Folder recycleBin = WtShell32Dll.GetShell32NameSpace(WtShell32Dll.SH32F_TRASH);
            foreach (Shell32.FolderItem2 oldRecycle in recycleBin.Items())
            {
                string originalPath = oldRecycle.ExtendedProperty("{9B174B33-40FF-11D2-A27E-00C04FC30871}2") + SEPARATOR + oldRecycle.Name;
                if (originalPath == element.Path)
                {
                    int i = 0;
                    foreach (Shell32.FolderItemVerb deleteOrRestore in oldRecycle.Verbs())
                    {
                        if (deleteOrRestore.Name.ToUpper().Contains("estore".ToUpper()) || RestoreCommand == i)
                        {
                            deleteOrRestore.DoIt();
                        }
                        i++;
                    }
                }
            }
        }

        public static void Delete(WtWindowsElement element)
        {
            Shell32.Folder recycleBin = WtShell32Dll.GetShell32NameSpace(WtShell32Dll.SH32F_TRASH);

            Shell32.FolderItems items = recycleBin.Items();

            for (int i = 0; i < items.Count; i++)
            {
                Shell32.FolderItem item = items.Item(i);

                string name = recycleBin.GetDetailsOf(item, 0); //Name: ej: prueba.txt
                string originalLocationToFolders = recycleBin.GetDetailsOf(item, 1); //Original Path
                string originalPath = originalLocationToFolders + @"\" + name;
                if (element.Path == originalPath)
                {
                    try
                    {
                        if (item.IsFolder)
                        {
                            Obretix.WtDirectory.Delete(item.Path);
                        }
                        else
                        {
                            Obretix.WtFile.Delete(item.Path);
                        }
                    }
                    catch
                    {
                        try
                        {
                            Obretix.WtDirectory.Delete(item.Path);
                        }
                        catch
                        {
                            Obretix.WtFile.Delete(item.Path);
                        }
                    }
                }
            }
        }

        public static void Properties(WtWindowsElement element)
        {
            Shell32.Folder recycleBin = WtShell32Dll.GetShell32NameSpace(WtShell32Dll.SH32F_TRASH);
            foreach (Shell32.FolderItem2 oldRecycle in recycleBin.Items())
            {
                string originalPath = oldRecycle.ExtendedProperty("{9B174B33-40FF-11D2-A27E-00C04FC30871}2") + SEPARATOR + oldRecycle.Name;
                if (originalPath == element.Path)
                {
                    int i = 0;
                    Shell32.FolderItemVerb properties = null;
                    foreach (Shell32.FolderItemVerb deleteOrRestore in oldRecycle.Verbs())
                    {
                        if (deleteOrRestore.Name.ToUpper().Contains("roperties".ToUpper()) || (PropertiesCommand == i && properties == null))
                        {
                            properties = deleteOrRestore;
                        }
                        i++;
                    }
                    if (properties != null)
                    {
                        properties.DoIt();
                    }
                }
            }
        }

        public static void ClearRecycle()
        {
            SHEmptyRecycleBin(IntPtr.Zero, "", SHERB_NOPROGRESSUI | SHERB_NOSOUND | SHERB_NOCONFIRMATION);
        }
    }
}
