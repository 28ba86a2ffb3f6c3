/*
 * Tests that pointing an AssemblyListView at a folder lists only the files that load as
 * assemblies, with the configured columns after the File column. It also tests that
 * ReloadAssemblies picks up files added to the folder afterwards. The test writes the column
 * choice into the shared AppSettings.Instance before building the list.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using dotNET_Assembly_Details;
using Xunit;

public class FolderTests : IsolatedTest
{
    [Fact]
    public void AFolderListsOnlyItsAssembliesInTheChosenColumns()
    {
        string folder = NewFolder();
        File.Copy(ProgramPath, Path.Combine(folder, "App.exe"));
        File.Copy(typeof(dnlib.DotNet.ModuleDef).Assembly.Location, Path.Combine(folder, "Lib.dll"));
        // Fake.dll has an assembly extension but is not an assembly, and readme.txt has neither,
        // so neither should get a row.
        File.WriteAllText(Path.Combine(folder, "Fake.dll"), "not an assembly");
        File.WriteAllText(Path.Combine(folder, "readme.txt"), "text");
        AppSettings.Instance.VisibleColumns = new List<Columns> { Columns.Platform, Columns.Name };

        using (AssemblyListView list = new AssemblyListView())
        {
            list.ResetColumns();
            list.FolderPath = folder;

            // The File column always comes first, followed by the chosen columns in the order they
            // were given, not in enum order.
            Assert.Equal(new[] { "File", "Platform", "Name" }, list.Columns.Cast<ColumnHeader>().Select(c => c.Text));
            Assert.Equal(new[] { "App.exe", "Lib.dll" }, list.Items.Cast<ListViewItem>().Select(i => i.Text));
            Assert.Equal(new[] { "App.exe", "AnyCPU", "dotNET_Assembly_Details" }, list.Items[0].SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text));

            // A third assembly is copied in after the first listing; only the explicit reload
            // should bring the count from 2 to 3.
            File.Copy(ProgramPath, Path.Combine(folder, "Copy.exe"));
            list.ReloadAssemblies();
            Assert.Equal(3, list.Items.Count);
        }
    }
}
