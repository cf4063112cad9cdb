/*
 * Holds one found item's path with its element type and size, which default to Unknown and zero
 * when the constructor omits them.
 */
namespace Obretix
{
    public class WtWindowsElement
    {
        /// <summary>
        /// Leaves Path null, Size zero and WinElementType at the enum's zero value.
        /// </summary>
        public WtWindowsElement() { }
        public WtWindowsElement(string path, WinElementTypes winElementType = WinElementTypes.Unknown, long size = 0)
        {
            WinElementType = winElementType;
            Path = path;
            Size = size;
        }

        public WinElementTypes WinElementType { get; set; }
        public string Path { get; set; }
        public long Size { get; set; }
    }
}
