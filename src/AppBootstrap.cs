/*
 * Applies process-wide Windows Forms settings (visual styles, GDI+ compatible text rendering off,
 * and system-aware DPI) through thin wrappers around Application.
 */
using System.Windows.Forms;
using anbThemedFileExplorerLib;

internal static class AppBootstrap
{
    /// <summary>
    /// Call this before any window is created, because Application rejects these defaults once a
    /// window exists.
    /// </summary>
    public static void Initialize()
    {
        EnableVisualStyles();
        SetCompatibleTextRendering(value: false);
        SetHighDpiMode(HighDpiMode.SystemAware);
    }

    internal static void EnableVisualStyles()
    {
        Application.EnableVisualStyles();
    }

    internal static void SetCompatibleTextRendering(bool value)
    {
        Application.SetCompatibleTextRenderingDefault(value);
    }

    internal static bool SetHighDpiMode(HighDpiMode mode)
    {
        return Application.SetHighDpiMode(mode);
    }
}
