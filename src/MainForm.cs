/*
 * Shows one assembly's status in a themed window that holds a single list view filling the client
 * area. The constructor used picks the source: either a path that the list imports, or a prepared
 * inspector whose row is filled directly. Loading waits for the Shown event, so the list is
 * populated after the form first appears.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using anbTheme;
using Module = EdeqgiEqRFoObgcIOYPheACUHKXG;

internal class MainForm : anbThemeForm
{
    private string filePath;

    private AssemblyInspector inspector;

    private IContainer components;

    private StatusListView statusListView;

    /// <summary>
    /// The title starts as the bare file name, and the null inspector sends MainForm_Shown down the
    /// import branch.
    /// </summary>
    public MainForm(string path)
    {
        inspector = null;
        filePath = path;
        InitializeComponent();
        SetControlText(this, GetFileName(path));
    }

    public MainForm(AssemblyInspector inspector)
    {
        InitializeComponent();
        // InitializeComponent assigns a default title, so this line must come after it to override
        // that text.
        SetControlText(this, inspector.FileDescription);
        filePath = inspector.FileName;
        this.inspector = inspector;
    }

    /// <summary>
    /// Fires on first display; a non-null inspector fills a row directly, otherwise the list
    /// imports from filePath.
    /// </summary>
    private void MainForm_Shown(object sender, EventArgs e)
    {
        if (inspector != null)
        {
            statusListView.FillRow(inspector);
        }
        else
        {
            statusListView.TryImportFile(filePath);
        }
    }

    protected override void Dispose(bool disposing)
    {
        // Only the disposing path releases the component container.
        if (disposing && components != null)
        {
            DisposeComponent(components);
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// Builds the list view with grid lines and full-row selection, sets an 800 by 450 client size,
    /// a default title and the icon, then hooks Shown.
    /// </summary>
    private void InitializeComponent()
    {
        components = CreateContainer();
        statusListView = new StatusListView();
        SetControlName(statusListView, Module.URbjBTEEItxyCbflBapQhjMCVtAI<string>(1654105335u));
        SetDock(statusListView, DockStyle.Fill);
        SetGridLines(statusListView, value: true);
        SetFullRowSelect(statusListView, value: true);
        SetHideSelection(statusListView, value: false);
        SetAutoScaleMode(this, AutoScaleMode.Font);
        SetClientSize(this, new Size(800, 450));
        AddControl(GetControls(this), statusListView);
        SetControlText(this, Module.URbjBTEEItxyCbflBapQhjMCVtAI<string>(631983714u));
        SetIcon(this, Resources2.MainIcon);
        AddShownHandler(this, MainForm_Shown);
    }

    internal static string GetFileName(string path)
    {
        // Keeps only the last segment, so a path such as C:\dir\a.dll yields a.dll.
        return Path.GetFileName(path);
    }

    internal static void SetControlText(Control control, string text)
    {
        control.Text = text;
    }

    internal static void DisposeComponent(IDisposable disposable)
    {
        disposable.Dispose();
    }

    internal static System.ComponentModel.Container CreateContainer()
    {
        return new System.ComponentModel.Container();
    }

    internal static void SetControlName(Control control, string name)
    {
        control.Name = name;
    }

    internal static void SetDock(Control control, DockStyle dock)
    {
        control.Dock = dock;
    }

    internal static void SetGridLines(ListView listView, bool value)
    {
        listView.GridLines = value;
    }

    internal static void SetFullRowSelect(ListView listView, bool value)
    {
        listView.FullRowSelect = value;
    }

    internal static void SetHideSelection(ListView listView, bool value)
    {
        // False keeps the selected row highlighted after the list loses focus.
        listView.HideSelection = value;
    }

    internal static void SetAutoScaleMode(ContainerControl control, AutoScaleMode mode)
    {
        control.AutoScaleMode = mode;
    }

    internal static void SetClientSize(Form form, Size size)
    {
        form.ClientSize = size;
    }

    internal static void SetIcon(Form form, Icon icon)
    {
        form.Icon = icon;
    }

    internal static Control.ControlCollection GetControls(Control control)
    {
        return control.Controls;
    }

    internal static void AddControl(Control.ControlCollection controls, Control control)
    {
        controls.Add(control);
    }

    internal static void AddShownHandler(Form form, EventHandler handler)
    {
        form.Shown += handler;
    }
}
