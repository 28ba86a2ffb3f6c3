// Stand-in for the FileExplorerLib folder tree: a TreeView of folders that loads subfolders when a
// node expands and reports the folder the user selects.
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace FileExplorerLib
{
    public class FileExplorerTreeView : TreeView
    {
        public delegate void FolderChangedHandler(object sender, string folder);

        public event FolderChangedHandler FolderChanged;

        private string rootFolder = string.Empty;

        /// <summary>
        /// The folder at the top of the tree; empty shows the machine's roots.
        /// </summary>
        public string RootFolder
        {
            get { return rootFolder; }
            set
            {
                rootFolder = value;
                Nodes.Clear();
                foreach (string root in string.IsNullOrEmpty(value) ? Directory.GetLogicalDrives() : new[] { value })
                    Nodes.Add(CreateNode(root, root));
            }
        }

        private static TreeNode CreateNode(string text, string path)
        {
            TreeNode node = new TreeNode(text);
            node.Tag = path;
            // A placeholder child makes the node expandable until its subfolders are loaded.
            node.Nodes.Add(string.Empty);
            return node;
        }

        private static void LoadSubfolders(TreeNode node)
        {
            node.Nodes.Clear();
            try
            {
                foreach (string folder in Directory.GetDirectories((string)node.Tag).OrderBy(f => f, StringComparer.OrdinalIgnoreCase))
                    node.Nodes.Add(CreateNode(Path.GetFileName(folder), folder));
            }
            catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException)
            {
                // A folder that can't be read shows no subfolders.
            }
        }

        protected override void OnBeforeExpand(TreeViewCancelEventArgs e)
        {
            LoadSubfolders(e.Node);
            base.OnBeforeExpand(e);
        }

        protected override void OnAfterSelect(TreeViewEventArgs e)
        {
            base.OnAfterSelect(e);
            FolderChanged?.Invoke(this, (string)e.Node.Tag);
        }

        public void RefreshSelectedNode()
        {
            if (SelectedNode != null)
                LoadSubfolders(SelectedNode);
        }
    }
}
