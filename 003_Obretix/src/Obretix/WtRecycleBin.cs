/*
 * Wraps the shell recycle bin. Send moves a path into it through SHFileOperation with undo
 * allowed, choosing a struct layout by pointer size. LoadRecycle enumerates the bin through
 * Shell.Application NameSpace into WtWindowsElement records. Restore, Delete and Properties find
 * an item by comparing a rebuilt path with element.Path and then act on it. Restore and Properties
 * rebuild paths the way LoadRecycle does, while Delete uses detail columns. ClearRecycle empties
 * the bin through SHEmptyRecycleBin.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using Shell32;

namespace Obretix
{
    /// <summary>
    /// Класс для работы с корзиной
    /// </summary>
    public class WtRecycleBin
    {
        #region Методы

        /// <summary>
        /// Возвращает признак 64 разрядной системы (Windows)
        /// </summary>
        public static bool IsWOW64Process()
        {
            // True when pointers are 8 bytes, that is, when the process runs as 64-bit; Send uses
            // it to choose the struct layout.
            return (IntPtr.Size == 8);
        }


        /// <summary>
        /// Отправить в корзину
        /// </summary>
        public static bool Send(string path, FileOperationFlags flags)
        {
            // Marshaling or call failures return false, the same as a nonzero result.
            try
            {
                int result;
                if (IsWOW64Process())
                {
                    SHFILEOPSTRUCT_x64 fs = new SHFILEOPSTRUCT_x64();
                    fs.wFunc = FileOperationType.FO_DELETE;
                    // SHFileOperation reads pFrom as a list ended by two null characters, so even
                    // a single path needs both.
                    fs.pFrom = path + '\0' + '\0';
                    // FOF_ALLOWUNDO makes FO_DELETE move the item to the recycle bin rather than
                    // erase it; caller flags such as FOF_SILENT or FOF_NOCONFIRMATION are added to
                    // it.
                    fs.fFlags = FileOperationFlags.FOF_ALLOWUNDO | flags;

                    result = SHFileOperation_x64(ref fs);
                }
                else
                {
                    SHFILEOPSTRUCT_x86 fs = new SHFILEOPSTRUCT_x86();
                    fs.wFunc = FileOperationType.FO_DELETE;
                    fs.pFrom = path + '\0' + '\0';
                    fs.fFlags = FileOperationFlags.FOF_ALLOWUNDO | flags;

                    result = SHFileOperation_x86(ref fs);
                }


                // SHFileOperation returns 0 on success and an error code otherwise.
                return result == 0;
            }
            catch { return false; }


        }


        #region Корзина

        /// <summary>
        /// Загрузить элементы корзины (всех дисков)
        /// </summary>
        public static List<WtWindowsElement> LoadRecycle()
        {
            List<WtWindowsElement> recycleElements = new List<WtWindowsElement>();
            Folder recycleBin = WtShell32Dll.GetShell32NameSpace(WtShell32Dll.SH32F_TRASH);
            foreach (FolderItem2 fi in recycleBin.Items())
            {
                WinElementTypes type = WinElementTypes.Unknown;

                // The path is an extended property of the item, read by its key, joined to the
                // item name. Restore and Properties rebuild it the same way, so elements from this
                // list can be passed to them.
                string path = fi.ExtendedProperty("{9B174B33-40FF-11D2-A27E-00C04FC30871}2") + @"\" + fi.Name;
                // A missing size property converts to 0.
                long size = Convert.ToInt64(fi.ExtendedProperty("{B725F130-47EF-101A-A5F1-02608C9EEBAC}12"));

                if (fi.IsFolder)
                    type = WinElementTypes.Directory;
                else
                    type = WinElementTypes.File;

                recycleElements.Add(new WtWindowsElement(path, type, size));
            }

            return recycleElements;
        }


        /// <summary>
        /// Восстановить файл
        /// </summary>
        public static void Restore(WtWindowsElement element)
        {
            Folder recycleBin = WtShell32Dll.GetShell32NameSpace(WtShell32Dll.SH32F_TRASH);

            foreach (FolderItem2 fi in recycleBin.Items())
            {
                string path = fi.ExtendedProperty("{9B174B33-40FF-11D2-A27E-00C04FC30871}2") + @"\" + fi.Name;

                // Every item whose rebuilt path equals element.Path is acted on, so duplicates
                // with the same path are all restored.
                if (path == element.Path)
                {
                    int i = 0;

                    foreach (FolderItemVerb fiVerb in fi.Verbs())
                    {
                        // Runs every verb whose name contains ESTORE, compared case-insensitively,
                        // and also the verb at index RestoreCommand (0); when the restore verb
                        // sits at index 0 it runs once.
                        if ((fiVerb.Name.ToUpper().Contains("estore".ToUpper())) || (RestoreCommand == i))
                        {
                            fiVerb.DoIt();
                        }
                        i++;
                    }
                }
            }
        }



        /// <summary>
        /// Безвозвратно удалить файл из корзины
        /// </summary>
        public static void Delete(WtWindowsElement element)
        {
            Folder recycleBin = WtShell32Dll.GetShell32NameSpace(WtShell32Dll.SH32F_TRASH);

            FolderItems allElementFolders = recycleBin.Items();

            // Walks the items by index and rebuilds the path from GetDetailsOf columns 1 and 0, a
            // different source from the extended property used in LoadRecycle and Restore.
            for (int i = 0; i < allElementFolders.Count; i++)
            {
                FolderItem item = allElementFolders.Item(i);
                string path = recycleBin.GetDetailsOf(item, 1) + "\\" + recycleBin.GetDetailsOf(item, 0);


                if (element.Path == path)
                {

                    // The IsFolder check is followed by fallbacks that try the folder deletion and
                    // then the file deletion in turn; the last one's error reaches the caller.
                    try
                    {
                        if (item.IsFolder)
                        {
                            // Deletion goes to item.Path directly through WtDirectory and WtFile
                            // rather than through the shell.
                            WtDirectory.Delete(item.Path);
                        }
                        else
                        {
                            WtFile.Delete(item.Path);
                        }

                    }
                    catch
                    {
                        try
                        {
                            WtDirectory.Delete(item.Path);
                        }
                        catch
                        {
                            WtFile.Delete(item.Path);
                        }
                    }
                }

            }
        }


        /// <summary>
        /// Получить свойства файла в корзине
        /// </summary>
        public static void Properties(WtWindowsElement element)
        {

            Folder recycleBin = WtShell32Dll.GetShell32NameSpace(WtShell32Dll.SH32F_TRASH);

            foreach (FolderItem2 fi in recycleBin.Items())
            {
                string path = fi.ExtendedProperty("{9B174B33-40FF-11D2-A27E-00C04FC30871}2") + @"\" + fi.Name;

                if (path == element.Path)
                {
                    int i = 0;
                    FolderItemVerb properties = null;

                    foreach (FolderItemVerb fiVerb in fi.Verbs())
                    {

                        // Runs the verb whose name contains "properties", or else the verb at
                        // index 3.
                        if ((fiVerb.Name.ToUpper().Contains("roperties".ToUpper())) || (PropertiesCommand == i && properties == null))
                        {
                            // A later name match replaces an earlier pick, and the index fallback
                            // applies only when nothing is picked yet. So a name match wins over
                            // index 3 wherever it appears, and among several name matches the last
                            // one wins.
                            properties = fiVerb;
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


        /// <summary>
        /// Очистить (безвозвратно удалить) корзину
        /// </summary>
        public static void ClearRecycle()
        {
            // 0x7 is the three SHERB constants below ORed together (1 + 2 + 4): no confirmation,
            // no progress UI and no sound; the result code is ignored.
            SHEmptyRecycleBin(IntPtr.Zero, "", 0x7);
        }

        #endregion


        #endregion
        
        #region Библиотека Shell32.dll


        /// <summary>
        /// Verb positions used as fallbacks when matching by verb name fails; Restore uses index 0
        /// and Properties uses index 3.
        /// </summary>
        private const int RestoreCommand = 0;
        private const int CutCommand = 1;
        private const int DeleteCommand = 2;
        private const int PropertiesCommand = 3;
        private const int SHERB_NOCONFIRMATION = 0x00000001;
        private const int SHERB_NOPROGRESSUI = 0x00000002;
        private const int SHERB_NOSOUND = 0x00000004;



        // These are flags supported by the file operation API
        [Flags]
        public enum FileOperationFlags : ushort
        {
            /// <summary>
            /// Values are the shell's FOF_ bit flags; the enum is ushort to match the 16-bit fFlags
            /// field.
            /// </summary>
            FOF_SILENT = 4,
            FOF_NOCONFIRMATION = 16,
            FOF_ALLOWUNDO = 64,
            FOF_SIMPLEPROGRESS = 256,
            FOF_NOERRORUI = 0x400,
            FOF_WANTNUKEWARNING = 16384,
        }



        // These are the different file operations you can do using this API
        public enum FileOperationType : uint
        {
            /// <summary>
            /// FO_ operation codes for wFunc, marshaled as a 4-byte unsigned value; Send uses only
            /// FO_DELETE.
            /// </summary>
            FO_MOVE = 1,
            FO_COPY = 2,
            FO_DELETE = 3,
            FO_RENAME = 4,
        }



        /// <summary>
        /// Two imports bind the same SHFileOperation entry point, each with its own struct layout;
        /// CharSet.Auto selects the wide-character version on current Windows.
        /// </summary>
        [DllImport("shell32.dll", EntryPoint = "SHFileOperation", CharSet = CharSet.Auto)]
        static extern int SHFileOperation_x86(ref SHFILEOPSTRUCT_x86 FileOp);


        [DllImport("shell32.dll", EntryPoint = "SHFileOperation", CharSet = CharSet.Auto)]
        static extern int SHFileOperation_x64(ref SHFILEOPSTRUCT_x64 FileOp); 



        /// <summary>
        /// One-byte packing puts the bool directly after the 2-byte fFlags with no padding; this
        /// layout is used when the process is 32-bit.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto, Pack = 1)]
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



        /// <summary>
        /// Uses default alignment and is chosen when the process is 64-bit; otherwise its fields
        /// match the 32-bit struct.
        /// </summary>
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



        /// <summary>
        /// No CharSet is given, so the root path string is marshaled as ANSI.
        /// </summary>
        [DllImport("shell32.dll")]
        static extern int SHEmptyRecycleBin(IntPtr hWnd, string pszRootPath, uint dwFlags);


        #endregion

        private const string SEPARATOR = @"\";
    }


}
