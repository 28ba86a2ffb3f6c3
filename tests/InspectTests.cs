/*
 * Tests AssemblyInspector, which reads an assembly's metadata with dnlib, and StatusListView,
 * which shows one row per imported file with the inspector kept in the row's Tag. The tests cover
 * the values read from this program's own executable, the formatting of a public key token, and
 * how a missing or non-assembly file fails. They also cover the mapping from PE machine and COR
 * flags to a platform name, and the single-file MainForm that imports the path it is given.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using dnlib.DotNet;
using dnlib.DotNet.MD;
using dnlib.PE;
using Xunit;

public class InspectTests : IsolatedTest
{
    [Fact]
    public void ImportingAnAssemblyShowsItsDetailsInOneRow()
    {
        using (StatusListView list = new StatusListView())
        {
            // Importing the same path twice should still leave one row, so a repeated import must
            // not add a duplicate.
            list.TryImportFile(ProgramPath);
            list.TryImportFile(ProgramPath);

            ListViewItem row = Assert.Single(list.Items.Cast<ListViewItem>());
            AssemblyInspector inspector = (AssemblyInspector)row.Tag;
            Assert.Equal("dotNET_Assembly_Details.exe", row.Text);
            Assert.Equal("dotNET_Assembly_Details", inspector.AssemblyName);
            Assert.Equal("1.0.0", inspector.ProductVersion);
            Assert.Equal(".NETFramework,Version=v4.8", inspector.TargetFramework);
            Assert.Equal("v4.0.30319", inspector.RuntimeVersion);
            Assert.Equal("AnyCPU", inspector.Platform);
            // This executable has no strong name, so its token is an empty string rather than
            // null.
            Assert.Equal(string.Empty, inspector.PublicKeyToken);
            Assert.Equal(new FileInfo(ProgramPath).Length, inspector.FileSize);
            Assert.Equal(inspector.AssemblyFullName, row.SubItems[2].Text);
            // Column 0 of a row is the file name, so a Columns value n is shown in sub-item 1 + n.
            Assert.Equal("v4.0.30319", row.SubItems[1 + (int)dotNET_Assembly_Details.Columns.RuntimeVersion].Text);
        }
    }

    [Fact]
    public void APublicKeyTokenIsShownAsHex()
    {
        AssemblyInspector inspector = new AssemblyInspector();
        inspector.Inspect(typeof(ModuleDef).Assembly.Location);

        // The eight-byte token of the dnlib assembly is shown as 16 lower-case hex digits.
        Assert.Equal("50e96378b6e77999", inspector.PublicKeyToken);
    }

    [Fact]
    public void AMissingFileOrANonAssemblyShowsTheFailureInTheRow()
    {
        string text = Path.Combine(NewFolder(), "notes.dll");
        File.WriteAllText(text, "not an assembly");
        string missing = Path.Combine(NewFolder(), "missing.dll");

        // Inspect itself lets the failure escape: FileNotFoundException for a missing path and
        // BadImageFormatException for a file that is not an assembly.
        Assert.Throws<FileNotFoundException>(() => new AssemblyInspector().Inspect(missing));
        Assert.Throws<BadImageFormatException>(() => new AssemblyInspector().Inspect(text));
        using (StatusListView list = new StatusListView())
        {
            // TryImportFile does not throw here; it adds a row named after the file, and that
            // row's second cell holds a failure text that mentions the file.
            list.TryImportFile(missing);
            ListViewItem row = Assert.Single(list.Items.Cast<ListViewItem>());
            Assert.Equal("missing.dll", row.Text);
            Assert.Contains("missing.dll", row.SubItems[1].Text);
        }
    }

    [Theory]
    [InlineData(Machine.I386, ComImageFlags.ILOnly, "AnyCPU")]
    [InlineData(Machine.I386, ComImageFlags.ILOnly | ComImageFlags.Bit32Required | ComImageFlags.Bit32Preferred, "AnyCPU 32-bit preferred")]
    [InlineData(Machine.I386, ComImageFlags.ILOnly | ComImageFlags.Bit32Required, "x86")]
    [InlineData(Machine.I386, (ComImageFlags)0, "x86")]
    [InlineData(Machine.AMD64, ComImageFlags.ILOnly, "x64")]
    [InlineData(Machine.ARM64, ComImageFlags.ILOnly, "ARM64")]
    public void PlatformFollowsMachineAndCorFlags(Machine machine, ComImageFlags flags, string platform)
    {
        Assert.Equal(platform, AssemblyInspector.GetPlatform(machine, flags));
    }

    [Fact]
    public void TheOneFileWindowShowsTheFileItIsGiven()
    {
        using (MainForm form = new MainForm(ProgramPath))
        {
            form.Show();
            // Lets the queued window messages run after Show, so that the work done when the form
            // is shown has finished before the asserts.
            Application.DoEvents();

            Assert.Equal("dotNET_Assembly_Details.exe", form.Text);
            StatusListView list = form.Controls.OfType<StatusListView>().Single();
            Assert.Equal("dotNET_Assembly_Details", list.Items[0].SubItems[1].Text);
        }
    }
}
