/*
 * Tests that AppSettings round-trips through the settings file in its folder, and that it falls
 * back to default columns when the file is absent or has no column options. Each test builds its
 * own FreshSettings instance rather than using AppSettings.Instance, so one instance saves and a
 * separate one loads the same file.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using anbTheme;
using dotNET_Assembly_Details;
using Xunit;

public class SettingsTests : IsolatedTest
{
    // A fresh instance of the settings, reading and writing the same file as the program.
    private class FreshSettings : AppSettings
    {
    }

    /// <summary>
    /// The visible columns expected when no saved column list exists, in this order.
    /// </summary>
    private static readonly Columns[] DefaultColumns = { Columns.FileSize, Columns.LastModified, Columns.TargetFramework, Columns.RuntimeVersion, Columns.Platform };

    private static string SettingsFile(AppSettings settings) => Path.Combine(settings.FolderPath, "Settings.xml");

    [Fact]
    public void SavedSettingsAreReadBackOnTheNextStart()
    {
        AppSettings saved = new FreshSettings();
        saved.WindowState = FormWindowState.Maximized;
        saved.Theme = ThemeType.VS;
        saved.VisibleColumns = new List<Columns> { Columns.Copyright, Columns.Name };
        Assert.True(saved.Save());

        AppSettings loaded = new FreshSettings();
        // Loading twice must give the same values as loading once, so a second Load replaces the
        // column list and does not append to it.
        Assert.True(loaded.Load());
        Assert.True(loaded.Load());

        Assert.Equal(FormWindowState.Maximized, loaded.WindowState);
        Assert.Equal(ThemeType.VS, loaded.Theme);
        Assert.Equal(new[] { Columns.Copyright, Columns.Name }, loaded.VisibleColumns.ToArray());
    }

    [Fact]
    public void AFirstStartOrAFileWithoutOptionsShowsTheDefaultColumns()
    {
        AppSettings settings = new FreshSettings();
        // File.Delete does nothing for a missing file but throws DirectoryNotFoundException for a
        // missing folder, so the folder is created first.
        Directory.CreateDirectory(settings.FolderPath);
        File.Delete(SettingsFile(settings));
        Assert.True(settings.Load());
        Assert.Equal(DefaultColumns, settings.VisibleColumns.ToArray());

        // A file holding only the window state should restore that state and still fall back to
        // the default columns.
        File.WriteAllText(SettingsFile(settings), "<Settings WindowState=\"Maximized\" />");
        settings = new FreshSettings();
        Assert.True(settings.Load());
        Assert.Equal(FormWindowState.Maximized, settings.WindowState);
        Assert.Equal(DefaultColumns, settings.VisibleColumns.ToArray());
    }
}
