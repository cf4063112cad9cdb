/*
 * Lists, measures, copies and deletes file-system entries. GetElementsAll builds WtWindowsElement
 * records (path, kind, size) with optional recursion, name masks and a writability probe, and it
 * uses GetDirectorySize for folder sizes. Instance methods list the folder given to the
 * constructor, optionally cut to bare names by TrimPath. CopyDirectory recurses through a tree,
 * and Delete removes a folder through the WMI Win32_Directory class.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Management;

namespace Obretix
{
    public class WtDirectory
    {

        /// <summary>
        /// Folder read by the instance listing methods. It is not checked here, so a missing folder
        /// makes those methods throw from Directory.GetFileSystemEntries.
        /// </summary>
        private string fullFolderPath;

        public WtDirectory(string fullFolderPath)
        {
            this.fullFolderPath = fullFolderPath;
        }

        /// <summary>
        /// The outer catch swallows any exception, so a failure partway returns the entries
        /// gathered before it. Directories get a size only when isNeedFolderSize is set and
        /// isSubDirectories is not.
        /// </summary>
        public static List<WtWindowsElement> GetElementsAll(string fullFolderPath, bool isSubDirectories = false, bool isOnlyFiles = false, List<string> fileMaskWith = null, List<string> fileMaskWithout = null, bool isNeedAccessForChange = false, bool isNeedFolderSize = true)
        {
            List<WtWindowsElement> res = new List<WtWindowsElement>();

            try
            {
                string[] elements = Directory.GetFileSystemEntries(fullFolderPath);

                foreach (string element in elements)
                {

                    if (Directory.Exists(element))
                    {
                        if (isSubDirectories)
                        {
                            if (!isOnlyFiles)
                                res.Add(new WtWindowsElement(element, WinElementTypes.Directory, 0));

                            // The recursive call passes isOnlyFiles = true, so below the first
                            // level only files are added, never folders. The folder entry added
                            // just above gets size 0.
                            res.AddRange(GetElementsAll(element, true, true, fileMaskWith, fileMaskWithout, isNeedAccessForChange));
                        }
                        else if (!isOnlyFiles)
                        {
                            long folderSize = 0;

                            if (isNeedFolderSize)
                            {
                                try
                                {
                                    // GetDirectorySize throws on folders it may not read. That
                                    // folder is then listed with size 0 instead of aborting the
                                    // whole listing.
                                    folderSize = GetDirectorySize(element);
                                }
                                catch
                                {
                                    // some element hae no permition to get size
                                    // just ignor it
                                }
                            }

                            res.Add(new WtWindowsElement(element, WinElementTypes.Directory, folderSize));
                        }

                    }
                    else
                    {
                        bool addFile = true;

                        if (fileMaskWith != null)
                        {
                            addFile = false;
                            for (int i = 0; i < fileMaskWith.Count; i++)
                            {
                                // Match is a substring of the full path, not just the extension.
                                // Mask ".log" accepts "C:\a\x.log" but also "C:\my.logs\f.txt". An
                                // empty list accepts no file, because addFile starts false and the
                                // loop never runs.
                                int fileMaskStartPart = element.LastIndexOf(fileMaskWith[i]);

                                if (fileMaskStartPart != -1)
                                {
                                    addFile = true;
                                    break;
                                }
                            }
                        }

                        // The exclusion masks run after the inclusion masks, so a path that
                        // matches both is left out.
                        if (fileMaskWithout != null)
                        {
                            for (int i = 0; i < fileMaskWithout.Count; i++)
                            {
                                if (element.Contains(fileMaskWithout[i]))
                                {
                                    addFile = false;
                                    break;
                                }
                            }
                        }

                        if (addFile)
                        {
                            FileInfo info = new FileInfo(element);
                            if (isNeedAccessForChange)
                            {
                                // Opening with ReadWrite throws when the file is read-only, locked
                                // or access is denied. Only this file is left out.
                                try
                                {
                                    using (FileStream str = File.Open(element, FileMode.Open, FileAccess.ReadWrite, FileShare.Delete))
                                    {
                                    }
                                }
                                catch
                                {
                                    continue;
                                }
                                if (!info.IsReadOnly)
                                {
                                    res.Add(new WtWindowsElement(element, WinElementTypes.File, new FileInfo(element).Length));
                                }
                            }
                            else
                            {
                                res.Add(new WtWindowsElement(element, WinElementTypes.File, new FileInfo(element).Length));
                            }
                        }
                    }
                }
            }
            catch
            { 
            
            }

            return res;
        }

        /// <summary>
        /// Walks breadth-first with a queue and adds every file length. A root that does not exist
        /// gives 0. With isRecursive false only files directly in root count. Access errors
        /// propagate to the caller.
        /// </summary>
        public static long GetDirectorySize(string root, bool isRecursive = true)
        {
            long result = 0;
            
            // Validate the input first
            if (!Directory.Exists(root)) return result;

            // Add file sizes.
            Queue<string> todo = new Queue<string>();
            todo.Enqueue(root);
            while (todo.Count > 0)
            {
                string dir = todo.Dequeue();
                if (isRecursive)
                    foreach (string subdir in Directory.GetDirectories(dir))
                        todo.Enqueue(subdir);

                foreach (string fname in Directory.GetFiles(dir))
                    result += (new FileInfo(fname)).Length;
            }
            return result;
        }
        

        /// <summary>
        /// Returns files and folders alike. With isFullPath false each entry becomes its last path
        /// segment.
        /// </summary>
        public List<string> GetElementsFromCurrentDirectory(bool isFullPath = true)
        {
            List<string> res = new List<string>();
            string[] elements;

             elements = Directory.GetFileSystemEntries(fullFolderPath);

            foreach (string element in elements)
            {
                if (!isFullPath)
                {
                    res.Add(TrimPath(element));
                }
                else
                {
                    res.Add(element);
                }
            }

            return res;
        }

        /// <summary>
        /// Keeps only entries that are directories.
        /// </summary>
        public List<string> GetElementsSubDirectory(bool isFullPath = true)
        {
            List<string> res = new List<string>();
            string[] elements;

            elements = Directory.GetFileSystemEntries(fullFolderPath);

            foreach (string element in elements)
            {
                if (Directory.Exists(element))
                {
                    if (!isFullPath)
                    {
                        res.Add(TrimPath(element));
                    }
                    else
                    {
                        res.Add(element);
                    }
                }
            }

            return res;
        }

        /// <summary>
        /// Keeps every entry that is not a directory, that is, files.
        /// </summary>
        public List<string> GetElementsFile(bool isFullPath = true)
        {
            List<string> res = new List<string>();
            string[] elements;

            elements = Directory.GetFileSystemEntries(fullFolderPath);

            foreach (string element in elements)
            {
                if (!Directory.Exists(element))
                {
                    if (!isFullPath)
                    {
                        res.Add(TrimPath(element));
                    }
                    else
                    {
                        res.Add(element);
                    }
                }
            }

            return res;
        }



        /// <summary>
        /// Appends a separator so that destination + file name forms a path, and creates the folder
        /// if needed. Existing files are overwritten. An empty destination throws at the index
        /// check.
        /// </summary>
        public static void CopyDirectory(string source, string destination)
        {
            if (destination[destination.Length - 1] != Path.DirectorySeparatorChar)
                destination += Path.DirectorySeparatorChar;
            
            if (!Directory.Exists(destination))
            {
                Directory.CreateDirectory(destination);
            }

            string[] elements = Directory.GetFileSystemEntries(source);
            foreach (string element in elements)
            {
                if (Directory.Exists(element))
                    CopyDirectory(element, destination + Path.GetFileName(element));
                else
                    File.Copy(element, destination + Path.GetFileName(element), true);
            }
        }

        public static void Delete(string path)
        {
            // The name is a quoted key in a WMI object path, so backslashes and single quotes are
            // escaped. For example, C:\T\a'b becomes C:\\T\\a\'b. Null becomes an empty name.
            string escapedPath = (path ?? string.Empty).Replace(@"\", @"\\").Replace("'", @"\'");
            string query = string.Format("win32_Directory.Name='{0}'", escapedPath);

            using (ManagementObject mo = new ManagementObject(query))
            {
                // Get binds the object, so a folder WMI cannot find makes this call throw before
                // Delete is invoked.
                mo.Get();

                //invoke method and get the return value
                ManagementBaseObject outParams = mo.InvokeMethod("Delete", null, null);

                // A nonzero ReturnValue from the WMI method is turned into an exception that
                // carries the unescaped path.
                if (Convert.ToInt32(outParams.Properties["ReturnValue"].Value) != 0) //returnValue result 0 if successful
                {
                    throw new Exception("Directory not deleted: " + path);
                }
            }
        }

        /// <summary>
        /// Returns the text after the last backslash, so "C:\a\b.txt" gives "b.txt". With no
        /// backslash, LastIndexOf + 1 is 0 and the whole string is returned.
        /// </summary>
        private string TrimPath(string fullFileName)
        {
            int shortNamePartStart = fullFileName.LastIndexOf('\\') + 1;
            int shortNamePartEnd = fullFileName.Length;
            return fullFileName.Substring(shortNamePartStart, shortNamePartEnd - shortNamePartStart);
        }

    }
}
