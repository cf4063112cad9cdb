extern alias Cleaner;

using System;
using System.IO;
using System.Linq;
using Cleaner::PridaRex;
using Cleaner::WtRegistry;
using Cleaner::WtSystemEnvironment;
using Microsoft.Win32;
using Xunit;

public class RegistryRuleTests
{
    private static string[] Reported(WtRegistryProblemType type)
    {
        // Gives value names (KeyValue); tests that need key paths call Scan themselves.
        return new WtRegistryCleaner().Scan(type).Select(problem => problem.KeyValue).ToArray();
    }

    private static void SetValues(RegistryKey section, string path, params string[] nameAndData)
    {
        using (RegistryKey key = section.CreateSubKey(path))
        {
            // The arguments come in name/data pairs; an odd count throws when reading i + 1. An
            // empty name sets the default value of the key.
            for (int i = 0; i < nameAndData.Length; i += 2)
            {
                key.SetValue(nameAndData[i], nameAndData[i + 1]);
            }
        }
    }

    [Fact]
    public void FontsAreLookedUpInTheWindowsFontsFolder()
    {
        string windows = Scratch.NewFolder();
        Scratch.NewFile(windows, Path.Combine("Fonts", "present.ttf"));
        // The Fonts folder is looked up under WINDIR, so pointing it at the scratch folder decides
        // which font files exist. The variable stays set for the rest of the process.
        Environment.SetEnvironmentVariable("WINDIR", windows);
        SetValues(Registry.LocalMachine, @"SOFTWARE\Microsoft\Windows NT\CurrentVersion\Fonts",
            "Present (TrueType)", "present.ttf", "Gone (TrueType)", "gone.ttf");

        // Fonts are reported by value name, since the value data is only a bare file name.
        Assert.Equal(new[] { "Gone (TrueType)" }, Reported(WtRegistryProblemType.Fonts));
    }

    [Fact]
    public void StartupCommandsAreCheckedWithoutQuotesAndArgumentsAndEachOnce()
    {
        string folder = Scratch.NewFolder();
        string app = Scratch.NewFile(folder, "app.exe");
        // Quoted paths with arguments: the quotes and "/min" must be stripped before the file is
        // checked.
        SetValues(Registry.CurrentUser, @"Software\Microsoft\Windows\CurrentVersion\Run",
            "UserApp", "\"" + app + "\" /min", "UserGone", "\"" + Path.Combine(folder, "gone.exe") + "\" -x");
        // An unquoted path followed by an argument, and an entry whose file never existed.
        SetValues(Registry.LocalMachine, @"SOFTWARE\Microsoft\Windows\CurrentVersion\Run",
            "MachineApp", app + " --tray", "MachineGone", Path.Combine(folder, "old.exe"));
        SetValues(Registry.LocalMachine, @"SOFTWARE\Microsoft\Windows\CurrentVersion\RunServices",
            "ServiceGone", Path.Combine(folder, "svc.exe"));

        // Only the missing programs are reported, once each, in the order of the three keys: user
        // Run, machine Run, RunServices.
        Assert.Equal(new[] { "UserGone", "MachineGone", "ServiceGone" }, Reported(WtRegistryProblemType.Startup));
    }

    [Fact]
    public void AppPathsWithAMissingProgramAreReported()
    {
        string folder = Scratch.NewFolder();
        string tool = Scratch.NewFile(folder, "tool.exe");
        Registry.LocalMachine.CreateSubKey(@"Software\Microsoft\Windows\CurrentVersion\Uninstall").Close();
        // The default value holds the quoted program path; the key name itself is not checked.
        SetValues(Registry.LocalMachine, @"Software\Microsoft\Windows\CurrentVersion\App Paths\tool.exe", "", "\"" + tool + "\"");
        SetValues(Registry.LocalMachine, @"Software\Microsoft\Windows\CurrentVersion\App Paths\gone.exe", "", Path.Combine(folder, "gone.exe"));

        var problems = new WtRegistryCleaner().Scan(WtRegistryProblemType.App);

        Assert.Equal(new[] { @"Software\Microsoft\Windows\CurrentVersion\App Paths\gone.exe" }, problems.Select(problem => problem.KeyPath));
    }

    [Fact]
    public void ClassesWithAMissingServerAndTheirProgIdsAreFixedOnce()
    {
        string folder = Scratch.NewFolder();
        SetValues(Registry.ClassesRoot, @"CLSID\{10101010-0000-0000-0000-000000000001}\InprocServer32", "", Path.Combine(folder, "gone.dll"));
        SetValues(Registry.ClassesRoot, @"gone.control\CLSID", "", "{10101010-0000-0000-0000-000000000001}");
        var cleaner = new WtRegistryCleaner();
        var problems = cleaner.Scan(WtRegistryProblemType.Class);

        // A class whose server DLL is missing is reported together with the ProgID that points to
        // it.
        Assert.Equal(new[] { @"CLSID\{10101010-0000-0000-0000-000000000001}", "gone.control" }, problems.Select(problem => problem.KeyPath));
        // An empty result from Fix goes with both keys being removed, as the next two asserts
        // check.
        Assert.Empty(cleaner.Fix(problems));
        Assert.Null(Registry.ClassesRoot.OpenSubKey(@"CLSID\{10101010-0000-0000-0000-000000000001}"));
        Assert.Null(Registry.ClassesRoot.OpenSubKey("gone.control"));
    }

    [Fact]
    public void StartMenuAppsAreCheckedOnceEachAndWithoutAnIdAreKept()
    {
        const string apps = @"Software\Microsoft\Windows\CurrentVersion\Explorer\StartMenu\StartPanel\MFUDesktopStart\Apps";
        SetValues(Registry.CurrentUser, apps + @"\gone", "AppUserModelId", @"%USERSPROFILE%\Start Menu\Programs\gone.lnk");
        // Two subkeys under one app must still give a single report for it.
        SetValues(Registry.CurrentUser, apps + @"\twice", "AppUserModelId", @"C:\Users\a\%USERSPROFILE%\Start Menu\Programs\x.lnk");
        Registry.CurrentUser.CreateSubKey(apps + @"\twice\one").Close();
        Registry.CurrentUser.CreateSubKey(apps + @"\twice\two").Close();
        // An app without AppUserModelId is kept, whatever its subkeys.
        Registry.CurrentUser.CreateSubKey(apps + @"\noid\one").Close();

        var problems = new WtRegistryCleaner().Scan(WtRegistryProblemType.StartMenu);

        // Sorted because the scan order of the app keys is not fixed.
        Assert.Equal(new[] { apps + @"\gone", apps + @"\twice" }, problems.Select(problem => problem.KeyPath).OrderBy(path => path));
    }

    [Fact]
    public void TypeLibrariesWithoutAFileAndInterfacesWithoutAKnownIdAreReported()
    {
        const string known = "{ABCDEF00-0000-0000-0000-000000000002}";
        Registry.ClassesRoot.CreateSubKey(@"CLSID\" + known).Close();
        // The win32 value is empty, so this type library has no file and must be reported.
        SetValues(Registry.ClassesRoot, @"TypeLib\{20202020-0000-0000-0000-000000000001}\1.0\0\win32", "", "");
        // Has no ProxyStubClsid32 and is not reported.
        Registry.ClassesRoot.CreateSubKey(@"Interface\{20202020-0000-0000-0000-000000000002}\TypeLib").Close();
        SetValues(Registry.ClassesRoot, @"Interface\{20202020-0000-0000-0000-000000000003}\ProxyStubClsid32", "", known);
        // Points to a CLSID that is not registered, so it is reported; 3 points to the known one
        // and is kept.
        SetValues(Registry.ClassesRoot, @"Interface\{20202020-0000-0000-0000-000000000004}\ProxyStubClsid32", "", "{20202020-0000-0000-0000-000000000009}");

        var problems = new WtRegistryCleaner().Scan(WtRegistryProblemType.TypeLib);

        Assert.Equal(new[] { @"TypeLib\{20202020-0000-0000-0000-000000000001}", @"Interface\{20202020-0000-0000-0000-000000000004}" }, problems.Select(problem => problem.KeyPath));
    }

    [Fact]
    public void ServiceImagePathsUnderSystemrootAreResolved()
    {
        string windows = Scratch.NewFolder();
        Scratch.NewFile(windows, Path.Combine("System32", "drivers", "present.sys"));
        Environment.SetEnvironmentVariable("SystemRoot", windows);
        // Both forms must resolve against the SystemRoot variable: without the leading backslash
        // and in another case, and with it.
        SetValues(Registry.LocalMachine, @"SYSTEM\CurrentControlSet\services\present", "ImagePath", @"systemroot\System32\drivers\present.sys");
        SetValues(Registry.LocalMachine, @"SYSTEM\CurrentControlSet\services\gone", "ImagePath", @"\SystemRoot\System32\drivers\gone.sys");

        var problems = new WtRegistryCleaner().Scan(WtRegistryProblemType.Services);

        Assert.Equal(new[] { @"SYSTEM\CurrentControlSet\services\gone" }, problems.Select(problem => problem.KeyPath));
    }

    [Fact]
    public void EnvironmentManagerExpandsVariablesFindsBareNamesAndNeverThrows()
    {
        string windows = Scratch.NewFolder();
        Scratch.NewFile(windows, Path.Combine("System32", "shared.dll"));
        Directory.CreateDirectory(Path.Combine(windows, "Help"));
        Environment.SetEnvironmentVariable("SystemRoot", windows);
        Environment.SetEnvironmentVariable("PRIDAREX_TEST_ROOT", windows);
        var manager = WtSystemEnvironmentManager.Inst;

        // %VAR% is expanded and forward slashes are accepted.
        Assert.True(manager.IsSystemFileExists("%PRIDAREX_TEST_ROOT%/System32/shared.dll"));
        // A bare file name is looked for in System32 under SystemRoot.
        Assert.True(manager.IsSystemFileExists("shared.dll"));
        Assert.False(manager.IsSystemFileExists("other.dll"));
        Assert.True(manager.IsSystemFolderExists("%PRIDAREX_TEST_ROOT%/Help"));
        Assert.False(manager.IsSystemFolderExists(windows + "/Gone"));
        // Null and names with invalid characters give false instead of throwing.
        Assert.False(manager.IsSystemFileExists(null));
        Assert.False(manager.IsSystemFileExists("bad<name>|\0.dll"));
    }

    [Fact]
    public void SettingsKeepCategoriesInStepWithTheirSubOptions()
    {
        Settings settings = Settings.Instance;
        // Clears every sub-option first, so only what the next call ticks is on.
        settings.SetCheckedToAllSubOptions(false);
        settings.SaveDetoxCheckedSettings(DetoxTypes.Registry, true, true);

        // Ticking Registry ticks its sub-options, but not those of another category such as
        // RecentDocuments.
        Assert.True(settings.SubOptionsDictionary[SubOptionTypes.WindowsServices].IsChecked);
        Assert.False(settings.SubOptionsDictionary[SubOptionTypes.RecentDocuments].IsChecked);

        // Internet Explorer ticks History and TemporaryFiles only; Caches and Logs stay off.
        settings.SetInternetExplorerChecked(true);

        Assert.True(settings.OptionsDictionary[DetoxTypes.History].IsChecked);
        Assert.True(settings.OptionsDictionary[DetoxTypes.TemporaryFiles].IsChecked);
        Assert.False(settings.OptionsDictionary[DetoxTypes.Caches].IsChecked);
        Assert.False(settings.OptionsDictionary[DetoxTypes.Logs].IsChecked);
    }
}
