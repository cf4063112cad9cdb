//System
using System.IO;


//WT
using Obretix;

namespace PridaRex.Detoxing
{
    /// <summary>
    /// Base of every detox class: deletes what a scan found.
    /// </summary>
    public class BaseDetox
    {
        /// <summary>
        /// Deletes the element's folder with its content, or its file after clearing the file's
        /// attributes. Nothing is thrown: an element that cannot be deleted stays where it is.
        /// </summary>
        /// <param name="element">The element found by a scan</param>
        public static void Detox(WtWindowsElement element)
        {
            try
            {
                if (Directory.Exists(element.Path))
                {
                    Directory.Delete(element.Path, true);
                }
                else
                {
                    WtFile.Delete(element.Path);
                }
            }
            catch
            {
            }
        }
    }
}
