/*
 * Provides filesystem helpers around a directory path. The static GetElementsAll builds
 * WtWindowsElement lists with optional recursion, name filters, a writability test and folder
 * sizes; it uses GetDirectorySize for the sizes and swallows errors. GetDirectorySize,
 * CopyDirectory and Delete are standalone static operations that let exceptions through, and
 * Delete goes through WMI. The instance methods list the entries, subdirectories or files of the
 * path given to the constructor, optionally cut down to bare names by TrimPath.
 */
using System.IO;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Management;

namespace Obretix
{
    public class WtDirectory
    {
        #region Поля

        /// <summary>
        /// Set once by the constructor and read by the instance listing methods; it is not checked,
        /// so a bad path fails only when a listing method runs.
        /// </summary>
        private string fullFolderPath;

        #endregion

        #region Конструкторы

        public WtDirectory(string fullFolderPath)
        {
            this.fullFolderPath = fullFolderPath;
        }
        #endregion




        #region Методы

        #region Статические

        /// <summary>
        /// Get all existed elements into directory recursive
        /// </summary>
        public static List<WtWindowsElement> GetElementsAll(string fullFolderPath, bool isSubDirectories = false, bool isOnlyFiles = false, List<string> fileMaskWith = null,
            List<string> fileMaskWithout = null, bool isNeedAccessForChange = false, bool isNeedFolderSize = true)
        {

            // Each entry is classified by Directory.Exists. Directories either recurse or are
            // sized; files pass through the mask filters and the optional writability test.
            // Results keep the order in which GetFileSystemEntries returns them.
            List<WtWindowsElement> elements = new List<WtWindowsElement>();

            // The outer catch returns whatever was gathered before a failure. A failing
            // subdirectory is caught inside its own recursive call, so the parent goes on with its
            // remaining entries. An error on an entry at this level drops the rest of this level.
            try
            {

                string[] fileList = Directory.GetFileSystemEntries(fullFolderPath);

                foreach (string file in fileList)
                {

                    if (Directory.Exists(file))
                    {
                        if (isSubDirectories)
                        {

                            if (!isOnlyFiles)
                                elements.Add(new WtWindowsElement(file, WinElementTypes.Directory, 0));

                            // The recursive call forces isOnlyFiles to true, so below the top
                            // level only files are returned, and top-level directories are listed
                            // with size 0 in this mode. Example: for root\a\b\f.txt with
                            // isSubDirectories, the result holds root\a (unless isOnlyFiles is
                            // set) and root\a\b\f.txt, never root\a\b.
                            elements.AddRange(GetElementsAll(file, isSubDirectories: true, isOnlyFiles: true,
                                fileMaskWith: fileMaskWith, fileMaskWithout: fileMaskWithout, isNeedAccessForChange: isNeedAccessForChange));
                        }
                        else
                        {
                            if (!isOnlyFiles)
                            {
                                long size = 0;
                                if (isNeedFolderSize)
                                {
                                    try
                                    {
                                        // A folder whose size cannot be computed, for example
                                        // because a subfolder is unreadable, is still listed, with
                                        // size 0.
                                        size = GetDirectorySize(file);
                                    }
                                    catch { }
                                } 

                                elements.Add(new WtWindowsElement(file, WinElementTypes.Directory, size));
                            }
                        }
                    }
                    else
                    {
                        bool isCorrect = true;

                        // Inclusion masks match anywhere in the full path, not only at the end.
                        // Mask .log keeps C:\x\app.log and also C:\x\app.log.bak, and drops
                        // C:\x\app.txt. A non-null but empty list keeps no file.
                        if (fileMaskWith != null)
                        {
                            isCorrect = false;

                            for (int i = 0; i < fileMaskWith.Count; i++)
                            {
                                int index = file.LastIndexOf(fileMaskWith[i]);
                                if (index != -1)
                                {
                                    isCorrect = true;
                                    break;
                                }
                            }
                        }


                        // Exclusion runs after inclusion, so a file that matches both lists is
                        // dropped.
                        if (fileMaskWithout != null)
                        {
                            for (int i = 0; i < fileMaskWithout.Count; i++)
                            {
                                if (file.Contains(fileMaskWithout[i]))
                                {
                                    isCorrect = false;
                                    break;
                                }
                            }
                        }


                        if (isCorrect)
                        {
                            FileInfo fileInfo = new FileInfo(file);
                            if (isNeedAccessForChange)
                            {                                
                                // A test open for read/write. A read-only, locked or inaccessible
                                // file throws here and is left out; the listing goes on.
                                try
                                {
                                    using (File.Open(file, FileMode.Open, FileAccess.ReadWrite, FileShare.Delete)) {  }
                                }
                                catch
                                {
                                    continue;
                                }

                                // Read-only files are left out even where the open test passes.
                                if (!fileInfo.IsReadOnly)
                                    elements.Add(new WtWindowsElement(file, WinElementTypes.File, new FileInfo(file).Length));
                            }
                            else
                                elements.Add(new WtWindowsElement(file, WinElementTypes.File, new FileInfo(file).Length));
                        }

                    }
                }
            }
            catch { }
            return elements;
        }



        /// <summary>
        /// Walks the tree breadth-first with a queue instead of recursion, summing file lengths;
        /// with isRecursive false it sums only the files directly in root. Example: root files of
        /// 100 and 50 bytes plus root\sub holding 25 bytes give 175, or 150 when not recursive. A
        /// missing root returns 0, and access errors propagate.
        /// </summary>
        public static long GetDirectorySize(string root, bool isRecursive = true)
        {
            long size = 0;

            if (!Directory.Exists(root))
                return size;

            Queue<string> folders = new Queue<string>();
            folders.Enqueue(root);

            while (folders.Count > 0)
            {
                var dir = folders.Dequeue();
                if (isRecursive)
                    foreach (string subDir in Directory.GetDirectories(dir))
                        folders.Enqueue(subDir);

                // add file sizes.
                foreach (string file in Directory.GetFiles(dir))
                    size += new System.IO.FileInfo(file).Length;
            }

            return size;
        }


        #endregion



        /// <summary>
        /// Получение всех элементов из текущей директории
        /// </summary>
        /// <param name="isFullPath">Признак получения директории с полным (или относительным) путем</param>
        /// <returns>Возвращает список элементов текущей директории</returns>
        public List<string> GetElementsFromCurrentDirectory(bool isFullPath = true)
        {

            string[] fileList;

            List<string> elements = new List<string>();

            // Lists files and subdirectories alike; exceptions from GetFileSystemEntries, such as
            // a missing directory, reach the caller.
            fileList = Directory.GetFileSystemEntries(fullFolderPath);

            foreach(string file in fileList)
            {

                if(!isFullPath)
                {
                    elements.Add(TrimPath(file));
                }
                else
                {
                    elements.Add(file);
                }
            }
            return elements;
        }


        /// <summary>
        /// Получение всех поддиректорий из текущей директории
        /// </summary>
        /// <param name="isFullPath">Признак получения директории с полным (или относительным) путем</param>
        /// <returns>Возвращает список поддиректорий</returns>
        public List<string> GetElementsSubDirectory(bool isFullPath = true)
        {

            string[] subDirectoriesList;

            List<string> elements = new List<string>();

            // Reads all entries and keeps only those that Directory.Exists confirms, so the result
            // holds directories only.
            subDirectoriesList = Directory.GetFileSystemEntries(fullFolderPath);

            foreach (string subDirectory in subDirectoriesList)
            {
                if (Directory.Exists(subDirectory))
                {
                    if (!isFullPath)
                    {
                        elements.Add(TrimPath(subDirectory));
                    }
                    else
                    {
                        elements.Add(subDirectory);
                    }
                }
            }
            return elements;
        }


        /// <summary>
        /// Получение всех файлов из текущей директории
        /// </summary>
        /// <param name="isFullPath">Признак получения директории с полным (или относительным) путем</param>
        /// <returns>Возвращает список файлов</returns>
        public List<string> GetElementsFile(bool isFullPath = true)
        {

            string[] fileList;

            List<string> elements = new List<string>();

            fileList = Directory.GetFileSystemEntries(fullFolderPath);

            foreach (string file in fileList)
            {
                // Anything that is not an existing directory counts as a file here.
                if (!Directory.Exists(file))
                {
                    if (!isFullPath)
                    {
                        elements.Add(TrimPath(file));
                    }
                    else
                    {
                        elements.Add(file);
                    }
                }

            }
            return elements;
        }


        /// <summary>
        /// Функция копирует всю директорию в указанное место
        /// </summary>
        /// <param name="source">Папка, которую надо скопировать</param>
        /// <param name="destination">Папка, куда надо скопировать</param>
        public static void CopyDirectory(string source, string destination)
        {
            // Destination must be non-empty, because its last character is read; a trailing
            // separator is added so that names can be appended. Existing files are overwritten,
            // and subdirectories are copied by recursion.
            if (destination[destination.Length - 1] != Path.DirectorySeparatorChar)
                destination += Path.DirectorySeparatorChar;
            if (!Directory.Exists(destination)) Directory.CreateDirectory(destination);
            string[] files = Directory.GetFileSystemEntries(source);
            foreach (string element in files)
            {
                // Sub directories
                if (Directory.Exists(element))
                    CopyDirectory(element, destination + Path.GetFileName(element));
                // файлы в директории
                else
                    File.Copy(element, destination + Path.GetFileName(element), true);
            }
        }


        /// <summary>
        /// Удаление директории (В том числе doc, console и т.д)
        /// </summary>
        /// <param name="path">Путь к директории</param>
        public static void Delete(string path)
        {
            // Escapes the path for the WMI object path: each backslash is doubled and each single
            // quote gets a backslash in front. So C:\Temp\a'b becomes C:\\Temp\\a\'b inside
            // Name='...'.
            string escapedPath = path == null ? path : path.Replace("\\", "\\\\").Replace("'", "\\'");
            string WBEMPathName = String.Format("win32_Directory.Name='{0}'", escapedPath);
            using (ManagementObject mo = new ManagementObject(WBEMPathName))
            {
                //Load the properties of the CIM object; otherwise, an exception will result.
                mo.Get();

                ManagementBaseObject result;

                // Calls the Win32_Directory Delete method; a ReturnValue of 0 means success, and
                // any other value throws with the path in the message.
                result = mo.InvokeMethod("Delete", null, null);

                if (Convert.ToInt32(result.Properties["ReturnValue"].Value) != 0)
                    throw new Exception("Directory not deleted: " + path);
            }
        }


        #region Вспомогательные

        /// <summary>
        /// Returns the text after the last backslash, or the whole string when there is none;
        /// forward slashes are not split. Example: C:\dir\file.txt gives a start of 7 and returns
        /// file.txt.
        /// </summary>
        private string TrimPath(string fullFileName)
        {

            int startPositionNameFile = fullFileName.LastIndexOf('\\') + 1;
            int fullFileNameLength = fullFileName.Length;

            return fullFileName.Substring(startPositionNameFile, fullFileNameLength - startPositionNameFile);
        }


        #endregion

        #endregion



    }


}
