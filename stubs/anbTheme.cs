// Stand-in for the anbTheme theming library: the theme setting, a form that colours itself and its
// controls for the current theme, and the thin themed controls that the forms name.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace anbTheme
{
    public enum ThemeType
    {
        Default,
        Dark,
        VS,
        Light
    }

    public class Theme
    {
        private ThemeType currentTheme;

        public static Theme Instance { get; } = new Theme();

        internal event EventHandler ThemeChanged;

        /// <summary>
        /// Setting it tells every themed form that has not been disposed.
        /// </summary>
        public ThemeType CurrentTheme
        {
            get { return currentTheme; }
            set
            {
                currentTheme = value;
                ThemeChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        // Back and fore colour of a theme; Color.Empty restores each control's own system colours.
        internal static void GetColors(ThemeType theme, out Color back, out Color fore)
        {
            switch (theme)
            {
                case ThemeType.Dark:
                    back = Color.FromArgb(45, 45, 48);
                    fore = Color.Gainsboro;
                    break;
                case ThemeType.VS:
                    back = Color.FromArgb(30, 30, 30);
                    fore = Color.FromArgb(220, 220, 220);
                    break;
                case ThemeType.Light:
                    back = Color.White;
                    fore = Color.Black;
                    break;
                default:
                    back = Color.Empty;
                    fore = Color.Empty;
                    break;
            }
        }
    }

    public class anbThemeForm : Form
    {
        public anbThemeForm()
        {
            // Only listens here: the theme is applied on load, once the derived form has its controls.
            Theme.Instance.ThemeChanged += Theme_ThemeChanged;
        }

        private void Theme_ThemeChanged(object sender, EventArgs e)
        {
            OnThemeChanged();
        }

        protected override void OnLoad(EventArgs e)
        {
            OnThemeChanged();
            base.OnLoad(e);
        }

        public virtual void OnThemeChanged()
        {
            HandleThemeChanged();
        }

        /// <summary>
        /// Colours the form, all its controls and its menu items for the current theme.
        /// </summary>
        public void HandleThemeChanged()
        {
            Theme.GetColors(Theme.Instance.CurrentTheme, out Color back, out Color fore);
            ApplyColors(this, back, fore);
        }

        private static void ApplyColors(Control control, Color back, Color fore)
        {
            control.BackColor = back;
            control.ForeColor = fore;
            if (control is ToolStrip strip)
                ApplyColors(strip.Items, back, fore);
            foreach (Control child in control.Controls)
                ApplyColors(child, back, fore);
        }

        private static void ApplyColors(ToolStripItemCollection items, Color back, Color fore)
        {
            foreach (ToolStripItem item in items)
            {
                item.BackColor = back;
                item.ForeColor = fore;
                if (item is ToolStripDropDownItem dropDown)
                    ApplyColors(dropDown.DropDownItems, back, fore);
            }
        }

        protected override void Dispose(bool disposing)
        {
            Theme.Instance.ThemeChanged -= Theme_ThemeChanged;
            base.Dispose(disposing);
        }
    }

    public class anbThemeMenuStrip : MenuStrip
    {
    }

    public class anbThemeTabControl : TabControl
    {
    }

    public class anbThemePanel : Panel
    {
    }

    public class anbThemeButton : Button
    {
    }

    public class anbThemeSplitContainer : SplitContainer
    {
    }

    public class anbThemeListView : ListView
    {
    }

    public class anbThemeFileExplorerTreeView : FileExplorerLib.FileExplorerTreeView
    {
    }
}
