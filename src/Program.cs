using System;
using System.Windows.Forms;

internal static class Program
{
    /// <summary>
    /// Opens the main window, or the one-file window when a file path is given.
    /// </summary>
    [STAThread]
    private static void Main(string[] args)
    {
        AppBootstrap.Initialize();
        AppSettings.Instance.Load();
        Application.Run(args.Length > 0 ? new MainForm(args[0]) : new MainForm2());
    }
}
