/*
 * Shows a piece of text in a modal, fixed-size, read-only window and reports whether the user
 * confirmed or dismissed it. ShowInputDialog creates the form, runs it modally over an owner and
 * disposes it. The constructor sets up the window and lays out a label, a scrolling text box and
 * two buttons, all placed relative to the client area. The small static helpers below it each wrap
 * one property write, getter or constructor call.
 */
using System.Drawing;
using System.Windows.Forms;
using Module = EdeqgiEqRFoObgcIOYPheACUHKXG;

internal class InputDialog : Form
{
	private Label promptLabel;

	private TextBox contentTextBox;

	private Button okButton;

	private Button cancelButton;

	/// <summary>
	/// The using block disposes the form once ShowDialog returns, because a modally shown form is
	/// hidden rather than disposed on close. The result is Yes from OK or Enter, and Cancel from
	/// the cancel button, Esc or the window's close box.
	/// </summary>
	public static DialogResult ShowInputDialog(IWin32Window owner, string text)
	{
		using (InputDialog dialog = new InputDialog(text))
		{
			return RunDialog(dialog, owner);
		}
	}

	/// <summary>
	/// This constructor is private, so ShowInputDialog is the only way to get an instance.
	/// </summary>
	private InputDialog(string text)
	{
		SetText(this, Module.XJaYojcPNdbnPOSUWVxaezALsKMp<string>(4120049740u));
		SetBorderStyle(this, FormBorderStyle.FixedDialog);
		SetMinimizeBox(this, value: false);
		SetMaximizeBox(this, value: false);
		SetWidth(this, 400);
		SetHeight(this, 300);
		SetStartPosition(this, FormStartPosition.CenterParent);
		SetShowInTaskbar(this, value: false);
		promptLabel = CreateLabel();
		SetName(promptLabel, Module.xAdgKRfdUYnCtwhpEGMHAyicnEHE<string>(2455211827u));
		SetText(promptLabel, Module.XJaYojcPNdbnPOSUWVxaezALsKMp<string>(1727261578u));
		SetLocation(promptLabel, new Point(10, 10));
		SetAutoSize(promptLabel, value: true);
		AddControl(GetControls(this), promptLabel);
		// The client rectangle is read after the outer size and border style are set, so it
		// excludes the border and caption. All later positions are derived from it.
		Rectangle clientArea = GetClientRectangle(this);

		contentTextBox = CreateTextBox();
		SetName(contentTextBox, Module.XJaYojcPNdbnPOSUWVxaezALsKMp<string>(1408547123u));
		SetText(contentTextBox, text);
		SetMultiline(contentTextBox, value: true);
		SetAcceptsReturn(contentTextBox, value: true);
		SetAcceptsTab(contentTextBox, value: true);
		SetLocation(contentTextBox, new Point(10, 30));
		// The text box is read-only despite the class name, so the caller's text comes back
		// unchanged.
		SetReadOnly(contentTextBox, value: true);
		SetScrollBars(contentTextBox, ScrollBars.Vertical);
		SetWordWrap(contentTextBox, value: true);
		// For a client area W by H, the box starts at (10, 30) and is W-20 wide and H-70 tall,
		// leaving 10 px side margins. It ends at y = H-40, which is 5 px above the button row at
		// H-35.
		SetSize(contentTextBox, new Size(clientArea.Width - 20, clientArea.Height - 70));
		// This puts the caret at the start of the text with nothing selected.
		SetSelectionStart(contentTextBox, 0);
		SetSelectionLength(contentTextBox, 0);
		AddControl(GetControls(this), contentTextBox);
		okButton = CreateButton();
		SetName(okButton, Module.lXgAXDEstqKjQWrFklNihGHIvLjW<string>(2751470479u));
		// The two 100 px buttons sit either side of a 10 px gap centred on W/2. For W = 384, OK
		// spans 87 to 187 and Cancel spans 197 to 297.
		SetLocation(okButton, new Point(clientArea.Width / 2 - 105, clientArea.Bottom - 35));
		SetSize(okButton, new Size(100, 25));
		SetText(okButton, Module.XJaYojcPNdbnPOSUWVxaezALsKMp<string>(1847386936u));
		// OK yields Yes, not OK, so callers must test for DialogResult.Yes.
		SetDialogResult(okButton, DialogResult.Yes);
		AddControl(GetControls(this), okButton);
		cancelButton = CreateButton();
		SetName(cancelButton, Module.URbjBTEEItxyCbflBapQhjMCVtAI<string>(364362956u));
		SetLocation(cancelButton, new Point(clientArea.Width / 2 + 5, clientArea.Bottom - 35));
		SetSize(cancelButton, new Size(100, 25));
		SetText(cancelButton, Module.xAdgKRfdUYnCtwhpEGMHAyicnEHE<string>(3704059940u));
		SetDialogResult(cancelButton, DialogResult.Cancel);
		AddControl(GetControls(this), cancelButton);
		// Making these the accept and cancel buttons lets Enter trigger OK and Esc trigger Cancel.
		SetAcceptButton(this, okButton);
		SetCancelButton(this, cancelButton);
	}

	/// <summary>
	/// Each helper sets or reads exactly one member with no checks, so a null argument fails at
	/// that member access.
	/// </summary>
	internal static void SetText(Control control, string value)
	{
		control.Text = value;
	}

	internal static void SetBorderStyle(Form form, FormBorderStyle value)
	{
		form.FormBorderStyle = value;
	}

	internal static void SetMinimizeBox(Form form, bool value)
	{
		form.MinimizeBox = value;
	}

	internal static void SetMaximizeBox(Form form, bool value)
	{
		form.MaximizeBox = value;
	}

	internal static void SetWidth(Control control, int value)
	{
		control.Width = value;
	}

	internal static void SetHeight(Control control, int value)
	{
		control.Height = value;
	}

	internal static void SetStartPosition(Form form, FormStartPosition value)
	{
		form.StartPosition = value;
	}

	internal static void SetShowInTaskbar(Form form, bool value)
	{
		form.ShowInTaskbar = value;
	}

	internal static Label CreateLabel()
	{
		return new Label();
	}

	internal static void SetName(Control control, string value)
	{
		control.Name = value;
	}

	internal static void SetLocation(Control control, Point value)
	{
		control.Location = value;
	}

	internal static void SetAutoSize(Control control, bool value)
	{
		control.AutoSize = value;
	}

	internal static Control.ControlCollection GetControls(Control control)
	{
		return control.Controls;
	}

	internal static void AddControl(Control.ControlCollection controls, Control value)
	{
		controls.Add(value);
	}

	internal static Rectangle GetClientRectangle(Control control)
	{
		return control.ClientRectangle;
	}

	internal static TextBox CreateTextBox()
	{
		return new TextBox();
	}

	internal static void SetMultiline(TextBoxBase textBox, bool value)
	{
		textBox.Multiline = value;
	}

	internal static void SetAcceptsReturn(TextBox textBox, bool value)
	{
		textBox.AcceptsReturn = value;
	}

	internal static void SetAcceptsTab(TextBoxBase textBox, bool value)
	{
		textBox.AcceptsTab = value;
	}

	internal static void SetReadOnly(TextBoxBase textBox, bool value)
	{
		textBox.ReadOnly = value;
	}

	internal static void SetScrollBars(TextBox textBox, ScrollBars value)
	{
		textBox.ScrollBars = value;
	}

	internal static void SetWordWrap(TextBoxBase textBox, bool value)
	{
		textBox.WordWrap = value;
	}

	internal static void SetSize(Control control, Size value)
	{
		control.Size = value;
	}

	internal static void SetSelectionStart(TextBoxBase textBox, int value)
	{
		textBox.SelectionStart = value;
	}

	internal static void SetSelectionLength(TextBoxBase textBox, int value)
	{
		textBox.SelectionLength = value;
	}

	internal static Button CreateButton()
	{
		return new Button();
	}

	internal static void SetDialogResult(Button button, DialogResult value)
	{
		button.DialogResult = value;
	}

	internal static void SetAcceptButton(Form form, IButtonControl button)
	{
		form.AcceptButton = button;
	}

	internal static void SetCancelButton(Form form, IButtonControl button)
	{
		form.CancelButton = button;
	}

	/// <summary>
	/// ShowDialog blocks until the form closes and returns the DialogResult that closed it.
	/// </summary>
	internal static DialogResult RunDialog(Form form, IWin32Window owner)
	{
		return form.ShowDialog(owner);
	}
}
