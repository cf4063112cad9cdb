/*
 * Holds a Windows item's kind, path and size; WtRegistryProblem derives from it, setting Path to
 * its key path and the kind to Registry, and leaving Size at zero.
 */
namespace Obretix
{
    public class WtWindowsElement
    {
        public WtWindowsElement()
        {
            
        }

        public WtWindowsElement(string path, WinElementTypes  winElementType = WinElementTypes.Unknown,
            long size = 0)
        {
            WinElementType = winElementType;
            Path = path;
            Size = size;
        }

        public WinElementTypes WinElementType { get; set; }
        public string Path { get; set; }
        public long Size {get; set;}
    }
}
