// Stand-in for the COM interop assembly of the Windows shell (Shell32, "Shell.Application").
// Declarations only: the shell object comes from Type.GetTypeFromProgID("Shell.Application"),
// which only Windows serves, so nothing here implements them.
using System.Collections;
using System.Runtime.InteropServices;

namespace Shell32
{
    public enum ShellSpecialFolderConstants
    {
        ssfCOMMONAPPDATA = 35
    }

    public interface Folder
    {
        FolderItems Items();

        string GetDetailsOf(object vItem, int iColumn);
    }

    public interface FolderItems : IEnumerable
    {
        int Count { get; }

        FolderItem Item([Optional] object index);
    }

    public interface FolderItem
    {
        string Path { get; }

        string Name { get; }

        bool IsFolder { get; }
    }

    public interface FolderItem2 : FolderItem
    {
        object ExtendedProperty(string bstrPropName);

        FolderItemVerbs Verbs();
    }

    public interface FolderItemVerbs : IEnumerable
    {
    }

    public interface FolderItemVerb
    {
        string Name { get; }

        void DoIt();
    }
}
