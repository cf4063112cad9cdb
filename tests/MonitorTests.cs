extern alias Cleaner;
extern alias MonitorApp;

using System.IO;
using System.Linq;
using Xunit;

public class MonitorTests
{
    [Fact]
    public void MonitorReadsTheTwoFlagsAsPridaRexWritesThem()
    {
        var path = Path.Combine(Scratch.NewFolder(), "Settings.dat");
        var written = new Cleaner::Obretix.WtFile(path);
        // Rewrite replaces the whole file; each Append adds one line after it.
        written.Rewrite(true.ToString());
        written.Append(false.ToString());
        written.Append("1020");

        var read = new MonitorApp::Obretix.WtFile(path);

        Assert.Equal("True", read.ReadLine(1));
        Assert.Equal("False", read.ReadLine(2));
        // A line past the end gives an empty string, not an exception.
        Assert.Equal(string.Empty, read.ReadLine(9));
    }

    [Fact]
    public void FileNamesAreTakenFromWindowsPathsAndNamesWithoutADot()
    {
        // The path need not exist; the name is cut from the text alone.
        Assert.Equal("Settings.dat", new Cleaner::Obretix.WtFile(@"C:\ProgramData\PridaRex\Settings.dat").FileName);
        Assert.Equal("Settings", new Cleaner::Obretix.WtFile(@"C:\ProgramData\PridaRex\Settings").FileNameWithoutExtension);
        Assert.Equal("Settings", new MonitorApp::Obretix.WtFile(@"C:\ProgramData\PridaRex\Settings").FileNameWithoutExtension);
    }

    [Fact]
    public void ListingForChangeLeavesOutOnlyTheLockedFile()
    {
        string folder = Scratch.NewFolder();
        string[] names = { "a.log", "b.log", "c.log", "d.log" };
        foreach (string name in names)
        {
            Scratch.NewFile(folder, name);
        }

        foreach (string locked in names)
        {
            // FileShare.None keeps the file locked until the using block ends, and each file is
            // locked in turn.
            using (File.Open(Path.Combine(folder, locked), FileMode.Open, FileAccess.Read, FileShare.None))
            {
                var expected = names.Where(name => name != locked).Select(name => Path.Combine(folder, name)).ToArray();
                // OrderBy is needed because the listing does not fix an order; both programs'
                // versions must skip the locked file and list the rest.
                Assert.Equal(expected, Cleaner::Obretix.WtDirectory.GetElementsAll(folder, false, true, null, null, true).Select(element => element.Path).OrderBy(path => path));
                Assert.Equal(expected, MonitorApp::Obretix.WtDirectory.GetElementsAll(folder, false, true, null, null, true).Select(element => element.Path).OrderBy(path => path));
            }
        }
    }
}
