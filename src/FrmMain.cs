/*
 * Hosts the main window. It wires callbacks from the menu, toolbars, folder tree, filter, file
 * list and rename panel to its own handlers, restores the layout and opens a startup folder on
 * load, and writes the settings and debug log on close. The folder last listed is kept in viewItem
 * so that a settings reload or filter change can show it again. A rename goes through startRename,
 * which validates the format and options, may narrow the targets in a file-list dialog, and then
 * starts a Renamer whose progress and completion callbacks drive the status bar and refresh the
 * tree.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Media;
using System.Windows.Forms;

namespace Rexifer
{
	/// <summary>
	/// メインウィンドウ
	/// </summary>
	public partial class FrmMain : Form
	{
		/// <summary>
		/// ファイルリストに表示中のフォルダ
		/// </summary>
		private ShellItem viewItem = null;

		public FrmMain()
		{
			Debugger.Add("Create main window");
			InitializeComponent();
			this.initializeControl();
		}

		/// <summary>
		/// 各コントロールのイベント等の初期化
		/// </summary>
		private void initializeControl()
		{
			// Scaling is switched off while the system message font is applied, so the font change
			// does not rescale the designed layout; font scaling is then turned back on.
			this.AutoScaleMode = AutoScaleMode.None;
			this.Font = SystemFonts.MessageBoxFont;
			this.AutoScaleMode = AutoScaleMode.Font;

			// MessageBoxCを登録
			MessageBoxC.Regist(OwnerWindow.Main, this);

			// SystemImageListをリスビューにセットする
			SystemImageList.SetLVImageList(this.lvExplorer.Handle);

			// The menu and the format toolbar both call reloadSettings after settings change.
			this.msMain.ReloadSettings = new NoArgumentsEvent(reloadSettings);
			this.msMain.SelectFilesEvent = new EventHandler<EventArgs>(selectFiles);
			this.msMain.SelectDirectoryEvent = new EventHandler<EventArgs>(selectDirectory);
			this.msMain.MoveDirectory = new EventHandler<EventArgs>(moveDirectory);
			this.msMain.ExecuteUndoEvent = new EventHandler<EventArgs>(executeUndo);

			// Both toolbar moves share moveDirectory, which takes the target path from the sender.
			this.tsDirectory.MoveDirectory = new EventHandler<EventArgs>(moveDirectory);
			this.tsDirectory.MoveParentDirectory = new EventHandler<EventArgs>(moveDirectory);
			this.tsDirectory.SelectFiles = new EventHandler<EventArgs>(selectFiles);
			this.tsDirectory.SelectDirectory = new EventHandler<EventArgs>(selectDirectory);

			this.tsFormat.ReloadSettings = new NoArgumentsEvent(reloadSettings);

			this.tvExplorer.ViewList = new EventHandler<ShellItem>(tvExplorer_ViewList);
			this.tvExplorer.RenameExecute = new EventHandler<ShellItem>(tvExplorer_RenameExecute);

			this.filter.ApplyFilter = new NoArgumentsEvent(applyFilter);
			this.filter.HideFilter = new NoArgumentsEvent(hideFilter);
			this.filter.ShowFilter = new NoArgumentsEvent(showFilter);

			this.lvExplorer.ViewProgress = new EventHandler<ProgressChangedEventArgs>(progressChanged);
			this.lvExplorer.ViewCompleted = new EventHandler<RunWorkerCompletedEventArgs>(viewExplorerCompleted);
			this.lvExplorer.SetProgressStatus = new SetProgressStatusEvent(setProgressStatus);
			this.lvExplorer.SetProgressStyle = new SetProgressStyleEvent(setProgressStyle);
			this.lvExplorer.CheckChanged = new ItemCheckChangedEvent(itemCheckChanged);
			this.lvExplorer.UpdateDirectory = new NoArgumentsEvent(this.tvExplorer.UpdateDirectory);

			this.optRename.RenameExecute = new NoArgumentsEvent(renameExecute);
			this.optRename.RenameCancel = new EventHandler<EventArgs>(renameCancel);
		}

		/// <summary>
		/// Formのロードイベント
		/// </summary>
		private void FrmMain_Load(object sender, EventArgs e)
		{
			// Saved position, column widths and splitter distances are applied before
			// loadSettings, so hideFilter below can overwrite the filter splitter when the filter
			// was hidden at the last close.
			Settings.Current.MainFormPotition.LoadPotision(this);
			this.lvExplorer.SetColumnsWdith(Settings.Current.MainColumnsWidth);
			this.scExplorer.SplitterDistance = Settings.Current.ExplorerSpritterDistance;
			this.scFilter.SplitterDistance = Settings.Current.FilterSpritterDistance;
			this.scRename.SplitterDistance = Settings.Current.RenameSpritterDistance;

			this.loadSettings();
			if (Settings.Current.HideFilter)
			{
				this.hideFilter();
			}

			// フォルダツリー
			this.tvExplorer.LoadRootNode();
			if (Settings.Current.ExpandDirectoriesOnStartup)
			{
				this.tvExplorer.ExpandDirectories();
			}
			// 起動時のフォルダを開く
			if (Settings.Current.StartupDirectory == StartupDirectory.Last)
			{
				// The open result is ignored here, so a missing startup folder shows no message,
				// unlike moveDirectory.
				this.tvExplorer.OpenDirectory(Settings.Current.LastDirectoryPath, true);
			}
			else
			{
				this.tvExplorer.OpenDirectory(Settings.Current.StartupDirectoryPath, true);
			}

			if (Settings.Current.UpdateCheckOnStartup)
			{
				new UpdateChecker(UpdateCheckMode.Startup, this);
			}
		}

		/// <summary>
		/// Formを閉じる際のイベントハンドラ (Programは終了後に何も保存しない)
		/// </summary>
		private void FrmMain_FormClosing(object sender, FormClosingEventArgs e)
		{
			Settings.Current.MainFormPotition.SavePotision(this);
			Settings.Current.ExplorerSpritterDistance = this.scExplorer.SplitterDistance;
			// 隠したフィルタの距離は保存しない
			if (!Settings.Current.HideFilter)
			{
				// This is skipped while the filter is hidden because hideFilter collapses the
				// splitter and showFilter restores from this value; saving the collapsed distance
				// would reopen the filter collapsed.
				Settings.Current.FilterSpritterDistance = this.scFilter.SplitterDistance;
			}
			Settings.Current.RenameSpritterDistance = this.scRename.SplitterDistance;
			Settings.Current.MainColumnsWidth = this.lvExplorer.GetColumnsWdith();
			Settings.Current.LastFormat = this.tsFormat.GetCurrentFormat();
			// Copies the rename panel's current values into the settings before they are saved.
			this.optRename.SetRenameSettings(Settings.Current.RenameSettings);

			Settings.Current.Save();
			Debugger.Save();
		}

		/// <summary>
		/// 各コントロールに設定を読み込む
		/// </summary>
		private void loadSettings()
		{
			this.msMain.LoadSettings();
			this.tsFormat.LoadSettings();
			this.filter.LoadSettings();
			this.optRename.LoadSettings();
		}

		/// <summary>
		/// オプションの変更後に設定を読み直す
		/// </summary>
		private void reloadSettings()
		{
			Debugger.Add("Reload settings");
			this.loadSettings();
			// viewItem is null until a folder has been listed, and only viewList sets it, so after
			// a file selection this redisplays the last folder rather than the chosen files.
			if (this.viewItem != null)
			{
				this.viewList(this.viewItem);
			}
		}

		#region フォルダ、ファイル選択

		/// <summary>
		/// フォルダの内容をファイルリストに表示する
		/// </summary>
		private void viewList(ShellItem shell)
		{
			this.viewItem = shell;
			this.sb.ProgressVisible = true;
			this.lvExplorer.ViewList(shell);
		}

		private void tvExplorer_ViewList(object sender, ShellItem shell)
		{
			// Besides listing the folder, this records it in the address box, in the recent list
			// (reloaded into the menu) and in LastDirectoryPath, which startup opens when
			// StartupDirectory is Last.
			this.viewList(shell);
			this.tsDirectory.SetDirectory(shell.Path);
			this.tsDirectory.AddRecentDirectory(shell.Path);
			this.msMain.LoadRecentDirectories();
			Settings.Current.LastDirectoryPath = shell.Path;
		}

		/// <summary>
		/// フォルダを開く (senderはフォルダのパス)
		/// </summary>
		private void moveDirectory(object sender, EventArgs e)
		{
			string path = sender as string;
			// Any result other than Success is reported as a folder not found, with the path
			// shown.
			if (this.tvExplorer.OpenDirectory(path, true) != MoveDirectoryResult.Success)
			{
				MessageBoxC.Show(OwnerWindow.Main, "指定されたフォルダが見つかりませんでした。\n" + path, "フォルダを開く", MessageBoxButtons.OK, MessageBoxIcon.None);
			}
		}

		private void selectFiles(object sender, EventArgs e)
		{
			string[] files = FileControl.GetFilesFromDialog(this);
			if (files != null && files.Length != 0)
			{
				Debugger.Add("Files seletcted");
				this.sb.ProgressVisible = true;
				this.lvExplorer.ViewList(files);
			}
		}

		private void selectDirectory(object sender, EventArgs e)
		{
			string dir = FileControl.GetDirectoryFromDialog(this);
			if (!string.IsNullOrEmpty(dir))
			{
				// The chosen path is passed as sender, which is where moveDirectory reads it.
				this.moveDirectory(dir, e);
			}
		}

		#endregion

		#region フィルタ

		private void applyFilter()
		{
			// The filter text is stored in the settings first; the list is then rebuilt only if a
			// folder is being shown.
			Settings.Current.FilterExtention = this.filter.GetExtention();
			if (this.viewItem != null)
			{
				this.viewList(this.viewItem);
			}
		}

		/// <summary>
		/// フィルタをボタン部分だけにする
		/// </summary>
		private void hideFilter()
		{
			Settings.Current.HideFilter = true;
			// Leaves 21 pixels for the lower panel: with a height of 466 and a splitter width of
			// 4, the distance becomes 441.
			this.scFilter.SplitterDistance = this.scFilter.Height - this.scFilter.SplitterWidth - 21;
		}

		private void showFilter()
		{
			Settings.Current.HideFilter = false;
			// Restores the distance held in the settings, which FormClosing writes only while the
			// filter is visible.
			this.scFilter.SplitterDistance = Settings.Current.FilterSpritterDistance;
		}

		#endregion

		#region 状態表示

		private void progressChanged(object sender, ProgressChangedEventArgs e)
		{
			this.sb.ProgressValue = e.ProgressPercentage;
		}

		private void viewExplorerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			this.sb.ProgressVisible = false;
			this.itemCheckChanged(this.lvExplorer.ItemCount, this.lvExplorer.CheckedItemCount);
		}

		/// <summary>
		/// 進捗の表示 (リネーム中はバックグラウンドから呼ばれる)
		/// </summary>
		private void setProgressStatus(string status)
		{
			// Invoke reruns this same method on the UI thread, and the early return skips the
			// direct update.
			if (this.InvokeRequired)
			{
				this.Invoke(new SetProgressStatusEvent(setProgressStatus), status);
				return;
			}
			this.sb.ProgressStatus = status;
		}

		private void setProgressStyle(ProgressBarStyle style)
		{
			if (this.InvokeRequired)
			{
				this.Invoke(new SetProgressStyleEvent(setProgressStyle), style);
				return;
			}
			this.sb.ProgressStyle = style;
		}

		/// <summary>
		/// Counts use thousands separators, so 12345 items show as 12,345.
		/// </summary>
		private void itemCheckChanged(int itemCount, int chekedItemCount)
		{
			this.sb.Status = "全 " + itemCount.ToString("#,##0") + " アイテム : " +
								chekedItemCount.ToString("#,##0") + " アイテム選択中";
		}

		#endregion

		#region リネーム、元に戻す

		private void renameExecute()
		{
			this.startRename(this.lvExplorer.CheckedItemPath);
		}

		private void tvExplorer_RenameExecute(object sender, ShellItem shell)
		{
			this.startRename(new string[] { shell.Path });
		}

		/// <summary>
		/// フォーマットと設定を確かめ、ファイルリストを経てリネームを開始する
		/// </summary>
		/// <param name="targets">ファイル、ディレクトリが混じったパスの配列</param>
		private void startRename(string[] targets)
		{
			// The format is validated first; only when it passes is it remembered as LastFormat
			// and the rename panel checked, so any message comes from the first check that fails.
			RenameFormat format = this.tsFormat.GetCurrentFormat();
			string message = RenameFormat.Check(format.Format);
			if (string.IsNullOrEmpty(message))
			{
				Settings.Current.LastFormat = format;
				message = this.optRename.CheckSettings();
			}
			if (!string.IsNullOrEmpty(message))
			{
				MessageBoxC.Show(OwnerWindow.Main, message, "リネーム実行", MessageBoxButtons.OK, MessageBoxIcon.None);
				return;
			}
			// Copies the panel values into Settings.Current.RenameSettings, which renameCompleted
			// later reads for ShowResult and PlaySound.
			this.optRename.SetRenameSettings(Settings.Current.RenameSettings);

			// Because this runs after the checks, a valid format is remembered as LastFormat even
			// when nothing is checked.
			if (targets.Length < 1)
			{
				MessageBoxC.Show(OwnerWindow.Main, "リネームするファイル、フォルダにチェックを付けてください。", "リネーム実行", MessageBoxButtons.OK, MessageBoxIcon.None);
				return;
			}

			// items stays the raw path array unless the file-list dialog replaces it with its
			// checked Exif items; Start receives either one as an object.
			object items = targets;
			if (this.optRename.FileList)
			{
				using (FrmFileList frmFiles = new FrmFileList(targets))
				{
					// Cancelling the dialog or leaving nothing checked returns before any Renamer
					// is created.
					if ((frmFiles.ShowDialog(this) != DialogResult.OK) || (frmFiles.CheckedExifItems.Length < 1))
					{
						return;
					}
					items = frmFiles.CheckedExifItems;
				}
			}

			Debugger.Add("Rename start [" + format.Format + "]");
			Renamer renamer = new Renamer();
			renamer.RenameProgress = new EventHandler<ProgressChangedEventArgs>(progressChanged);
			renamer.RenameCompleted = new EventHandler<RunWorkerCompletedEventArgs>(renameCompleted);
			renamer.SetProgressStatus = new SetProgressStatusEvent(setProgressStatus);
			renamer.SetProgressStyle = new SetProgressStyleEvent(setProgressStyle);
			// Hands the renamer to the rename panel; renameCancel casts its sender back to a
			// Renamer.
			this.optRename.SetCancel(renamer);
			this.sb.ProgressVisible = true;
			renamer.Start(items);
		}

		private void renameCancel(object sender, EventArgs e)
		{
			(sender as Renamer).Cancel();
		}

		/// <summary>
		/// リネーム完了イベント
		/// </summary>
		private void renameCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			// The log is saved first, and its returned text is what the result box shows.
			string messageResult = Program.SaveRenameLog(e);

			this.sb.ProgressVisible = false;
			// ShowResult takes precedence; the sound plays only when no result box is shown.
			if (Settings.Current.RenameSettings.ShowResult)
			{
				MessageBoxC.Show(OwnerWindow.Main, messageResult, "リネーム", MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
			else if (Settings.Current.RenameSettings.PlaySound)
			{
				SystemSounds.Asterisk.Play();
			}

			this.optRename.SetRename();
			this.tvExplorer.UpdateDirectory();
		}

		/// <summary>
		/// 直前のリネームを元に戻す (senderはUndoInfomation)
		/// </summary>
		private void executeUndo(object sender, EventArgs e)
		{
			Debugger.Add("Undo start");
			// Undo reports only progress and completion; the status text and bar style callbacks
			// are not set.
			Renamer renamer = new Renamer();
			renamer.RenameProgress = new EventHandler<ProgressChangedEventArgs>(progressChanged);
			renamer.RenameCompleted = new EventHandler<RunWorkerCompletedEventArgs>(undoCompleted);
			this.sb.ProgressVisible = true;
			// The menu passes the undo record as sender; the as cast yields null for any other
			// sender.
			renamer.StartUndo(sender as UndoInfomation);
		}

		private void undoCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			Debugger.Add("Undo completed");
			this.sb.ProgressVisible = false;
			this.tvExplorer.UpdateDirectory();
		}

		#endregion
	}
}
