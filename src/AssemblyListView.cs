using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using anbTheme;

/// <summary>
/// List of every .NET .EXE/.DLL in one folder, a row each, in the columns the settings choose.
/// </summary>
internal class AssemblyListView : anbThemeListView
{
    private string folderPath = string.Empty;

    public AssemblyListView()
    {
        View = View.Details;
        FullRowSelect = true;
        ResetColumns();
    }

    /// <summary>
    /// The folder whose assemblies are listed; setting it lists them.
    /// </summary>
    public string FolderPath
    {
        get { return folderPath; }
        set
        {
            folderPath = value;
            ReloadAssemblies();
        }
    }

    /// <summary>
    /// Rebuilds the columns from AppSettings.Instance.VisibleColumns, in their order, and the rows.
    /// </summary>
    public void ResetColumns()
    {
        Columns.Clear();
        Columns.Add("File", 150);
        foreach (dotNET_Assembly_Details.Columns column in AppSettings.Instance.VisibleColumns)
            Columns.Add(AppSettings.ColumnDisplayNames[column], 120);
        ReloadAssemblies();
    }

    /// <summary>
    /// Reads the folder again. Files that are not .NET assemblies are left out.
    /// </summary>
    public void ReloadAssemblies()
    {
        BeginUpdate();
        Items.Clear();
        if (Directory.Exists(folderPath))
        {
            foreach (string file in Directory.GetFiles(folderPath).OrderBy(f => f, StringComparer.OrdinalIgnoreCase))
            {
                string extension = Path.GetExtension(file).ToLowerInvariant();
                if (extension != ".dll" && extension != ".exe")
                    continue;
                AssemblyInspector inspector = new AssemblyInspector();
                try
                {
                    inspector.Inspect(file);
                }
                catch (Exception)
                {
                    continue;
                }
                Items.Add(StatusListView.CreateRow(inspector, AppSettings.Instance.VisibleColumns));
            }
        }
        EndUpdate();
    }

    /// <summary>
    /// Double-click or Enter on a row opens the one-file window with that row's details.
    /// </summary>
    protected override void OnItemActivate(EventArgs e)
    {
        base.OnItemActivate(e);
        if (SelectedItems.Count > 0)
            new MainForm((AssemblyInspector)SelectedItems[0].Tag).Show(FindForm());
    }
}
