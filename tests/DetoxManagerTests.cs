extern alias Cleaner;

using System;
using System.IO;
using System.Linq;
using System.Threading;
using Cleaner::Obretix;
using Cleaner::PridaRex;
using Cleaner::WtRegistry;
using Microsoft.Win32;
using Xunit;

public class DetoxManagerTests
{
    /// <summary>
    /// Ticks the one category and unticks every other, so a scan or detox touches only that
    /// category. Settings is one shared instance, so this carries over into later tests.
    /// </summary>
    internal static void CheckOnly(DetoxTypes category)
    {
        foreach (DetoxTypes type in Enum.GetValues(typeof(DetoxTypes)))
        {
            Settings.Instance.SaveDetoxCheckedSettings(type, type == category, true);
        }
    }

    /// <summary>Starts the job as MainWindow does and waits for the category to reach 100 %; returns the total progress then.</summary>
    private static double Run(DetoxManager manager, DetoxTypes category, Action start)
    {
        var done = new ManualResetEvent(false);
        double total = -1;
        // The handler must be attached before start() runs, or a fast job could reach 100 %
        // unseen. The event stays set once signalled, so it does not matter whether Set comes
        // before WaitOne.
        manager.ProgressBarEvent += (type, progress, size, totalProgress, totalSize, isReal) =>
        {
            // Only the category's own 100 % ends the wait; progress of other categories is
            // ignored.
            if (type == category && progress == 100)
            {
                total = totalProgress;
                done.Set();
            }
        };
        start();
        // If the job never reaches 100 % the wait times out after two minutes and the test fails
        // instead of hanging.
        Assert.True(done.WaitOne(TimeSpan.FromMinutes(2)));
        return total;
    }

    [Fact]
    public void RegistryScanReportsOnlyTheSharedDllWhoseFileIsMissing()
    {
        string folder = Scratch.NewFolder();
        string present = Scratch.NewFile(folder, "present.dll");
        string missing = Path.Combine(folder, "missing.dll");
        // SharedDLLs values are named by the file path, so present.dll and missing.dll become two
        // values under one key.
        using (RegistryKey key = Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\SharedDLLs"))
        {
            key.SetValue(present, 1);
            key.SetValue(missing, 1);
        }
        CheckOnly(DetoxTypes.Registry);
        var manager = new DetoxManager();

        double total = Run(manager, DetoxTypes.Registry, manager.StartScan);

        var found = manager.ElementDataList
            .Where(data => data.SubOptionType == SubOptionTypes.MissingSharedDLLs)
            .Select(data => ((WtRegistryProblem)data.WinElement).KeyValue);
        // The present file must not be reported, only the one that does not exist on disk.
        Assert.Equal(new[] { missing }, found);
        // With only Registry ticked, that one category makes up the whole run, so the total
        // reaches 100 as well.
        Assert.Equal(100, total);
    }

    [Fact]
    public void LogsDetoxDeletesTheCheckedFileAndFolderAndKeepsTheUncheckedFile()
    {
        string folder = Scratch.NewFolder();
        string file = Scratch.NewFile(folder, "old.log");
        // The folder holds dump.log, so a folder that is not empty must be deleted.
        string logFolder = Path.GetDirectoryName(Scratch.NewFile(folder, Path.Combine("crash", "dump.log")));
        string kept = Scratch.NewFile(folder, "kept.log");
        CheckOnly(DetoxTypes.Logs);
        var manager = new DetoxManager();
        manager.ElementDataList.Add(new ElementData(1, new WtWindowsElement(file, WinElementTypes.File, 1), DetoxTypes.Logs, SubOptionTypes.UserLogs, true));
        manager.ElementDataList.Add(new ElementData(2, new WtWindowsElement(logFolder, WinElementTypes.Directory, 1), DetoxTypes.Logs, SubOptionTypes.UserLogs, true));
        // The last argument is the tick; this unticked file must survive the detox.
        manager.ElementDataList.Add(new ElementData(3, new WtWindowsElement(kept, WinElementTypes.File, 1), DetoxTypes.Logs, SubOptionTypes.UserLogs, false));

        Run(manager, DetoxTypes.Logs, manager.StartDetox);

        Assert.False(File.Exists(file));
        Assert.False(Directory.Exists(logFolder));
        Assert.True(File.Exists(kept));
        // Handled entries leave the list, so only the unticked one (ID 3) is left.
        Assert.Equal(new uint[] { 3 }, manager.ElementDataList.Select(data => data.ID));
    }
}
