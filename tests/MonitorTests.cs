extern alias Cleaner;
extern alias MonitorApp;

using System.IO;
using Xunit;

public class MonitorTests
{
    [Fact]
    public void MonitorReadsTheTwoFlagsAsPridaRexWritesThem()
    {
        var path = Path.Combine(Scratch.NewFolder(), "Settings.dat");
        var written = new Cleaner::Obretix.WtFile(path);
        written.Rewrite(true.ToString());
        written.Append(false.ToString());
        written.Append("1020");

        var read = new MonitorApp::Obretix.WtFile(path);

        Assert.Equal("True", read.ReadLine(1));
        Assert.Equal("False", read.ReadLine(2));
        Assert.Equal(string.Empty, read.ReadLine(9));
    }
}
