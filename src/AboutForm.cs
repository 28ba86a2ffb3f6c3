/*
 * Builds a fixed-size About dialog on the themed form base: a label with the application's product
 * name and version above a single OK button. Both Enter and Escape press that button, so either
 * one closes the dialog with DialogResult.OK.
 */
using System.Drawing;
using System.Windows.Forms;
using anbTheme;

/// <summary>
/// About box: the product name and version, and an OK button.
/// </summary>
internal class AboutForm : anbThemeForm
{
    public AboutForm()
    {
        Label label = new Label();
        label.Text = Application.ProductName + "\nVersion " + Application.ProductVersion;
        label.Location = new Point(12, 12);
        label.AutoSize = true;
        anbThemeButton okButton = new anbThemeButton();
        okButton.Text = "OK";
        okButton.DialogResult = DialogResult.OK;
        okButton.Location = new Point(207, 70);
        okButton.Size = new Size(75, 23);
        // The label is added before the button, so Controls[0] is the label and Controls[1] the
        // button; the form tests index them this way.
        Controls.Add(label);
        Controls.Add(okButton);
        AcceptButton = okButton;
        CancelButton = okButton;
        ClientSize = new Size(294, 105);
        FormBorderStyle = FormBorderStyle.FixedDialog;
        MaximizeBox = false;
        MinimizeBox = false;
        ShowInTaskbar = false;
        StartPosition = FormStartPosition.CenterParent;
        Text = "About " + Application.ProductName;
    }
}
