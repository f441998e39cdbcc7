/*
 * Shows the shell namespace as a tree rooted at the desktop, filling each folder's children only
 * when it is expanded and reporting the selected item through the ViewList handler. The
 * constructor binds the system image list, builds the root with loadRootNode and wires a shared
 * context menu. loadRootNode remembers the computer, network and documents nodes, which
 * OpenDirectory later uses as starting points for path searches. OnBeforeExpand and
 * OnBeforeCollapse add and remove folder paths in Settings.Current.ExpandedDirectories, and
 * ExpandDirectories replays that list after a reload; the loading flag suspends both lazy loading
 * and this bookkeeping while the root is rebuilt. NodeSorter orders sibling nodes with the
 * numeric-aware NumericComparer.
 */
using System;
using System.ComponentModel;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Rexifer
{
	public class ExplorerTreeView : TreeView
	{
		/// <summary>
		/// Text of the placeholder child that createTreeNode adds under each folder so the expand
		/// glyph shows before real children exist; loadSubNode clears it when the node is expanded.
		/// </summary>
		private const string _dummyName = "PH";

		/// <summary>
		/// Invoked from OnAfterSelect with the selected TreeNode as sender and its tag as a
		/// ShellItem, which is null when the tag is not a ShellItem.
		/// </summary>
		public EventHandler<ShellItem> ViewList {get;set;}
		public EventHandler<EventArgs> UpdateView {get;set;}
		/// <summary>
		/// Invoked from the rename menu item with that menu item as sender and the right-clicked
		/// node's ShellItem.
		/// </summary>
		public EventHandler<ShellItem> ExecuteRename {get;set;}

		/// <summary>
		/// Set by loadRootNode only when a matching desktop child is found; tnComputer and
		/// tnDocuments are search roots for drive paths in OpenDirectory, tnNetwork for paths
		/// starting with two backslashes.
		/// </summary>
		private TreeNode tnDesktop;
		private TreeNode tnComputer;
		private TreeNode tnDocuments;
		private TreeNode tnNetwork;
		
		// 初期読み込み中かどうか
		private bool loading = false;

		// OnAfterSelect 呼び出し時に Expand を回避したいかどうか
		private bool collspageDisabled = false;
        
		/// <summary>
		/// Each desktop child's Path is compared with these entries in loadRootNode to decide which
		/// node becomes tnDocuments.
		/// </summary>
		private IList<string> personFolderPaths = new List<string>()
		{
			Environment.GetFolderPath(Environment.SpecialFolder.UserProfile),
			Environment.GetFolderPath(Environment.SpecialFolder.Personal),
			Environment.GetFolderPath(Environment.SpecialFolder.Personal),
		};

		/// <summary>
		/// One menu serves every node: OnNodeMouseClick stores the clicked node's ShellItem in
		/// cms.Tag, and the Opening and Click handlers read it back from there.
		/// </summary>
		private ContextMenuStrip cms = new ContextMenuStrip();
		private ToolStripMenuItem tsmiOpen = new ToolStripMenuItem("開く(&O)");
		private ToolStripMenuItem tsmiRename = new ToolStripMenuItem("リネーム実行(&R)");
		private ToolStripMenuItem tsmiCopyName = new ToolStripMenuItem("フォルダ名コピー(&C)");
		private ToolStripMenuItem tsmiCopyFullName = new ToolStripMenuItem("フルパスコピー(&F)");
		private ToolStripMenuItem tsmiUpdate = new ToolStripMenuItem("最新の情報に更新(&U)");
		private ToolStripMenuItem tsmiProperty = new ToolStripMenuItem("プロパティ(&P)");

		private IContainer components = null;

		public ExplorerTreeView()
		{
			// デザイナ必須
			InitializeComponent();

			// 以降初期化処理を追加
			// ハンドルが作成後に定義する必要がある
			SystemImageList.SetTVImageList(this.Handle);

			ShowPlusMinus = true;
			ShowRootLines = false;
			FullRowSelect = false;
			HideSelection = false;
			HotTracking = true;

			// With a sorter set, nodes are kept in NumericComparer order as they are added, so a
			// folder named 2 lists before one named 10.
			TreeViewNodeSorter = new NodeSorter();

			this.Font = System.Drawing.SystemFonts.MessageBoxFont;

			// Builds the desktop root and loads My Computer's drives immediately, so OpenDirectory
			// can search drives right after construction.
			loadRootNode();
			createContextMenu();
		}

		/// <summary>
		/// ディレクトリの表示を更新する（単なるディレクトリの再読み込みからのパス）
		/// </summary>
		public void UpdateDirectory()
		{
			// Nothing is reloaded without a selection, because the selected path is what gets
			// restored afterwards.
			if (SelectedNode == null)
			{
				return;
			}

			// The path is read before loadRootNode discards every node; ExpandDirectories then
			// reopens remembered folders and OpenDirectory reselects the saved path.
			ShellItem si = SelectedNode.Tag as ShellItem;
			string path = si.Path;
			loadRootNode();
			ExpandDirectories();
			OpenDirectory(path, true);
		}

		/// <summary>
		/// ルートのノードを読み込む
		/// </summary>
		private void loadRootNode()
		{
			// While loading is true, OnBeforeExpand and OnBeforeCollapse skip lazy loading and the
			// ExpandedDirectories bookkeeping, so the Expand calls below neither reload children
			// nor record these roots.
			loading = true;
			Nodes.Clear();

			// A ShellItem built with no arguments serves as the desktop root; its sub-items become
			// the top-level children.
			ShellItem si = new ShellItem();
			tnDesktop = createTreeNode(si);
			// Drops the placeholder child, since the real children are added right below.
			tnDesktop.Nodes.Clear();

			foreach (ShellItem child in si.GetSubItems())
			{
				TreeNode tn = createTreeNode(child);
				tnDesktop.Nodes.Add(tn);

				switch (child.SpecialFolderType)
				{
					// マイコンピュータ
					case SpecialFolderType.MyComputer:
						// ドライブの一覧を取得
						loadSubNode(tn);
						// The drives were loaded above, and with loading set this Expand does not
						// trigger another load through OnBeforeExpand.
						tn.Expand();
						tnComputer = tn;
						break;

					// ネットワーク
					case SpecialFolderType.Network:
						tnNetwork = tn;
						break;

					default:
						// Items without a file system path cannot match a documents path, so the
						// comparison is skipped.
						if (string.IsNullOrEmpty(child.Path))
						{
							break;
						}
						
						// ドキュメント（standard）
						foreach (string pFolder in personFolderPaths)
						{
							// This break only leaves the inner foreach; the break after the loop
							// ends the switch case.
							if (child.Path == pFolder) {
								tnDocuments = tn;
								break;
							}
						}
						break;
				}
			}

			Nodes.Clear();
			Nodes.Add(tnDesktop);
			tnDesktop.Expand();

			loading = false;
		}
		
		/// <summary>
		/// サブフォルダを取得する
		/// </summary>
		/// <param name="tn"></param>
		private void loadSubNode(TreeNode tn)
		{
			// Clearing first drops the placeholder and any earlier children, so every expand
			// reloads the folder contents from the shell.
			tn.Nodes.Clear();
			ShellItem si = tn.Tag as ShellItem;
			List<ShellItem> subNodeItems = si.GetSubItems();

			foreach (ShellItem item in subNodeItems)
			{
				TreeNode child = createTreeNode(item);
				tn.Nodes.Add(child);
			}
		}

		/// <summary>
		/// シェルアイテム情報からTreeNodeを生成する
		/// </summary>
		/// <param name="item">シェルアイテム情報</param>
		/// <returns>シェルアイテム情報を保持したTreeNode</returns>
		private TreeNode createTreeNode(ShellItem item)
		{
			// IconIndex refers to the system image list bound in the constructor, and the same
			// index is used when the node is selected.
			TreeNode tn = new TreeNode(item.DisplayName);
			tn.Tag = item;
			tn.ImageIndex = item.IconIndex;
			tn.SelectedImageIndex = item.IconIndex;

			// Only folders get a placeholder; a folder with no subfolders still shows a glyph
			// until expanded, after which loadSubNode leaves it empty.
			if (item.IsFolder)
			{
				// サブフォルダの確認用
				tn.Nodes.Add(_dummyName);
			}

			return tn;
		}

		/// <summary>
		/// 保存されている履歴から自動展開を行う
		/// </summary>
		public void ExpandDirectories()
		{

			// A missing or empty list is normalised to null and nothing is opened.
			if (Settings.Current.ExpandedDirectories == null || Settings.Current.ExpandedDirectories.Length < 1)
			{
				Settings.Current.ExpandedDirectories = null;
				return;
			}

			// The setting is copied and cleared before replaying because each OpenDirectory
			// expands nodes and OnBeforeExpand re-adds their paths, so the list is rebuilt from
			// folders that actually open.
			string[] dirs = Settings.Current.ExpandedDirectories;
			Settings.Current.ExpandedDirectories = null;
			foreach (string dir in dirs)
			{
				// select is false, so replaying history leaves the selection alone and does not
				// fire ViewList.
				OpenDirectory(dir, false);
			}
		}

		/// <summary>
		/// ディレクトリを辿ってノードを開く
		/// </summary>
		/// <param name="path"></param>
		/// <param name="select"></param>
		/// <returns></returns>
		public MoveDirectoryResult OpenDirectory(string path, bool select)
		{
			// The starting node depends on the path form: a drive letter searches from My Computer
			// or Documents, two leading backslashes search the network node, and anything else is
			// matched by display names from the desktop.
			TreeNode tnd = null;

			// The pattern has no ignore-case option, so a path such as c:\x is handled by the
			// display-name branch rather than the drive branch.
			System.Text.RegularExpressions.Regex rsDrive = new System.Text.RegularExpressions.Regex("^[A-Z]:");
			System.Text.RegularExpressions.Regex rsNetwork = new System.Text.RegularExpressions.Regex(@"^\\\\");
			// Captures the host between the leading backslashes and the next one: \\srv\share
			// gives srv, while a bare \\srv has no following backslash, so the name is empty and
			// no search runs.
			System.Text.RegularExpressions.Regex rsNetworkHost = new System.Text.RegularExpressions.Regex(@"^\\\\(?<name>.*?)\\");

			// ドライブからの相対パスを抽出
			if (rsDrive.IsMatch(path))
			{
				// マイコンピュータからの検索
				// ドライブ名を抜く
				string[] pathList = path.Split('\\');
				if (pathList.Length < 1)
				{
					return MoveDirectoryResult.PathFaild;
				}
				// Without a selection or a documents node the search starts at My Computer, at
				// index 0, which is the drive segment.
				if (SelectedNode == null || tnDocuments == null)
				{
					tnd = searchTreeNodeByPath(tnComputer, pathList, 0);
				}
				else
				{
					// If the selected node's FullPath contains the documents node's FullPath, the
					// selection lies under Documents and the search starts there instead of at My
					// Computer.
					if (SelectedNode.FullPath.IndexOf(tnDocuments.FullPath) < 0)
					{
						// マイコンピュータからの検索
						// ドライブ名を抜く
						tnd = searchTreeNodeByPath(tnComputer, pathList, 0);
					}
					else
					{
						// ドキュメントからの検索
						// ドキュメントのパスから一致するディレクトリを取得
						ShellItem si = tnDocuments.Tag as ShellItem;
						int myDocRelative = si.Path.Split('\\').Length;
						tnd = searchTreeNodeByPath(tnDocuments, pathList, myDocRelative);
					}
				}
			}
			// ネットワークからの相対パスを抽出
			else if (rsNetwork.IsMatch(path))
			{
				// ネットワークからの検索
				if (tnNetwork == null)
				{
					return MoveDirectoryResult.NotFound;
				}
				// Expanding runs OnBeforeExpand, which loads the host nodes before their Text is
				// compared with the captured host name.
				tnNetwork.Expand();
				System.Text.RegularExpressions.Match m;
				m = rsNetworkHost.Match(path);
				string networkName = m.Groups["name"].Value;
				if (!string.IsNullOrEmpty(networkName))
				{
					TreeNode tn = null;
					foreach (TreeNode tnh in tnNetwork.Nodes)
					{
						if (tnh.Text == networkName)
						{
							tn = tnh;
							break;
						}
					}
					if (tn != null)
					{
						// Removing the two leading backslashes turns \\srv\share\dir into [srv,
						// share, dir]; index 1 starts at the share because the host node already
						// matched.
						string[] pathList = path.Substring(2, path.Length - 2).Split('\\');
						tnd = searchTreeNetworkNode(tn, pathList, 1);
					}
				}
			}
			// 絶対パスを抽出
			else
			{
				// ディレクトリ（名）のリストを作成
				string[] dirs = path.Split('\\');
				if (dirs.Length < 1)
				{
					return MoveDirectoryResult.PathFaild;
				}
				// デスクトップからの検索
				tnd = searchTreeNodeByName(Nodes[0], dirs, 0);
			}

			if (tnd != null)
			{
				// 選択ディレクトリ実行
				if (select)
				{
					// Clearing first makes the assignment raise AfterSelect even when tnd is
					// already selected, so ViewList fires again for the reloaded node.
					SelectedNode = null;
					SelectedNode = tnd;
				}
				return MoveDirectoryResult.Success;
			}
			return MoveDirectoryResult.NotFound;
		}
		
		/// <summary>
		/// Returns an empty string when nothing is selected or the selected node's tag is not a
		/// ShellItem.
		/// </summary>
		public string SelectedItemPath
		{
			get
			{
				if (SelectedNode != null && SelectedNode.Tag is ShellItem)
				{
					ShellItem si = (ShellItem)SelectedNode.Tag;
					return si.Path;
				}
				else
				{
					return string.Empty;
				}
			}
		}

		/// <summary>
		/// TreeNode から辿って OpenDirectory されたノードを返す
		/// </summary>
		/// <param name="tn"></param>
		/// <param name="dirList"></param>
		/// <param name="dirIndex"></param>
		/// <returns></returns>
		private TreeNode searchTreeNodeByPath(TreeNode tn, string[] dirList, int dirIndex)
		{
			if (tn == null || dirList == null || dirIndex < 0)
			{
				return null;
			}
			// Expanding here runs OnBeforeExpand, which loads this node's children before they are
			// compared and records its path in ExpandedDirectories.
			tn.Expand();
			// ドライブのみ（"C:"とか）
			if (dirIndex > dirList.Length - 1)
			{
				return tn;
			}
			// Index 0 is the drive segment, matched against each drive's path with backslashes
			// trimmed (C:\ becomes C:); deeper levels compare the same segment position of each
			// child's full path, so for C:\a\b index 2 compares b.
			if (dirIndex > 0)
			{
				if (string.IsNullOrEmpty(dirList[dirIndex]))
				{
					return tn;
				}
				// ドライブ下はルートからの相対パスと見る
				foreach (TreeNode child in tn.Nodes)
				{
					ShellItem si = child.Tag as ShellItem;
					string[] pathList = si.Path.Split('\\');
					// The length check skips children whose paths have fewer segments than
					// dirIndex requires.
					if (dirIndex < pathList.Length &&
						pathList[dirIndex] == dirList[dirIndex])
					{
						TreeNode childNode = searchTreeNodeByPath(child, dirList, dirIndex + 1);
						if (childNode != null)
						{
							return childNode;
						}
						else
						{
							// When the deeper search finds nothing, the deepest matching folder is
							// selected and null is returned, so OpenDirectory reports NotFound
							// while the tree still moves to that folder.
							SelectedNode = child;
							return null;
						}
					}
				}
			}
			else
			{
				// ドライブ直下
				foreach (TreeNode child in tn.Nodes)
				{
					ShellItem si = child.Tag as ShellItem;
					// Child paths have their backslashes trimmed so that a drive path such as C:\
					// compares equal to the segment C:.
					if (si.Path.Trim('\\') == dirList[dirIndex])
					{
						return searchTreeNodeByPath(child, dirList, dirIndex + 1);
					}
				}
			}

			return null;
		}

		/// <summary>
		/// TreeNode から辿って OpenDirectory されたノードを返す
		/// </summary>
		/// <param name="tn"></param>
		/// <param name="dirList"></param>
		/// <param name="dirIndex"></param>
		/// <returns></returns>
		private TreeNode searchTreeNetworkNode(TreeNode tn, string[] dirList, int dirIndex)
		{
			if (tn == null || dirList == null || dirIndex < 0)
			{
				return null;
			}
			tn.Expand();
			// ホストのみ
			if (dirIndex > dirList.Length - 1)
			{
				return tn;
			}
			if (string.IsNullOrEmpty(dirList[dirIndex]))
			{
				return tn;
			}
			// ホスト下は相対パス
			foreach (TreeNode child in tn.Nodes)
			{
				ShellItem si = child.Tag as ShellItem;
				// Each child's path loses its two leading backslashes so its segments line up with
				// dirList; \\srv\share splits to [srv, share] and index 1 compares share.
				string[] pathList = si.Path.Substring(2, si.Path.Length - 2).Split('\\');
				if (pathList[dirIndex] == dirList[dirIndex])
				{
					return searchTreeNetworkNode(child, dirList, dirIndex + 1);
				}
			}

			return null;
		}

		/// <summary>
		/// TreeNode から辿ってノードを返す
		/// </summary>
		/// <param name="tn"></param>
		/// <param name="nameList"></param>
		/// <param name="nameIndex"></param>
		/// <returns></returns>
		private TreeNode searchTreeNodeByName(TreeNode tn, string[] nameList, int nameIndex)
		{
			if (tn == null || nameList == null || nameIndex < 0)
			{
				return null;
			}
			tn.Expand();
			// 名称のみ（"C:"とか）
			if (nameIndex > nameList.Length - 1)
			{
				return tn;
			}
			if (string.IsNullOrEmpty(nameList[nameIndex]))
			{
				return tn;
			}
			// デスクトップ下はドライブコンピュータネットワーク入れ物等と見て
			foreach (TreeNode child in tn.Nodes)
			{
				// Segments are compared exactly with node display text rather than file system
				// paths, one tree level per segment starting under the desktop node.
				if (child.Text == nameList[nameIndex])
				{
					return searchTreeNodeByName(child, nameList, nameIndex + 1);
				}
			}

			return null;
		}

		protected override void OnBeforeCollapse(TreeViewCancelEventArgs e)
		{
			// During loadRootNode collapse events pass straight to the base class with no
			// bookkeeping.
			if (!loading)
			{
				if (!(e.Node.Tag is ShellItem))
				{
					return;
				}
				if (tnComputer == null)
				{
					return;
				}
				ShellItem si = (ShellItem)e.Node.Tag;
				// デスクトップに畳もうとしたとき
				// マイコンピュータに畳もうとしたとき
				if (e.Node.Equals(tnDesktop) || e.Node.Equals(tnComputer))
				{
					// The desktop and My Computer nodes can never be collapsed.
					e.Cancel = true;
					return;
				}
				// Collapsing removes this folder's path from the remembered list so
				// ExpandDirectories will not reopen it.
				if (!string.IsNullOrEmpty(si.Path))
				{
					List<string> paths = new List<string>();
					// A stored list whose first entry is empty is treated as empty and replaced.
					if (Settings.Current.ExpandedDirectories != null && Settings.Current.ExpandedDirectories.Length > 0 &&
						!string.IsNullOrEmpty(Settings.Current.ExpandedDirectories[0]))
					{
						// DictionarySetting だと起動時にエラーが出るため
						paths.AddRange(Settings.Current.ExpandedDirectories);
					}
					paths.Remove(si.Path);
					Settings.Current.ExpandedDirectories = paths.ToArray();
				}
			}
			base.OnBeforeCollapse(e);
		}

		protected override void OnBeforeExpand(TreeViewCancelEventArgs e)
		{
			if (!loading)
			{
				// Children are reloaded on every expand, not just the first, so the tree reflects
				// the folder's current contents.
				loadSubNode(e.Node);
				ShellItem si = (ShellItem)e.Node.Tag;
				if (!string.IsNullOrEmpty(si.Path))
				{
					List<string> paths = new List<string>();
					if (Settings.Current.ExpandedDirectories != null && Settings.Current.ExpandedDirectories.Length > 0 &&
						!string.IsNullOrEmpty(Settings.Current.ExpandedDirectories[0]))
					{
						// DictionarySetting だと起動時にエラーが出るため
						paths.AddRange(Settings.Current.ExpandedDirectories);
					}
					// A path already in the list is not added again, so one collapse removes it.
					if (!paths.Contains(si.Path)) paths.Add(si.Path);
					Settings.Current.ExpandedDirectories = paths.ToArray();
				}
			}
			base.OnBeforeExpand(e);
		}

		protected override void OnAfterSelect(TreeViewEventArgs e)
		{
			// A right-click sets collspageDisabled before selecting, so choosing a node for the
			// context menu does not expand it; the flag is reset here so later selections expand
			// again.
			if (!collspageDisabled && !e.Node.IsExpanded)
			{
				e.Node.Expand();
			}
			collspageDisabled = false;
			
			ShellItem si = e.Node.Tag as ShellItem;
			// The sender passed to ViewList is the selected node, not the tree.
			if (ViewList != null)
				ViewList(e.Node, si);

			base.OnAfterSelect(e);
		}

		protected override void OnNodeMouseClick(TreeNodeMouseClickEventArgs e)
		{
			// 折りたたまれる前に、選択する
			if (e.Button == System.Windows.Forms.MouseButtons.Right)
			{
				// Selecting on right-click makes the menu act on the node under the cursor;
				// clearing SelectedNode first forces AfterSelect even if the node was already
				// selected.
				collspageDisabled = true;
				SelectedNode = null;
				SelectedNode = e.Node;
				cms.Tag = e.Node.Tag as ShellItem;
				cms.Show(Cursor.Position);
			}
			base.OnNodeMouseClick(e);
		}

		private void createContextMenu()
		{
			tsmiOpen.Click += tsmiOpen_Click;
			tsmiRename.Click += tsmiRename_Click;
			tsmiCopyName.Click += tsmiCopyName_Click;
			tsmiCopyFullName.Click += tsmiCopyFullName_Click;
			
			// The key is displayed on the menu item; OnKeyDown handles F5 while the tree itself
			// has focus.
			tsmiUpdate.ShortcutKeys = Keys.F5;
			tsmiUpdate.Click += tsmiUpdate_Click;
			
			tsmiProperty.Click += tsmiProperty_Click;

			cms.Items.AddRange(new ToolStripItem[]
			{
				tsmiOpen,
				new ToolStripSeparator(),
				tsmiRename,
				new ToolStripSeparator(),
				tsmiCopyName,
				tsmiCopyFullName,
				new ToolStripSeparator(),
				tsmiUpdate,
				new ToolStripSeparator(),
				tsmiProperty,
			});
			cms.Opening += cms_Opening;
		}

		private void cms_Opening(object sender, CancelEventArgs e)
		{
			ShellItem si = cms.Tag as ShellItem;
			// Items without a file system path get Open, Rename, Property and full path copy
			// disabled, while name copy and Update stay enabled.
			bool hasDir = !string.IsNullOrEmpty(si.Path);
			tsmiOpen.Enabled = hasDir;
			tsmiRename.Enabled = hasDir;
			tsmiProperty.Enabled = hasDir;
			tsmiCopyFullName.Enabled = hasDir;
		}

		private void tsmiOpen_Click(object sender, EventArgs e)
		{
			ShellItem si = cms.Tag as ShellItem;
			try
			{
				if (!string.IsNullOrEmpty(si.Path))
				{
					// The folder path is handed to Process.Start for the shell to open; any
					// failure is shown in a message box and logged.
					System.Diagnostics.Process.Start(si.Path);
				}
			} catch (Exception ex) {
				MessageBoxC.Show(OwnerWindow.Main, "選択されたフォルダが開けませんでした。", "フォルダを開く", MessageBoxButtons.OK, MessageBoxIcon.None);
				Debugger.Add(ex.ToString());
			}
		}

		private void tsmiRename_Click(object sender, EventArgs e)
		{
			if (ExecuteRename != null)
				ExecuteRename(sender, cms.Tag as ShellItem);
		}
		
		private void tsmiCopyName_Click(object sender, EventArgs e)
		{
			ShellItem si = cms.Tag as ShellItem;
			// Copies the display name, which is available even for items without a path.
			Clipboard.SetText(si.DisplayName);
		}
		
		private void tsmiCopyFullName_Click(object sender, EventArgs e)
		{
			ShellItem si = cms.Tag as ShellItem;
			if (!string.IsNullOrEmpty(si.Path))
			{
				Clipboard.SetText(si.Path);
			}
		}

		private void tsmiUpdate_Click(object sender, EventArgs e)
		{
			// Rebuilds the whole tree and then restores the expanded folders and the selected
			// path.
			UpdateDirectory();
		}
		
		private void tsmiProperty_Click(object sender, EventArgs e)
		{
			ShellItem si = cms.Tag as ShellItem;
			try
			{
				// Passes the tree's window handle, converted to int, along with the item's path to
				// ShellAPI.ShowProperty; failures are shown and logged.
				ShellAPI.ShowProperty(si.Path, (int)Handle);
			}
			catch (Exception ex)
			{
				MessageBoxC.Show(OwnerWindow.Main, "プロパティが表示できませんでした。", "プロパティ表示", MessageBoxButtons.OK, MessageBoxIcon.None);
				Debugger.Add(ex.ToString());
			}
		}

		protected override void OnKeyDown(KeyEventArgs e)
		{
			if (e.KeyCode == Keys.F5)
			{
				// F5 on the focused tree runs the same reload as the Update menu item.
				tsmiUpdate_Click(null, null);
			}
			base.OnKeyDown(e);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}

			base.Dispose(disposing);
		}

		#region コンポーネント デザイナで生成されたコード 

		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を 
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// ExplorerTreeView
			// 
			this.ResumeLayout(false);

		}
		#endregion
	}

	/// <summary>
	/// NodeSorter クラスは、IComparer インターフェイスを実装して必要な TreeNodeSorter メソッドを実装する。
	/// </summary>
	public class NodeSorter : IComparer
	{
		NumericComparer numComp = new NumericComparer();
		// TreeNode シーケンスを比較するIComparerインターフェイスを実装するメソッドを呼出し、 
		// 2つの TreeNode シーケンスを比較する。ドライブスペースを優先して表示できるように調整する。
		public int Compare(object x, object y) 
		{
			string fx = string.Empty;
			string fy = string.Empty;
			TreeNode tx = x as TreeNode;
			TreeNode ty = y as TreeNode;
			ShellItem sx = tx.Tag as ShellItem;
			ShellItem sy = ty.Tag as ShellItem;
			// A node whose item has an empty path is sorted by that empty key, so it orders before
			// nodes sorted by their display text; nodes without a ShellItem use their text.
			if (sx != null && string.IsNullOrEmpty(sx.Path))
			{
				// ローカルドライブ
				fx = sx.Path;
			}
			else
			{
				fx = tx.Text;
			}
			if (sy != null && string.IsNullOrEmpty(sy.Path))
			{
				// ローカルドライブ
				fy = sy.Path;
			}
			else
			{
				fy = ty.Text;
			}
			return numComp.Compare(fx, fy);
		}
	}
}
