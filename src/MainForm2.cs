/*
 * Main window that loads a file into a status list, browses folders into an assembly list,
 * switches themes and checks for updates. The constructor restores the saved window state and
 * theme, and FormClosing writes them back. Load starts a worker thread that checks for updates
 * once at startup. If that check finds an update, ShowUpdatePrompt moves onto the UI thread before
 * CheckForUpdates shows the prompt. The menu, the drag-and-drop handlers and the Details button
 * all go through LoadFile, which records the last path and enables Details.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using FileExplorerLib;
using anbTheme;

public class MainForm2 : anbThemeForm
{
	private System.ComponentModel.IContainer components;

	private anbThemeMenuStrip mainMenuStrip;

	private ToolStripMenuItem fileMenuItem;

	private ToolStripMenuItem openMenuItem;

	private ToolStripSeparator fileSeparator;

	private ToolStripMenuItem exitMenuItem;

	private ToolStripMenuItem viewMenuItem;

	private ToolStripMenuItem darkThemeMenuItem;

	private ToolStripMenuItem darkVsThemeMenuItem;

	private ToolStripMenuItem lightThemeMenuItem;

	private ToolStripMenuItem helpMenuItem;

	private ToolStripMenuItem detailsMenuItem;

	private ToolStripMenuItem toolsMenuItem;

	private ToolStripMenuItem websiteMenuItem;

	private ToolStripSeparator toolsSeparator1;

	private ToolStripMenuItem checkUpdatesMenuItem;

	private ToolStripSeparator toolsSeparator2;

	private ToolStripMenuItem aboutPageMenuItem;

	private ToolStripMenuItem helpPageMenuItem;

	private ToolStripSeparator toolsSeparator3;

	private ToolStripMenuItem aboutMenuItem;

	private anbThemeTabControl mainTabControl;

	private TabPage fileTabPage;

	private anbThemePanel fileToolbarPanel;

	private anbThemeButton detailsButton;

	private StatusListView statusListView;

	private TabPage folderTabPage;

	private anbThemePanel folderToolbarPanel;

	private anbThemeButton refreshButton;

	private anbThemeSplitContainer folderSplitContainer;

	private anbThemeFileExplorerTreeView folderTreeView;

	private AssemblyListView assemblyListView;

	private OpenFileDialog openFileDialog;

	/// <summary>
	/// Passed to UpdateChecker both as the source checked for a newer version and as the address
	/// offered to the user.
	/// </summary>
	private string updateUrl = "Data.json";

	/// <summary>
	/// Stays empty until the first LoadFile, so the Details button, which starts disabled, never
	/// reloads an empty path.
	/// </summary>
	private string currentFilePath = string.Empty;

	public MainForm2()
	{
		InitializeComponent();
		// Must follow InitializeComponent, which sets the base title that the version is appended
		// to.
		Text = Text + " " + Application.ProductVersion;
		WindowState = AppSettings.Instance.WindowState;
		anbTheme.Theme.Instance.CurrentTheme = AppSettings.Instance.Theme;
		// Exactly one of these three is true, so the View menu matches the restored theme.
		darkThemeMenuItem.Checked = anbTheme.Theme.Instance.CurrentTheme == ThemeType.Dark;
		darkVsThemeMenuItem.Checked = anbTheme.Theme.Instance.CurrentTheme == ThemeType.VS;
		lightThemeMenuItem.Checked = anbTheme.Theme.Instance.CurrentTheme == ThemeType.Light;
	}

	private void MainForm_Load(object sender, EventArgs e)
	{
		// The startup check runs off the UI thread so a slow network call does not delay showing
		// the window.
		Thread thread = new Thread(CheckForUpdatesThread);
		thread.Start();
	}

	private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
	{
		AppSettings.Instance.WindowState = WindowState;
		AppSettings.Instance.Theme = anbTheme.Theme.Instance.CurrentTheme;
		AppSettings.Instance.Save();
	}

	public override void OnThemeChanged()
	{
		base.HandleThemeChanged();
		// Runs after the base theme handling so the toolbar panels pick up the tab pages' new
		// background colors.
		fileToolbarPanel.BackColor = fileTabPage.BackColor;
		folderToolbarPanel.BackColor = folderTabPage.BackColor;
	}

	private void ExitMenuItem_Click(object sender, EventArgs e)
	{
		Close();
	}

	private void OpenMenuItem_Click(object sender, EventArgs e)
	{
		if (openFileDialog.ShowDialog(this) == DialogResult.OK)
		{
			LoadFile(openFileDialog.FileName);
		}
	}

	private void LoadFile(string path)
	{
		Cursor = Cursors.WaitCursor;
		// The result of TryImportFile is ignored, so the path is recorded and Details is enabled
		// even when the import fails.
		statusListView.TryImportFile(path);
		currentFilePath = path;
		detailsButton.Enabled = true;
		Cursor = Cursors.Default;
	}

	private void CheckUpdatesMenuItem_Click(object sender, EventArgs e)
	{
		Cursor = Cursors.WaitCursor;
		CheckForUpdates(silent: false, showNoUpdateMessage: true, force: false);
		Cursor = Cursors.Default;
	}

	private void CheckForUpdates(bool silent, bool showNoUpdateMessage, bool force)
	{
		try
		{
			// With force set, the availability check is skipped and the prompt always appears. The
			// menu path passes false, so it only prompts when IsUpdateAvailable is true.
			if (force || UpdateChecker.IsUpdateAvailable(updateUrl, Application.ProductVersion))
			{
				UpdateChecker.PromptToOpenUrl(this, updateUrl);
			}
			else if (!silent && showNoUpdateMessage)
			{
				// Reached from the menu but not from the startup path, which passes false for
				// showNoUpdateMessage.
				MessageBox.Show(this, "No detatils available", string.Empty, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
			}
		}
		catch (Exception ex)
		{
			// When silent is false, a failed check is reported in an error box instead of being
			// thrown.
			if (!silent)
			{
				MessageBox.Show(this, "Details" + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
		}
	}

	private void CheckForUpdatesOnStartup(bool force)
	{
		try
		{
			// The startup check only runs when UseCompactView is set, and it swallows every
			// exception so a failure never reaches the worker thread.
			if (AppSettings.Instance.UseCompactView && UpdateChecker.IsUpdateAvailable(updateUrl, Application.ProductVersion))
			{
				ShowUpdatePrompt(force: true);
			}
		}
		catch (Exception)
		{
		}
	}

	private void ShowUpdatePrompt(bool force)
	{
		MethodInvoker invoker = delegate
		{
			CheckForUpdates(false, false, force);
		};
		// CheckForUpdatesOnStartup calls this from the worker thread, so the MessageBox and prompt
		// calls are marshalled onto the UI thread.
		if (InvokeRequired)
		{
			Invoke(invoker);
		}
		else
		{
			invoker();
		}
	}

	private void DarkThemeMenuItem_Click(object sender, EventArgs e)
	{
		// The three theme handlers keep exactly one item checked. Setting CurrentTheme then
		// changes the theme, and the choice is saved on close.
		darkThemeMenuItem.Checked = true;
		darkVsThemeMenuItem.Checked = false;
		lightThemeMenuItem.Checked = false;
		anbTheme.Theme.Instance.CurrentTheme = ThemeType.Dark;
	}

	private void DarkVsThemeMenuItem_Click(object sender, EventArgs e)
	{
		darkThemeMenuItem.Checked = false;
		darkVsThemeMenuItem.Checked = true;
		lightThemeMenuItem.Checked = false;
		anbTheme.Theme.Instance.CurrentTheme = ThemeType.VS;
	}

	private void LightThemeMenuItem_Click(object sender, EventArgs e)
	{
		darkThemeMenuItem.Checked = false;
		darkVsThemeMenuItem.Checked = false;
		lightThemeMenuItem.Checked = true;
		anbTheme.Theme.Instance.CurrentTheme = ThemeType.Light;
	}

	private void WebsiteMenuItem_Click(object sender, EventArgs e)
	{
		ProcessStartInfo processStartInfo = new ProcessStartInfo();
		processStartInfo.FileName = "https://decompilers.example/";
		processStartInfo.UseShellExecute = true;
		Process.Start(processStartInfo);
	}

	private void AboutPageMenuItem_Click(object sender, EventArgs e)
	{
		ProcessStartInfo processStartInfo = new ProcessStartInfo();
		processStartInfo.FileName = "https://about.example/?version=" + Application.ProductVersion;
		processStartInfo.UseShellExecute = true;
		Process.Start(processStartInfo);
	}

	private void HelpPageMenuItem_Click(object sender, EventArgs e)
	{
		ProcessStartInfo processStartInfo = new ProcessStartInfo();
		processStartInfo.FileName = "https://help.example/?version=" + Application.ProductVersion;
		processStartInfo.UseShellExecute = true;
		Process.Start(processStartInfo);
	}

	private void AboutMenuItem_Click(object sender, EventArgs e)
	{
		using (AboutForm aboutForm = new AboutForm())
		{
			aboutForm.ShowDialog(this);
		}
	}

	private void MainForm_DragEnter(object sender, DragEventArgs e)
	{
		// Shows the copy cursor only for file drops. A null Data also yields None.
		if (e.Data?.GetDataPresent(DataFormats.FileDrop) ?? false)
		{
			e.Effect = DragDropEffects.Copy;
		}
		else
		{
			e.Effect = DragDropEffects.None;
		}
	}

	private void MainForm_DragDrop(object sender, DragEventArgs e)
	{
		if ((e.Data?.GetData(DataFormats.FileDrop)) is string[] array)
		{
			// Only the first dropped file is loaded; any other files are ignored.
			if (array.Length != 0)
			{
				LoadFile(array[0]);
			}
		}
	}

	private void FolderTreeView_FolderChanged(object sender, string folder)
	{
		Cursor = Cursors.WaitCursor;
		assemblyListView.FolderPath = folder;
		Cursor = Cursors.Default;
	}

	private void DetailsButton_Click(object sender, EventArgs e)
	{
		// Re-imports the last loaded file into the status list.
		LoadFile(currentFilePath);
	}

	private void RefreshButton_Click(object sender, EventArgs e)
	{
		// Refreshes the tree node first, then reloads the list for the current folder.
		folderTreeView.RefreshSelectedNode();
		assemblyListView.ReloadAssemblies();
	}

	private void DetailsMenuItem_Click(object sender, EventArgs e)
	{
		using (AssemblyDetailsForm detailsForm = new AssemblyDetailsForm())
		{
			if (detailsForm.ShowDialog(this) == DialogResult.OK)
			{
				// The columns are reset only when the dialog returns OK; cancelling leaves them
				// unchanged.
				assemblyListView.ResetColumns();
			}
		}
	}

	private void CheckForUpdatesThread()
	{
		CheckForUpdatesOnStartup(true);
	}

	protected override void Dispose(bool disposing)
	{
		if (disposing)
		{
			// Null-conditional, so disposing is safe while components is null.
			components?.Dispose();
		}
		base.Dispose(disposing);
	}

	/// <summary>
	/// Layout is suspended while the controls are built and resumed at the end. Controls added
	/// later dock first, so the menu strip and toolbar panels, which are added after the fill
	/// controls, take the top strip before the fill controls use the rest.
	/// </summary>
	private void InitializeComponent()
	{
		mainMenuStrip = new anbTheme.anbThemeMenuStrip();
		fileMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		openMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		fileSeparator = new System.Windows.Forms.ToolStripSeparator();
		exitMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		viewMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		darkThemeMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		darkVsThemeMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		lightThemeMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		helpMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		detailsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		toolsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		websiteMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		toolsSeparator1 = new System.Windows.Forms.ToolStripSeparator();
		checkUpdatesMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		toolsSeparator2 = new System.Windows.Forms.ToolStripSeparator();
		aboutPageMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		helpPageMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		toolsSeparator3 = new System.Windows.Forms.ToolStripSeparator();
		aboutMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		mainTabControl = new anbTheme.anbThemeTabControl();
		fileTabPage = new System.Windows.Forms.TabPage();
		fileToolbarPanel = new anbTheme.anbThemePanel();
		detailsButton = new anbTheme.anbThemeButton();
		statusListView = new StatusListView();
		folderTabPage = new System.Windows.Forms.TabPage();
		folderToolbarPanel = new anbTheme.anbThemePanel();
		refreshButton = new anbTheme.anbThemeButton();
		folderSplitContainer = new anbTheme.anbThemeSplitContainer();
		folderTreeView = new anbTheme.anbThemeFileExplorerTreeView();
		assemblyListView = new AssemblyListView();
		openFileDialog = new System.Windows.Forms.OpenFileDialog();
		mainMenuStrip.SuspendLayout();
		mainTabControl.SuspendLayout();
		base.SuspendLayout();
		mainMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[4] { fileMenuItem, viewMenuItem, helpMenuItem, toolsMenuItem });
		mainMenuStrip.Location = new System.Drawing.Point(0, 0);
		mainMenuStrip.Name = "mainMenuStrip";
		mainMenuStrip.Size = new System.Drawing.Size(800, 24);
		mainMenuStrip.TabIndex = 0;
		mainMenuStrip.Text = "mainMenuStrip";
		fileMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[3] { openMenuItem, fileSeparator, exitMenuItem });
		fileMenuItem.Name = "fileMenuItem";
		fileMenuItem.Size = new System.Drawing.Size(37, 20);
		fileMenuItem.Text = "&File";
		openMenuItem.Image = Resources2.OpenImage;
		openMenuItem.Name = "openMenuItem";
		openMenuItem.ShortcutKeyDisplayString = "Ctrl+O";
		openMenuItem.ShortcutKeys = System.Windows.Forms.Keys.O | System.Windows.Forms.Keys.Control;
		openMenuItem.Size = new System.Drawing.Size(155, 22);
		openMenuItem.Text = "&Open";
		openMenuItem.Click += new System.EventHandler(OpenMenuItem_Click);
		fileSeparator.Name = "fileSeparator";
		fileSeparator.Size = new System.Drawing.Size(152, 6);
		exitMenuItem.Name = "exitMenuItem";
		exitMenuItem.Size = new System.Drawing.Size(155, 22);
		exitMenuItem.Text = "E&xit";
		exitMenuItem.Click += new System.EventHandler(ExitMenuItem_Click);
		viewMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[3] { darkThemeMenuItem, darkVsThemeMenuItem, lightThemeMenuItem });
		viewMenuItem.Name = "viewMenuItem";
		viewMenuItem.Size = new System.Drawing.Size(56, 20);
		viewMenuItem.Text = "&View";
		darkThemeMenuItem.Name = "darkThemeMenuItem";
		darkThemeMenuItem.Size = new System.Drawing.Size(180, 22);
		darkThemeMenuItem.Text = "&Dark Theme";
		darkThemeMenuItem.Click += new System.EventHandler(DarkThemeMenuItem_Click);
		darkVsThemeMenuItem.Name = "darkVsThemeMenuItem";
		darkVsThemeMenuItem.Size = new System.Drawing.Size(180, 22);
		darkVsThemeMenuItem.Text = "Dark &VS Theme";
		darkVsThemeMenuItem.Click += new System.EventHandler(DarkVsThemeMenuItem_Click);
		lightThemeMenuItem.Name = "lightThemeMenuItem";
		lightThemeMenuItem.Size = new System.Drawing.Size(180, 22);
		lightThemeMenuItem.Text = "Light &Theme";
		lightThemeMenuItem.Click += new System.EventHandler(LightThemeMenuItem_Click);
		helpMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[1] { detailsMenuItem });
		helpMenuItem.Name = "helpMenuItem";
		helpMenuItem.Text = "&Help";
		detailsMenuItem.Image = Resources2.DetailsImage;
		detailsMenuItem.Name = "detailsMenuItem";
		detailsMenuItem.Text = "&HTMLView Plugin";
		detailsMenuItem.Click += new System.EventHandler(DetailsMenuItem_Click);
		toolsMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[8] { websiteMenuItem, toolsSeparator1, checkUpdatesMenuItem, toolsSeparator2, aboutPageMenuItem, helpPageMenuItem, toolsSeparator3, aboutMenuItem });
		toolsMenuItem.ForeColor = System.Drawing.SystemColors.ControlText;
		toolsMenuItem.Name = "toolsMenuItem";
		toolsMenuItem.Size = new System.Drawing.Size(44, 20);
		toolsMenuItem.Text = "Tool&s";
		websiteMenuItem.ForeColor = System.Drawing.SystemColors.ControlText;
		websiteMenuItem.Image = Resources2.WebsiteImage;
		websiteMenuItem.Name = "websiteMenuItem";
		websiteMenuItem.Size = new System.Drawing.Size(180, 22);
		websiteMenuItem.Text = "DecimalConstants";
		websiteMenuItem.Click += new System.EventHandler(WebsiteMenuItem_Click);
		toolsSeparator1.ForeColor = System.Drawing.SystemColors.ControlText;
		toolsSeparator1.Name = "toolsSeparator1";
		toolsSeparator1.Size = new System.Drawing.Size(177, 6);
		checkUpdatesMenuItem.ForeColor = System.Drawing.SystemColors.ControlText;
		checkUpdatesMenuItem.Image = Resources2.CheckUpdatesImage;
		checkUpdatesMenuItem.Name = "checkUpdatesMenuItem";
		checkUpdatesMenuItem.Size = new System.Drawing.Size(180, 22);
		checkUpdatesMenuItem.Text = "FileExplorer";
		checkUpdatesMenuItem.Click += new System.EventHandler(CheckUpdatesMenuItem_Click);
		toolsSeparator2.ForeColor = System.Drawing.SystemColors.ControlText;
		toolsSeparator2.Name = "toolsSeparator2";
		toolsSeparator2.Size = new System.Drawing.Size(177, 6);
		aboutPageMenuItem.ForeColor = System.Drawing.SystemColors.ControlText;
		aboutPageMenuItem.Image = Resources2.AboutPageImage;
		aboutPageMenuItem.Name = "aboutPageMenuItem";
		aboutPageMenuItem.Size = new System.Drawing.Size(180, 22);
		aboutPageMenuItem.Text = "NetDecompilers";
		aboutPageMenuItem.Click += new System.EventHandler(AboutPageMenuItem_Click);
		helpPageMenuItem.ForeColor = System.Drawing.SystemColors.ControlText;
		helpPageMenuItem.Image = Resources2.HelpPageImage;
		helpPageMenuItem.Name = "helpPageMenuItem";
		helpPageMenuItem.Size = new System.Drawing.Size(180, 22);
		helpPageMenuItem.Text = "NET CheatSheet";
		helpPageMenuItem.Click += new System.EventHandler(HelpPageMenuItem_Click);
		toolsSeparator3.ForeColor = System.Drawing.SystemColors.ControlText;
		toolsSeparator3.Name = "toolsSeparator3";
		toolsSeparator3.Size = new System.Drawing.Size(177, 6);
		aboutMenuItem.ForeColor = System.Drawing.SystemColors.ControlText;
		aboutMenuItem.Image = Resources2.AboutImage;
		aboutMenuItem.Name = "aboutMenuItem";
		aboutMenuItem.Size = new System.Drawing.Size(180, 22);
		aboutMenuItem.Text = "Pe.View";
		aboutMenuItem.Click += new System.EventHandler(AboutMenuItem_Click);
		mainTabControl.Controls.Add(fileTabPage);
		mainTabControl.Controls.Add(folderTabPage);
		mainTabControl.Dock = System.Windows.Forms.DockStyle.Fill;
		mainTabControl.Location = new System.Drawing.Point(0, 24);
		mainTabControl.Name = "mainTabControl";
		mainTabControl.SelectedIndex = 0;
		mainTabControl.Size = new System.Drawing.Size(800, 426);
		mainTabControl.TabIndex = 1;
		fileTabPage.Controls.Add(statusListView);
		fileTabPage.Controls.Add(fileToolbarPanel);
		fileTabPage.Location = new System.Drawing.Point(4, 24);
		fileTabPage.Name = "fileTabPage";
		fileTabPage.Padding = new System.Windows.Forms.Padding(3);
		fileTabPage.Size = new System.Drawing.Size(792, 398);
		fileTabPage.TabIndex = 0;
		fileTabPage.Text = "PeViews";
		fileTabPage.UseVisualStyleBackColor = true;
		fileToolbarPanel.Controls.Add(detailsButton);
		fileToolbarPanel.Dock = System.Windows.Forms.DockStyle.Top;
		fileToolbarPanel.Name = "fileToolbarPanel";
		fileToolbarPanel.Size = new System.Drawing.Size(100, 30);
		detailsButton.Location = new System.Drawing.Point(2, 2);
		detailsButton.Name = "detailsButton";
		detailsButton.Size = new System.Drawing.Size(100, 25);
		detailsButton.Text = "Details";
		detailsButton.Click += new System.EventHandler(DetailsButton_Click);
		detailsButton.Enabled = false;
		statusListView.Dock = System.Windows.Forms.DockStyle.Fill;
		statusListView.GridLines = true;
		statusListView.Name = "statusListView";
		folderTabPage.Controls.Add(folderSplitContainer);
		folderTabPage.Controls.Add(folderToolbarPanel);
		folderTabPage.Location = new System.Drawing.Point(4, 24);
		folderTabPage.Name = "folderTabPage";
		folderTabPage.Padding = new System.Windows.Forms.Padding(3);
		folderTabPage.Size = new System.Drawing.Size(792, 398);
		folderTabPage.TabIndex = 1;
		folderTabPage.Text = "PePower";
		folderTabPage.UseVisualStyleBackColor = true;
		folderToolbarPanel.Controls.Add(refreshButton);
		folderToolbarPanel.Dock = System.Windows.Forms.DockStyle.Top;
		folderToolbarPanel.Name = "folderToolbarPanel";
		folderToolbarPanel.Size = new System.Drawing.Size(100, 30);
		refreshButton.Location = new System.Drawing.Point(2, 2);
		refreshButton.Name = "refreshButton";
		refreshButton.Size = new System.Drawing.Size(100, 25);
		refreshButton.Text = "Select File";
		refreshButton.Click += new System.EventHandler(RefreshButton_Click);
		folderSplitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
		folderSplitContainer.Name = "folderSplitContainer";
		folderSplitContainer.Panel1.Controls.Add(folderTreeView);
		folderSplitContainer.Panel2.Controls.Add(assemblyListView);
		folderTreeView.Dock = System.Windows.Forms.DockStyle.Fill;
		folderTreeView.RootFolder = string.Empty;
		folderTreeView.Name = "folderTreeView";
		folderTreeView.FolderChanged += new FileExplorerLib.FileExplorerTreeView.FolderChangedHandler(FolderTreeView_FolderChanged);
		assemblyListView.Dock = System.Windows.Forms.DockStyle.Fill;
		assemblyListView.Name = "assemblyListView";
		openFileDialog.DefaultExt = "json";
		openFileDialog.Filter = "JSON Files |*.json|BSON Files(*.bson)|*.bson";
		base.AutoScaleDimensions = new System.Drawing.SizeF(7f, 15f);
		base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		base.ClientSize = new System.Drawing.Size(800, 450);
		base.Controls.Add(mainTabControl);
		base.Controls.Add(mainMenuStrip);
		base.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Sizable;
		base.MainMenuStrip = mainMenuStrip;
		base.Name = "MainForm2";
		base.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
		Text = "dotNET Assembly Details";
		base.Load += new System.EventHandler(MainForm_Load);
		base.Icon = Resources2.MainForm2Icon;
		base.FormClosing += new System.Windows.Forms.FormClosingEventHandler(MainForm_FormClosing);
		AllowDrop = true;
		base.DragEnter += new System.Windows.Forms.DragEventHandler(MainForm_DragEnter);
		base.DragDrop += new System.Windows.Forms.DragEventHandler(MainForm_DragDrop);
		mainMenuStrip.ResumeLayout(false);
		mainMenuStrip.PerformLayout();
		mainTabControl.ResumeLayout(false);
		base.ResumeLayout(false);
		PerformLayout();
	}
}
