/*
 * Tests the main window, the About box and the column dialog against the shared singletons
 * AppSettings.Instance and Theme.Instance. Each test sets the state it needs on those singletons,
 * drives the form through menu items or buttons with PerformClick, and asserts on colours, checks
 * or the saved settings. Afterwards it puts the singletons back to their defaults so that later
 * tests start from the same state.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using anbTheme;
using dotNET_Assembly_Details;
using Xunit;

public class FormTests : IsolatedTest
{
    /// <summary>
    /// Searches all nested child controls by name; Single throws unless exactly one control
    /// matches, and the cast throws if that control is of another type.
    /// </summary>
    private static T Find<T>(Control parent, string name) where T : Control => (T)parent.Controls.Find(name, true).Single();

    [Fact]
    public void TheMainWindowRestoresTheSavedStateAndTheme()
    {
        AppSettings.Instance.WindowState = FormWindowState.Maximized;
        AppSettings.Instance.Theme = ThemeType.Light;

        using (MainForm2 form = new MainForm2())
        {
            Assert.Equal("dotNET Assembly Details " + Application.ProductVersion, form.Text);
            Assert.Equal(FormWindowState.Maximized, form.WindowState);
            Assert.Equal(ThemeType.Light, Theme.Instance.CurrentTheme);
            ToolStripMenuItem view = (ToolStripMenuItem)form.MainMenuStrip.Items[1];
            // The View menu holds one theme item per theme. The third item is the Light theme, so
            // it alone should be checked after the saved Light theme is restored.
            Assert.Equal(new[] { false, false, true }, view.DropDownItems.Cast<ToolStripMenuItem>().Select(i => i.Checked));
        }
        // Restores the shared theme and settings so the state set by this test does not carry into
        // the tests that follow.
        Theme.Instance.CurrentTheme = ThemeType.Default;
        AppSettings.Instance.Theme = ThemeType.Default;
        AppSettings.Instance.WindowState = FormWindowState.Normal;
    }

    [Fact]
    public void AThemeChangeRecoloursEveryOpenWindow()
    {
        using (MainForm2 form = new MainForm2())
        using (AboutForm about = new AboutForm())
        {
            ToolStripMenuItem view = (ToolStripMenuItem)form.MainMenuStrip.Items[1];
            // Clicking the first View item picks the dark theme. Every open window should
            // recolour, including the About box, which was created before the click.
            view.DropDownItems[0].PerformClick();

            Assert.Equal(ThemeType.Dark, Theme.Instance.CurrentTheme);
            Assert.Equal(new[] { true, false, false }, view.DropDownItems.Cast<ToolStripMenuItem>().Select(i => i.Checked));
            Assert.Equal(Color.FromArgb(45, 45, 48), form.BackColor);
            Assert.Equal(Color.Gainsboro, view.DropDownItems[2].ForeColor);
            Assert.Equal(form.BackColor, Find<Panel>(form, "fileToolbarPanel").BackColor);
            // Controls[1] is the About box's OK button, so its background should follow the dark
            // form colour.
            Assert.Equal(form.BackColor, about.Controls[1].BackColor);

            view.DropDownItems[2].PerformClick();
            Assert.Equal(Color.White, form.BackColor);
        }
        Theme.Instance.CurrentTheme = ThemeType.Default;
    }

    [Fact]
    public void TheColumnsDialogSetsTheCheckedColumnsInTheirOrder()
    {
        AppSettings.Instance.VisibleColumns = new List<Columns> { Columns.FileSize, Columns.Platform };

        using (AssemblyDetailsForm form = new AssemblyDetailsForm())
        {
            form.Show();
            ListView list = Find<ListView>(form, "columnsListView");
            // With FileSize and Platform saved as visible, the dialog lists the two checked
            // columns first; the test expects Name right after them, at index 2.
            ListViewItem name = list.Items.Cast<ListViewItem>().Single(i => (Columns)i.Tag == Columns.Name);
            Assert.Equal(2, name.Index);
            // This unchecks FileSize (row 0), checks Name and moves it up above Platform, so OK
            // should save the list Name, Platform in that order.
            list.Items[0].Checked = false;
            name.Checked = true;
            name.Selected = true;
            Find<Button>(form, "moveUpButton").PerformClick();
            Find<Button>(form, "okButton").PerformClick();

            Assert.Equal(DialogResult.OK, form.DialogResult);
        }
        Assert.Equal(new[] { Columns.Name, Columns.Platform }, AppSettings.Instance.VisibleColumns.ToArray());
        // Puts the saved column list back to its defaults for the other tests.
        AppSettings.Instance.ResetColumns();
    }

    [Fact]
    public void TheAboutBoxNamesTheVersion()
    {
        using (AboutForm about = new AboutForm())
        {
            // Controls[0] is the label, whose text joins the product name and version with a
            // newline.
            Assert.Equal(Application.ProductName + "\nVersion " + Application.ProductVersion, about.Controls[0].Text);
            Assert.Equal(DialogResult.OK, ((Button)about.AcceptButton).DialogResult);
        }
    }
}
