using anbTheme;
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Collections.Generic;
using XMLBreezeLib;
using dotNET_Assembly_Details;

/// <summary>
/// Class definition that contains all program settings.
/// </summary>
public class AppSettings
{
    #region Properties
    private string _path;

    /// <summary>
    /// Path to the folder that holds the program settings xml file.
    /// </summary>
    public string FolderPath
    {
        get { return _path; }
        protected set { _path = value; }
    }

    // Property to store main form window state, type FormWindowState
    private FormWindowState mainFormWindowState;

    /// <summary>
    /// Get or set the main form window state, type Normal or Maximized.
    /// </summary>
    public FormWindowState WindowState
    {
        get { return mainFormWindowState; }
        set { mainFormWindowState = value; }
    }

    // Property to store Theme, type anbTheme.ThemeType enum.
    private ThemeType mTheme;

    /// <summary>
    /// Get or set Theme, type anbTheme.ThemeType enum.
    /// </summary>
    public ThemeType Theme
    {
        get { return mTheme; }
        set { mTheme = value; }
    }

    // Property to store whether the compact view is used, type boolean.
    private bool mUseCompactView;

    /// <summary>
    /// Get or set whether the compact view is used, type boolean.
    /// </summary>
    public bool UseCompactView
    {
        get { return mUseCompactView; }
        set { mUseCompactView = value; }
    }

    // Property to store columns, type list of Columns (enum).
    private List<Columns> pColumns;

    /// <summary>
    /// Get or set columns, type list of Columns (enum).
    /// </summary>
    public List<Columns> VisibleColumns
    {
        get { return pColumns; }
        set { pColumns = value; }
    }
    #endregion

    // Name of the settings root node.
    private string mRootNodeName = "Settings";

    // Full path of the settings xml file.
    private string mSettingsFile = string.Empty;

    #region Singleton Pattern
    // Singleton variable, type AppSettings
    private static AppSettings mInstance;

    /// <summary>
    /// Protected New method.
    /// Type: void
    /// Initializes the constructor.
    /// </summary>
    protected AppSettings()
    {
        // Create ApplicationData path.
        FolderPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData),
                "ExampleVendor\\" + Application.ProductName);

        mSettingsFile = Path.Combine(FolderPath, "Settings.xml");
        // These defaults apply when no file exists; Load falls back to the same values for missing
        // attributes.
        UseCompactView = true;

        Theme = ThemeType.Default;

        WindowState = FormWindowState.Normal;

        VisibleColumns = new List<Columns>();
        ResetColumns();
    }

    /// <summary>
    /// Get AppSettings singleton instance.
    /// </summary>
    public static AppSettings Instance
    {
        get
        {
            // Created on first access; every caller afterwards shares this one instance.
            if (mInstance == null)
                mInstance = new AppSettings();

            return mInstance;
        }
    }
    #endregion Singleton Pattern

    /// <summary>
    /// Column display names, by column.
    /// </summary>
    public static readonly Dictionary<Columns, string> ColumnDisplayNames = new Dictionary<Columns, string>()
    {
        { Columns.Name, "Name" },
        { Columns.FullName, "FullName" },
        { Columns.FileSize, "FileSize" },
        { Columns.LastModified, "LastModified" },
        { Columns.Version, "Version" },
        { Columns.Culture, "Culture" },
        { Columns.PublicKeyToken, "PublicKeyToken" },
        { Columns.TargetFramework, "TargetFramework" },
        { Columns.RuntimeVersion, "RuntimeVersion" },
        { Columns.Platform, "Platform" },
        { Columns.FileDescription, "FileDescription" },
        { Columns.CompanyName, "CompanyName" },
        { Columns.Copyright, "Copyright" }
    };

    /// <summary>
    /// Load AppSettings file.
    /// Type: {Bool} False if the config file could not be read, otherwise true.
    /// </summary>
    public bool Load()
    {
        return LoadSettingsFile();
    }

    private bool LoadSettingsFile()
    {
        // No config file has been created.
        if (!File.Exists(mSettingsFile))
            return true;

        try
        {
            // Get Settings file.
            var xmlDoc = XMLBreeze.Load(mSettingsFile, true);

            // Get Root Node.
            var rootNode = xmlDoc.RootNode;
            if (rootNode == null)
                return true;

            // Parse FormWindowState value to set it. Set to default if not maximized.
            if (rootNode.Attributes.Exists("WindowState"))
                WindowState = rootNode.Attributes["WindowState"] == FormWindowState.Maximized.ToString() ? FormWindowState.Maximized : FormWindowState.Normal;

            // Returning here skips the column check below, so the column list stays as it was,
            // the default set on a first load.
            if (!rootNode.Nodes.Exists("Options"))
                return true;

            var optionsNode = rootNode.Nodes["Options"];

            if (optionsNode.Attributes.Exists("Theme"))
            {
                Int32 theme = 0;
                // A value that does not parse leaves theme at 0; a parsed integer is cast to
                // ThemeType as stored.
                Int32.TryParse(optionsNode.Attributes["Theme"], out theme);

                Theme = (ThemeType)theme;
            }
            else
            {
                Theme = ThemeType.Default;
            }

            if (optionsNode.Attributes.Exists("CompactView"))
                UseCompactView = Convert.ToBoolean(optionsNode.Attributes["CompactView"]);
            else
                UseCompactView = true;

            if (optionsNode.Nodes.Exists("Columns"))
            {
                VisibleColumns.Clear();
                foreach (XMLBreezeNode node in optionsNode.Nodes["Columns"].Nodes)
                {
                    string columnName = node.Name;
                    try
                    {
                        // Names are matched against the display-name values, while saving writes
                        // the enum name, so each display name must equal its enum name for columns
                        // to survive a round trip.
                        var column = ColumnDisplayNames.First(c => c.Value == columnName);
                        // The list was cleared above, so the file's columns replace the defaults.
                        VisibleColumns.Add(column.Key);
                    }
                    catch (Exception)
                    {
                        // Ignored: First throws for a name that matches no column, which is skipped.
                    }
                }
            }

            // Sanity check for the config file. Must have at least 1 column.
            if (VisibleColumns.Count == 0)
            {
                // An empty column list would leave the view with nothing to show, so the default
                // set is restored.
                ResetColumns();
            }

            return true;
        }
        catch (Exception)
        {
            // Properties set before the failure keep their new values; the rest keep their
            // defaults.
            return false;
        }
    }

    /// <summary>
    /// Save AppSettings file.
    /// Type: {Bool} True if config file was saved, otherwise false.
    /// </summary>
    public bool Save()
    {
        return TrySave();
    }

    /// <summary>
    /// Write AppSettings file.
    /// Type: {Bool} True if config file was saved, otherwise false.
    /// </summary>
    public bool TrySave()
    {
        bool result;
        try
        {
            // Create directory if it doesn't exist
            var fInfo = new FileInfo(mSettingsFile);
            // If file exists or directory exists, skip.
            if ((fInfo.Exists == false) && (fInfo.Directory != null))
            {
                // Create folder.
                fInfo.Directory.Create();
            }

            // Create XML document and root node.
            var xmlDoc = XMLBreezeDocument.NewDoc();
            xmlDoc.RootNode = new XMLBreezeNode(mRootNodeName);

            xmlDoc.RootNode.Attributes.Add("WindowState", WindowState.ToString());

            // Create Options node to store settings.
            var optionsNode = new XMLBreezeNode("Options");
            // Convert.ToString on a bool writes "True" or "False", which Convert.ToBoolean reads
            // back on load.
            optionsNode.Attributes.Add("CompactView", Convert.ToString(UseCompactView));
            // Theme is stored as its integer value so the Int32 parse on load can read it back.
            optionsNode.Attributes.Add("Theme", Convert.ToString((int)Theme));

            // Create Columns node to store columns.
            var colNode = new XMLBreezeNode("Columns");
            foreach (var col in VisibleColumns)
                colNode.AddNodeString(col.ToString(), string.Empty);

            // Add ColumnsNode to OptionsNode, OptionsNode to RootNode
            optionsNode.Nodes.Add(colNode);
            xmlDoc.RootNode.Nodes.Add(optionsNode);

            // Save config file.
            xmlDoc.Save(mSettingsFile, true);

            result = true;
        }
        catch (Exception)
        {
            result = false;
        }

        return result;
    }

    /// <summary>
    /// Replaces the current columns with the default five, in this display order.
    /// </summary>
    public void ResetColumns()
    {
        VisibleColumns.Clear();

        VisibleColumns.Add(Columns.FileSize);
        VisibleColumns.Add(Columns.LastModified);
        VisibleColumns.Add(Columns.TargetFramework);
        VisibleColumns.Add(Columns.RuntimeVersion);
        VisibleColumns.Add(Columns.Platform);
    }
}
