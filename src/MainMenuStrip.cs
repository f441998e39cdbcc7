/*
 * Builds the main window's menu bar with File, Tool and Help menus, and turns clicks either into
 * direct actions (opening paths through the shell, showing dialogs, exiting) or into calls on
 * delegate properties that the host form assigns. The constructor wires the handlers and builds
 * the fixed item tree. LoadSettings must then be called to fill the move-destination submenu and
 * the recent-folder list from Settings.Current, and it can be called again to rebuild them. Items
 * built from settings carry their folder path in Tag, and shared click handlers read that path
 * back from the sender. Each time the Tool menu opens, it checks whether the undo and log files
 * exist and enables those items to match.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Rexifer
{
    /// <summary>
    /// メインフォーム上部に表示するメニュー
    /// </summary>
    class MainMenuStrip : MenuStrip
    {
        #region コントロール

        // 組み込みコントロール

        private ToolStripMenuItem tsmiFile = new ToolStripMenuItem("ファイル(&F)");
        private ToolStripMenuItem tsmiTool = new ToolStripMenuItem("ツール(&T)");
        private ToolStripMenuItem tsmiHelp = new ToolStripMenuItem("ヘルプ(&H)");

        private ToolStripMenuItem tsmiFileSelectFiles = new ToolStripMenuItem("ファイル選択(&F)");
        private ToolStripMenuItem tsmiFileSelectDirectory = new ToolStripMenuItem("フォルダ選択(&D)");
        /// <summary>
        /// Its dropdown is rebuilt by LoadRecentDirectories. This item has no click handler of its
        /// own; only the generated child items react to clicks.
        /// </summary>
        private ToolStripMenuItem tsmiFileRecentDirectories = new ToolStripMenuItem("最近使用したフォルダ(&R)");
        private ToolStripMenuItem tsmiFileExit = new ToolStripMenuItem("終了(&X)");

        private ToolStripMenuItem tsmiToolUndo = new ToolStripMenuItem("直前のリネームを戻す(&U)");
        private ToolStripMenuItem tsmiToolLog = new ToolStripMenuItem("ログ表示(&L)");
        /// <summary>
        /// Parent of the destination items. Its dropdown is cleared and refilled on every
        /// LoadSettings call, so it stays empty until that method has run once.
        /// </summary>
        private ToolStripMenuItem tsmiToolMoveDirectory = new ToolStripMenuItem("移動先フォルダを開く(&M)");
        /// <summary>
        /// These four fixed items share tsmiToolMoveDirectory_Click. LoadSettings puts each one's
        /// configured folder path into Tag and disables the item when that path is null or empty.
        /// </summary>
        private ToolStripMenuItem tsmiToolMoveDirectoryExif = new ToolStripMenuItem("Exif形式ファイル(&E)");
        private ToolStripMenuItem tsmiToolMoveDirectoryMovie = new ToolStripMenuItem("動画ファイル(&M)");
        private ToolStripMenuItem tsmiToolMoveDirectoryAudio = new ToolStripMenuItem("音声ファイル(&A)");
        private ToolStripMenuItem tsmiToolMoveDirectoryOther = new ToolStripMenuItem("その他ファイル(&O)");
        /// <summary>
        /// Holds the items generated from Settings.Current.MoveDirectoryTags. This class owns them:
        /// they are disposed and recreated on each LoadSettings call and disposed again in Dispose.
        /// </summary>
        private List<ToolStripMenuItem> tsmiToolMoveDirectoryTag = new List<ToolStripMenuItem>();
        private ToolStripMenuItem tsmiToolOption = new ToolStripMenuItem("オプション(&O)");

        private ToolStripMenuItem tsmiHelpHelp = new ToolStripMenuItem("ヘルプ(&H)");
        private ToolStripMenuItem tsmiHelpWeb = new ToolStripMenuItem("Webページ(&W)");
        private ToolStripMenuItem tsmiHelpBbs = new ToolStripMenuItem("サポートBBS(&S)");
        private ToolStripMenuItem tsmiHelpUpdate = new ToolStripMenuItem("更新確認(&U)");
        private ToolStripMenuItem tsmiHelpVersion = new ToolStripMenuItem("バージョン情報(&V)");

        #endregion

        /// <summary>
        /// コントロールの初期化を行います
        /// </summary>
        public MainMenuStrip()
        {
            // Only the static tree and handlers are set up here; the settings-dependent submenus
            // stay empty until LoadSettings is called.
            initializeControl();
        }

        /// <summary>
        /// リソースを解放する
        /// </summary>
        /// <param name="disposing">リソースを解放するには、true。それ以外は、false</param>
        protected override void Dispose(bool disposing)
        {
            // Managed cleanup runs only when disposing is true; on the finalizer path, control
            // goes straight to base.Dispose.
            if (disposing)
            {
                // 子メニューを解放
                for (int i = 0; i < Items.Count; ++i)
                {
                    // Disposes the three top-level menus that initializeControl added to Items.
                    Items[i].Dispose();
                }

                // tagデータ用メニュー
                for (int i = 0; i < tsmiToolMoveDirectoryTag.Count; ++i)
                {
                    // The generated tag items are disposed explicitly here, just as LoadSettings
                    // does before it rebuilds them.
                    tsmiToolMoveDirectoryTag[i].Dispose();
                }

                // メインメニュー
                tsmiFile = null;
                tsmiTool = null;
                tsmiHelp = null;

                // ファイル
                tsmiFileSelectDirectory = null;
                tsmiFileSelectFiles = null;
                tsmiFileExit = null;

                // ツール
                tsmiToolUndo = null;
                tsmiToolLog = null;
                tsmiToolMoveDirectory = null;
                tsmiToolMoveDirectoryExif = null;
                tsmiToolMoveDirectoryMovie = null;
                tsmiToolMoveDirectoryAudio = null;
                tsmiToolMoveDirectoryOther = null;
                // The list is cleared rather than set to null, because it is a collection the
                // class keeps using, not a single item reference.
                tsmiToolMoveDirectoryTag.Clear();
                tsmiToolOption = null;

                // ヘルプ
                tsmiHelpHelp = null;
                tsmiHelpBbs = null;
                tsmiHelpUpdate = null;
                tsmiHelpVersion = null;
            }

            // Base disposal runs on both the disposing and finalizer paths.
            base.Dispose(disposing);
        }

        /// <summary>
        /// コントロールの初期化を行います
        /// </summary>
        private void initializeControl()
        {
            // ファイル
            tsmiFileSelectDirectory.Click += tsmiFileSelectDirectory_Click;
            tsmiFileSelectDirectory.ShortcutKeys = Keys.Control | Keys.D;
            tsmiFileSelectDirectory.Image = Rexifer.Properties.Resources.image_directory_24;
            tsmiFileSelectFiles.Click += tsmiFileSelectFiles_Click;
            tsmiFileSelectFiles.ShortcutKeys = Keys.Control | Keys.F;
            tsmiFileSelectFiles.Image = Rexifer.Properties.Resources.image_file_24;
            tsmiFileExit.Click += tsmiFileExit_Click;

            // The array order sets the display order. The separators are created inline and kept
            // in no field, so they can only be reached through DropDownItems.
            tsmiFile.DropDownItems.AddRange(new ToolStripItem[] { 
                tsmiFileSelectFiles, 
                tsmiFileSelectDirectory,
                new ToolStripSeparator(),
                tsmiFileRecentDirectories,
                new ToolStripSeparator(),
                tsmiFileExit });

            // ツール
            tsmiToolUndo.Click += tsmiToolUndo_Click;
            tsmiToolLog.Click += tsmiToolLog_Click;

            // All four fixed destination items share one handler that reads the folder path from
            // the clicked item's Tag. The same handler therefore also serves the generated tag
            // items.
            tsmiToolMoveDirectoryExif.Click += tsmiToolMoveDirectory_Click;
            tsmiToolMoveDirectoryMovie.Click += tsmiToolMoveDirectory_Click;
            tsmiToolMoveDirectoryAudio.Click += tsmiToolMoveDirectory_Click;
            tsmiToolMoveDirectoryOther.Click += tsmiToolMoveDirectory_Click;

            tsmiToolOption.Click += tsmiToolOption_Click;

            // tsmiToolMoveDirectory is added here with no children; LoadSettings supplies them.
            tsmiTool.DropDownItems.AddRange(new ToolStripItem[] { 
                tsmiToolUndo, 
                new ToolStripSeparator(),
                tsmiToolLog,
                tsmiToolMoveDirectory,
                new ToolStripSeparator(),
                tsmiToolOption });
            // The Undo and Log states are recomputed every time the menu opens, so undo or log
            // files created or deleted while the program runs show up the next time it opens.
            tsmiTool.DropDownOpened += tsmiTool_DropDownOpened;

            // ヘルプ
            tsmiHelpHelp.Click += tsmiHelpHelp_Click;
            tsmiHelpHelp.ShortcutKeys = Keys.F1;
            tsmiHelpHelp.Image = Rexifer.Properties.Resources.image_help_16;
            tsmiHelpWeb.Click += tsmiHelpWeb_Click;
            tsmiHelpBbs.Click += tsmiHelpBbs_Click;
            tsmiHelpUpdate.Click += tsmiHelpUpdate_Click;
            tsmiHelpUpdate.Image = Rexifer.Properties.Resources.image_update_16;
            tsmiHelpVersion.Click += tsmiHelpVersion_Click;

            tsmiHelp.DropDownItems.AddRange(new ToolStripItem[] { 
                tsmiHelpHelp,
                new ToolStripSeparator(),
                tsmiHelpWeb, 
                tsmiHelpBbs,
                new ToolStripSeparator(),
                tsmiHelpUpdate, 
                tsmiHelpVersion });

            // コントロールへ追加
            this.Items.AddRange(new ToolStripItem[] { 
                tsmiFile,
                tsmiTool,
                tsmiHelp });
        }

        #region イベント(EventArgs型)

        /// <summary>
        /// 設定再読み込みイベント
        /// </summary>
        public NoArgumentsEvent ReloadSettings { get; set; }

        /// <summary>
        /// ファイル選択処理(複数選択)イベント
        /// </summary>
        public EventHandler<EventArgs> SelectFilesEvent { get; set; }

        /// <summary>
        /// フォルダ選択イベント
        /// </summary>
        public EventHandler<EventArgs> SelectDirectoryEvent { get; set; }

        /// <summary>
        /// フォルダ移動イベント
        /// </summary>
        public EventHandler<EventArgs> MoveDirectory { get; set; }

        /// <summary>
        /// オプションフォーム起動イベント
        /// </summary>
        public EventHandler<EventArgs> ChangeSettingsEvent { get; set; }

        /// <summary>
        /// ファイル名を元に戻す
        /// </summary>
        public EventHandler<EventArgs> ExecuteUndoEvent { get; set; }

        #endregion

        #region publicメソッド

        /// <summary>
        /// 設定を読み込みます
        /// </summary>
        public void LoadSettings()
        {
            // 最近使用したフォルダ
            LoadRecentDirectories();

            // 移動先フォルダ
            tsmiToolMoveDirectory.DropDownItems.Clear();

            // Tag carries the path to the click handler. An unset destination is still listed but
            // disabled, so it can't be clicked.
            tsmiToolMoveDirectoryExif.Tag = Settings.Current.MoveDirectoryPathExif;
            tsmiToolMoveDirectoryExif.Enabled = !string.IsNullOrEmpty(Settings.Current.MoveDirectoryPathExif);

            tsmiToolMoveDirectoryAudio.Tag = Settings.Current.MoveDirectoryPathAudio;
            tsmiToolMoveDirectoryAudio.Enabled = !string.IsNullOrEmpty(Settings.Current.MoveDirectoryPathAudio);

            tsmiToolMoveDirectoryMovie.Tag = Settings.Current.MoveDirectoryPathMovie;
            tsmiToolMoveDirectoryMovie.Enabled = !string.IsNullOrEmpty(Settings.Current.MoveDirectoryPathMovie);

            tsmiToolMoveDirectoryOther.Tag = Settings.Current.MoveDirectoryPathOther;
            tsmiToolMoveDirectoryOther.Enabled = !string.IsNullOrEmpty(Settings.Current.MoveDirectoryPathOther);

            // The fixed display order is Exif, Movie, Audio, Other, which differs from the order
            // the Tag and Enabled assignments above set them.
            tsmiToolMoveDirectory.DropDownItems.AddRange(new ToolStripItem[] { 
                tsmiToolMoveDirectoryExif,
                tsmiToolMoveDirectoryMovie,
                tsmiToolMoveDirectoryAudio,
                tsmiToolMoveDirectoryOther });

            // Tag
            for (int i = 0; i < tsmiToolMoveDirectoryTag.Count; ++i)
            {
                // Items from the previous call were already removed from DropDownItems by the
                // Clear above. They are disposed here before the list is emptied and rebuilt, so
                // repeated calls don't leave them alive.
                tsmiToolMoveDirectoryTag[i].Dispose();
            }

            tsmiToolMoveDirectoryTag.Clear();

            // nullになることはないだろうが
            if (Settings.Current.MoveDirectoryTags != null)
            {
                // The index i follows the position in the settings array even when empty entries
                // are skipped, so the numbers can have gaps. For example, tags ["A", "", "C"] give
                // "<MD&1> A" and "<MD&3> C".
                for (int i = 0; i < Settings.Current.MoveDirectoryTags.Length; ++i)
                {
                    if (!string.IsNullOrEmpty(Settings.Current.MoveDirectoryTags[i]))
                    {
                        // +1表記
                        string number = (i + 1).ToString();
                        // The "&" makes the first digit of the number the keyboard mnemonic; for i
                        // = 9 the text is "<MD&10> ...", so the mnemonic is '1'.
                        string path = "<MD&" + number + "> " + Settings.Current.MoveDirectoryTags[i];

                        // The label carries the number prefix, while Tag keeps the raw path that
                        // Process.Start receives.
                        ToolStripMenuItem item = new ToolStripMenuItem(path);
                        item.Tag = Settings.Current.MoveDirectoryTags[i];
                        item.Click += tsmiToolMoveDirectory_Click;

                        tsmiToolMoveDirectoryTag.Add(item);
                    }
                }

                // A separator is added only when at least one tag item was built, so an empty tag
                // list leaves no trailing separator.
                if (tsmiToolMoveDirectoryTag.Count > 0)
                {
                    tsmiToolMoveDirectory.DropDownItems.Add(new ToolStripSeparator());
                    tsmiToolMoveDirectory.DropDownItems.AddRange(tsmiToolMoveDirectoryTag.ToArray());
                }
            }
        }

        #region 最近使用したフォルダ設定

        /// <summary>
        /// 最近使用したフォルダ設定を読み込みます
        /// </summary>
        public void LoadRecentDirectories()
        {
            // Mnemonic digits for the entries; the tenth entry uses "0" so every entry gets a
            // single-key shortcut.
            string[] number = new string[] { "1", "2", "3", "4", "5", "6", "7", "8", "9", "0" };
            // Clearing first makes repeated calls replace the entries instead of adding to them.
            // It also leaves the submenu empty when the method returns early below.
            tsmiFileRecentDirectories.DropDownItems.Clear();

            if (Settings.Current.RecentDirectories == null || Settings.Current.RecentDirectories.Length == 0)
            {
                return;
            }

            // At most 10 entries are shown, matching the length of the number array; any further
            // entries in the settings are ignored.
            for (int i = 0; i < Settings.Current.RecentDirectories.Length && i < 10; ++i)
            {
                string path = Settings.Current.RecentDirectories[i];

                // An empty entry is skipped but still uses up its digit. For example, ["C:\a", "",
                // "C:\b"] produces "(&1)" and "(&3)".
                if (string.IsNullOrEmpty(path))
                {
                    continue;
                }

                ToolStripMenuItem tsmi = new ToolStripMenuItem();
                // Only the display text is shortened, by ShellAPI.GetCompactPath with 64; Tag
                // keeps the full path that the click handler passes on.
                tsmi.Text = @"(&" + number[i] + ") " + ShellAPI.GetCompactPath(path, 64);
                tsmi.Tag = path;
                // Clicking one of these entries raises MoveDirectory with the path rather than
                // opening the folder in the shell.
                tsmi.Click += tsmiToolRecentDirectory_Click;

                // 追加
                tsmiFileRecentDirectories.DropDownItems.Add(tsmi);
            }
        }

        #endregion

        #endregion

        #region 各メニューボタンのクリックイベントメソッド

        /// <summary>
        /// ファイル選択処理を行います
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="e">マウス情報</param>
        private void tsmiFileSelectFiles_Click(object sender, EventArgs e)
        {
            // The delegate properties are optional; if the host leaves one unassigned, the click
            // does nothing. The other event raisers below follow the same pattern.
            if (SelectFilesEvent != null)
            {
                SelectFilesEvent(sender, e);
            }
        }

        /// <summary>
        /// フォルダ選択メソッドを開く
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="e">マウス情報</param>
        private void tsmiFileSelectDirectory_Click(object sender, EventArgs e)
        {
            if (SelectDirectoryEvent != null)
            {
                SelectDirectoryEvent(sender, e);
            }
        }

        /// <summary>
        /// 移動先フォルダをExplorerで開く
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="e">マウス情報</param>
        private void tsmiToolMoveDirectory_Click(object sender, EventArgs e)
        {
            // The sender is expected to be a ToolStripMenuItem whose Tag holds a folder path
            // string; the fixed destination items and the generated tag items are both set up this
            // way.
            ToolStripMenuItem tsmi = sender as ToolStripMenuItem;
            string path = tsmi.Tag as string;

            // A null or empty Tag makes the click do nothing.
            if (!string.IsNullOrEmpty(path))
            {
                try
                {
                    // Process.Start hands the folder path to the shell, which opens it in a file
                    // window.
                    System.Diagnostics.Process.Start(path);
                }
                catch
                {
                    // Any exception from the start attempt, for example for a missing folder, is
                    // reported in a message box that shows the path instead of letting the
                    // exception propagate.
                    MessageBoxC.Show(OwnerWindow.Main,
                        "指定されたフォルダが開けませんでした。\n" + path,
                        "移動先フォルダを開く",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.None);
                }
            }
        }

        /// <summary>
        /// 最近使用したフォルダ選択メソッドを開く
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="e">マウス情報</param>
        private void tsmiToolRecentDirectory_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem tsmi = sender as ToolStripMenuItem;
            string path = tsmi.Tag as string;

            if (!string.IsNullOrEmpty(path))
            {
                if (MoveDirectory != null)
                {
                    // The path string is passed as the sender, so MoveDirectory subscribers get
                    // the folder from sender rather than from the event args.
                    MoveDirectory(path, e);
                }
            }
        }

        /// <summary>
        /// 終了処理を行います
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="e">マウス情報</param>
        private void tsmiFileExit_Click(object sender, EventArgs e)
        {
            Application.Exit();
        }

        /// <summary>
        /// ツールメニューを表示する
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="e">マウス情報</param>
        private void tsmiTool_DropDownOpened(object sender, EventArgs e)
        {
            // Both paths are resolved by FileControl.GetExecutableFilePath from resource file
            // names; tsmiToolLog_Click resolves the log path the same way.
            string undoFilePath = FileControl.GetExecutableFilePath(Rexifer.Properties.Resources.UndoInfoFileName);
            string logFilePath = FileControl.GetExecutableFilePath(Rexifer.Properties.Resources.LogFileName);

            tsmiToolUndo.Enabled = System.IO.File.Exists(undoFilePath);
            tsmiToolLog.Enabled = System.IO.File.Exists(logFilePath);
        }

        /// <summary>
        /// ファイル名を元に戻す
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="e">マウス情報</param>
        private void tsmiToolUndo_Click(object sender, EventArgs e)
        {
            // The using block disposes the dialog after UndoInformation has been read.
            // ExecuteUndoEvent is raised only when the dialog returns OK and supplies a non-null
            // object, which is passed as the sender.
            using (FrmUndo form = new FrmUndo())
            {
                if (form.ShowDialog() == DialogResult.OK)
                {
                    UndoInfomation undo = form.UndoInformation;

                    if (undo != null)
                    {
                        if (ExecuteUndoEvent != null)
                        {
                            ExecuteUndoEvent(undo, e);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// ログファイルを開く
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="e">マウス情報</param>
        private void tsmiToolLog_Click(object sender, EventArgs e)
        {
            string path = FileControl.GetExecutableFilePath(Rexifer.Properties.Resources.LogFileName);

            // Existence is checked again here because the file may have been removed after the
            // menu opened and enabled this item.
            if (System.IO.File.Exists(path))
            {
                System.Diagnostics.Process.Start(path);
            }
            else
            {
                MessageBoxC.Show(OwnerWindow.Main, "ログファイルがありません。", "ログ表示", MessageBoxButtons.OK, MessageBoxIcon.None);
            }
        }

        /// <summary>
        /// オプションフォームを開く
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="e">マウス情報</param>
        private void tsmiToolOption_Click(object sender, EventArgs e)
        {
            // Opens the option dialog on its Settings tab. ReloadSettings is raised only on OK, so
            // cancelling leaves the menus and settings in use unchanged.
            using (FrmOption option = new FrmOption(OptionTabIndex.Settings))
            {
                if (option.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    if (ReloadSettings != null)
                    {
                        ReloadSettings();
                    }
                }
            }
        }

        /// <summary>
        /// ヘルプを開く
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="e">マウス情報</param>
        private void tsmiHelpHelp_Click(object sender, EventArgs e)
        {
            string fileName = Rexifer.Properties.Resources.HelpFileName;
            string path = FileControl.GetExecutableFilePath(fileName);

            // When the help file is missing, a message box names the expected file name instead of
            // the help viewer being opened.
            if (System.IO.File.Exists(path))
            {
                // Help.ShowHelp is given a null parent and opens the file at its table of
                // contents.
                Help.ShowHelp(null, path, HelpNavigator.TableOfContents);
            }
            else
            {
                MessageBoxC.Show(
                    OwnerWindow.Main,
                    "ヘルプファイルが見つかりません。\nRexifer.exeと同じフォルダに「" + fileName +
                    "」というファイル名で保存してください", "ヘルプ表示", MessageBoxButtons.OK, MessageBoxIcon.None);
            }
        }

        /// <summary>
        /// Webページを開く
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="e">マウス情報</param>
        private void tsmiHelpWeb_Click(object sender, EventArgs e)
        {
            // The web page address comes from the resources and is opened by the shell, like the
            // BBS address below.
            System.Diagnostics.Process.Start(Rexifer.Properties.Resources.UrlSoftwarePage);
        }

        /// <summary>
        /// サポートBBSを開く
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="e">マウス情報</param>
        private void tsmiHelpBbs_Click(object sender, EventArgs e)
        {
            System.Diagnostics.Process.Start(Rexifer.Properties.Resources.UrlSupportBBS);
        }

        /// <summary>
        /// バージョン情報ウィンドウを開きます
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="e">マウス情報</param>
        private void tsmiHelpVersion_Click(object sender, EventArgs e)
        {
            using (FrmVersion form = new FrmVersion())
            {
                // Modal; the result is ignored and the form is disposed when the using block ends.
                form.ShowDialog();
            }
        }

        /// <summary>
        /// 更新確認をする
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="e">マウス情報</param>
        private void tsmiHelpUpdate_Click(object sender, EventArgs e)
        {
            // The checker gets the parent form, which is null if the strip is not hosted directly on a form.
            new UpdateChecker(UpdateCheckMode.User, this.Parent as Form);
        }

        #endregion
    }
}
