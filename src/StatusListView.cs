using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using anbTheme;

/// <summary>
/// List of one file's details in a single row: its file name, then a column for each detail.
/// </summary>
internal class StatusListView : anbThemeListView
{
    public StatusListView()
    {
        View = View.Details;
        Columns.Add("File", 150);
        foreach (string header in AppSettings.ColumnDisplayNames.Values)
            Columns.Add(header, 120);
    }

    /// <summary>
    /// Shows the inspected file's row in place of any earlier one.
    /// </summary>
    public void FillRow(AssemblyInspector inspector)
    {
        Items.Clear();
        Items.Add(CreateRow(inspector, AppSettings.ColumnDisplayNames.Keys));
    }

    /// <summary>
    /// Inspects the file and shows its row; a failure shows its message in the row instead.
    /// </summary>
    public void TryImportFile(string path)
    {
        try
        {
            AssemblyInspector inspector = new AssemblyInspector();
            inspector.Inspect(path);
            FillRow(inspector);
        }
        catch (Exception ex)
        {
            Items.Clear();
            Items.Add(new ListViewItem(new[] { Path.GetFileName(path), ex.Message }));
        }
    }

    /// <summary>
    /// A row for both lists: the file name, then the text of each column. The inspector is its Tag.
    /// </summary>
    internal static ListViewItem CreateRow(AssemblyInspector inspector, IEnumerable<dotNET_Assembly_Details.Columns> columns)
    {
        ListViewItem item = new ListViewItem(inspector.FileName);
        item.Tag = inspector;
        foreach (dotNET_Assembly_Details.Columns column in columns)
            item.SubItems.Add(GetCellText(inspector, column));
        return item;
    }

    internal static string GetCellText(AssemblyInspector inspector, dotNET_Assembly_Details.Columns column)
    {
        switch (column)
        {
            case dotNET_Assembly_Details.Columns.Name:
                return inspector.AssemblyName;
            case dotNET_Assembly_Details.Columns.FullName:
                return inspector.AssemblyFullName;
            case dotNET_Assembly_Details.Columns.FileSize:
                return inspector.FileSize.ToString("N0");
            case dotNET_Assembly_Details.Columns.LastModified:
                return inspector.LastWriteTime.ToString();
            case dotNET_Assembly_Details.Columns.Version:
                return inspector.ProductVersion;
            case dotNET_Assembly_Details.Columns.Culture:
                return inspector.Culture;
            case dotNET_Assembly_Details.Columns.PublicKeyToken:
                return inspector.PublicKeyToken;
            case dotNET_Assembly_Details.Columns.TargetFramework:
                return inspector.TargetFramework;
            case dotNET_Assembly_Details.Columns.RuntimeVersion:
                return inspector.RuntimeVersion;
            case dotNET_Assembly_Details.Columns.Platform:
                return inspector.Platform;
            case dotNET_Assembly_Details.Columns.FileDescription:
                return inspector.FileDescription;
            case dotNET_Assembly_Details.Columns.CompanyName:
                return inspector.CompanyName;
            case dotNET_Assembly_Details.Columns.Copyright:
                return inspector.LegalCopyright;
            default:
                return string.Empty;
        }
    }
}
