extern alias UpdaterApp;

using UpdaterApp::Updater;
using Xunit;

public class UpdaterTests
{
    [Fact]
    public void ProgramNameIsTakenFromTheDownloadAddress()
    {
        var info = new UpdateAppInfo("http://downloads.example/pridarex/PridaRex.exe", ApType.Executable);

        Assert.Equal("PridaRex", info.Name);
        // Name drops the folder part and the .exe extension, with or without an address.
        Assert.Equal("DMPCBMsg", new UpdateAppInfo("DMPCBMsg.exe", ApType.Executable).Name);
    }
}
