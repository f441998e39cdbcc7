/*
 * Shows a checkable list of the files and folders to be renamed and fills in each row's new name
 * and target folder before the user confirms or cancels. A load starts in the FileList control,
 * which reports back through the callbacks wired in initializeControl. When a load or update
 * finishes, viewExplorerCompleted or updateListCompleted may start _bgwSetNewName. Its worker asks
 * the last-used RenameFormat for names and then sends each item to setNewNameProgress, which
 * writes that item's row. The toolbar ts is disabled while a load or a name pass runs, and the
 * same flag decides whether drops are accepted. The Start and Cancel buttons only set
 * DialogResult; the closing prompt, the saving of layout and the disposal of the worker follow
 * from that.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Diagnostics;

namespace Rexifer
{
    /// <summary>
    /// A form that holds the rename list while it is built and checked, and hands the checked items
    /// to whoever shows it.
    /// </summary>
    public class FrmFileList : Form
    {
        // 選択されたファイルのリストを表すListView
        private FileList lvFileList;
        /// <summary>
        /// Status bar that shows progress while a pass runs and the item and checked counts once it
        /// ends.
        /// </summary>
        private StatusBar sb;
        /// <summary>
        /// Toolbar whose Enabled flag marks the form as idle; it is false whenever a list load or a
        /// name pass is running.
        /// </summary>
        private ToolStrip ts;
        private ToolStripButton btnStart;
        private ToolStripButton btnCancel;
        private ToolStripButton btnSelectFiles;
        private ToolStripButton btnSelectDirectory;
        private ToolsTripInformation tsInfo;
        private ToolStripButton btnUpdate;

        /// <summary>
        /// 新しいファイル名、新しいディレクトリ名を生成するためのBackgroundWorker
        /// </summary>
        private BackgroundWorker _bgwSetNewName { get; set; }

        /// <summary>
        /// Passes the list's checked items straight through; after a Start click the form holds
        /// nothing else to read.
        /// </summary>
        public Exif[] CheckedExifItems
        {
            get { return lvFileList.CheckedExifItems; }
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="itemList">ファイル、ディレクトリが混じったパスの配列</param>
        public FrmFileList(string[] itemList)
        {
            // InitializeComponent sets the list's callbacks to null, so initializeControl must run
            // after it, and both must run before viewFileList starts a load that reports through
            // those callbacks.
            Debugger.Add("Create file list window");
            InitializeComponent();
            this.initializeControl();
            this.viewFileList(itemList);
        }

        /// <summary>
        /// 各コントロールのイベント等の初期化
        /// </summary>
        private void initializeControl()
        {
            // 自動サイズ調整を無効に
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Font = System.Drawing.SystemFonts.MessageBoxFont;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;

            // MessageBoxCを登録
            MessageBoxC.Regist(OwnerWindow.FileList, this);

            // SystemImageListをリスビューにセットする
            SystemImageList.SetLVImageList(this.lvFileList.Handle);
            // The toolbar stays off until the first load completes, so no button or drop can start
            // a second pass while this one runs.
            this.ts.Enabled = false;

            this.lvFileList.MouseDoubleClick += new MouseEventHandler(lvFileList_MouseDoubleClick);

            // BackgroundWorkerクラスのインスタンスを作成
            this._bgwSetNewName = new BackgroundWorker();
            // BackgroundWorkerを進行状況を報告できるように設定
            this._bgwSetNewName.WorkerReportsProgress = true;
            // BackgroundWorkerを中止できるように設定
            this._bgwSetNewName.WorkerSupportsCancellation = true;
            // BackgroundWorkerのDoWorkイベントハンドラを追加
            this._bgwSetNewName.DoWork += new DoWorkEventHandler(setNewNameDoWork);
            // BackgroundWorkerのProgressChangedイベントハンドラを追加
            this._bgwSetNewName.ProgressChanged += new ProgressChangedEventHandler(setNewNameProgress);
            // BackgroundWorkerのRunWorkerCompletedイベントハンドラを追加
            this._bgwSetNewName.RunWorkerCompleted += new RunWorkerCompletedEventHandler(setNewNameComplete);

            // The FileList control reports load and update progress, completion, status text, bar
            // style and check changes only through these delegates, so each must be set before
            // viewFileList or UpdateList is called.
            this.lvFileList.ViewProgress = new EventHandler<ProgressChangedEventArgs>(viewExplorerProgress);
            this.lvFileList.ViewCompleted = new EventHandler<RunWorkerCompletedEventArgs>(viewExplorerCompleted);
            this.lvFileList.UpdateCompleted = new EventHandler<RunWorkerCompletedEventArgs>(updateListCompleted);
            this.lvFileList.SetProgressStatus = new SetProgressStatusEvent(setProgressStatus);
            this.lvFileList.SetProgressStyle = new SetProgressStyleEvent(setProgressStyle);
            this.lvFileList.CheckChanged = new ItemCheckChangedEvent(itemCheckChanged);
        }

        /// <summary>
        /// Formのロードイベント
        /// </summary>
        /// <param name="sender">制御情報</param>
        /// <param name="e">イベント</param>
        private void Form_Load(object sender, EventArgs e)
        {
            // Restores the position and column widths that FrmFileList_FormClosed saved the last
            // time the form closed.
            Rexifer.Settings.Current.FileListFormPotition.LoadPotision(this);
            this.lvFileList.SetColumnsWdith(Settings.Current.FileListColumnsWidth);

            // 使用中のフォーマット情報をセット
            RenameFormat fmt = Settings.Current.LastFormat;
            // The format shown here is the same Settings.Current.LastFormat that setNewNameDoWork
            // later uses to build the names.
            this.tsInfo.SetInformation("使用フォーマット：", fmt.Name + " " + fmt.Format);
        }

        /// <summary>
        /// ファイル・ディレクトリのリストを表示する
        /// </summary>
        /// <param name="itemList">ファイル、ディレクトリが混じったパスの配列</param>
        private void viewFileList(string[] itemList)
        {
            // The toolbar is turned off before the load starts and back on by
            // viewExplorerCompleted or setNewNameComplete.
            this.sb.ProgressVisible = true;
            this.ts.Enabled = false;
            Debugger.Add("Creating rename file list");
            this.lvFileList.ViewList(itemList);
        }

        private void viewExplorerProgress(object sender, ProgressChangedEventArgs e)
        {
            if (this.sb != null)
            {
                this.sb.ProgressValue = e.ProgressPercentage;
            }
        }

        /// <summary>
        /// Runs when the list load ends and picks one of three paths: an empty list, a name pass,
        /// or a list that is ready at once.
        /// </summary>
        private void viewExplorerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            Debugger.Add("Rename file list created");
            if (e.Cancelled)
            {
                // A cancelled load means the form is closing. The worker is released here, unless
                // Dispose already released it while idle, and no name pass is started.
                if (this._bgwSetNewName != null)
                {
                    this._bgwSetNewName.Dispose();
                    this._bgwSetNewName = null;
                }
            }
            else
            {
                this.sb.ProgressVisible = false;
                // With no items, the file and folder buttons stay usable so the user can add
                // something, but Start and Update are turned off.
                if (lvFileList.Items.Count < 1)
                {
                    this.ts.Enabled = true;
                    this.sb.Status = "ファイル、フォルダを選択するかD&&Dしてください";
                    btnStart.Enabled = false;
                    btnUpdate.Enabled = false;
                }
                else if (Settings.Current.FileListShowNewFileName)
                {
                    this.sb.ProgressStatus = "新しいファイル名作成中...";
                    this.sb.ProgressStyle = ProgressBarStyle.Marquee;
                    Debugger.Add("Creating new file name");
                    Exif[] items = this.lvFileList.ExifItems;
                    this._bgwSetNewName.RunWorkerAsync(items);
                }
                else
                {
                    this.ts.Enabled = true;
                    btnStart.Enabled = (lvFileList.CheckedItemCount > 0);
                    // Update is offered only when some items, but not all, are checked. For
                    // example, 10 items with 3 checked enables it; 10 of 10 or 0 of 10 does not.
                    btnUpdate.Enabled = (lvFileList.CheckedItemCount > 0 && lvFileList.ItemCount!= lvFileList.CheckedItemCount);
                    this.sb.Status = "全 " + this.lvFileList.ItemCount.ToString("#,##0") + " アイテム : " +
                                           this.lvFileList.CheckedItemCount.ToString("#,##0") + " アイテム選択中";
                }
            }
        }

        /// <summary>
        /// After unchecked items are removed, the names are rebuilt only when new names are shown
        /// and RenameTag.HasVariableTag is set. Otherwise the toolbar comes back on and the names
        /// already in the rows are kept.
        /// </summary>
        private void updateListCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            Debugger.Add("Rename file list updated");

            if (Settings.Current.FileListShowNewFileName && RenameTag.HasVariableTag)
            {
                this.sb.ProgressVisible = true;
                this.sb.ProgressStatus = "新しいファイル名作成中...";
                this.sb.ProgressStyle = ProgressBarStyle.Marquee;
                Exif[] items = this.lvFileList.ExifItems;
                this._bgwSetNewName.RunWorkerAsync(items);
            }
            else
            {
                this.ts.Enabled = true;
                btnStart.Enabled = (lvFileList.CheckedItemCount > 0);
                btnUpdate.Enabled = (lvFileList.CheckedItemCount > 0 && lvFileList.ItemCount != lvFileList.CheckedItemCount);
            }
        }

        /// <summary>
        /// 新しいファイル名、ディレクトリ名を作成するBackgroundWorkerのDoWorkのイベントハンドラ
        /// </summary>
        /// <param name="sender">BackgroundWorker</param>
        /// <param name="e">DoWorkイベント</param>
        private void setNewNameDoWork(object sender, DoWorkEventArgs e)
        {
            // Runs on the worker thread. It first builds every name, then walks the items a second
            // time only to pass each one to the UI thread.
            Debugger.Add("Creating new file name");
            // ファイル数分取得し、配列に格納
            Exif[] eItems = (Exif[])e.Argument;

            Logger.Initialize();
            Logger.StartTimer();

            // RenameTag receives the same worker, so tag lookups that run inside SetNewFileNames
            // can see its state.
            RenameTag.Initialize(this._bgwSetNewName);

            // フォーマット情報
            RenameFormat fmt = Settings.Current.LastFormat;

            // 新しいファイル名算出
            fmt.SetNewFileNames(eItems, this._bgwSetNewName);

            // SetNewFileNames also calls ReportProgress, but without a UserState, so
            // setNewNameProgress ignores those reports and rows change only in the loop below.
            Logger.StopTimer();

            // 動作の停止要求が来てないかテスト
            for (int i = 0; i < eItems.Length; i++)
            {
                if (this._bgwSetNewName.CancellationPending)
                {
                    e.Cancel = true;
                    return;
                }
                // Each item travels as UserState so that setNewNameProgress can update its row on
                // the UI thread. The percent is truncated; with 3 items the values are 33, 66 and
                // 100.
                this._bgwSetNewName.ReportProgress((int)(((double)(i + 1) / (double)eItems.Length) * 100), eItems[i]);
            }
        }

        /// <summary>
        /// BackgroundWorkerのProgressChangedのイベントハンドラ
        /// </summary>
        /// <param name="sender">BackgroundWorker</param>
        /// <param name="e">ProgressChangedイベント</param>
        private void setNewNameProgress(object sender, ProgressChangedEventArgs e)
        {
            // Reports without an Exif, such as the bare ones from SetNewFileNames, and items that
            // are not attached to a ListViewItem are skipped.
            if (e.UserState is Exif && this.sb != null)
            {
                Exif item = e.UserState as Exif;
                if (!(item.Parent is ListViewItem))
                {
                    return;
                }

                ListViewItem lvItem = item.Parent as ListViewItem;

                string fileName = string.Empty;
                string dirName = string.Empty;
                // Ready shows the new name and folder. Same, Repetition and ToLong show an error
                // text, grey the row and uncheck it. Any other status, such as Error, leaves both
                // texts empty.
                switch (item.FileStatus)
                {
                    case NewFileStatus.Ready:
                        fileName = item.NewFileName;
                        dirName = item.NewFileDirectory;
                        break;
                    case NewFileStatus.Same:
                        fileName = "【E】リネーム前後のファイル名が同じです";
                        lvItem.ForeColor = System.Drawing.Color.DimGray;
                        lvItem.Checked = false;
                        break;
                    case NewFileStatus.Repetition:
                        fileName = "【E】ファイル名が重複します [" + item.NewFileName+"]";
                        lvItem.ForeColor = System.Drawing.Color.DimGray;
                        lvItem.Checked = false;
                        break;
                    case NewFileStatus.ToLong:
                        fileName = "【E】 ファイル名が長すぎます [" + item.NewFileName + "]";
                        lvItem.ForeColor = System.Drawing.Color.DimGray;
                        lvItem.Checked = false;
                        break;
                }

                // Columns are found by the ExplorerListViewColumnType stored in each subitem's Tag
                // rather than by position. Only the new-name and directory columns are written.
                for (int i=0; i<lvItem.SubItems.Count; i++)
                {
                    if (lvItem.SubItems[i].Tag is ExplorerListViewColumnType)
                    {
                        ExplorerListViewColumnType type = (ExplorerListViewColumnType)lvItem.SubItems[i].Tag;
                        if (type == ExplorerListViewColumnType.NewFileName)
                        {
                            lvItem.SubItems[i].Text = fileName;
                        }
                        else if (type == ExplorerListViewColumnType.DirectoryName)
                        {
                            // The directory column stays blank when the file keeps its folder, so
                            // only a move is shown.
                            if (item.FileInfo.DirectoryName != dirName)
                            {
                                lvItem.SubItems[i].Text = dirName;
                            }
                            else
                            {
                                lvItem.SubItems[i].Text = string.Empty;
                            }
                        }
                    }
                }
                
                // During a name pass the bar is set to Marquee, so a numeric value would not be
                // shown; it is written only when another style is active.
                if (this.sb.ProgressStyle != ProgressBarStyle.Marquee)
                {
                    this.sb.ProgressValue = e.ProgressPercentage;
                }
            }
        }

        /// <summary>
        /// 新しいファイル名、ディレクトリ名を作成するBackgroundWorkerのRunWorkerCompletedのイベントハンドラ
        /// </summary>
        /// <param name="sender">BackgroundWorker</param>
        /// <param name="e">RunWorkerCompletedイベント</param>
        private void setNewNameComplete(object sender, RunWorkerCompletedEventArgs e)
        {
            // A cancelled run comes from Dispose calling CancelAsync while the form closes, so the
            // worker is released here and the UI is left alone.
            Logger.StopTimer();
            Debugger.Add("New file name created");
            if (e.Cancelled)
            {
                this._bgwSetNewName.Dispose();
                this._bgwSetNewName = null;
            }
            else if (e.Error != null)
            {
                // The new names were not made, so nothing can be renamed from this list.
                Debugger.Add(e.Error.ToString());
                this.sb.ProgressVisible = false;
                this.sb.Status = "新しいファイル名の作成に失敗しました";
                this.ts.Enabled = true;
                btnStart.Enabled = false;
                btnUpdate.Enabled = false;
            }
            else
            {
                // On success the counts are shown again. They can differ from the counts before
                // the pass, because rows with errors were unchecked.
                this.sb.ProgressVisible = false;
                this.sb.Status = "全 " + this.lvFileList.ItemCount.ToString("#,##0") + " アイテム : " + 
                                       this.lvFileList.CheckedItemCount.ToString("#,##0") + " アイテム選択中";
                this.ts.Enabled = true;
                btnStart.Enabled = (lvFileList.CheckedItemCount>0);
                btnUpdate.Enabled = (lvFileList.CheckedItemCount > 0 && lvFileList.ItemCount != lvFileList.CheckedItemCount);
            }
        }

        private void setProgressStatus(string status)
        {
            if (this.sb != null)
            {
                this.sb.ProgressStatus = status;
            }
        }

        private void setProgressStyle(ProgressBarStyle style)
        {
            if (this.sb != null)
            {
                this.sb.ProgressStyle = style;
            }
        }

        /// <summary>
        /// Called by the list when a check box changes; it applies the same Start and Update rules
        /// as the completion handlers.
        /// </summary>
        private void itemCheckChanged(int itemCount, int chekedItemCount)
        {
            btnStart.Enabled = (chekedItemCount > 0);
            btnUpdate.Enabled = (chekedItemCount > 0 && itemCount != chekedItemCount);
            sb.Status = "全 " + itemCount.ToString("#,##0") + " アイテム : " + 
                                chekedItemCount.ToString("#,##0") + " アイテム選択中";
        }

        /// <summary>
        /// Formを閉じた際のイベントハンドラ
        /// ウィンドウ位置保存などを行います
        /// </summary>
        /// <param name="sender">制御情報</param>
        /// <param name="e">イベント</param>
        private void FrmFileList_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Column widths and position are saved here and read back in Form_Load.
            Settings.Current.FileListColumnsWidth = this.lvFileList.GetColumnsWdith();
            Settings.Current.FileListFormPotition.SavePotision(this);
        }

    #region "ハンドラ"

        private void btnStart_Click(object sender, EventArgs e)
        {
            // The prompt appears only when the setting is on and at least one item is unchecked.
            // Answering No leaves the form open without setting DialogResult.
            if (Settings.Current.FileListShowConfirm)
            {
                if (this.lvFileList.Items.Count != this.lvFileList.CheckedItemCount)
                {
                    string msg = "チェックの付いていないアイテムが存在します。\n";
                    if (Settings.Current.FileListShowNewFileName)
                    {
                        msg += "リネームには現在表示されている新しい名前が使用されます。\n";
                        msg += "新しい名前に更新するには「ファイルリストの更新」を実行してください。\n";
                    }
                    msg += "このままリネームを実行しますか？\n";
                    if (MessageBoxC.Show(OwnerWindow.FileList, msg, "リネーム実行", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                    {
                        return;
                    }
                }
            }

            // 親のフォームに移動する
            this.DialogResult = DialogResult.OK;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // 親のフォームに移動する
            this.DialogResult = DialogResult.Cancel;
        }

        private void btnSelectFiles_Click(object sender, EventArgs e)
        {
            // ダイアログからファイルを取得
            string[] files = FileControl.GetFilesFromDialog(this);
            // A dialog that returns null or no files starts no load and leaves the toolbar as it
            // is.
            if (files != null && files.Length != 0)
            {
                Debugger.Add("Files seletcted");
                this.viewFileList(files);
            }
        }

        private void btnSelectDirectory_Click(object sender, EventArgs e)
        {
            // ダイアログからフォルダを取得
            string dir = FileControl.GetDirectoryFromDialog(this);
            // A null or empty path means the dialog was dismissed, so no load starts.
            if (!string.IsNullOrEmpty(dir))
            {
                Debugger.Add("Directories seletcted");
                this.viewFileList(new string[] { dir });
            }
        }

        private void btnUpdate_Click(object sender, EventArgs e)
        {
            if (Settings.Current.FileListShowConfirm)
            {
                string msg = "チェックの付いていないアイテムをファイルリストから削除します。\n";
                if (Settings.Current.FileListShowNewFileName)
                {
                    msg += "必要に応じて新しいファイル名も更新されます。\n";
                }
                msg += "ファイルリストの更新を実行しますか？\n";
                if (MessageBoxC.Show(OwnerWindow.FileList, msg, "ファイルリスト更新", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                {
                    return;
                }
            }
            Debugger.Add("Updating file list");
            // The toolbar stays off until updateListCompleted, or setNewNameComplete after a
            // rebuilt name pass, turns it back on.
            this.ts.Enabled = false;
            this.lvFileList.UpdateList();
        }

        /// <summary>
        /// ダブルクリックでファイルを関連付けられたプログラムで開く
        /// </summary>
        /// <param name="sender">制御情報</param>
        /// <param name="e">イベント</param>
        private void lvFileList_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // A double-click away from any row returns null and is ignored.
            ListViewItem item = lvFileList.GetItemAt(e.X, e.Y);

            if (item == null)
            {
                return;
            }
            if (!(item.Tag is Exif))
            {
                return;
            }

            Exif eInfo = item.Tag as Exif;

            // プロセスを開始し、アソシエートされているプログラムを起動する
            try
            {
                // Process.Start with a file path opens it in the program the shell associates with
                // it. Any failure is reported to the user and logged instead of being thrown.
                Process.Start(eInfo.FilePath);
            }
            catch (Exception ex)
            {
                MessageBoxC.Show(OwnerWindow.FileList, "指定されたファイルが開けませんでした。\n" + eInfo.FilePath, "ファイルを開く", MessageBoxButtons.OK, MessageBoxIcon.None);
                Debugger.Add(ex.ToString());
            }
        }

    #endregion  // ハンドラ

        /// <summary>
        /// ドロップされた時
        /// </summary>
        /// <param name="sender">制御情報</param>
        /// <param name="e">イベント</param>
        private void FrmFileList_DragDrop(object sender, DragEventArgs e)
        {
            // While the toolbar is disabled the list or its new names are still being made, and a
            // drop is refused as the file and folder buttons are.
            if (!this.ts.Enabled)
            {
                return;
            }
            Debugger.Add("Files dropped");
            // ドロップされたファイルを配列で取得する
            string[] fileType1Array = e.Data.GetData(
                DataFormats.FileDrop, false) as string[];
            // Data that is not a file drop gives null from the cast, so it is ignored even though
            // DragEnter accepted it.
            if (fileType1Array != null && fileType1Array.Length != 0)
            {
                List<string> tmp = new List<string>(fileType1Array);
                // The paths are put in NumericComparer order before loading, so the list order
                // comes from that comparer and not from the order of the drop.
                tmp.Sort(new NumericComparer());
                // ファイルのリスト、ディレクトリのリストを取得
                this.viewFileList(tmp.ToArray());
            }
        }

        /// <summary>
        /// DragEnterイベント
        /// フォームの上にドラッグが進入した時に、マウスカーソルによるドロップを禁止しない
        /// </summary>
        /// <param name="sender">制御情報</param>
        /// <param name="e">イベント</param>
        private void FrmFileList_DragEnter(object sender, DragEventArgs e)
        {
            // Every drag is accepted as a copy; FrmFileList_DragDrop then sorts out which drops
            // hold files.
            e.Effect = DragDropEffects.Copy;
        }

        /// <summary>
        /// フォームのクローズイベント
        /// </summary>
        /// <param name="sender">制御情報</param>
        /// <param name="e">イベント</param>
        private void FrmFileList_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (Settings.Current.FileListShowConfirm)
            {
                // The prompt is skipped after a Start click (result OK) and when the list is
                // empty. Answering No cancels the close.
                if (this.DialogResult != DialogResult.OK && this.lvFileList.Items.Count > 0)
                {
                    string msg = "リネームをキャンセルしますか？";
                    if (MessageBoxC.Show(OwnerWindow.FileList, msg, "リネーム実行", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                    {
                        e.Cancel = true;
                    } 
                } 
            } 
        }

        protected override void Dispose(bool disposing)
        {
            // A busy worker cannot be disposed at once, so it is asked to cancel, and
            // setNewNameComplete disposes it when the Cancelled result arrives. An idle worker is
            // disposed here and set to null.
            if (this._bgwSetNewName.IsBusy)
            {
                this._bgwSetNewName.CancelAsync();
            }
            else
            {
                this._bgwSetNewName.Dispose();
                this._bgwSetNewName = null;
            }
            // The button images come from resources and are disposed here together with the child
            // controls, before base.Dispose.
            this.btnStart.Image.Dispose();
            this.btnCancel.Image.Dispose();
            this.btnUpdate.Image.Dispose();
            this.btnSelectDirectory.Image.Dispose();
            this.btnSelectFiles.Image.Dispose();
            foreach (Control c in this.Controls)
            {
                c.Dispose();
            }
            base.Dispose(disposing);
            GC.Collect();
        }

        #region "Form設計コード"
        /// <summary>
        /// Builds the controls and their layout. It sets every FileList callback to null, so
        /// initializeControl has to assign them after this call.
        /// </summary>
        private void InitializeComponent()
        {
            this.ts = new System.Windows.Forms.ToolStrip();
            this.btnCancel = new System.Windows.Forms.ToolStripButton();
            this.btnStart = new System.Windows.Forms.ToolStripButton();
            this.btnSelectFiles = new System.Windows.Forms.ToolStripButton();
            this.btnSelectDirectory = new System.Windows.Forms.ToolStripButton();
            this.btnUpdate = new System.Windows.Forms.ToolStripButton();
            this.lvFileList = new Rexifer.FileList();
            this.sb = new Rexifer.StatusBar();
            this.tsInfo = new Rexifer.ToolsTripInformation();
            this.ts.SuspendLayout();
            this.SuspendLayout();
            // 
            // ts
            // 
            this.ts.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.ts.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnCancel,
            this.btnStart,
            this.btnSelectFiles,
            this.btnSelectDirectory,
            this.btnUpdate});
            this.ts.Location = new System.Drawing.Point(0, 0);
            this.ts.Name = "ts";
            this.ts.Size = new System.Drawing.Size(696, 39);
            this.ts.TabIndex = 0;
            // 
            // btnCancel
            // 
            this.btnCancel.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.btnCancel.AutoSize = false;
            this.btnCancel.Image = global::Rexifer.Properties.Resources.image_cancel_32;
            this.btnCancel.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnCancel.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(120, 36);
            this.btnCancel.Text = "キャンセル";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnStart
            // 
            this.btnStart.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.btnStart.AutoSize = false;
            this.btnStart.Image = global::Rexifer.Properties.Resources.image_rename_32;
            this.btnStart.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnStart.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnStart.Name = "btnStart";
            this.btnStart.Size = new System.Drawing.Size(120, 36);
            this.btnStart.Text = "実行";
            this.btnStart.Click += new System.EventHandler(this.btnStart_Click);
            // 
            // btnSelectFiles
            // 
            this.btnSelectFiles.AutoSize = false;
            this.btnSelectFiles.Image = global::Rexifer.Properties.Resources.image_file_24;
            this.btnSelectFiles.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnSelectFiles.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnSelectFiles.Name = "btnSelectFiles";
            this.btnSelectFiles.Size = new System.Drawing.Size(120, 36);
            this.btnSelectFiles.Text = "ファイル選択";
            this.btnSelectFiles.Click += new System.EventHandler(this.btnSelectFiles_Click);
            // 
            // btnSelectDirectory
            // 
            this.btnSelectDirectory.AutoSize = false;
            this.btnSelectDirectory.Image = global::Rexifer.Properties.Resources.image_directory_24;
            this.btnSelectDirectory.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnSelectDirectory.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnSelectDirectory.Name = "btnSelectDirectory";
            this.btnSelectDirectory.Size = new System.Drawing.Size(120, 36);
            this.btnSelectDirectory.Text = "フォルダ選択";
            this.btnSelectDirectory.Click += new System.EventHandler(this.btnSelectDirectory_Click);
            // 
            // btnUpdate
            // 
            this.btnUpdate.AutoSize = false;
            this.btnUpdate.Image = global::Rexifer.Properties.Resources.image_reload_32;
            this.btnUpdate.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnUpdate.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnUpdate.Name = "btnUpdate";
            this.btnUpdate.Size = new System.Drawing.Size(120, 36);
            this.btnUpdate.Text = "リスト更新";
            this.btnUpdate.Click += new System.EventHandler(this.btnUpdate_Click);
            // 
            // lvFileList
            // 
            this.lvFileList.AllowColumnReorder = true;
            this.lvFileList.CheckBoxes = true;
            this.lvFileList.CheckChanged = null;
            this.lvFileList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvFileList.FullRowSelect = true;
            this.lvFileList.GridLines = true;
            this.lvFileList.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.lvFileList.IsDoubleClick = false;
            this.lvFileList.Location = new System.Drawing.Point(0, 64);
            this.lvFileList.Name = "lvFileList";
            this.lvFileList.SetProgressStatus = null;
            this.lvFileList.SetProgressStyle = null;
            this.lvFileList.Size = new System.Drawing.Size(696, 370);
            this.lvFileList.TabIndex = 2;
            this.lvFileList.UpdateCompleted = null;
            this.lvFileList.UpdateDirectory = null;
            this.lvFileList.UseCompatibleStateImageBehavior = false;
            this.lvFileList.View = System.Windows.Forms.View.Details;
            this.lvFileList.ViewCompleted = null;
            this.lvFileList.ViewProgress = null;
            // 
            // sb
            // 
            this.sb.BarStatus = Rexifer.StatusBarStatus.ListView;
            this.sb.Location = new System.Drawing.Point(0, 434);
            this.sb.Name = "sb";
            this.sb.ProgressStyle = System.Windows.Forms.ProgressBarStyle.Blocks;
            this.sb.Size = new System.Drawing.Size(696, 22);
            this.sb.Status = "";
            this.sb.TabIndex = 3;
            this.sb.Text = "statusBar1";
            // 
            // tsInfo
            // 
            this.tsInfo.CanOverflow = false;
            this.tsInfo.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.tsInfo.Location = new System.Drawing.Point(0, 39);
            this.tsInfo.Name = "tsInfo";
            this.tsInfo.Size = new System.Drawing.Size(696, 25);
            this.tsInfo.TabIndex = 1;
            this.tsInfo.Text = "toolsTripInformation1";
            // 
            // FrmFileList
            // 
            this.AllowDrop = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(696, 456);
            this.Controls.Add(this.lvFileList);
            this.Controls.Add(this.sb);
            this.Controls.Add(this.tsInfo);
            this.Controls.Add(this.ts);
            this.Name = "FrmFileList";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "ファイルリスト";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmFileList_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FrmFileList_FormClosed);
            this.Load += new System.EventHandler(this.Form_Load);
            this.DragDrop += new System.Windows.Forms.DragEventHandler(this.FrmFileList_DragDrop);
            this.DragEnter += new System.Windows.Forms.DragEventHandler(this.FrmFileList_DragEnter);
            this.ts.ResumeLayout(false);
            this.ts.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
