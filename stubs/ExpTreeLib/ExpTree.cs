// Stand-in for the shell folder tree control (ExpTreeLib.ExpTree and CShItem, built on the
// Windows shell): a folder tree over System.IO under the home folder and the file system root,
// with a path box, go and refresh buttons and a hidden-files check box.
using System;
using System.Collections;
using System.IO;
using System.Windows.Forms;

namespace ExpTreeLib
{
    public class ExpTree : UserControl
    {
        /// <summary>
        /// The real StartDir lists many shell special folders; this stub has only Desktop.
        /// </summary>
        public enum StartDir
        {
            Desktop
        }

        public delegate void ExpTreeNodeSelectedEventHandler(string selectedPath, CShItem item);
        public event ExpTreeNodeSelectedEventHandler ExpTreeNodeSelected;

        private TreeView treeView = new TreeView();
        private TextBox pathTextBox = new TextBox();
        private Button goFolderButton = new Button();
        private Button refreshButton = new Button();
        private CheckBox showHiddenFilesCheckBox = new CheckBox();
        private ToolTip toolTip = new ToolTip();
        private bool showHiddenFolders;
        private TreeNode reportedNode;

        public ExpTree()
        {
            Panel top = new Panel();
            top.Dock = DockStyle.Top;
            top.Height = 50;
            pathTextBox.SetBounds(2, 2, 150, 22);
            pathTextBox.Anchor = AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Top;
            goFolderButton.Text = ">";
            goFolderButton.SetBounds(154, 2, 26, 22);
            goFolderButton.Anchor = AnchorStyles.Right | AnchorStyles.Top;
            goFolderButton.Click += delegate { ExpandANode(pathTextBox.Text); };
            refreshButton.Text = "↻";
            refreshButton.SetBounds(182, 2, 26, 22);
            refreshButton.Anchor = AnchorStyles.Right | AnchorStyles.Top;
            refreshButton.Click += delegate { Reload(); };
            showHiddenFilesCheckBox.SetBounds(2, 26, 200, 22);
            showHiddenFilesCheckBox.CheckedChanged += delegate { ShowHiddenFolders = showHiddenFilesCheckBox.Checked; };
            top.Controls.AddRange(new Control[] { pathTextBox, goFolderButton, refreshButton, showHiddenFilesCheckBox });
            top.Width = 210;
            treeView.Dock = DockStyle.Fill;
            treeView.HideSelection = false;
            treeView.BeforeExpand += delegate (object sender, TreeViewCancelEventArgs e) { Fill(e.Node); };
            treeView.AfterSelect += OnAfterSelect;
            Controls.Add(treeView);
            Controls.Add(top);
            Reload();
        }

        public TreeView TreeView
        {
            get { return treeView; }
        }

        public bool ShowRootLines
        {
            get { return treeView.ShowRootLines; }
            set { treeView.ShowRootLines = value; }
        }

        /// <summary>
        /// This stub only stores the value: Reload always roots the tree at the home folder and the
        /// file system root, whereas the real control starts at the chosen shell folder.
        /// </summary>
        public StartDir StartUpDirectory { get; set; }

        public bool ShowHiddenFolders
        {
            get { return showHiddenFolders; }
            set
            {
                if (showHiddenFolders != value)
                {
                    showHiddenFolders = value;
                    showHiddenFilesCheckBox.Checked = value;
                    Reload();
                }
            }
        }

        public void SetControlTextAndToolTips(string showHiddenFilesCheckBoxText, string refreshButtonToolTip, string goFolderButtonToolTip)
        {
            showHiddenFilesCheckBox.Text = showHiddenFilesCheckBoxText;
            toolTip.SetToolTip(refreshButton, refreshButtonToolTip);
            toolTip.SetToolTip(goFolderButton, goFolderButtonToolTip);
        }

        /// <summary>
        /// Opens the tree down to the folder, opens the folder and selects it; false when it is no
        /// folder in the tree. The update bracket keeps Mono from scrolling the window on each
        /// expansion, which waits on the X connection forever while the splash screen's thread
        /// pumps it.
        /// </summary>
        public bool ExpandANode(string path)
        {
            if (string.IsNullOrEmpty(path) || !Directory.Exists(path))
            {
                return false;
            }
            string full = Path.GetFullPath(path).TrimEnd(Path.DirectorySeparatorChar);
            TreeNode best = null;
            foreach (TreeNode root in treeView.Nodes)
            {
                string rootPath = ((string)root.Tag).TrimEnd(Path.DirectorySeparatorChar);
                if ((full == rootPath || full.StartsWith(rootPath + Path.DirectorySeparatorChar) || rootPath.Length == 0)
                    && (best == null || rootPath.Length > ((string)best.Tag).TrimEnd(Path.DirectorySeparatorChar).Length))
                {
                    best = root;
                }
            }
            TreeNode node = best;
            treeView.BeginUpdate();
            while (node != null)
            {
                Fill(node);
                node.Expand();
                if (((string)node.Tag).TrimEnd(Path.DirectorySeparatorChar) == full)
                {
                    break;
                }
                TreeNode next = null;
                foreach (TreeNode child in node.Nodes)
                {
                    string childPath = (string)child.Tag;
                    if (full == childPath || full.StartsWith(childPath + Path.DirectorySeparatorChar))
                    {
                        next = child;
                    }
                }
                node = next;
            }
            if (node != null)
            {
                treeView.SelectedNode = node;
                reportedNode = node;
                node.EnsureVisible();
            }
            treeView.EndUpdate();
            // Scrolled only once shown: inside the update bracket Mono does not scroll.
            if (node != null && treeView.Visible)
            {
                node.EnsureVisible();
            }
            return node != null;
        }

        private void Reload()
        {
            string selected = treeView.SelectedNode == null ? null : (string)treeView.SelectedNode.Tag;
            treeView.Nodes.Clear();
            AddNode(treeView.Nodes, Environment.GetFolderPath(Environment.SpecialFolder.UserProfile));
            AddNode(treeView.Nodes, Path.GetPathRoot(Environment.CurrentDirectory));
            if (selected != null)
            {
                ExpandANode(selected);
            }
        }

        private static TreeNode AddNode(TreeNodeCollection nodes, string path)
        {
            string name = Path.GetFileName(path.TrimEnd(Path.DirectorySeparatorChar));
            TreeNode node = nodes.Add(name.Length > 0 ? name : path);
            node.Tag = path;
            node.Nodes.Add("");
            return node;
        }

        // Sub-folders are read when a folder is first opened.
        private void Fill(TreeNode node)
        {
            if (node.Nodes.Count != 1 || node.Nodes[0].Tag != null)
            {
                return;
            }
            node.Nodes.Clear();
            try
            {
                string[] dirs = Directory.GetDirectories((string)node.Tag);
                Array.Sort(dirs, StringComparer.CurrentCultureIgnoreCase);
                foreach (string dir in dirs)
                {
                    if (showHiddenFolders || !CShItem.IsHidden(dir))
                    {
                        AddNode(node.Nodes, dir);
                    }
                }
            }
            catch (Exception)
            {
                // An unreadable folder shows no sub-folders.
            }
        }

        // Mono's TreeView selects its node again when its handle is made, and the selection of
        // ExpandANode may come only then; neither is a new choice.
        private void OnAfterSelect(object sender, TreeViewEventArgs e)
        {
            string path = (string)e.Node.Tag;
            pathTextBox.Text = path;
            if (e.Node == reportedNode)
            {
                return;
            }
            reportedNode = e.Node;
            if (ExpTreeNodeSelected != null)
            {
                ExpTreeNodeSelected(path, new CShItem(path, showHiddenFolders));
            }
        }
    }

    /// <summary>
    /// A file system item of the tree.
    /// </summary>
    public class CShItem
    {
        private readonly string path;
        private readonly bool showHidden;

        public CShItem(string path, bool showHidden)
        {
            this.path = path;
            this.showHidden = showHidden;
        }

        public bool IsFolder
        {
            get { return Directory.Exists(path); }
        }

        public ArrayList GetFiles()
        {
            ArrayList files = new ArrayList();
            try
            {
                foreach (string file in Directory.GetFiles(path))
                {
                    if (showHidden || !IsHidden(file))
                    {
                        files.Add(file);
                    }
                }
            }
            catch (Exception)
            {
            }
            return files;
        }

        internal static bool IsHidden(string path)
        {
            // This stub also hides any name that starts with a dot, which the Windows shell does
            // not count as hidden.
            return Path.GetFileName(path).StartsWith(".") || (File.GetAttributes(path) & FileAttributes.Hidden) != 0;
        }
    }
}
