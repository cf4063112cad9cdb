using System.IO;
using Xunit;

// Settings is one instance per program and the registry store is shared, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

internal static class Scratch
{
    public static string NewFolder()
    {
        string path = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        Directory.CreateDirectory(path);
        return path;
    }

    public static string NewFile(string folder, string name)
    {
        string path = Path.Combine(folder, name);
        Directory.CreateDirectory(Path.GetDirectoryName(path));
        File.WriteAllText(path, "x");
        return path;
    }
}
