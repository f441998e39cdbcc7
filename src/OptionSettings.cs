/*
 * A settings tab, built as an Option subclass, that ties the Settings object to check boxes, two
 * startup-folder radio buttons and a text box, and manages a "Send To" shortcut to the running
 * program. LoadSettings copies values from Settings into the controls, and SaveSettings copies
 * them back. Edits to the bound controls raise StatusChanged so the host can tell that something
 * changed. The Send To group reads a folder path from tbSendToDirectory and uses it to create,
 * delete or open the location of a ShellLink that points at Application.ExecutablePath. The
 * constructor builds the controls, then applies the system font and fills in the Send To folder.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Text;
using System.ComponentModel;
using System.Diagnostics;

using Rexifer.Properties;

namespace Rexifer {
	/// <summary>
	/// オプション -> 基本設定タブ
	/// </summary>
	public class OptionSettings : Option {
		private GroupBox gbSendTo;
		/// <summary>
		/// Shared input for the register, delete and open-folder buttons; it is not saved to
		/// Settings and has no change handler, so editing it raises no StatusChanged.
		/// </summary>
		private AutoSelectTextBox tbSendToDirectory;
		private Button btnSelectSendToDirectory;
		private Label labRegistDirectory;
		private Button btnGetSendToDirectory;
		private Button btnOpenShortcutDirecotry;
		private Button btnDeleteShortcut;
		private Button btnRegistShortcut;
		private GroupBox gbStartDirectory;
		private RadioButton rbStartupLast;
		/// <summary>
		/// Its Checked state decides whether tbStartDirectory is enabled; the designer checks it at
		/// first.
		/// </summary>
		private RadioButton rbStartupDirectory;
		private Button btnSelectStartDirectory;
		private AutoSelectTextBox tbStartDirectory;
		private CheckBox cbAutoUpdate;
		private CheckBox cbLogging;

		/// <summary>
		/// Bound to Settings.ShowChecked, which is a separate setting from FileListShowChecked in
		/// the file-list group.
		/// </summary>
		private CheckBox cbShowChecked;
		private CheckBox cbRenameNoExif;
		private CheckBox cbFileListShowConfirm;
		private CheckBox cbFileListShowNewFileName;
		private CheckBox cbFileListShowFullPath;
		private GroupBox gbFileList;
		private CheckBox cbFileListShowChecked;
		private CheckBox cbDebugging;
		private CheckBox cbExifSearch;
		private Label labDebugging;
		private CheckBox cbExpandDirectories;

		/// <summary>
		/// Constractor
		/// </summary>
		public OptionSettings() {
			InitializeComponent();
			// This runs after InitializeComponent because it writes into tbSendToDirectory, which
			// is null until the designer code creates it.
			initializeControl();
		}

		#region Public / Protected Methods
		/// <summary>
		/// ロード
		/// </summary>
		/// <param name="settings"></param>
		public override void LoadSettings(Settings settings) {
			// Changing Checked here can fire settings_CheckedChanged, so loading may raise
			// StatusChanged just as a user edit does.
			this.cbAutoUpdate.Checked = settings.UpdateCheckOnStartup;
			this.cbShowChecked.Checked = settings.ShowChecked;
			this.cbExpandDirectories.Checked = settings.ExpandDirectoriesOnStartup;
			this.cbLogging.Checked = settings.Logging;
			this.cbDebugging.Checked = settings.Debugging;
			this.cbFileListShowConfirm.Checked = settings.FileListShowConfirm;
			this.cbFileListShowNewFileName.Checked = settings.FileListShowNewFileName;
			this.cbFileListShowFullPath.Checked = settings.FileListShowFullPath;
			this.cbFileListShowChecked.Checked = settings.FileListShowChecked;
			this.cbExifSearch.Checked = settings.ExifSearch;
			this.cbRenameNoExif.Checked = settings.RenameNoExifFile;
			// Any StartupDirectory value other than Last selects the specified-folder button; both
			// buttons are in gbStartDirectory, so checking one clears the other.
			if (settings.StartupDirectory == StartupDirectory.Last) {
				this.rbStartupLast.Checked = true;
			}
			else {
				this.rbStartupDirectory.Checked = true;
			}
			// The path is loaded in both modes, so a saved folder survives while Last is chosen;
			// the box is only disabled.
			this.tbStartDirectory.Text = settings.StartupDirectoryPath;
		}

		/// <summary>
		/// セーブ
		/// </summary>
		/// <param name="settings"></param>
		public override void SaveSettings(Settings settings) {
			settings.UpdateCheckOnStartup = this.cbAutoUpdate.Checked;
			settings.ShowChecked = this.cbShowChecked.Checked;
			settings.ExpandDirectoriesOnStartup = this.cbExpandDirectories.Checked;
			settings.Logging = this.cbLogging.Checked;
			settings.Debugging = this.cbDebugging.Checked;
			settings.FileListShowConfirm = this.cbFileListShowConfirm.Checked;
			settings.FileListShowNewFileName = this.cbFileListShowNewFileName.Checked;
			settings.FileListShowFullPath = this.cbFileListShowFullPath.Checked;
			settings.FileListShowChecked = this.cbFileListShowChecked.Checked;
			settings.ExifSearch = this.cbExifSearch.Checked;
			settings.RenameNoExifFile = this.cbRenameNoExif.Checked;
			// When Last is not selected, the result is always Specification, so any other enum
			// value read by LoadSettings becomes Specification here.
			if (this.rbStartupLast.Checked == true) {
				settings.StartupDirectory = StartupDirectory.Last;
			}
			else {
				settings.StartupDirectory = StartupDirectory.Specification;
			}
			// The text is stored unvalidated and in either mode, the mirror of LoadSettings.
			settings.StartupDirectoryPath = this.tbStartDirectory.Text;
		}

		/// <summary>
		/// 各コントロールを初期化
		/// </summary>
		protected override void initializeControl() {

			// フォント初期化 / ダイアログボックス・ メッセージボックスのダイアログで使うシステムフォント。
			this.AutoScaleMode = AutoScaleMode.None;
			// With AutoScaleMode set to None, the font change does not trigger automatic scaling;
			// the next line then puts the mode back to Font.
			this.Font = SystemFonts.MessageBoxFont;
			this.AutoScaleMode = AutoScaleMode.Font;

			// 送信先ボタンのフォルダパスが表示されなくのを防ぐために一度呼び出している。
			btnGetSendToDirectory_Click(null, null);

		}
		#endregion

		#region Event(control)
		/// <summary>
		/// 起動時に開くフォルダの選択状態を変更
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void rbStartupDirectory_CheckedChanged(object sender, EventArgs e) {
			// Both radio buttons route here, so it runs for each switch; the null check covers the
			// case where nothing has subscribed.
			this.tbStartDirectory.Enabled = this.rbStartupDirectory.Checked;
			if (StatusChanged != null) {
				StatusChanged(sender, e);
			}
		}

		/// <summary>
		/// 起動時に開くフォルダを選択
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnSelectStartDirectory_Click(object sender, EventArgs e) {
			// The dialog opens at the current text; a null or empty result leaves the box
			// unchanged. Setting Text raises TextChanged and so StatusChanged.
			string directory = FileControl.GetDirectoryFromDialog(this.ParentForm, this.tbStartDirectory.Text, "起動時に開くフォルダを選択してください。", true);
			if (string.IsNullOrEmpty(directory) == false) {
				this.tbStartDirectory.Text = directory;
			}
		}

		/// <summary>
		/// 送信先のパスを取得
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnGetSendToDirectory_Click(object sender, EventArgs e) {
			// Called from initializeControl with null arguments, so it must not use sender or e.
			this.tbSendToDirectory.Text = Environment.GetFolderPath(Environment.SpecialFolder.SendTo);
		}

		/// <summary>
		/// 送信先のフォルダパスを選択
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnSelectSendToDirectory_Click(object sender, EventArgs e) {
			string directory = FileControl.GetDirectoryFromDialog(this.ParentForm, this.tbSendToDirectory.Text,  "ショートカットを作成するフォルダを選択してください。", true);
			if (string.IsNullOrEmpty(directory) == false) {
				this.tbSendToDirectory.Text = directory;
			}
		}

		/// <summary>
		/// ショートカットの登録処理
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnRegistShortcut_Click(object sender, EventArgs e) {
			
			// It stays empty unless the try block below assigns it; each failure in that block
			// returns before it is used.
			string shortcutPath = string.Empty;
			// An empty box stops here, before Path.Combine. An invalid path makes the try block
			// below throw, and the handler then says so.
			string directory = this.tbSendToDirectory.Text;
			if (string.IsNullOrEmpty(directory)) {
				MessageBoxC.Show(OwnerWindow.Option, "ショートカットを登録するフォルダが入力されていません。", "ショートカット登録 (SendTo)", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				return;
			}

			// パスを固定
			try {
				// フォルダパスの最後に区切り文字はいらない
				directory = FileControl.TrimTrailingSeparators(directory);
				// テキストを変更
				this.tbSendToDirectory.Text = directory;
				// フルパス作成
				shortcutPath = Path.Combine(directory, Resources.ShortcutFileName);
				// ファイルが既に存在する場合は終了
				if (File.Exists(shortcutPath) == true) {
					// An existing shortcut is never overwritten; the return leaves the method from
					// inside the try block.
					MessageBoxC.Show(OwnerWindow.Option, "既に登録されています。", "ショートカット登録 (SendTo)", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					return;
				}
			}
			catch {
				// パスが不正
				MessageBoxC.Show(OwnerWindow.Option, "指定されたフォルダが正しくありません。", "ショートカット登録 (SendTo)", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				return;
			}

			// フォルダが存在しない場合は作成して登録する
			if (Directory.Exists(Path.GetDirectoryName(shortcutPath)) == false) {
				// GetDirectoryName recovers the folder from the combined path: for C:\Foo it is
				// C:\Foo\ plus the shortcut file name, which gives back C:\Foo. Answering No ends
				// the method without creating anything.
				if (MessageBoxC.Show(OwnerWindow.Option, "指定されたフォルダは存在しません。\nフォルダを作成して登録ますか？", "ショートカット登録 (SendTo)", MessageBoxButtons.YesNo, MessageBoxIcon.None) == DialogResult.No) {
					return;
				}
				try {
					// Directory.CreateDirectory also creates any missing parent folders.
					Directory.CreateDirectory(Path.GetDirectoryName(shortcutPath));
				}
				catch {
					MessageBoxC.Show(OwnerWindow.Option, "フォルダが作成できませんでした。", "ショートカット登録 (SendTo)", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					return;
				}
			}
			try {
				// The using block disposes the link right after Save; the shortcut targets the
				// path of the running executable.
				using (ShellLink shortcut = new ShellLink()) {
					shortcut.Description = "Rexiferを使用してExif情報を利用したファイルの一括リネームを行います。";
					shortcut.TargetPath = Application.ExecutablePath;
					shortcut.DisplayMode = ShellLink.ShellLinkDisplayMode.Normal;
					shortcut.Save(shortcutPath);
				}
				MessageBoxC.Show(OwnerWindow.Option, "登録しました。", "ショートカット登録 (SendTo)", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
			}
			catch {
				// Any exception from building or saving the link ends up here, and no exception
				// detail is shown.
				MessageBoxC.Show(OwnerWindow.Option, "登録に失敗しました。", "ショートカット登録 (SendTo)", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
			}
		}

		/// <summary>
		/// ショートカットの削除
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnDeleteShortcut_Click(object sender, EventArgs e) {

			// An empty box or an invalid path is refused as the register button refuses them.
			if (string.IsNullOrEmpty(this.tbSendToDirectory.Text)) {
				MessageBoxC.Show(OwnerWindow.Option, "ショートカットを登録するフォルダが入力されていません。", "ショートカット削除 (SendTo)", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				return;
			}
			string shortcutPath;
			try {
				// Unlike registering, this does not trim the path or rewrite the box; Path.Combine
				// adds no second separator, so C:\Foo\ and C:\Foo give the same path.
				shortcutPath = Path.Combine(this.tbSendToDirectory.Text, Resources.ShortcutFileName);
			}
			catch {
				MessageBoxC.Show(OwnerWindow.Option, "指定されたフォルダが正しくありません。", "ショートカット削除 (SendTo)", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				return;
			}
			// A missing shortcut gets its own message rather than being treated as an error.
			if (File.Exists(shortcutPath) == false) {
				MessageBoxC.Show(OwnerWindow.Option, "登録されていません。", "ショートカット削除 (SendTo)", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
			}
			else {
				try {
					File.Delete(shortcutPath);
					MessageBoxC.Show(OwnerWindow.Option, "削除しました。", "ショートカット削除 (SendTo)", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				}
				catch {
					MessageBoxC.Show(OwnerWindow.Option, "削除できませんでした。", "ショートカット削除 (SendTo)", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				}
			}
			
		}

		/// <summary>
		/// ショートカットの登録先フォルダを開く
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnOpenShortcutDirecotry_Click(object sender, EventArgs e) {
			
			string directory = this.tbSendToDirectory.Text;
			if (string.IsNullOrEmpty(directory)) {
				MessageBoxC.Show(OwnerWindow.Option, "ショートカットを登録するフォルダが入力されていません。", "ショートカット登録 (SendTo)", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				return;
			}
			try {
				// Only the empty case is checked first; any exception from starting the process is
				// caught below.
				Process.Start(directory);
			}
			catch {
				MessageBoxC.Show(OwnerWindow.Option, "開けませんでした。", "送る (SendTo)", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
			}
		}
		#endregion

		#region Event(user defined)
		/// <summary>
		/// Exif情報が存在しないファイルの名前を変更にチェック
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void cbRenameNoExif_CheckedChanged(object sender, EventArgs e) {
			StatusChanged(sender, e);
		}

		/// <summary>
		/// 設定の変更を通知
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void settings_CheckedChanged(object sender, EventArgs e) {
			// Shared handler for every bound check box and for tbStartDirectory's TextChanged; it
			// passes the original sender on so a subscriber can tell which control changed.
			if (StatusChanged != null) {
				StatusChanged(sender, e);
			}
		}
		#endregion

		#region Component Designer generated code
		/// <summary>
		/// 使用されているリソースに後処理を実行します。
		/// </summary>
		/// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
		protected override void Dispose(bool disposing) {
			// With disposing true, the child controls in Controls are disposed before base.Dispose
			// runs.
			if (disposing) {
				foreach (Control control in this.Controls) {
					control.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent() {
			this.gbSendTo = new System.Windows.Forms.GroupBox();
			this.tbSendToDirectory = new Rexifer.AutoSelectTextBox();
			this.btnSelectSendToDirectory = new System.Windows.Forms.Button();
			this.labRegistDirectory = new System.Windows.Forms.Label();
			this.btnGetSendToDirectory = new System.Windows.Forms.Button();
			this.btnOpenShortcutDirecotry = new System.Windows.Forms.Button();
			this.btnDeleteShortcut = new System.Windows.Forms.Button();
			this.btnRegistShortcut = new System.Windows.Forms.Button();
			this.gbStartDirectory = new System.Windows.Forms.GroupBox();
			this.rbStartupLast = new System.Windows.Forms.RadioButton();
			this.rbStartupDirectory = new System.Windows.Forms.RadioButton();
			this.btnSelectStartDirectory = new System.Windows.Forms.Button();
			this.tbStartDirectory = new Rexifer.AutoSelectTextBox();
			this.cbAutoUpdate = new System.Windows.Forms.CheckBox();
			this.cbLogging = new System.Windows.Forms.CheckBox();
			this.cbShowChecked = new System.Windows.Forms.CheckBox();
			this.cbRenameNoExif = new System.Windows.Forms.CheckBox();
			this.cbFileListShowConfirm = new System.Windows.Forms.CheckBox();
			this.cbFileListShowNewFileName = new System.Windows.Forms.CheckBox();
			this.cbFileListShowFullPath = new System.Windows.Forms.CheckBox();
			this.gbFileList = new System.Windows.Forms.GroupBox();
			this.cbFileListShowChecked = new System.Windows.Forms.CheckBox();
			this.cbDebugging = new System.Windows.Forms.CheckBox();
			this.cbExifSearch = new System.Windows.Forms.CheckBox();
			this.labDebugging = new System.Windows.Forms.Label();
			this.cbExpandDirectories = new System.Windows.Forms.CheckBox();
			this.gbSendTo.SuspendLayout();
			this.gbStartDirectory.SuspendLayout();
			this.gbFileList.SuspendLayout();
			this.SuspendLayout();
			// 
			// gbSendTo
			// 
			this.gbSendTo.Controls.Add(this.tbSendToDirectory);
			this.gbSendTo.Controls.Add(this.btnSelectSendToDirectory);
			this.gbSendTo.Controls.Add(this.labRegistDirectory);
			this.gbSendTo.Controls.Add(this.btnGetSendToDirectory);
			this.gbSendTo.Controls.Add(this.btnOpenShortcutDirecotry);
			this.gbSendTo.Controls.Add(this.btnDeleteShortcut);
			this.gbSendTo.Controls.Add(this.btnRegistShortcut);
			this.gbSendTo.Location = new System.Drawing.Point(3, 402);
			this.gbSendTo.Name = "gbSendTo";
			this.gbSendTo.Size = new System.Drawing.Size(504, 105);
			this.gbSendTo.TabIndex = 6;
			this.gbSendTo.TabStop = false;
			this.gbSendTo.Text = "送る (Send To)";
			// 
			// tbSendToDirectory
			// 
			this.tbSendToDirectory.Location = new System.Drawing.Point(9, 41);
			this.tbSendToDirectory.Name = "tbSendToDirectory";
			this.tbSendToDirectory.Size = new System.Drawing.Size(375, 19);
			this.tbSendToDirectory.TabIndex = 1;
			// 
			// btnSelectSendToDirectory
			// 
			this.btnSelectSendToDirectory.Location = new System.Drawing.Point(444, 37);
			this.btnSelectSendToDirectory.Name = "btnSelectSendToDirectory";
			this.btnSelectSendToDirectory.Size = new System.Drawing.Size(48, 27);
			this.btnSelectSendToDirectory.TabIndex = 3;
			this.btnSelectSendToDirectory.Text = "参照";
			this.btnSelectSendToDirectory.UseVisualStyleBackColor = true;
			this.btnSelectSendToDirectory.Click += new System.EventHandler(this.btnSelectSendToDirectory_Click);
			// 
			// labRegistDirectory
			// 
			this.labRegistDirectory.AutoSize = true;
			this.labRegistDirectory.Location = new System.Drawing.Point(6, 20);
			this.labRegistDirectory.Name = "labRegistDirectory";
			this.labRegistDirectory.Size = new System.Drawing.Size(64, 12);
			this.labRegistDirectory.TabIndex = 0;
			this.labRegistDirectory.Text = "登録フォルダ";
			// 
			// btnGetSendToDirectory
			// 
			this.btnGetSendToDirectory.Location = new System.Drawing.Point(390, 37);
			this.btnGetSendToDirectory.Name = "btnGetSendToDirectory";
			this.btnGetSendToDirectory.Size = new System.Drawing.Size(48, 27);
			this.btnGetSendToDirectory.TabIndex = 2;
			this.btnGetSendToDirectory.Text = "取得";
			this.btnGetSendToDirectory.UseVisualStyleBackColor = true;
			this.btnGetSendToDirectory.Click += new System.EventHandler(this.btnGetSendToDirectory_Click);
			// 
			// btnOpenShortcutDirecotry
			// 
			this.btnOpenShortcutDirecotry.Location = new System.Drawing.Point(169, 72);
			this.btnOpenShortcutDirecotry.Name = "btnOpenShortcutDirecotry";
			this.btnOpenShortcutDirecotry.Size = new System.Drawing.Size(84, 26);
			this.btnOpenShortcutDirecotry.TabIndex = 6;
			this.btnOpenShortcutDirecotry.Text = "フォルダを開く";
			this.btnOpenShortcutDirecotry.UseVisualStyleBackColor = true;
			this.btnOpenShortcutDirecotry.Click += new System.EventHandler(this.btnOpenShortcutDirecotry_Click);
			// 
			// btnDeleteShortcut
			// 
			this.btnDeleteShortcut.Location = new System.Drawing.Point(89, 72);
			this.btnDeleteShortcut.Name = "btnDeleteShortcut";
			this.btnDeleteShortcut.Size = new System.Drawing.Size(74, 26);
			this.btnDeleteShortcut.TabIndex = 5;
			this.btnDeleteShortcut.Text = "削除";
			this.btnDeleteShortcut.UseVisualStyleBackColor = true;
			this.btnDeleteShortcut.Click += new System.EventHandler(this.btnDeleteShortcut_Click);
			// 
			// btnRegistShortcut
			// 
			this.btnRegistShortcut.Location = new System.Drawing.Point(9, 72);
			this.btnRegistShortcut.Name = "btnRegistShortcut";
			this.btnRegistShortcut.Size = new System.Drawing.Size(74, 26);
			this.btnRegistShortcut.TabIndex = 4;
			this.btnRegistShortcut.Text = "登録";
			this.btnRegistShortcut.UseVisualStyleBackColor = true;
			this.btnRegistShortcut.Click += new System.EventHandler(this.btnRegistShortcut_Click);
			// 
			// gbStartDirectory
			// 
			this.gbStartDirectory.Controls.Add(this.rbStartupLast);
			this.gbStartDirectory.Controls.Add(this.rbStartupDirectory);
			this.gbStartDirectory.Controls.Add(this.btnSelectStartDirectory);
			this.gbStartDirectory.Controls.Add(this.tbStartDirectory);
			this.gbStartDirectory.Location = new System.Drawing.Point(3, 327);
			this.gbStartDirectory.Name = "gbStartDirectory";
			this.gbStartDirectory.Size = new System.Drawing.Size(504, 69);
			this.gbStartDirectory.TabIndex = 5;
			this.gbStartDirectory.TabStop = false;
			this.gbStartDirectory.Text = "起動時に選択するフォルダ";
			// 
			// rbStartupLast
			// 
			this.rbStartupLast.AutoSize = true;
			this.rbStartupLast.Location = new System.Drawing.Point(7, 18);
			this.rbStartupLast.Name = "rbStartupLast";
			this.rbStartupLast.Size = new System.Drawing.Size(150, 16);
			this.rbStartupLast.TabIndex = 0;
			this.rbStartupLast.Text = "前回開いていたフォルダ (&L)";
			this.rbStartupLast.UseVisualStyleBackColor = true;
			this.rbStartupLast.CheckedChanged += new System.EventHandler(this.rbStartupDirectory_CheckedChanged);
			// 
			// rbStartupDirectory
			// 
			this.rbStartupDirectory.AutoSize = true;
			this.rbStartupDirectory.Checked = true;
			this.rbStartupDirectory.Location = new System.Drawing.Point(7, 41);
			this.rbStartupDirectory.Name = "rbStartupDirectory";
			this.rbStartupDirectory.Size = new System.Drawing.Size(111, 16);
			this.rbStartupDirectory.TabIndex = 1;
			this.rbStartupDirectory.TabStop = true;
			this.rbStartupDirectory.Text = "指定のフォルダ (&S)";
			this.rbStartupDirectory.UseVisualStyleBackColor = true;
			this.rbStartupDirectory.CheckedChanged += new System.EventHandler(this.rbStartupDirectory_CheckedChanged);
			// 
			// btnSelectStartDirectory
			// 
			this.btnSelectStartDirectory.Location = new System.Drawing.Point(444, 38);
			this.btnSelectStartDirectory.Name = "btnSelectStartDirectory";
			this.btnSelectStartDirectory.Size = new System.Drawing.Size(48, 23);
			this.btnSelectStartDirectory.TabIndex = 3;
			this.btnSelectStartDirectory.Text = "参照";
			this.btnSelectStartDirectory.UseVisualStyleBackColor = true;
			this.btnSelectStartDirectory.Click += new System.EventHandler(this.btnSelectStartDirectory_Click);
			// 
			// tbStartDirectory
			// 
			this.tbStartDirectory.Location = new System.Drawing.Point(145, 40);
			this.tbStartDirectory.Name = "tbStartDirectory";
			this.tbStartDirectory.Size = new System.Drawing.Size(291, 19);
			this.tbStartDirectory.TabIndex = 2;
			this.tbStartDirectory.TextChanged += new System.EventHandler(this.settings_CheckedChanged);
			// 
			// cbAutoUpdate
			// 
			this.cbAutoUpdate.AutoSize = true;
			this.cbAutoUpdate.Location = new System.Drawing.Point(3, 3);
			this.cbAutoUpdate.Name = "cbAutoUpdate";
			this.cbAutoUpdate.Size = new System.Drawing.Size(165, 16);
			this.cbAutoUpdate.TabIndex = 0;
			this.cbAutoUpdate.Text = "起動時に更新を確認する (&U)";
			this.cbAutoUpdate.UseVisualStyleBackColor = true;
			this.cbAutoUpdate.CheckedChanged += new System.EventHandler(this.settings_CheckedChanged);
			// 
			// cbLogging
			// 
			this.cbLogging.AutoSize = true;
			this.cbLogging.Location = new System.Drawing.Point(3, 115);
			this.cbLogging.Name = "cbLogging";
			this.cbLogging.Size = new System.Drawing.Size(198, 16);
			this.cbLogging.TabIndex = 1;
			this.cbLogging.Text = "リネーム結果をファイルに保存する (&L)";
			this.cbLogging.UseVisualStyleBackColor = true;
			this.cbLogging.CheckedChanged += new System.EventHandler(this.settings_CheckedChanged);
			// 
			// cbShowChecked
			// 
			this.cbShowChecked.AutoSize = true;
			this.cbShowChecked.Location = new System.Drawing.Point(3, 25);
			this.cbShowChecked.Name = "cbShowChecked";
			this.cbShowChecked.Size = new System.Drawing.Size(227, 16);
			this.cbShowChecked.TabIndex = 2;
			this.cbShowChecked.Text = "アイテムがチェックされた状態で表示する (&C)";
			this.cbShowChecked.UseVisualStyleBackColor = true;
			this.cbShowChecked.CheckedChanged += new System.EventHandler(this.settings_CheckedChanged);
			// 
			// cbRenameNoExif
			// 
			this.cbRenameNoExif.AutoSize = true;
			this.cbRenameNoExif.Checked = true;
			this.cbRenameNoExif.CheckState = System.Windows.Forms.CheckState.Checked;
			this.cbRenameNoExif.Location = new System.Drawing.Point(3, 93);
			this.cbRenameNoExif.Name = "cbRenameNoExif";
			this.cbRenameNoExif.Size = new System.Drawing.Size(249, 16);
			this.cbRenameNoExif.TabIndex = 3;
			this.cbRenameNoExif.Text = "Exif情報が存在しないファイルもリネームする (&E)";
			this.cbRenameNoExif.UseVisualStyleBackColor = true;
			this.cbRenameNoExif.CheckedChanged += new System.EventHandler(this.settings_CheckedChanged);
			// 
			// cbFileListShowConfirm
			// 
			this.cbFileListShowConfirm.AutoSize = true;
			this.cbFileListShowConfirm.Location = new System.Drawing.Point(7, 62);
			this.cbFileListShowConfirm.Name = "cbFileListShowConfirm";
			this.cbFileListShowConfirm.Size = new System.Drawing.Size(165, 16);
			this.cbFileListShowConfirm.TabIndex = 2;
			this.cbFileListShowConfirm.Text = "確認ダイアログを表示する (&D)";
			this.cbFileListShowConfirm.UseVisualStyleBackColor = true;
			this.cbFileListShowConfirm.CheckedChanged += new System.EventHandler(this.settings_CheckedChanged);
			// 
			// cbFileListShowNewFileName
			// 
			this.cbFileListShowNewFileName.AutoSize = true;
			this.cbFileListShowNewFileName.Location = new System.Drawing.Point(7, 18);
			this.cbFileListShowNewFileName.Name = "cbFileListShowNewFileName";
			this.cbFileListShowNewFileName.Size = new System.Drawing.Size(173, 16);
			this.cbFileListShowNewFileName.TabIndex = 0;
			this.cbFileListShowNewFileName.Text = "新しいファイル名を表示する (&N)";
			this.cbFileListShowNewFileName.UseVisualStyleBackColor = true;
			this.cbFileListShowNewFileName.CheckedChanged += new System.EventHandler(this.settings_CheckedChanged);
			// 
			// cbFileListShowFullPath
			// 
			this.cbFileListShowFullPath.AutoSize = true;
			this.cbFileListShowFullPath.Location = new System.Drawing.Point(7, 40);
			this.cbFileListShowFullPath.Name = "cbFileListShowFullPath";
			this.cbFileListShowFullPath.Size = new System.Drawing.Size(123, 16);
			this.cbFileListShowFullPath.TabIndex = 1;
			this.cbFileListShowFullPath.Text = "フルパス表示する (&F)";
			this.cbFileListShowFullPath.UseVisualStyleBackColor = true;
			this.cbFileListShowFullPath.CheckedChanged += new System.EventHandler(this.settings_CheckedChanged);
			// 
			// gbFileList
			// 
			this.gbFileList.Controls.Add(this.cbFileListShowConfirm);
			this.gbFileList.Controls.Add(this.cbFileListShowNewFileName);
			this.gbFileList.Controls.Add(this.cbFileListShowChecked);
			this.gbFileList.Controls.Add(this.cbFileListShowFullPath);
			this.gbFileList.Location = new System.Drawing.Point(3, 215);
			this.gbFileList.Name = "gbFileList";
			this.gbFileList.Size = new System.Drawing.Size(504, 106);
			this.gbFileList.TabIndex = 4;
			this.gbFileList.TabStop = false;
			this.gbFileList.Text = "ファイルリスト";
			// 
			// cbFileListShowChecked
			// 
			this.cbFileListShowChecked.AutoSize = true;
			this.cbFileListShowChecked.Location = new System.Drawing.Point(7, 84);
			this.cbFileListShowChecked.Name = "cbFileListShowChecked";
			this.cbFileListShowChecked.Size = new System.Drawing.Size(226, 16);
			this.cbFileListShowChecked.TabIndex = 3;
			this.cbFileListShowChecked.Text = "アイテムがチェックされた状態で表示する (&K)";
			this.cbFileListShowChecked.UseVisualStyleBackColor = true;
			this.cbFileListShowChecked.CheckedChanged += new System.EventHandler(this.settings_CheckedChanged);
			// 
			// cbDebugging
			// 
			this.cbDebugging.AutoSize = true;
			this.cbDebugging.Location = new System.Drawing.Point(3, 137);
			this.cbDebugging.Name = "cbDebugging";
			this.cbDebugging.Size = new System.Drawing.Size(199, 16);
			this.cbDebugging.TabIndex = 2;
			this.cbDebugging.Text = "デバッグ情報をファイルに保存する (&B)";
			this.cbDebugging.UseVisualStyleBackColor = true;
			this.cbDebugging.CheckedChanged += new System.EventHandler(this.settings_CheckedChanged);
			// 
			// cbExifSearch
			// 
			this.cbExifSearch.AutoSize = true;
			this.cbExifSearch.Checked = true;
			this.cbExifSearch.CheckState = System.Windows.Forms.CheckState.Checked;
			this.cbExifSearch.Location = new System.Drawing.Point(3, 71);
			this.cbExifSearch.Name = "cbExifSearch";
			this.cbExifSearch.Size = new System.Drawing.Size(140, 16);
			this.cbExifSearch.TabIndex = 3;
			this.cbExifSearch.Text = "Exif情報を検索する (&A)";
			this.cbExifSearch.UseVisualStyleBackColor = true;
			this.cbExifSearch.CheckedChanged += new System.EventHandler(this.settings_CheckedChanged);
			// 
			// labDebugging
			// 
			this.labDebugging.AutoSize = true;
			this.labDebugging.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
			this.labDebugging.Location = new System.Drawing.Point(208, 138);
			this.labDebugging.Name = "labDebugging";
			this.labDebugging.Size = new System.Drawing.Size(118, 12);
			this.labDebugging.TabIndex = 7;
			this.labDebugging.Text = "※再起動後に有効です";
			// 
			// cbExpandDirectories
			// 
			this.cbExpandDirectories.AutoSize = true;
			this.cbExpandDirectories.Checked = true;
			this.cbExpandDirectories.CheckState = System.Windows.Forms.CheckState.Checked;
			this.cbExpandDirectories.Location = new System.Drawing.Point(3, 47);
			this.cbExpandDirectories.Name = "cbExpandDirectories";
			this.cbExpandDirectories.Size = new System.Drawing.Size(302, 16);
			this.cbExpandDirectories.TabIndex = 3;
			this.cbExpandDirectories.Text = "フォルダツリーの展開状態を記憶して起動時に復元する (&O)";
			this.cbExpandDirectories.UseVisualStyleBackColor = true;
			this.cbExpandDirectories.CheckedChanged += new System.EventHandler(this.settings_CheckedChanged);
			// 
			// OptionSettings
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.labDebugging);
			this.Controls.Add(this.cbExpandDirectories);
			this.Controls.Add(this.gbFileList);
			this.Controls.Add(this.cbExifSearch);
			this.Controls.Add(this.cbRenameNoExif);
			this.Controls.Add(this.cbDebugging);
			this.Controls.Add(this.cbShowChecked);
			this.Controls.Add(this.cbLogging);
			this.Controls.Add(this.cbAutoUpdate);
			this.Controls.Add(this.gbSendTo);
			this.Controls.Add(this.gbStartDirectory);
			this.Name = "OptionSettings";
			this.Size = new System.Drawing.Size(510, 510);
			this.gbSendTo.ResumeLayout(false);
			this.gbSendTo.PerformLayout();
			this.gbStartDirectory.ResumeLayout(false);
			this.gbStartDirectory.PerformLayout();
			this.gbFileList.ResumeLayout(false);
			this.gbFileList.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
