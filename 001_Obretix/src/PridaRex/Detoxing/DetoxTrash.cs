//System
using System.Collections.Generic;
using System.IO;

//WT
using Obretix;


namespace PridaRex.Detoxing
{
    /// <summary>
    /// Unlike the other detox classes, this one does not derive from BaseDetox; all its work goes
    /// through WtRecycleBin.
    /// </summary>
    public class DetoxTrash
    {
        #region constants
        private const string UpdateFileName = "update";
        #endregion

        #region Methods
        /// <summary>
        /// Scans the recyle bin for files that are there
        /// </summary>
        /// <returns>The files found</returns>
        public static List<WtWindowsElement> ScanRecycleBin()
        {
            return WtRecycleBin.LoadRecycle();
        }

        /// <summary>
        /// Detoxes the trash folder
        /// </summary>
        /// <param name="element"> </param>
        public static void Detox(WtWindowsElement element)
        {
            WtRecycleBin.Delete(element);
        }


        /// <summary>
        /// Update the recycle bin UI (there is no other way to do it)
        /// </summary>
        public static void UpdateRecycle()
        {
            // The file name is appended directly, so GetExeFileLocation must end with a path
            // separator.
            string filePath = WtCommon.GetExeFileLocation() + UpdateFileName;

            // File.Create truncates any existing file and returns an open stream; disposing it at
            // once releases the handle so the file can be moved.
            File.Create(filePath).Dispose();
            // ALLOWUNDO sends the file to the recycle bin instead of deleting it; the other flags
            // suppress confirmation and error dialogs.
            WtRecycleBin.Send(filePath, WtRecycleBin.FileOperationFlags.FOF_SILENT | WtRecycleBin.FileOperationFlags.FOF_NOCONFIRMATION | WtRecycleBin.FileOperationFlags.FOF_ALLOWUNDO | WtRecycleBin.FileOperationFlags.FOF_SIMPLEPROGRESS | WtRecycleBin.FileOperationFlags.FOF_NOERRORUI);
            // Restoring takes the dummy file back out, so the bin contents change twice and its
            // view refreshes.
            WtRecycleBin.Restore(new WtWindowsElement(filePath, WinElementTypes.File, 0));

        }

        /// <summary>
        /// Empties the recycle bin
        /// </summary>
        public static void EmptyRecycle()
        {
            WtRecycleBin.ClearRecycle();
        }
        #endregion
    }
}
