/*
 * A dialog for choosing which assembly detail columns are shown and in what order. The constructor
 * builds one checkbox item per column, each tagged with its enum value. It lists the saved visible
 * columns first, checked and in saved order, then the remaining items unchecked. The move buttons
 * reorder the single selected item, and OK writes the checked items' tags, in list order, back to
 * AppSettings.Instance.VisibleColumns and closes with DialogResult.OK.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Runtime.Versioning;
using System.Windows.Forms;

public class AssemblyDetailsForm : anbTheme.anbThemeForm
{
	/// <summary>
	/// The items are kept as fields so the constructor can later check each one's ListView property
	/// to learn whether the saved settings already placed it.
	/// </summary>
	private ListViewItem nameItem;
	private ListViewItem fullNameItem;
	private ListViewItem fileSizeItem;
	private ListViewItem lastModifiedItem;
	private ListViewItem versionItem;
	private ListViewItem cultureItem;
	private ListViewItem publicKeyTokenItem;
	private ListViewItem targetFrameworkItem;
	private ListViewItem runtimeVersionItem;
	private ListViewItem platformItem;
	private ListViewItem fileDescriptionItem;
	private ListViewItem companyNameItem;
	private ListViewItem copyrightItem;
	private System.ComponentModel.IContainer components;
	private anbTheme.anbThemeListView columnsListView;
	private anbTheme.anbThemeButton moveUpButton;
	private anbTheme.anbThemeButton moveDownButton;
	private System.Windows.Forms.ColumnHeader columnHeader;
	private anbTheme.anbThemeButton okButton;
	private anbTheme.anbThemeButton cancelButton;

	public AssemblyDetailsForm()
	{
		// Initialize the ListView items with column identifiers
		nameItem = new("Name");
		// The Tag holds the enum value that OkButton_Click casts back when saving, so every item
		// needs one.
		nameItem.Tag = dotNET_Assembly_Details.Columns.Name;
		fullNameItem = new("Full Name");
		fullNameItem.Tag = dotNET_Assembly_Details.Columns.FullName;
		fileSizeItem = new("File Size");
		fileSizeItem.Tag = dotNET_Assembly_Details.Columns.FileSize;
		lastModifiedItem = new("Last Modified");
		lastModifiedItem.Tag = dotNET_Assembly_Details.Columns.LastModified;
		versionItem = new("Version");
		versionItem.Tag = dotNET_Assembly_Details.Columns.Version;
		cultureItem = new("Culture");
		cultureItem.Tag = dotNET_Assembly_Details.Columns.Culture;
		publicKeyTokenItem = new("Public Key Token");
		publicKeyTokenItem.Tag = dotNET_Assembly_Details.Columns.PublicKeyToken;
		targetFrameworkItem = new("Target Framework");
		targetFrameworkItem.Tag = dotNET_Assembly_Details.Columns.TargetFramework;
		runtimeVersionItem = new("Runtime Version");
		runtimeVersionItem.Tag = dotNET_Assembly_Details.Columns.RuntimeVersion;
		platformItem = new("Platform");
		platformItem.Tag = dotNET_Assembly_Details.Columns.Platform;
		fileDescriptionItem = new("File Description");
		fileDescriptionItem.Tag = dotNET_Assembly_Details.Columns.FileDescription;
		companyNameItem = new("Company Name");
		companyNameItem.Tag = dotNET_Assembly_Details.Columns.CompanyName;
		copyrightItem = new("Copyright");
		copyrightItem.Tag = dotNET_Assembly_Details.Columns.Copyright;

		// Must run before the list is filled, because columnsListView is only created inside
		// InitializeComponent.
		InitializeComponent();

		// Populate the ListView with checkbox items to allow selection of displayed columns
		foreach (dotNET_Assembly_Details.Columns column in AppSettings.Instance.VisibleColumns)
		{
			// A value with no matching case adds nothing, so its item falls through to the
			// unchecked block below.
			switch (column)
			{
				case dotNET_Assembly_Details.Columns.Name:
					columnsListView.Items.Add(nameItem).Checked = true;
					break;
				case dotNET_Assembly_Details.Columns.FullName:
					columnsListView.Items.Add(fullNameItem).Checked = true;
					break;
				case dotNET_Assembly_Details.Columns.FileSize:
					columnsListView.Items.Add(fileSizeItem).Checked = true;
					break;
				case dotNET_Assembly_Details.Columns.LastModified:
					columnsListView.Items.Add(lastModifiedItem).Checked = true;
					break;
				case dotNET_Assembly_Details.Columns.Version:
					columnsListView.Items.Add(versionItem).Checked = true;
					break;
				case dotNET_Assembly_Details.Columns.Culture:
					columnsListView.Items.Add(cultureItem).Checked = true;
					break;
				case dotNET_Assembly_Details.Columns.PublicKeyToken:
					columnsListView.Items.Add(publicKeyTokenItem).Checked = true;
					break;
				case dotNET_Assembly_Details.Columns.TargetFramework:
					columnsListView.Items.Add(targetFrameworkItem).Checked = true;
					break;
				case dotNET_Assembly_Details.Columns.RuntimeVersion:
					columnsListView.Items.Add(runtimeVersionItem).Checked = true;
					break;
				case dotNET_Assembly_Details.Columns.Platform:
					columnsListView.Items.Add(platformItem).Checked = true;
					break;
				case dotNET_Assembly_Details.Columns.FileDescription:
					columnsListView.Items.Add(fileDescriptionItem).Checked = true;
					break;
				case dotNET_Assembly_Details.Columns.CompanyName:
					columnsListView.Items.Add(companyNameItem).Checked = true;
					break;
				case dotNET_Assembly_Details.Columns.Copyright:
					columnsListView.Items.Add(copyrightItem).Checked = true;
					break;
			}
		}

		// Add items that are not checked
		if (nameItem.ListView is null)
		{
			columnsListView.Items.Add(nameItem);
		}
		if (fullNameItem.ListView is null)
		{
			columnsListView.Items.Add(fullNameItem);
		}
		if (fileSizeItem.ListView is null)
		{
			columnsListView.Items.Add(fileSizeItem);
		}
		if (lastModifiedItem.ListView is null)
		{
			columnsListView.Items.Add(lastModifiedItem);
		}
		if (versionItem.ListView is null)
		{
			columnsListView.Items.Add(versionItem);
		}
		if (cultureItem.ListView is null)
		{
			columnsListView.Items.Add(cultureItem);
		}
		if (publicKeyTokenItem.ListView is null)
		{
			columnsListView.Items.Add(publicKeyTokenItem);
		}
		if (targetFrameworkItem.ListView is null)
		{
			columnsListView.Items.Add(targetFrameworkItem);
		}
		if (runtimeVersionItem.ListView is null)
		{
			columnsListView.Items.Add(runtimeVersionItem);
		}
		if (platformItem.ListView is null)
		{
			columnsListView.Items.Add(platformItem);
		}
		if (fileDescriptionItem.ListView is null)
		{
			columnsListView.Items.Add(fileDescriptionItem);
		}
		if (companyNameItem.ListView is null)
		{
			columnsListView.Items.Add(companyNameItem);
		}
		if (copyrightItem.ListView is null)
		{
			columnsListView.Items.Add(copyrightItem);
		}

		// Autosize the column width based on the content
		columnsListView.AutoResizeColumn(0, ColumnHeaderAutoResizeStyle.ColumnContent);
	}

	void MoveUpButton_Click(object sender, EventArgs e) // Move up button
	{
		// MultiSelect is off, so SelectedItems holds at most one item.
		if (columnsListView.SelectedItems.Count > 0)
		{
			// Move the selected item up
			ListViewItem selectedItem = columnsListView.SelectedItems[0];
			// Only move the selected item if it is not already at the top of the list
			if (selectedItem.Index > 0)
			{
				// The index is read before Remove because the item's position is lost once it
				// leaves the list. For example, the item at index 3 is removed and reinserted at
				// 2, which swaps it with the item above.
				int index = selectedItem.Index;
				selectedItem.Remove();
				Cursor = Cursors.WaitCursor;
				columnsListView.Items.Insert(index - 1, selectedItem);
				Cursor = Cursors.Default;
			}
		}
	}

	void MoveDownButton_Click(object sender, EventArgs e) // Move down button
	{
		if (columnsListView.SelectedItems.Count > 0)
		{
			// Move the selected item down except when the selected item is the last item in the list
			ListViewItem selectedItem = columnsListView.SelectedItems[0];
			// With 13 items the last index is 12, so that item cannot move down. For an item at 5,
			// removing it shifts the next item to 5, and inserting at 6 puts it just after that
			// item.
			if (selectedItem.Index < columnsListView.Items.Count - 1)
			{
				int index = selectedItem.Index;
				selectedItem.Remove();
				Cursor = Cursors.WaitCursor;
				columnsListView.Items.Insert(index + 1, selectedItem);
				Cursor = Cursors.Default;
			}
		}
	}

	void OkButton_Click(object sender, EventArgs e) // Ok button
	{
		List<dotNET_Assembly_Details.Columns> selectedColumns = new();

		// CheckedItems is walked in display order, so the saved column order matches the order the
		// user arranged.
		foreach (ListViewItem checkedItem in columnsListView.CheckedItems)
		{
			// Items without a Tag are skipped rather than cast, which would fail on null.
			if (checkedItem.Tag is null)
			{
				continue;
			}

			selectedColumns.Add((dotNET_Assembly_Details.Columns)checkedItem.Tag);
		}

		// Update application setting of visible columns
		AppSettings.Instance.VisibleColumns = selectedColumns;

		DialogResult = DialogResult.OK;
		Close();
	}

	protected override void Dispose(bool disposing)
	{
		if (disposing)
		{
			components?.Dispose();
		}

		base.Dispose(disposing);
	}

	/// <summary>
	/// Builds the controls and layout. Enter triggers OkButton_Click through AcceptButton. Esc or
	/// the Cancel button closes with DialogResult.Cancel through CancelButton and the button's
	/// DialogResult, with no handler, so the settings are left unchanged.
	/// </summary>
	void InitializeComponent()
	{
		this.columnsListView = new anbTheme.anbThemeListView();
		this.columnHeader = new System.Windows.Forms.ColumnHeader();
		this.moveUpButton = new anbTheme.anbThemeButton();
		this.moveDownButton = new anbTheme.anbThemeButton();
		this.okButton = new anbTheme.anbThemeButton();
		this.cancelButton = new anbTheme.anbThemeButton();
		this.SuspendLayout();
		// 
		// columnsListView
		// 
		this.columnsListView.CheckBoxes = true;
		this.columnsListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
		this.columnHeader});
		this.columnsListView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
		this.columnsListView.Location = new System.Drawing.Point(12, 12);
		this.columnsListView.Name = "columnsListView";
		this.columnsListView.MultiSelect = false;
		this.columnsListView.Size = new System.Drawing.Size(250, 180);
		this.columnsListView.TabIndex = 0;
		this.columnsListView.UseCompatibleStateImageBehavior = false;
		this.columnsListView.View = System.Windows.Forms.View.Details;
		// 
		// columnHeader
		// 
		this.columnHeader.Width = 150;
		// 
		// moveUpButton
		// 
		this.moveUpButton.Image = Resources2.MoveUpImage;
		this.moveUpButton.Location = new System.Drawing.Point(268, 12);
		this.moveUpButton.Name = "moveUpButton";
		this.moveUpButton.Size = new System.Drawing.Size(30, 30);
		this.moveUpButton.TabIndex = 1;
		this.moveUpButton.UseVisualStyleBackColor = true;
		this.moveUpButton.Click += new System.EventHandler(this.MoveUpButton_Click);
		// 
		// moveDownButton
		// 
		this.moveDownButton.Image = Resources2.MoveDownImage;
		this.moveDownButton.Location = new System.Drawing.Point(268, 48);
		this.moveDownButton.Name = "moveDownButton";
		this.moveDownButton.Size = new System.Drawing.Size(30, 30);
		this.moveDownButton.TabIndex = 2;
		this.moveDownButton.UseVisualStyleBackColor = true;
		this.moveDownButton.Click += new System.EventHandler(this.MoveDownButton_Click);
		// 
		// okButton
		// 
		this.okButton.Location = new System.Drawing.Point(76, 198);
		this.okButton.Name = "okButton";
		this.okButton.Size = new System.Drawing.Size(75, 23);
		this.okButton.TabIndex = 3;
		this.okButton.Text = "OK";
		this.okButton.UseVisualStyleBackColor = true;
		this.okButton.Click += new System.EventHandler(this.OkButton_Click);
		// 
		// cancelButton
		// 
		this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
		this.cancelButton.Location = new System.Drawing.Point(157, 198);
		this.cancelButton.Name = "cancelButton";
		this.cancelButton.Size = new System.Drawing.Size(75, 23);
		this.cancelButton.TabIndex = 3;
		this.cancelButton.Text = "Cancel";
		this.cancelButton.UseVisualStyleBackColor = true;
		// 
		// AssemblyDetailsForm
		// 
		this.AcceptButton = this.okButton;
		this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
		this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		this.CancelButton = this.cancelButton;
		this.ClientSize = new System.Drawing.Size(309, 230);
		this.Controls.Add(this.moveUpButton);
		this.Controls.Add(this.columnsListView);
		this.Controls.Add(this.cancelButton);
		this.Controls.Add(this.okButton);
		this.Controls.Add(this.moveDownButton);
		this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
		this.MaximizeBox = false;
		this.MinimizeBox = false;
		this.Name = "AssemblyDetailsForm";
		this.ShowIcon = false;
		this.ShowInTaskbar = false;
		this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
		this.Text = "MnJmBOip4AvmEaMPOJOsHtOSBdUE";
		this.ResumeLayout(false);
	}
}
