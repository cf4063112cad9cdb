extern alias MonitorApp;

using System.IO;
using MonitorApp::Obretix;
using Xunit;

public class MonitorTests
{
    [Fact]
    public void SettingsFlagsAreReadByLineAsPridaRexWritesThem()
    {
        var path = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        var file = new WtFile(path);
        file.Rewrite(true.ToString());
        file.Append(false.ToString());

        Assert.Equal("True", file.ReadLine(1));
        Assert.Equal("False", file.ReadLine(2));
        Assert.Equal(string.Empty, file.ReadLine(3));
        File.Delete(path);
    }
}
