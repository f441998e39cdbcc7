/*
 * A ListView base class that fills itself on a single BackgroundWorker. Each ViewList overload
 * attaches the view handlers and starts a run. That run's DoWork turns a directory, a path array
 * or undo info into a list of items and calls the virtual createListViewItem for each item not yet
 * in htItemPath. Each row travels through ReportProgress, so it is added on the UI thread.
 * UpdateList reuses the same worker to walk the rows from the end and drop unchecked ones.
 * Handlers are attached before a run and detached in its completed handler. Mouse flags gate check
 * changes, a timer reports the check counts, and a context menu acts on the right-clicked row's
 * path.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text;
using System.Windows.Forms;
using System.Diagnostics;
using System.IO;

namespace Rexifer
{
	/// <summary>
	/// リストビューの本体.
	/// </summary>
	public class ExplorerListViewWnd : ListView
	{
		#region プロパティ

		/// <summary>
		/// チェックOKかどうか.
		/// </summary>
		private bool _checkEnable { get; set; }
		/// <summary>
		/// マウスダウン時にtrue.
		/// </summary>
		private bool _onMouseDown { get; set; }
		/// <summary>
		/// ダブルクリック中か.
		/// </summary>
		private bool _doubleClick { get; set; }

		/// <summary>
		/// キャンセルした場合に次に更新する情報を格納する.
		/// </summary>
		private ShellItem sItemWait { get; set; }
		
		/// <summary>
		/// 親に対する処理デリゲート.
		/// </summary>
		public EventHandler<ProgressChangedEventArgs> ViewProgress { get; set; }
		/// <summary>
		/// Raised only when a view run ends without cancellation and with no directory waiting in
		/// sItemWait.
		/// </summary>
		public EventHandler<RunWorkerCompletedEventArgs> ViewCompleted { get; set; }
		/// <summary>
		/// Raised at the end of each UpdateList run, after EndUpdate.
		/// </summary>
		public EventHandler<RunWorkerCompletedEventArgs> UpdateCompleted { get; set; }
		/// <summary>
		/// Called through Invoke with a status string at each phase of a run.
		/// </summary>
		public SetProgressStatusEvent SetProgressStatus { get; set; }
		/// <summary>
		/// Called through Invoke: Marquee while paths are searched, Blocks while rows are built.
		/// </summary>
		public SetProgressStyleEvent SetProgressStyle { get; set; }
		/// <summary>
		/// Receives the total item count and the checked item count when tmrCheckChanged ticks.
		/// </summary>
		public ItemCheckChangedEvent CheckChanged { get; set; }
		/// <summary>
		/// When set, the refresh menu entries are shown, and both F5 and the refresh menu call it.
		/// </summary>
		public NoArgumentsEvent UpdateDirectory { get; set; }

		#endregion


		/// <summary>
		/// Set by Dispose. viewRunWorkerCompleted checks it to dispose a worker that was still
		/// running when Dispose was called.
		/// </summary>
		private bool _disposed = false; // Dispose呼び出し済みか
		/// <summary>
		/// Keys are the items already turned into rows; the value is always true. It stops a path
		/// listed twice from getting a second row. It is cleared together with the rows, and
		/// UpdateList removes the keys of rows it deletes.
		/// </summary>
		private Hashtable htItemPath = new Hashtable();
		/// <summary>
		/// Started on each allowed check change and stopped at its first tick, so many check
		/// changes give a report once per tick rather than once per change.
		/// </summary>
		private Timer tmrCheckChanged = new Timer();
		// 表示情報の構築用
		private BackgroundWorker bgwView = new BackgroundWorker();
		// コンテキストメニュー
		private ContextMenuStrip cms = new ContextMenuStrip();


		#region オーバーライドメソッド

		/// <summary>
		/// デフォルトコンストラクタ.
		/// </summary>
		public ExplorerListViewWnd()
		{
			initializeControl();
		}

		/// <summary>
		/// このコントロールを初期化する.
		/// </summary>
		private void initializeControl()
		{
			_checkEnable = true;
			_onMouseDown = false;
			_doubleClick = false;
			// Cancellation lets ViewList switch directories and lets Dispose stop a run. Progress
			// is needed because every row reaches the list through ReportProgress.
			bgwView.WorkerSupportsCancellation = true;
			bgwView.WorkerReportsProgress = true;
			tmrCheckChanged.Interval = 33; // 約30fps
			tmrCheckChanged.Tick += new EventHandler(itemCheckChanged);

			createContextMenu();

			// 初期値
			Dock = DockStyle.Fill;
			View = View.Details;
			HeaderStyle = ColumnHeaderStyle.Nonclickable;
			AllowColumnReorder = true;
			MultiSelect = true;
			FullRowSelect = true;
			// Subclasses may turn this off; UndoList does.
			CheckBoxes = true;
			HideSelection = true;
			GridLines = true;
			Scrollable = true;
		}

		/// <summary>
		/// コンテキストメニューを作成する.
		/// </summary>
		private void createContextMenu()
		{
			ToolStripMenuItem tsmiOpen =
				new ToolStripMenuItem("開く(&O)");
			tsmiOpen.Click += new EventHandler(tsmiOpen_Click);
			ToolStripMenuItem tsmiOpenWithExplorer =
				new ToolStripMenuItem("エクスプローラで開く(&E)");
				tsmiOpenWithExplorer.Click +=
				new EventHandler(tsmiOpenWithExplorer_Click);
			ToolStripMenuItem tsmiOpenParent =
				new ToolStripMenuItem("一つ上のフォルダを開く(&U)");
			tsmiOpenParent.Click += new EventHandler(tsmiOpenParent_Click);
			ToolStripMenuItem tsmiCopyName =
				new ToolStripMenuItem("名前コピー(&C)");
			tsmiCopyName.Click += new EventHandler(tsmiCopyName_Click);
			ToolStripMenuItem tsmiCopyFullName =
				new ToolStripMenuItem("フルパスコピー(&F)");
			tsmiCopyFullName.Click += new EventHandler(tsmiCopyFullName_Click);
			ToolStripMenuItem tsmiCopyAll =
				new ToolStripMenuItem("全ての情報をコピー(&A)");
			tsmiCopyAll.Click += new EventHandler(tsmiCopyAll_Click);
			ToolStripMenuItem tsmiUpdate =
				new ToolStripMenuItem("最新の情報に更新(&R)");
			tsmiUpdate.ShortcutKeys = Keys.F5;
			tsmiUpdate.Click += new EventHandler(tsmiUpdate_Click);
			ToolStripMenuItem tsmiProperty =
				new ToolStripMenuItem("プロパティ(&P)");
			tsmiProperty.Click += new EventHandler(tsmiProperty_Click);

			// The order fixes the indexes that contextMenu_Opening uses: 0 Open, 1 Explorer, 2
			// separator, 3 parent, 4 separator, 5–7 the copy items, 8 separator, 9 refresh, 10
			// separator, 11 properties.
			cms.Items.AddRange( new ToolStripItem[] {
				tsmiOpen, tsmiOpenWithExplorer, new ToolStripSeparator(),
				tsmiOpenParent, new ToolStripSeparator(),
				tsmiCopyName, tsmiCopyFullName, tsmiCopyAll, new ToolStripSeparator(),
				tsmiUpdate, new ToolStripSeparator(),
				tsmiProperty
			});
			cms.Opening += new CancelEventHandler(contextMenu_Opening);
			cms.ShowCheckMargin = false;
		}

		/// <summary>
		/// リソースの破棄.
		/// </summary>
		/// <param name="disposing"></param>
		protected override void Dispose(bool disposing)
		{
			// Set first, so a worker that can only be asked to cancel here is disposed later by
			// viewRunWorkerCompleted.
			_disposed = true;
			if( disposing )
			{
				// A busy worker is not disposed mid-run; it is only asked to cancel.
				if( bgwView.IsBusy ) bgwView.CancelAsync();
				else bgwView.Dispose();

				Items.Clear();
				// The menu items are disposed one by one before the menu itself.
				for( int i = 0; i < this.cms.Items.Count; i++ )
					cms.Items[i].Dispose();
				htItemPath.Clear();
				cms.Dispose();
				tmrCheckChanged.Dispose();
			}

			base.Dispose(disposing);
		}

		/// <summary>
		/// Exposes the flag that OnMouseDown sets and OnItemCheck uses to refuse check changes.
		/// </summary>
		public bool IsDoubleClick { get { return _doubleClick; } set { _doubleClick = value; } }

		/// <summary>
		/// カラムヘッダーを設定する.
		/// </summary>
		/// <param name="cols">カラムヘッダー格納配列.</param>
		public void SetColumnHeaders(ColumnHeader[] cols)
		{
			// Rows built earlier keep the subitems of the old layout, because createListViewItem
			// reads the column Tags only when a row is built.
			Columns.Clear();
			Columns.AddRange(cols);
		}

		/// <summary>
		/// カラム幅セット.
		/// </summary>
		/// <param name="colsWidth"></param>
		public void SetColumnsWdith(int[] colsWidth)
		{
			// Stops at the shorter length: with five columns and widths {100, 50}, only the first
			// two columns change.
			for(int i = 0; i < Columns.Count && i < colsWidth.Length; ++i)
			{
				Columns[i].Width = colsWidth[i];
			}
		}

		/// <summary>
		/// カラム幅取得.
		/// </summary>
		/// <returns>カラムの幅の配列</returns>
		public int[] GetColumnsWdith()
		{
			// Widths come back in column index order, the same order SetColumnsWdith applies them,
			// so the two calls round-trip a layout.
			var colsWidth = new List<int>();
			for(int i=0;i<Columns.Count;++i)
			{
				colsWidth.Add( Columns[i].Width );
			}
			return colsWidth.ToArray();
		}

		/// <summary>
		/// ディレクトリの再取得（実行中は無効）.
		/// </summary>
		public void UpdateList()
		{
			// The handlers are attached for each call and removed in updateListCompleted, so a call
			// while a load or an update runs is ignored.
			if(bgwView.IsBusy) return;
			bgwView.DoWork += new DoWorkEventHandler(updateListDoWork);
			bgwView.RunWorkerCompleted += new RunWorkerCompletedEventHandler(updateListCompleted);
			bgwView.ProgressChanged += new ProgressChangedEventHandler(updateListProgressChanged);

			if(SetProgressStatus != null) this.Invoke(SetProgressStatus, "ファイルリスト更新中...");
			// Painting is held until updateListCompleted calls EndUpdate.
			BeginUpdate();
			bgwView.RunWorkerAsync();
		}

			/// <summary>
		/// updateListの処理を行う.
		/// </summary>
		/// <param name="sender">senderオブジェクト</param>
		/// <param name="e">DoWorkEventArgs</param>
		private void updateListDoWork(object sender, DoWorkEventArgs e)
		{
			// The walk goes from the last row to the first, so removing row i does not shift the
			// rows still to come. With three rows it reports i = 2, 1, 0 at 100, 66 and 33
			// percent.
			int max = this.Items.Count;
			for(int i = max - 1; i >= 0; i--)
			{
				// キャンセル要求があったらやめる
				if(bgwView.CancellationPending)
				{
					e.Cancel = true;
					return;
				}
				// 返す引数は順番.
				bgwView.ReportProgress( (int)( ( i + 1 ) * 1.0 / ( max * 1.0 ) * 100.0 ), i );
			}
		}

		private void updateListProgressChanged(object sender, ProgressChangedEventArgs e)
		{
			// UserState carries the row index. Only unchecked rows are removed, and their keys
			// leave htItemPath so a later load can list them again.
			int i = (int)e.UserState;
			if(!Items[i].Checked)
			{
				htItemPath.Remove(getItemPath(Items[i]));
				this.Items.RemoveAt(i);
			}
		}

		/// <summary>
		/// updateListの結果を受け取る.
		/// </summary>
		/// <param name="sender">senderオブジェクト.</param>
		/// <param name="e">RunWorkerCompletedEventArgs.</param>
		private void updateListCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			// Removing an equal delegate works because delegates compare by target and method.
			// Without this, the next run of either loader would also run these handlers.
			bgwView.DoWork -= new DoWorkEventHandler(updateListDoWork);
			bgwView.ProgressChanged -= new ProgressChangedEventHandler(updateListProgressChanged);
			bgwView.RunWorkerCompleted -= new RunWorkerCompletedEventHandler(updateListCompleted);

			// Pairs with the BeginUpdate call in UpdateList.
			EndUpdate();
			if(UpdateCompleted != null) UpdateCompleted(sender, e);
		}

		/// <summary>
		/// ディレクトリ内閲覧.
		/// </summary>
		/// <param name="sItem">表示したいディレクトリ.</param>
		public void ViewList(ShellItem sItem)
		{
			bgwView.DoWork += new DoWorkEventHandler(viewListDoWork);
			bgwView.ProgressChanged += new ProgressChangedEventHandler(viewProgressChanged);
			bgwView.RunWorkerCompleted += new RunWorkerCompletedEventHandler(viewRunWorkerCompleted);

			if(SetProgressStatus != null) this.Invoke(SetProgressStatus, "対象ファイルを検索中...");
			if(SetProgressStyle != null) this.Invoke(SetProgressStyle, ProgressBarStyle.Marquee);

			// During a run, the request is parked in sItemWait. Only the first parked request
			// cancels the run; later calls just replace the waiting item, so the newest directory
			// loads once the run ends.
			if(bgwView.IsBusy)
			{
				if(sItemWait == null)
				{
					bgwView.CancelAsync();
				}
				sItemWait = sItem;
			}
			else
			{
				// The rows and the path set are cleared so the directory starts empty. The other
				// two overloads do not clear, so their items add to the rows already shown.
				BeginUpdate();
				Items.Clear();
				htItemPath.Clear();
				bgwView.RunWorkerAsync(sItem);
			}
		}

		/// <summary>
		/// ファイル直接閲覧.
		/// </summary>
		/// <param name="itemList">表示したいファイルパス群.</param>
		public void ViewList(string[] itemList)
		{
			bgwView.DoWork += new DoWorkEventHandler(viewListDoWork);
			bgwView.ProgressChanged += new ProgressChangedEventHandler(viewProgressChanged);
			bgwView.RunWorkerCompleted += new RunWorkerCompletedEventHandler(viewRunWorkerCompleted);

			if(SetProgressStatus != null) this.Invoke(SetProgressStatus, "対象ファイルを検索中...");
			if(SetProgressStyle != null) this.Invoke(SetProgressStyle, ProgressBarStyle.Marquee);

			// While busy, this overload neither starts nor parks a run.
			if(!bgwView.IsBusy)
			{
				BeginUpdate();
				bgwView.RunWorkerAsync(itemList);
			}
		}

		/// <summary>
		/// ファイル直接閲覧.
		/// </summary>
		/// <param name="undoInfo">表示したいファイルパスが含まれたアンドゥ情報.</param>
		public void ViewList(UndoInfomation undoInfo)
		{
			bgwView.DoWork += new DoWorkEventHandler(viewListDoWork);
			bgwView.ProgressChanged += new ProgressChangedEventHandler(viewProgressChanged);
			bgwView.RunWorkerCompleted += new RunWorkerCompletedEventHandler(viewRunWorkerCompleted);

			if(SetProgressStatus != null) this.Invoke(SetProgressStatus, "対象ファイルを検索中...");
			if(SetProgressStyle != null) this.Invoke(SetProgressStyle, ProgressBarStyle.Marquee);

			if(!bgwView.IsBusy)
			{
				BeginUpdate();
				bgwView.RunWorkerAsync(undoInfo);
			}
		}

		/// <summary>
		/// listのビュー構築時の実際の処理を行う.
		/// </summary>
		/// <param name="sender">senderオブジェクト</param>
		/// <param name="e">DoWorkEventArgs</param>
		private void viewListDoWork(object sender, DoWorkEventArgs e)
		{
			// c counts the reported items and feeds the percentage.
			int c = 0;
			object[] sFilePath = null;

			// The argument type picks the source. A ShellItem gives every item at the top level.
			// UndoInfomation gives its UndoItemList as stored. A string array gives files,
			// including subdirectories when IncludeSubDirectory is on. Any other argument ends the
			// run with no rows.
			if(e.Argument is ShellItem)
			{
				ShellItem target = e.Argument as ShellItem;
				sFilePath = FileControl.GetItemPathList(target,
					ItemListTarget.All, System.IO.SearchOption.TopDirectoryOnly);
			}
			else if(e.Argument is UndoInfomation)
			{
				UndoInfomation undoInfo = e.Argument as UndoInfomation;
				sFilePath = undoInfo.UndoItemList;
			}
			else if(e.Argument is string[])
			{
				string[] itemList = e.Argument as string[];
				sFilePath = FileControl.GetItemPathList(itemList, ItemListTarget.File,
					Settings.Current.RenameSettings.IncludeSubDirectory ?
						SearchOption.AllDirectories : SearchOption.TopDirectoryOnly);
			}
			else
			{
				return;
			}

			if(SetProgressStatus != null) this.Invoke(SetProgressStatus, "アイテムリスト作成中...");
			if(SetProgressStyle != null) this.Invoke(SetProgressStyle, ProgressBarStyle.Blocks);

			// 各アイテムの情報をファイルパスから取得
			foreach(object file in sFilePath)
			{
				// キャンセル要求があったらやめる
				if(bgwView.CancellationPending)
				{
					e.Cancel = true;
					break;
				}

				// 追加格納用ListViewItem（１件分）
				ListViewItem liv = null;

				// Items already seen in this run or an earlier one are skipped; for them liv stays
				// null, but progress is still reported.
				if(!htItemPath.Contains(file))
				{
					liv = createListViewItem(file);
					htItemPath.Add(file, true);
				}

				// 表示件数カウントアップ
				if(!bgwView.CancellationPending)
					bgwView.ReportProgress( (int)( ( c++ + 1 ) * 1.0 / ( sFilePath.Length * 1.0 ) * 100.0 ), liv );
			}
		}

		/// <summary>
		/// viewListの途中結果を受け取りリストへ追加する.
		/// </summary>
		/// <param name="sender">senderオブジェクト.</param>
		/// <param name="e">ProgressChangedEventArgs.</param>
		private void viewProgressChanged(object sender, ProgressChangedEventArgs e)
		{
			// Reports that arrive late from a run being cancelled or replaced are dropped, so its
			// rows do not mix into the next listing.
			if( bgwView.CancellationPending || sItemWait != null )
			{
				return;
			}

			if(e.UserState is ListViewItem)
			{
				Items.Add(e.UserState as ListViewItem);
			}

			if( ViewProgress != null )
				ViewProgress(sender, e);
		}

		/// <summary>
		/// viewListの結果を受け取る.
		/// </summary>
		/// <param name="sender">senderオブジェクト.</param>
		/// <param name="e">RunWorkerCompletedEventArgs.</param>
		private void viewRunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			// Detached first; if a directory is waiting, the same handlers are attached again
			// below for its run.
			bgwView.DoWork -= new DoWorkEventHandler(viewListDoWork);
			bgwView.ProgressChanged -= new ProgressChangedEventHandler(viewProgressChanged);
			bgwView.RunWorkerCompleted -= new RunWorkerCompletedEventHandler(viewRunWorkerCompleted);

			// キャンセルした場合があれば次の情報を読み込む
			if(sItemWait != null)
			{
				if(!bgwView.IsBusy)
				{
					Items.Clear();
					htItemPath.Clear();

					bgwView.DoWork += new DoWorkEventHandler(viewListDoWork);
					bgwView.ProgressChanged += new ProgressChangedEventHandler(viewProgressChanged);
					bgwView.RunWorkerCompleted += new RunWorkerCompletedEventHandler(viewRunWorkerCompleted);

					// sItemWait is cleared before the start, because viewProgressChanged drops
					// every report while it is set.
					var w = sItemWait;
					sItemWait = null;
					bgwView.RunWorkerAsync(w);
				}
			}
			else
			{
				// ViewCompleted is raised only for a run that was not cancelled.
				if(!e.Cancelled)
				{
					EndUpdate();
					if(ViewCompleted != null) ViewCompleted(sender, e);
				}
				// Dispose could only ask a busy worker to cancel, so the worker is disposed here
				// once its run has ended.
				if(_disposed)
				{
					bgwView.Dispose();
					bgwView = null;
				}
			}
		}

		/// <summary>
		/// ファイルパスからListViewItemを作る.
		/// </summary>
		/// <param name="item">アイテム情報.</param>
		/// <returns>ListViewItem.</returns>
		protected virtual ListViewItem createListViewItem(Object item)
		{
			// The base version returns null, so viewProgressChanged adds no row for any item;
			// subclasses override it to build rows.
			return null;
		}

		/// <summary>
		/// チェック変更終了時に選択状態のアイテムを取得する.
		/// </summary>
		/// <param name="sender">senderオブジェクト.</param>
		/// <param name="e">EventArgs.</param>
		private void itemCheckChanged(object sender, EventArgs e)
		{
			// ItemCheck fires before the new state applies. Reading CheckedItems at the tick means
			// the count includes the change.
			tmrCheckChanged.Stop();
			if(CheckChanged != null)
			{
				CheckChanged( this.Items.Count, this.CheckedItems.Count );
			}
		}

		//===============================+
		// メニューイベント

		/// <summary>
		/// メニュー表示時に再設定.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		void contextMenu_Opening(object sender, CancelEventArgs e)
		{
			// OnMouseDown sets this Tag to the right-clicked row's path just before the menu
			// shows.
			string uri = cms.Tag as string;
			if(string.IsNullOrEmpty(uri))
			{
				cms.Items[0].Enabled = false; // 開く
				cms.Items[1].Enabled = false; // エクスプローラで開く
				cms.Items[3].Enabled = false; // 一つ上のフォルダを開く
				cms.Items[11].Enabled = false; // プロパティ
			}
			else
			{
				bool b = false;
				var sel = new System.IO.FileInfo(uri);
				// ディレクトリかファイルによって処理を分ける
				if( (sel.Attributes & FileAttributes.Directory) == FileAttributes.Directory )
				{
					b = System.IO.Directory.Exists(uri);
				}
				else
				{
					b = System.IO.File.Exists(uri);
				}

				cms.Items[0].Enabled = b; // 開く
				cms.Items[1].Enabled = b; // エクスプローラで開く
				cms.Items[3].Enabled = b; // 一つ上のフォルダを開く
				cms.Items[11].Enabled = b; // プロパティ
				if(b)
				{
					// GetParent returns null for a root such as C:\, so opening the parent is
					// disabled there.
					var sDir = System.IO.Directory.GetParent(uri);
					cms.Items[3].Enabled = ( sDir != null ); // 一つ上のフォルダを開く
				}
			}

			// 親オブジェクトの中にディレクトリ更新のハンドラーがあったら表示する
			var b2 = UpdateDirectory != null;
			// Items 8 and 9 are the separator and the refresh entry.
			cms.Items[8].Visible = b2;
			cms.Items[9].Visible = b2;
		}

		/// <summary>
		/// 「開く」アイテムを選択した場合の処理.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		void tsmiOpen_Click(object sender, EventArgs e)
		{
			string uri = cms.Tag as string;
			if(!string.IsNullOrEmpty(uri))
			// ShellExecuteの代わり：何も通知しないで対応するアプリケーションでファイルを開く　
			System.Diagnostics.Process.Start(uri);
		}

		/// <summary>
		/// 「エクスプローラで開く」アイテムを選択した場合の処理.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		void tsmiOpenWithExplorer_Click(object sender, EventArgs e)
		{
			string uri = cms.Tag as string;
			if(string.IsNullOrEmpty(uri)) return;

			var sel = new System.IO.FileInfo(uri);
			if( (sel.Attributes & FileAttributes.Directory) == FileAttributes.Directory )
			{
				// A directory is opened in Explorer. A file is opened in its folder and selected
				// through /select. The quotes keep paths with spaces whole.
				System.Diagnostics.Process.Start("explorer.exe", @"/e, """ + uri + @"""");
			}
			else
			{
				System.Diagnostics.Process.Start("explorer.exe", @"/e, /select,""" + uri + @"""");
			}
		}

		/// <summary>
		/// 「一つ上のフォルダを開く」アイテムを選択した場合の処理.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		void tsmiOpenParent_Click(object sender, EventArgs e)
		{
			string uri = cms.Tag as string;
			if(!string.IsNullOrEmpty(uri))
			{
				System.IO.DirectoryInfo dir = System.IO.Directory.GetParent(uri);
				if( dir != null )
				{
					System.Diagnostics.Process.Start( dir.FullName );
				}
			}
		}

		/// <summary>
		/// 「名前コピー」アイテムを選択した場合の処理.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		void tsmiCopyName_Click(object sender, EventArgs e)
		{
			// 全部選択して改行区切りでコピー
			var dirs = new List<string>();
			var files = new List<string>();
			string path = string.Empty;

			// These copy actions use every selected row, not only the right-clicked one, and skip
			// rows with no path.
			foreach(ListViewItem li in this.SelectedItems)
			{
				path = getItemPath(li);
				if(string.IsNullOrEmpty(path)) continue;

				var info = new System.IO.FileInfo(path);
				if((info.Attributes & FileAttributes.Directory) == FileAttributes.Directory)
				{
					// ディレクトリ
					dirs.Add( info.Name );
				}
				else
				{
					// ファイル
					files.Add( info.Name );
				}
			}
			// Directories come first, then files, each group sorted with NumericComparer. Every
			// line ends in CRLF.
			dirs.Sort(new NumericComparer());
			files.Sort(new NumericComparer());

			StringBuilder sb = new StringBuilder();
			foreach(var s in dirs.ToArray()) sb.Append( s + "\r\n" );
			foreach(var s in files.ToArray()) sb.Append( s + "\r\n" );

			Clipboard.SetText(sb.ToString());
		}

		/// <summary>
		/// 「フルパスコピー」アイテムを選択した場合の処理.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		void tsmiCopyFullName_Click(object sender, EventArgs e)
		{
			// 全部選択して改行区切りでコピー
			var dirs = new List<string>();
			var files = new List<string>();
			string path = string.Empty;

			foreach(ListViewItem li in this.SelectedItems)
			{
				path = getItemPath(li);
				if(string.IsNullOrEmpty(path)) continue;

				var info = new System.IO.FileInfo(path);
				if((info.Attributes & FileAttributes.Directory) == FileAttributes.Directory)
				{
					dirs.Add( path );
				}
				else
				{
					files.Add( path );
				}
			}
			dirs.Sort(new NumericComparer());
			files.Sort(new NumericComparer());

			StringBuilder sb = new StringBuilder();
			foreach(var s in dirs.ToArray()) sb.Append( s + "\r\n" );
			foreach(var s in files.ToArray()) sb.Append( s + "\r\n" );

			Clipboard.SetText(sb.ToString());
		}

		/// <summary>
		/// 「全ての情報をコピー」アイテムを選択した場合の処理.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		void tsmiCopyAll_Click(object sender, EventArgs e)
		{
			// 全部選択して改行区切りでコピー
			var dirs = new List<string>();
			var files = new List<string>();
			string path = string.Empty;

			foreach(ListViewItem li in this.SelectedItems)
			{
				StringBuilder sb = new StringBuilder();
				foreach(ListViewItem.ListViewSubItem s in li.SubItems)
				{
					// A row's column texts are joined by tabs and the trailing tab is trimmed, so
					// the line can be pasted into a table.
					sb.Append( s.Text + "\t");
				}
				path = getItemPath(li);
				if(string.IsNullOrEmpty(path)) continue;

				var info = new System.IO.FileInfo(path);
				if((info.Attributes & FileAttributes.Directory) == FileAttributes.Directory)
				{
					dirs.Add( sb.ToString().TrimEnd('\t') );
				}
				else
				{
					files.Add( sb.ToString().TrimEnd('\t') );
				}
			}

			// Sorting compares whole lines, so the order follows the first column's text.
			dirs.Sort(new NumericComparer());
			files.Sort(new NumericComparer());

			StringBuilder sb_ = new StringBuilder();
			for(int i = 0; i < dirs.Count; i++)
				sb_.Append( dirs[i] + "\r\n");
			for(int i = 0; i < files.Count; i++)
				sb_.Append( files[i] + "\r\n" );

			Clipboard.SetText(sb_.ToString());
		}

		/// <summary>
		/// 「プロパティ」アイテムを選択した場合の処理.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		void tsmiProperty_Click(object sender, EventArgs e)
		{
			string uri = cms.Tag as string;
			if(string.IsNullOrEmpty(uri)) return;

			ShellAPI.ShowProperty(uri, (int)Handle);
		}

		/// <summary>
		/// 「ディレクトリを再取得」アイテムを選択した場合の処理.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void tsmiUpdate_Click(object sender, EventArgs e)
		{
			if(UpdateDirectory != null)
			{
				UpdateDirectory();
			}
		}

		/// <summary>
		/// ListViewItemから情報取得用の情報を取得する.
		/// </summary>
		/// <param name="lvItem">ListViewItem.</param>
		/// <returns>アイテム情報を辿るパス.</returns>
		private string getItemPath(ListViewItem lvItem)
		{
			// Returns an empty string when Tag is none of the four types. Callers treat an empty
			// result as "no path".
			string ret = string.Empty;
			if(lvItem.Tag is string)
			{
				ret = lvItem.Tag as string;
			}
			else if(lvItem.Tag is Exif)
			{
				var info = lvItem.Tag as Exif;
				ret = info.FilePath;
			}
			else if(lvItem.Tag is ShellItem)
			{
				var info = lvItem.Tag as ShellItem;
				ret = info.Path;
			}
			else if(lvItem.Tag is UndoItem)
			{
				var info = lvItem.Tag as UndoItem;
				ret = info.NewFilePath;
			}
			return ret;
		}

		/// <summary>
		/// クリック開始.
		/// </summary>
		/// <param name="e">MouseEventArgs.</param>
		protected override void OnMouseDown(MouseEventArgs e)
		{
			// クリックされた回数を見る
			if(e.Clicks > 1)
			{
				_doubleClick = true;
			}
			else
			{
				_doubleClick = false;
			}
			_onMouseDown = true;

			// The menu shows only when the right press is over a row. Tag is set before Show so
			// the Opening handler sees this row.
			if(e.Button == MouseButtons.Right && !_doubleClick)
			{
				// 右クリックでメニュー表示の場合
				ListViewItem lvItem = GetItemAt(e.X, e.Y);
				if(lvItem != null)
				{
					cms.Tag = getItemPath(lvItem);
					cms.Show(Cursor.Position);
				}
			}

			base.OnMouseDown(e);
		}

		/// <summary>
		/// SelectedChanged.
		/// </summary>
		/// <param name="e">ListViewItemSelectionChangedEventArgs.</param>
		protected override void OnItemSelectionChanged(ListViewItemSelectionChangedEventArgs e)
		{
			// A selection change caused by a click turns checking off until mouse up, so clicking
			// a row selects it without toggling its box.
			if(_onMouseDown)
			{
				// 何かがクリックされている場合はSelected設定に
				// よるチェック動作を禁止する
				_checkEnable = false;
			}

			base.OnItemSelectionChanged(e);
		}

		/// <summary>
		/// キーが押されると発生.
		/// </summary>
		/// <param name="e">KeyEventArgs.</param>
		protected override void OnKeyDown(KeyEventArgs e)
		{
			switch( e.KeyCode )
			{ 
				case Keys.A: // Ctrl + a = 全部選択
					if(e.Control)
					{
						foreach(ListViewItem li in this.Items)
						{
							li.Selected = true;
						}
					}
					break;
				case Keys.F5: // 再取得
					if(UpdateDirectory != null) UpdateDirectory();
					break;
			}

			base.OnKeyDown(e);
		}

		/// <summary>
		/// チェックの状態が変わるとき.
		/// </summary>
		/// <param name="ice">ItemCheckEventArgs.</param>
		protected override void OnItemCheck(ItemCheckEventArgs ice)
		{
			// During a load or an update, this returns before base, so ItemCheck subscribers are
			// not called and the timer does not start.
			if(bgwView.IsBusy) return;

			// Setting NewValue back to CurrentValue cancels the change.
			if( !_checkEnable || _doubleClick )
			{
				// チェックを許可していなかったらチェック状態を戻す
				ice.NewValue = ice.CurrentValue;
			}
			else
			{
				// The single | evaluates both tests. base, which raises ItemCheck, runs only for
				// row 0 or the row whose index equals the selected count minus one; with three
				// selected rows, that is indexes 0 and 2. Other changes still apply.
				if(ice.Index == 0 | ice.Index == (SelectedItems.Count - 1) )
				{
					base.OnItemCheck(ice);
				}
				tmrCheckChanged.Start();
			}
		}

		/// <summary>
		/// クリック終了.
		/// </summary>
		/// <param name="e">MouseEventArgs.</param>
		protected override void OnMouseUp(MouseEventArgs e)
		{
			// A mouse up ends the click, so checking is allowed again.
			_checkEnable = true;
			_onMouseDown = false;

			base.OnMouseUp(e);
		}

		#endregion
	}
}
