extern alias Cleaner;

using System.Collections.Generic;
using System.Linq;
using Cleaner::Obretix;
using Cleaner::PridaRex;
using Cleaner::PridaRex.Controls;
using Xunit;

public class DetoxTreeModelTests
{
    private static ElementData Data(uint id, string path, long size, DetoxTypes detoxType, SubOptionTypes subOptionType, bool isChecked)
    {
        return new ElementData(id, new WtWindowsElement(path, WinElementTypes.File, size), detoxType, subOptionType, isChecked);
    }

    [Fact]
    public void ScanResultsBecomeCategoriesGroupsAndLeavesWithTheirTicksAndCounts()
    {
        var list = new List<ElementData>
        {
            Data(2001, @"C:\Windows\Logs\b.log", 1024, DetoxTypes.Registry, SubOptionTypes.Fonts, false),
            Data(2002, @"C:\Users\a\x.log", 512, DetoxTypes.Logs, SubOptionTypes.UserLogs, true),
            Data(2003, @"C:\Windows\Logs\c.log", 1024, DetoxTypes.Logs, SubOptionTypes.WindowsLogFiles, false),
            Data(2004, @"C:\Users\a\y.log", 512, DetoxTypes.Logs, SubOptionTypes.UserLogs, false),
        };

        DetoxTreeModel model = DetoxTreeModel.CreateModel(list);

        // Logs comes first although the Registry entry is listed first, so categories do not
        // follow the order of the list.
        Assert.Equal(new[] { DetoxTypes.Logs, DetoxTypes.Registry }, model.Root.Children.Select(category => category.DetoxType).ToArray());
        DetoxTreeElement logs = model.Root.Children[0];
        Assert.Equal(WinElementTypes.Unknown, logs.WinElementType);
        Assert.Equal(SubOptionTypes.Unknown, logs.SubOptionType);
        // Three Logs entries: 512 + 1024 + 512 = 2048 bytes, shown as "2.00 KB".
        Assert.Equal("3", logs.Count);
        Assert.Equal("2.00 KB", logs.Size);
        // A category is ticked when any of its entries is: only 2002 of the three Logs entries is
        // ticked. Registry's one entry is unticked, so that category is not.
        Assert.True(logs.IsChecked);
        Assert.False(model.Root.Children[1].IsChecked);

        Assert.Equal(new[] { SubOptionTypes.UserLogs, SubOptionTypes.WindowsLogFiles }, logs.Children.Select(group => group.SubOptionType).ToArray());
        DetoxTreeElement userLogs = logs.Children[0];
        Assert.Equal(WinElementTypes.Unknown, userLogs.WinElementType);
        Assert.Equal("2", userLogs.Count);
        // 2002 is ticked and 2004 is not, and the group still counts as ticked; WindowsLogFiles,
        // whose only entry is unticked, does not.
        Assert.True(userLogs.IsChecked);
        Assert.False(logs.Children[1].IsChecked);

        // Leaves keep the order of the list.
        Assert.Equal(new uint[] { 2002, 2004 }, userLogs.Children.Select(leaf => leaf.elementDataID));
        DetoxTreeElement leaf0 = userLogs.Children[0];
        Assert.Equal(@"C:\Users\a\x.log", leaf0.Name);
        Assert.Equal(WinElementTypes.File, leaf0.WinElementType);
        Assert.Equal(SubOptionTypes.UserLogs, leaf0.SubOptionType);
        Assert.True(leaf0.IsChecked);
        Assert.False(userLogs.Children[1].IsChecked);

        // A null parent stands for the root and gives the very same list, not a copy.
        Assert.Same(model.Root.Children, model.GetChildren(null));
        Assert.True(model.HasChildren(userLogs));
        Assert.False(model.HasChildren(leaf0));
    }
}
