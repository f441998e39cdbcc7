/*
 * Shows the shell namespace as a tree under a desktop root node, loading each node's children from
 * ShellItem.GetSubFolders at the moment it expands and using a "PH" placeholder child so the plus
 * sign appears before loading. LoadRootNode must run first: it builds the root, and searchBaseNode
 * then finds the computer, documents and network nodes that OpenDirectory uses to resolve drive,
 * UNC and name paths. Expanding and collapsing keeps Settings.Current.ExpandedDirectories in step,
 * so UpdateDirectory can rebuild the root, reopen the recorded folders and reselect the previous
 * path. Selecting a node raises ViewList, and the context menu acts on the ShellItem a right click
 * stored in cms.Tag.
 */
using System;
using System.Windows.Forms;
using System.Diagnostics;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.ComponentModel;

namespace Rexifer {
    public class ExplorerTreeViewWnd : TreeView {
        /// <summary>
        /// The menu's Tag holds the ShellItem of the last right-clicked node, and every menu
        /// handler reads the item from there rather than from SelectedNode.
        /// </summary>
        private ContextMenuStrip cms = new ContextMenuStrip();

        private ToolStripMenuItem tsmiOpen = new ToolStripMenuItem("開く(&O)");
        private ToolStripMenuItem tsmiRename = new ToolStripMenuItem("リネーム実行(&R)");
        private ToolStripMenuItem tsmiCopyName = new ToolStripMenuItem("フォルダ名コピー(&C)");
        private ToolStripMenuItem tsmiCopyFullName = new ToolStripMenuItem("フルパスコピー(&F)");
        private ToolStripMenuItem tsmiUpdate = new ToolStripMenuItem("最新の情報に更新(&U)");
        private ToolStripMenuItem tsmiProperty = new ToolStripMenuItem("プロパティ(&P)");

        public ExplorerTreeViewWnd() {
            this.initializeControl();
        }

        /// <summary>
        /// True only while ReloadRootNode collapses and re-expands the root, so OnBeforeCollapse
        /// lets that collapse through without cancelling it or touching the expanded-folder record.
        /// </summary>
        private bool _reloadFlag { get; set; }
        /// <summary>
        /// Set by a mouse click just before the selection changes so OnAfterSelect does not
        /// auto-expand the node; OnAfterSelect clears it after each use.
        /// </summary>
        private bool _cancelCollspage { get; set; }

        private void initializeControl() {
            // Reading Handle creates the native window so the system image list can be attached;
            // every ImageIndex taken from ShellItem.IconIndex refers into that list.
            SystemImageList.SetTVImageList(this.Handle);
            this.Dock = DockStyle.Fill;
            this.ShowPlusMinus = true;
            this.ShowRootLines = false;
            this.FullRowSelect = false;
            this.HideSelection = false;
            this.HotTracking = true;
            _cancelCollspage = false;
            // With a sorter assigned, the TreeView orders sibling nodes through NodeSorter as they
            // are added.
            this.TreeViewNodeSorter = new NodeSorter();
            this.createContextMenu();
        }

        #region プロパティ等

        /// <summary>
        /// ルートノード
        /// </summary>
        private ShellItem m_shDesktop { get; set; }
        /// <summary>
        /// フォルダ内のファイル表示時に使用
        /// </summary>
        public EventHandler<ShellItem> ViewList { get; set; }
        /// <summary>
        /// ディレクトリの再読み込み時のイベント
        /// </summary>
        public EventHandler<EventArgs> TreeUpdate { get; set; }
        /// <summary>
        /// リネーム実行時のイベント
        /// </summary>
        public EventHandler<ShellItem> RenameExecute { get; set; }
        /// <summary>
        /// 起動時に開くコンピューター基本ノード
        /// </summary>
        public TreeNode BaseNodeComputer { get; set; }
        /// <summary>
        /// 起動時に開く個人用基本ノード
        /// </summary>
        public TreeNode BaseNodeDocuments { get; set; }
        /// <summary>
        /// 起動時に開くネットワーク基本ノード
        /// </summary>
        public TreeNode BaseNodeNetwork { get; set; }

        #endregion

        #region パブリック メソッド

        /// <summary>
        /// ルートノードを生成する処理
        /// </summary>
        public void LoadRootNode() {
            // ルートノードを作成
            m_shDesktop = new ShellItem();
            TreeNode tnDesktop = new TreeNode() {
                Text = m_shDesktop.DisplayName,
                ImageIndex = m_shDesktop.IconIndex,
                SelectedImageIndex = m_shDesktop.IconIndex
            };
            // An empty Path marks the root as a virtual item: OnBeforeExpand then never records
            // it, and cms_Opening disables the path-based menu items for it.
            m_shDesktop.Path = string.Empty;
            tnDesktop.Tag = m_shDesktop;
            // '+'アイコン表示場用にダミーノードを入れとく
            tnDesktop.Nodes.Add("PH");
            // ノードをツリービューに追加
            this.Nodes.Clear();
            this.Nodes.Add(tnDesktop);
            // searchRootNode expands the root if needed, and that Expand fires OnBeforeExpand,
            // which replaces the "PH" placeholder with the real desktop children.
            this.searchBaseNode();
        }

        /// <summary>
        /// デスクトップ直下のノードだけを再読み込みする処理
        /// </summary>
        public void ReloadRootNode() {
            // 再読み込みフラグ
            _reloadFlag = true;
            // Collapse then Expand makes OnBeforeExpand clear and reload the root's children,
            // discarding every deeper loaded node; ExpandDirectories has to reopen them
            // afterwards.
            this.BeginUpdate();
            //ルートディレクトリを再読込
            this.Nodes[0].Collapse();
            this.Nodes[0].Expand();
            //再考塗装終わり
            this.EndUpdate();
            // Reset before searchBaseNode, so its Collapse of the documents node goes through
            // normal handling and drops that node's path from the record.
            _reloadFlag = false;

            // The reload removed the nodes the base references pointed to, so they are looked up
            // again by text among the new root children.
            this.searchBaseNode();
        }

        /// <summary>
        /// フォルダ内のファイルを表示する時に使用するフォルダパスを返す
        /// </summary>
        public string SelectedItemPath {
            get {
                // The type check excludes "PH" placeholder nodes, whose Tag is null.
                if (this.SelectedNode != null && this.SelectedNode.Tag is ShellItem) {
                    ShellItem item = (ShellItem)this.SelectedNode.Tag;
                    return item.Path;
                }
                // An empty result makes OpenDirectory return PathFaild, so UpdateDirectory with
                // nothing selected reselects nothing.
                return string.Empty;
            }
        }

        /// <summary>
        /// 展開されているフォルダを記録しておくプロパティ
        /// </summary>
        public string[] ExpandedItems {
            // Returns the array reference held in settings; it is null right after
            // ExpandDirectories starts, until expansions record paths again.
            get { return Settings.Current.ExpandedDirectories; }
        }

        /// <summary>
        /// ディレクトリ更新 F5
        /// </summary>
        public void UpdateDirectory() {
            // Captured before the reload, because reloading replaces the node that is selected
            // now.
            string curPath = this.SelectedItemPath;
            this.ReloadRootNode();
            // Recorded folders are reopened first, and only then is the previous path opened with
            // select set to true.
            this.ExpandDirectories();
            this.OpenDirectory(curPath, true);
        }

        /// <summary>
        /// ファイルを表示するフォルダの展開を指示する
        /// </summary>
        public void ExpandDirectories() {
            // The record is cleared before reopening because each Expand inside OpenDirectory runs
            // OnBeforeExpand, which appends paths again; starting from null rebuilds the list from
            // the folders actually reopened and the ancestors expanded on the way.
            if (Settings.Current.ExpandedDirectories == null || Settings.Current.ExpandedDirectories.Length < 1) {
                // フォルダ情報を初期化
                Settings.Current.ExpandedDirectories = null;
                return;
            }
            string[] arrDir = Settings.Current.ExpandedDirectories;
            // フォルダ情報を初期化
            Settings.Current.ExpandedDirectories = null;
            // 再展開
            foreach (string s in arrDir) {
                // select is false, so these calls only expand and leave the current selection
                // alone.
                this.OpenDirectory(s, false);
            }
        }

        /// <summary>
        /// 入力文字列化パスからフォルダを展開する
        /// </summary>
        /// <param name="path">パス</param>
        /// <param name="select">選択するかどうか</param>
        /// <returns></returns>
        public MoveDirectoryResult OpenDirectory(string path, bool select) {
            if (string.IsNullOrEmpty(path)) {
                return MoveDirectoryResult.PathFaild;
            }
            // The prefix picks one of three searches: an upper-case drive letter or '/' for the
            // drive search, two backslashes for UNC, and anything else as display names from the
            // root.
            TreeNode foundNode = null;
            // パスからノードを見つけて選択状態にする
            if (Regex.IsMatch(path, @"^([A-Z]:|/)")) {
                // 基本ルートからの絶対パスの場合 (このマシンの / で始まるパスはドライブ / から)
                string[] dirNames = path.Split(new char[] { '\\', '/' });
                if (dirNames.Length < 1) {
                    return MoveDirectoryResult.PathFaild;
                }
                // Without a selection or a documents node, drive paths are resolved from the
                // computer node.
                if (this.SelectedNode == null || this.BaseNodeDocuments == null) {
                    foundNode = this.searchTreeNodeByPath(this.BaseNodeComputer, dirNames, 0);
                } else {
                    // A selection inside the documents node makes a drive path inside the documents
                    // folder resolve under that node instead of the computer node.
                    ShellItem shell = this.BaseNodeDocuments.Tag as ShellItem;
                    string[] documentNames = shell.GetPath().Split(new char[] { '\\', '/' });
                    // The computer node is used when the selected node's FullPath does not contain
                    // the documents node's FullPath, or when the path does not begin with all
                    // parts of the documents path.
                    if (this.SelectedNode.FullPath.IndexOf(this.BaseNodeDocuments.FullPath) < 0
                        || dirNames.Length < documentNames.Length || string.Join("\\", dirNames, 0, documentNames.Length) != string.Join("\\", documentNames)) {
                        foundNode = this.searchTreeNodeByPath(this.BaseNodeComputer, dirNames, 0);
                    } else {
                        // パス開始フォルダの深さを計算
                        // The depth of the documents folder sets the first path part to match. For
                        // example, a documents path of three parts starts matching dirNames at
                        // index 3.
                        int index = documentNames.Length;
                        foundNode = this.searchTreeNodeByPath(this.BaseNodeDocuments, dirNames, index);
                    }
                }
            } else if (Regex.IsMatch(path, @"^\\\\")) {
                // ネットワークパスの場合
                if (this.BaseNodeNetwork == null) {
                    // No network node was found among the root children, so UNC paths cannot be
                    // resolved.
                    return MoveDirectoryResult.NotFound;
                }
                // Expanding loads the network children so their Text can be compared with the
                // server name.
                this.BaseNodeNetwork.Expand();
                // ノードからパス名を手で加工して、pathを修正する
                Match match = Regex.Match(path, @"^\\\\(?<name>[^\\]*)");
                // For "\\server\share\dir" the captured name is "server"; a path of just "\\"
                // gives an empty name and no search.
                string nodeText = match.Groups["name"].Value;
                if (!string.IsNullOrEmpty(nodeText)) {
                    TreeNode tn = null;
                    foreach (TreeNode n in this.BaseNodeNetwork.Nodes) {
                        if (n.Text == nodeText) {
                            tn = n;
                            break;
                        }
                    }
                    if (tn != null) {
                        // Dropping the two leading backslashes turns "\\server\share\dir" into
                        // ["server","share","dir"]; the search starts at index 1 because node tn
                        // already matched "server".
                        string[] dirNames = path.Substring(2, path.Length - 2).Split(new char[] { '\\' });
                        foundNode = this.searchTreeNetworkNode(tn, dirNames, 1);
                    }
                }
            } else {
                // 相対パスの場合
                string[] dirNames = path.Split(new char[] { '\\' });
                if (dirNames.Length < 1) {
                    return MoveDirectoryResult.PathFaild;
                }
                // Names are compared with node Text from the desktop root down, so a path such as
                // a display-name chain under the root is followed one level per part.
                foundNode = this.searchTreeNodeByName(this.Nodes[0], dirNames, 0);
            }
            if (foundNode != null) {
                if (select) {
                    // Clearing first makes the assignment raise AfterSelect even when foundNode is
                    // already selected, so ViewList fires again.
                    this.SelectedNode = null;
                    this.SelectedNode = foundNode;
                }
                return MoveDirectoryResult.Success;
            }
            // A drive search that stops partway may already have selected the deepest matching
            // folder inside searchTreeNodeByPath, even with select false, while NotFound is
            // returned here.
            return MoveDirectoryResult.NotFound;
        }

        #endregion

        #region ツリー探索メソッド

        /// <summary>
        /// パス文字列から検索する　ドライブで始まることが前提
        /// </summary>
        /// <param name="tn"></param>
        /// <param name="dirList"></param>
        /// <param name="dirIndex"></param>
        /// <returns></returns>
        private TreeNode searchTreeNodeByPath(TreeNode tn, string[] dirList, int dirIndex) {
            // Each level expands tn first, which loads its children through OnBeforeExpand, and an
            // index past the last part means every part matched; "C:\Work\" splits into
            // ["C:","Work",""] and returns the Work node on reaching the empty part.
            if (tn == null || dirList == null || dirIndex < 0) {
                return null;
            }
            tn.Expand();
            if (dirIndex > dirList.Length - 1) {
                return tn;
            }
            if (dirIndex > 0) {
                // 2階層以下の処理
                if (string.IsNullOrEmpty(dirList[dirIndex])) {
                    // ドライブ直下フォルダの場合
                    return tn;
                }
                foreach (TreeNode n in tn.Nodes) {
                    ShellItem shell = n.Tag as ShellItem;
                    // Each child Path is split the same way and compared at the same index, so for
                    // "C:\Work\A" the child whose Path splits to ["C:","Work","A"] matches at
                    // index 2.
                    string[] dirName = shell.Path.Split(new char[] { '\\', '/' });
                    if (dirIndex < dirName.Length && dirName[dirIndex] == dirList[dirIndex]) {
                        return this.searchTreeNodeByPath(n, dirList, dirIndex + 1);
                    }
                }
                // When a folder matches but none of its children does, the search stops there
                // and leaves this deepest matched folder selected (a drive alone is not).
                if (dirIndex > 1) {
                    this.SelectedNode = tn;
                }
            } else {
                // ドライブの絶対パスの処理
                foreach (TreeNode n in tn.Nodes) {
                    ShellItem shell = n.Tag as ShellItem;
                    // Drive items carry a path such as "C:\" or "/"; trimming the separators compares
                    // it with the first part "C:" or "".
                    if (shell.Path.Trim(new char[] { '\\', '/' }) == dirList[dirIndex]) {
                        return this.searchTreeNodeByPath(n, dirList, dirIndex + 1);
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// パス文字列から検索する　ネットワークパス用
        /// </summary>
        /// <param name="tn"></param>
        /// <param name="dirList"></param>
        /// <param name="dirIndex"></param>
        /// <returns></returns>
        private TreeNode searchTreeNetworkNode(TreeNode tn, string[] dirList, int dirIndex) {
            // Same shape as the drive search: expand, stop when parts run out or the next part is
            // empty, and descend into the child whose part at this index matches.
            if (tn == null || dirList == null || dirIndex < 0) {
                return null;
            }
            tn.Expand();
            if (dirIndex > dirList.Length - 1) {
                return tn;
            }
            if (string.IsNullOrEmpty(dirList[dirIndex])) {
                return tn;
            }
            foreach (TreeNode n in tn.Nodes) {
                ShellItem shell = n.Tag as ShellItem;
                // The child Path loses its leading two backslashes and is split like dirList, so
                // index k of both lists refers to the same depth below the server.
                string[] dirName = shell.Path.Substring(2, shell.Path.Length - 2).Split(new char[] { '\\' });
                if (dirName[dirIndex] == dirList[dirIndex]) {
                    return this.searchTreeNetworkNode(n, dirList, dirIndex + 1);
                }
            }
            return null;
        }

        /// <summary>
        /// 必ず表示されていなければならないノードを探す
        /// </summary>
        /// <param name="tn"></param>
        /// <param name="nameList"></param>
        /// <param name="nameIndex"></param>
        /// <returns></returns>
        private TreeNode searchTreeNodeByName(TreeNode tn, string[] nameList, int nameIndex) {
            // Matches node Text, the displayed name, one level per part; the first child with
            // equal text is taken.
            if (tn == null || nameList == null || nameIndex < 0) {
                return null;
            }
            tn.Expand();
            if (nameIndex > nameList.Length - 1) {
                return tn;
            }
            if (string.IsNullOrEmpty(nameList[nameIndex])) {
                return tn;
            }
            foreach (TreeNode n in tn.Nodes) {
                if (n.Text == nameList[nameIndex]) {
                    return this.searchTreeNodeByName(n, nameList, nameIndex + 1);
                }
            }
            return null;
        }

        /// <summary>
        /// 基本ルートのノードを探す
        /// </summary>
        private void searchBaseNode() {
            string computerName = ShellAPI.GetSpecialDirectoryName(ShellAPI.CSIDL.CSIDL_DRIVES);
            // On an OS with major version 6 or higher the personal node is matched by the user
            // name, otherwise by the special folder name of CSIDL_PERSONAL.
            string userDocName = System.Environment.OSVersion.Version.Major >= 6
                ? System.Environment.UserName
                : ShellAPI.GetSpecialDirectoryName(ShellAPI.CSIDL.CSIDL_PERSONAL);
            string networkName = ShellAPI.GetSpecialDirectoryName(ShellAPI.CSIDL.CSIDL_NETWORK);

            this.BaseNodeComputer = this.searchRootNode(computerName);
            this.BaseNodeDocuments = this.searchRootNode(userDocName);
            this.BaseNodeNetwork = this.searchRootNode(networkName);
            // Collapsing the documents node and expanding the computer node leaves the drives
            // showing after a load or reload.
            if (this.BaseNodeDocuments != null) {
                this.BaseNodeDocuments.Collapse();
            }
            if (this.BaseNodeComputer != null) {
                this.BaseNodeComputer.Expand();
            }
        }

        /// <summary>
        /// ルートディレクトリから特定のノードを探して返す
        /// </summary>
        /// <returns>見つからなければnullを返す</returns>
        private TreeNode searchRootNode(string nodeText) {
            // Returns null before LoadRootNode has added a root or when a special folder name is
            // empty.
            if (string.IsNullOrEmpty(nodeText) || this.Nodes.Count == 0) {
                return null;
            }
            TreeNode tnRoot = this.Nodes[0];
            if (!tnRoot.IsExpanded) {
                tnRoot.Expand();
            }
            // Only direct children of the root are checked, and on duplicate names the first match
            // wins.
            foreach (TreeNode tn in tnRoot.Nodes) {
                if (tn.Text == nodeText) {
                    return tn;
                }
            }
            return null;
        }

        #endregion

        #region コンテキストメニュー

        private void createContextMenu() {
            this.tsmiOpen.Click += new EventHandler(tsmiOpen_Click);
            this.tsmiRename.Click += new EventHandler(tsmiRename_Click);
            this.tsmiCopyName.Click += new EventHandler(tsmiCopyName_Click);
            this.tsmiCopyFullName.Click += new EventHandler(tsmiCopyFullName_Click);
            // The shortcut shows F5 in the menu; OnKeyDown handles F5 as well when the tree has
            // focus.
            this.tsmiUpdate.ShortcutKeys = Keys.F5;
            this.tsmiUpdate.Click += new EventHandler(tsmiUpdate_Click);
            this.tsmiProperty.Click += new EventHandler(tsmiProperty_Click);
            this.cms.Items.AddRange(new ToolStripItem[] {
                this.tsmiOpen,
                new ToolStripSeparator(),
                this.tsmiRename,
                new ToolStripSeparator(),
                this.tsmiCopyName,
                this.tsmiCopyFullName,
                new ToolStripSeparator(),
                this.tsmiUpdate,
                new ToolStripSeparator(),
                this.tsmiProperty
            });
            this.cms.Opening += new CancelEventHandler(cms_Opening);
        }

        /// <summary>
        /// Items that need a file system path are disabled for virtual items with an empty Path;
        /// copying the folder name stays enabled because it uses DisplayName.
        /// </summary>
        private void cms_Opening(object sender, CancelEventArgs e) {
            ShellItem shell = this.cms.Tag as ShellItem;
            bool result = !string.IsNullOrEmpty(shell.Path);
            this.tsmiOpen.Enabled = result;
            this.tsmiRename.Enabled = result;
            this.tsmiProperty.Enabled = result;
            this.tsmiCopyFullName.Enabled = result;
        }

        private void tsmiOpen_Click(object sender, EventArgs e) {
            ShellItem shell = this.cms.Tag as ShellItem;
            try {
                if (!string.IsNullOrEmpty(shell.Path)) {
                    // Process.Start hands the folder path to the shell to open it; any exception
                    // is shown in a message box and its text passed to Debugger.Add.
                    Process.Start(shell.Path);
                }
            } catch (Exception ex) {
                MessageBoxC.Show(OwnerWindow.Main, "選択されたフォルダが開けませんでした。", "フォルダを開く", MessageBoxButtons.OK, MessageBoxIcon.None);
                Debugger.Add(ex.ToString());
            }
        }

        private void tsmiRename_Click(object sender, EventArgs e) {
            if (this.RenameExecute != null) {
                // Subscribers get the menu item as sender and the right-clicked ShellItem.
                this.RenameExecute(sender, this.cms.Tag as ShellItem);
            }
        }

        private void tsmiCopyName_Click(object sender, EventArgs e) {
            ShellItem shell = this.cms.Tag as ShellItem;
            Clipboard.SetText(shell.DisplayName);
        }

        private void tsmiCopyFullName_Click(object sender, EventArgs e) {
            ShellItem shell = this.cms.Tag as ShellItem;
            if (!string.IsNullOrEmpty(shell.Path)) {
                Clipboard.SetText(shell.Path);
            }
        }

        private void tsmiUpdate_Click(object sender, EventArgs e) {
            this.UpdateDirectory();
        }

        private void tsmiProperty_Click(object sender, EventArgs e) {
            ShellItem shell = this.cms.Tag as ShellItem;
            try {
                // The window handle is passed as the owner of the property dialog.
                ShellAPI.ShowProperty(shell.Path, (int)this.Handle);
            } catch (Exception ex) {
                MessageBoxC.Show(OwnerWindow.Main, "プロパティが表示できませんでした。", "プロパティ表示", MessageBoxButtons.OK, MessageBoxIcon.None);
                Debugger.Add(ex.ToString());
            }
        }

        /// <summary>
        /// ディレクトリ表示を更新するキー
        /// </summary>
        /// <param name="e"></param>
        protected override void OnKeyDown(KeyEventArgs e) {
            if (e.KeyCode == Keys.F5) {
                // tsmiUpdate_Click ignores its arguments, so nulls are passed; the key still
                // reaches the base handler afterwards.
                this.tsmiUpdate_Click(null, null);
            }
            base.OnKeyDown(e);
        }
        #endregion

        #region ツリー展開フォルダの記録メソッド

        /// <summary>
        /// Outside a reload, the desktop root and the computer node cannot be collapsed, and
        /// collapsing a folder that has a path removes that path from the record.
        /// </summary>
        protected override void OnBeforeCollapse(TreeViewCancelEventArgs e) {
            if (!_reloadFlag) {
                if (!(e.Node.Tag is ShellItem)) {
                    return;
                }
                // 基本ルートがnullの場合は何もしない
                if (this.BaseNodeComputer == null) {
                    return;
                }
                // コンピュータ基本ノードと渡されノードが一致した場合は折りたたみ処理を行わせない
                ShellItem shell = (ShellItem)e.Node.Tag;
                // The desktop test compares DisplayName, so any node whose display name equals the
                // desktop's is also kept from collapsing.
                if (shell.DisplayName == this.m_shDesktop.DisplayName || e.Node.Equals(this.BaseNodeComputer)) {
                    e.Cancel = true;
                    return;
                }
                if (!string.IsNullOrEmpty(shell.Path)) {
                    List<string> lstExpandedDirecs = new List<string>();
                    // The list starts empty when the setting is null, has no entries, or has an
                    // empty first entry.
                    if (Settings.Current.ExpandedDirectories != null && Settings.Current.ExpandedDirectories.Length != 0 && !string.IsNullOrEmpty(Settings.Current.ExpandedDirectories[0])) {
                        lstExpandedDirecs.AddRange(Settings.Current.ExpandedDirectories);
                    }
                    lstExpandedDirecs.Remove(shell.Path);
                    // Only the collapsed folder's own path is removed; recorded descendants stay,
                    // and ExpandDirectories reopening one of them expands this folder again on the
                    // way.
                    Settings.Current.ExpandedDirectories = lstExpandedDirecs.ToArray();
                }
            }
            base.OnBeforeCollapse(e);
        }

        /// <summary>
        /// Children are rebuilt on every expansion, so collapsing and expanding a node refreshes
        /// its contents.
        /// </summary>
        protected override void OnBeforeExpand(TreeViewCancelEventArgs e) {
            // 展開しようとしているノードの子ノードをすべて削除（基本的に最初の一つだけ）
            e.Node.Nodes.Clear();
            ShellItem shell = (ShellItem)e.Node.Tag;
            ShellItem[] shells = shell.GetSubFolders();
            // With no subfolder list the node ends with no children, and the method returns before
            // recording the path and before the base call.
            if (shells == null) {
                return;
            }
            foreach (ShellItem child in shells) {
                TreeNode tnChild = new TreeNode();
                tnChild.Text = child.DisplayName;
                tnChild.ImageIndex = child.IconIndex;
                tnChild.SelectedImageIndex = child.IconIndex;
                tnChild.Tag = child;
                // Only folders that report subfolders get the placeholder, so other nodes show no
                // plus sign.
                if (child.IsFolder && child.HasSubFolder) {
                    // '+'アイコン表示用にダミーノードを入れとく
                    tnChild.Nodes.Add("PH");
                }
                e.Node.Nodes.Add(tnChild);
            }
            // Items with an empty Path, such as the desktop root, are never recorded.
            if (!string.IsNullOrEmpty(shell.Path)) {
                List<string> lstExpandedDirecs = new List<string>();
                if (Settings.Current.ExpandedDirectories != null && Settings.Current.ExpandedDirectories.Length != 0 && !string.IsNullOrEmpty(Settings.Current.ExpandedDirectories[0])) {
                    lstExpandedDirecs.AddRange(Settings.Current.ExpandedDirectories);
                }
                // A path already in the list is not added again, so one collapse removes it.
                if (!lstExpandedDirecs.Contains(shell.Path)) lstExpandedDirecs.Add(shell.Path);
                Settings.Current.ExpandedDirectories = lstExpandedDirecs.ToArray();
            }
            base.OnBeforeExpand(e);
        }

        #endregion

        #region ツリー選択処理イベント

        protected override void OnNodeMouseClick(TreeNodeMouseClickEventArgs e) {
            // The flag is set before the selection changes so the right-clicked node is not
            // expanded; the node's item is stored in cms.Tag before the menu opens at the cursor.
            if (e.Button == MouseButtons.Right) {
                // 右クリックメニュー時は等精算が行われないよう制御
                this._cancelCollspage = true;
                // Clearing first re-raises AfterSelect even for the node already selected, so
                // ViewList fires again.
                this.SelectedNode = null; //　今までの選択状態を解除
                this.SelectedNode = e.Node;
                this.cms.Tag = e.Node.Tag as ShellItem;
                this.cms.Show(Cursor.Position);
            } else if (e.Button == MouseButtons.Left) {
                // A left click on the node already selected re-raises AfterSelect without
                // expanding it; a click on another node leaves the flag clear, so OnAfterSelect
                // expands that node.
                if (this.SelectedNode == e.Node) {
                    _cancelCollspage = true;
                    this.SelectedNode = null; //　今までの選択状態を解除
                    this.SelectedNode = e.Node;
                }
            }
            base.OnNodeMouseClick(e);
        }

        /// <summary>
        /// クリックされたフォルダでselectcallbackイベントを発生
        /// </summary>
        /// <param name="e"></param>
        protected override void OnAfterSelect(TreeViewEventArgs e) {
            // Placeholder nodes carry no ShellItem and are ignored.
            if (!(e.Node.Tag is ShellItem)) {
                return;
            }
            ShellItem shell = (ShellItem)e.Node.Tag;
            // Selecting the desktop root raises no ViewList; it only resets the flag.
            if (shell.DisplayName == this.m_shDesktop.DisplayName) {
                this._cancelCollspage = false;
                return;
            }
            if (!this._cancelCollspage) {
                // マウスクリック以外の動作（キーボードなど）であればノード展開処理を行わせる
                if (!e.Node.IsExpanded) {
                    e.Node.Expand();
                }
            }
            // Reset here so the next keyboard selection expands its node again.
            this._cancelCollspage = false;
            // ViewList is skipped when the item reports that it is not ready, or when nothing
            // subscribes to it.
            if (shell.DeviceReady && this.ViewList != null) {
                this.ViewList(e.Node, shell);
            }
            base.OnAfterSelect(e);
        }

        #endregion
    }
}
