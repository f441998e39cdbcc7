/*
 * Builds and runs the options page that decides whether, and where, files are moved or copied once
 * renaming finishes. LoadSettings copies a Settings object into the controls, and SaveSettings
 * copies the controls back. Folder paths can be set in one of two ways: four text boxes (one per
 * file kind), or a nine-row grid whose row i maps to tag <MD(i+1)> and to MoveDirectoryTags[i].
 * Each text box's Tag, or each grid row's Tag, holds the last validation error message or null.
 * CheckSettings collects those messages, and every edit fires StatusChanged so the host can react.
 * The constructor must create the nine grid rows before LoadSettings can index them.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace Rexifer
{
    /// <summary>
    /// Rexiferメインウィンドウのオプションに表示する リネーム完了後に移動する機能の設定UIです。
    /// </summary>
    public class OptionMove : Option
    {
        /// <summary>
        /// フォーマット指定の表の列
        /// </summary>
        private enum DataGridColumn
        {
            /// <summary>
            /// Each value is used as a cell index into a grid row, so it must match the order in
            /// which the columns are added to the grid.
            /// </summary>
            kTag = 0,
            kMoveDirectory = 1,
            kSelectDirectory = 2,
        }

        private GroupBox gbMoveSetting;
        private CheckBox cbMove;
        private CheckBox cbPreservation;
        private CheckBox cbCopy;
        private GroupBox gbMoveType;
        private RadioButton rbMoveTypeFormat;
        private RadioButton rbMoveTypeExtention;
        private GroupBox gbMoveSettingsExtention;
        private Label labMoveDirectoryOther;
        private Label labMoveDirectoryAudio;
        private Label labMoveDirectoryMovie;
        private Label labMoveDirectoryImage;
        private Button btnSelectMoveDirectoryOther;
        private Button btnSelectMoveDirectoryAudio;
        private Button btnSelectMoveDirectoryMovie;
        private Button btnSelectMoveDirectoryJpeg;
        /// <summary>
        /// Besides its text, each of these four boxes uses its Tag to hold the latest path error
        /// from tbMoveDirectory_TextChanged, or null when the path is valid.
        /// </summary>
        private AutoSelectTextBox tbMoveDirectoryOther;
        private AutoSelectTextBox tbMoveDirectoryAudio;
        private AutoSelectTextBox tbMoveDirectoryMovie;
        private AutoSelectTextBox tbMoveDirectoryExif;
        private Label labMoveSettingsExtention1;
        private GroupBox gbMoveSettingsFormat;
        private DataGridView dgvMoveSettingsFormat;
        private DataGridViewTextBoxColumn colTag;
        private DataGridViewTextBoxColumn colMoveDirectory;
        private DataGridViewButtonColumn colSelectDirectory;
        private Label labMoveSettingsFormat1;
        private RadioButton rbMoveTypeDivide;
        private GroupBox gbMoveSettingsDivide;
        private Label label1;

        /// <summary>
        /// 移動先フォルダ参照
        /// </summary>
        private Button[] btnSelectMoveDirectory = new Button[9];

        /// <summary>
        /// 初期化
        /// </summary>
        public OptionMove()
        {
            // Designer layout must exist first, because initializeControl adds the nine grid rows
            // and wires the browse buttons to controls created here.
            InitializeComponent();

            initializeControl();
        }
        #region 設定値の読み込み・保存

        /// <summary>
        /// 指定された設定値で表示を更新します。
        /// </summary>
        /// <param name="settings"></param>
        public override void LoadSettings(Settings settings)
        {
            // Only a change to the Checked state raises cbMove_CheckedChanged. The box starts
            // checked in the designer, so loading true leaves the dependent controls as they are,
            // while loading false disables them.
            cbMove.Checked = settings.MoveAfterRename;
            cbPreservation.Checked = settings.DirectoryPreservation;
            cbCopy.Checked = settings.MakeCopy;

            if (settings.MoveDirectoryTags != null)
            {
                // Copies at most nine entries, because initializeControl created exactly nine
                // rows; any extra stored tags are ignored.
                for (int i = 0; i < settings.MoveDirectoryTags.Length && i < 9; ++i)
                {
                    // Null or empty entries are skipped, so the row keeps whatever it already
                    // holds, which is the empty string set at row creation.
                    if (!String.IsNullOrEmpty(settings.MoveDirectoryTags[i]))
                    {
                        dgvMoveSettingsFormat.Rows[i].Cells[(int)DataGridColumn.kMoveDirectory].Value = FileControl.TrimTrailingSeparators(settings.MoveDirectoryTags[i]);
                    }
                }
            }

            // A MoveType outside these three cases checks no radio button, leaving the previous
            // selection and group visibility in place.
            switch (settings.MoveType)
            {
                case FileMoveType.Extention:
                    rbMoveTypeExtention.Checked = true;
                    break;

                case FileMoveType.Format:
                    rbMoveTypeFormat.Checked = true;
                    break;

                case FileMoveType.Divide:
                    rbMoveTypeDivide.Checked = true;
                    break;
            }

            // Trailing separators are stripped on load and again on save, so the stored form and
            // the displayed form stay the same.
            tbMoveDirectoryExif.Text = FileControl.TrimTrailingSeparators(settings.MoveDirectoryPathExif);
            tbMoveDirectoryMovie.Text = FileControl.TrimTrailingSeparators(settings.MoveDirectoryPathMovie);
            tbMoveDirectoryAudio.Text = FileControl.TrimTrailingSeparators(settings.MoveDirectoryPathAudio);
            tbMoveDirectoryOther.Text = FileControl.TrimTrailingSeparators(settings.MoveDirectoryPathOther);
        }

        /// <summary>
        /// 画面上の設定値をオブジェクトに反映させます。
        /// </summary>
        /// <param name="settings"></param>
        public override void SaveSettings(Settings settings)
        {
            settings.MoveAfterRename = cbMove.Checked;
            settings.DirectoryPreservation = cbPreservation.Checked;
            settings.MakeCopy = cbCopy.Checked;

            // Always produces exactly nine entries, with blank rows saved as String.Empty, so
            // index i keeps matching tag <MD(i+1)> on the next load.
            var directories = new List<String>(9);
            for (int i = 0; i < 9; ++i)
            {
                // A cell never edited holds null and a cell the user cleared holds DBNull; both
                // fall into the empty branch.
                var addDir = dgvMoveSettingsFormat.Rows[i].Cells[(int)DataGridColumn.kMoveDirectory].Value as String;
                if (String.IsNullOrEmpty(addDir))
                {
                    directories.Add(String.Empty);
                }
                else
                {
                    directories.Add(FileControl.TrimTrailingSeparators(addDir));
                }
            }
            settings.MoveDirectoryTags = directories.ToArray();

            // The radio buttons share one group box, so at most one is checked. None is saved only
            // when no button is checked.
            if (rbMoveTypeExtention.Checked)
            {
                settings.MoveType = FileMoveType.Extention;
            }
            else if (rbMoveTypeFormat.Checked)
            {
                settings.MoveType = FileMoveType.Format;
            }
            else if (rbMoveTypeDivide.Checked)
            {
                settings.MoveType = FileMoveType.Divide;
            }
            else
            {
                settings.MoveType = FileMoveType.None;
            }

            settings.MoveDirectoryPathExif = FileControl.TrimTrailingSeparators(tbMoveDirectoryExif.Text);
            settings.MoveDirectoryPathMovie = FileControl.TrimTrailingSeparators(tbMoveDirectoryMovie.Text);
            settings.MoveDirectoryPathAudio = FileControl.TrimTrailingSeparators(tbMoveDirectoryAudio.Text);
            settings.MoveDirectoryPathOther = FileControl.TrimTrailingSeparators(tbMoveDirectoryOther.Text);
        }
        #endregion
        #region 共通メソッド

        /// <summary>
        /// 設定値のチェックを行います。
        /// </summary>
        /// <returns>問題があった内容</returns>
        public override String CheckSettings()
        {
            // Builds the result from the error messages the change handlers left in the Tag
            // properties; nothing is re-validated here. For example, a single bad Exif path with
            // message M yields "【ファイルの移動】\n[拡張子で指定]\nExif形式ファイル：M\n", and no errors yields an
            // empty string.
            var checkString = String.Empty;

            // [移動設定] - [移動方法：拡張子で指定]
            var extList = String.Empty;

            // Exif形式ファイルフォルダ
            if (tbMoveDirectoryExif.Tag != null)
            {
                extList += "Exif形式ファイル：" + tbMoveDirectoryExif.Tag.ToString() + "\n";
            }

            // 動画ファイル移動先フォルダ
            if (tbMoveDirectoryMovie.Tag != null)
            {
                extList += "動画ファイル：" + tbMoveDirectoryMovie.Tag.ToString() + "\n";
            }

            // 音声ファイル移動先フォルダ
            if (tbMoveDirectoryAudio.Tag != null)
            {
                extList += "音声ファイル：" + tbMoveDirectoryAudio.Tag.ToString() + "\n";
            }

            if (tbMoveDirectoryOther.Tag != null)
            {
                extList += "その他ファイル：" + tbMoveDirectoryOther.Tag.ToString() + "\n";
            }

            if (!String.IsNullOrEmpty(extList))
            {
                checkString += "[拡張子で指定]\n" + extList;
            }

            // [移動設定] - [移動方法：フォーマットで指定]
            var formatList = new StringBuilder();
            // Row i is reported as <MD(i+1)>, matching the tag text written into the first column
            // by initializeControl.
            for (int i = 0; i < dgvMoveSettingsFormat.RowCount; ++i)
            {
                if (dgvMoveSettingsFormat.Rows[i].Tag != null)
                {
                    formatList.Append("タグ <MD" + (i + 1) + ">：" + dgvMoveSettingsFormat.Rows[i].Tag.ToString() + "\n");
                }
            }

            if (formatList.Length > 0)
            {
                // [移動設定] - [移動方法：フォーマットで指定]
                checkString += "[フォーマットで指定]\n" + formatList.ToString();
            }

            if (!String.IsNullOrEmpty(checkString))
            {
                // The section header is added only when at least one error was found, so an empty
                // result still means the settings are valid.
                checkString = "【ファイルの移動】\n" + checkString;
            }

            return checkString;
        }
        /// <summary>
        /// 内容を初期化します。
        /// </summary>
        protected override void initializeControl()
        {
            // Auto-scaling is switched off while the font changes to the message-box font, and
            // then font-based scaling is turned back on.
            AutoScaleMode = AutoScaleMode.None;
            Font = SystemFonts.MessageBoxFont;
            AutoScaleMode = AutoScaleMode.Font;

            var tip = new ToolTip();

            var tipMovie = new ToolTip();
            var tipAudio = new ToolTip();
            tip.SetToolTip(labMoveDirectoryImage, Rexifer.Properties.Resources.ExtentionImage);
            tipMovie.SetToolTip(labMoveDirectoryMovie, Rexifer.Properties.Resources.ExtentionMovie);
            tipAudio.SetToolTip(labMoveDirectoryAudio, Rexifer.Properties.Resources.ExtentionAudio);

            // 参照ボタンの親コントロールを設定しておく
            btnSelectMoveDirectoryJpeg.Tag = tbMoveDirectoryExif;
            // btnSelectMoveDirectory_Click casts the sender's Tag to a TextBox, so every browse
            // button in the extension group needs its box assigned here.
            btnSelectMoveDirectoryMovie.Tag = tbMoveDirectoryMovie;
            btnSelectMoveDirectoryAudio.Tag = tbMoveDirectoryAudio;
            btnSelectMoveDirectoryOther.Tag = tbMoveDirectoryOther;

            var btnColumn = (DataGridViewButtonColumn)dgvMoveSettingsFormat.Columns[(int)DataGridColumn.kSelectDirectory];
            // With this set, every button cell shows "参照" whatever value the cell holds.
            btnColumn.UseColumnTextForButtonValue = true;
            btnColumn.Text = "参照";

            // Creates the nine grid rows with tags <MD1> to <MD9> and an empty path. LoadSettings,
            // SaveSettings and CheckSettings all rely on this count and order.
            for (int i = 0; i < 9; ++i)
            {
                // These buttons are never added to Controls, which is why Dispose releases them on
                // its own.
                btnSelectMoveDirectory[i] = new Button();
                dgvMoveSettingsFormat.Rows.Add(new object[] {
                            "<MD" + (i + 1) + ">", "", btnSelectMoveDirectory});
            }
        }
        #endregion
        #region コントロールのイベント等
        #region イベントハンドラ

        /// <summary>
        /// [移動設定] - [リネーム完了後にファイルを移動する]のチェック状態が変更されました。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cbMove_CheckedChanged(object sender, System.EventArgs e)
        {
            // Every move option depends on moving being turned on, so unchecking disables them all
            // while keeping their values.
            cbCopy.Enabled = cbMove.Checked;
            cbPreservation.Enabled = cbMove.Checked;
            gbMoveType.Enabled = cbMove.Checked;
            gbMoveSettingsExtention.Enabled = cbMove.Checked;
            gbMoveSettingsFormat.Enabled = cbMove.Checked;

            StatusChanged(sender, e);
        }

        /// <summary>
        /// [移動設定] - [移動方法：○○○○○で指定]のチェック状態が変更されました。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void rbMoveType_CheckedChanged(object sender, EventArgs e)
        {
            // Visibility is worked out from whichever button is now checked, not from the sender,
            // so the same result follows whichever button raised the event. The three detail
            // groups share one location, so only one may be visible at a time.
            if (rbMoveTypeExtention.Checked)
            {
                gbMoveSettingsExtention.Visible = true;
                gbMoveSettingsFormat.Visible = false;
                gbMoveSettingsDivide.Visible = false;
            }
            else if (rbMoveTypeFormat.Checked)
            {
                gbMoveSettingsExtention.Visible = false;
                gbMoveSettingsFormat.Visible = true;
                gbMoveSettingsDivide.Visible = false;
            }
            else if (rbMoveTypeDivide.Checked)
            {
                gbMoveSettingsExtention.Visible = false;
                gbMoveSettingsFormat.Visible = false;
                gbMoveSettingsDivide.Visible = true;
            }

            StatusChanged(null, null);
        }


        /// <summary>
        /// [移動先フォルダ] - [テキストボックス]のテキストが変更されました。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tbMoveDirectory_TextChanged(object sender, EventArgs e)
        {
            // Handles all four folder text boxes. The box that raised the event is the one
            // validated and marked.
            var textBox = sender as TextBox;
            var errorMessage = String.Empty;

            // 入力値チェック
            var targetPath = textBox.Text;
            // An empty box is treated as valid and clears any earlier error.
            if (!String.IsNullOrEmpty(targetPath))
            {
                try
                {
                    // The resolved path is discarded. The call only tests whether the text can be
                    // read as a path, and if it throws, the exception message becomes the error.
                    Path.GetFullPath(targetPath);
                }
                catch (Exception ex)
                {
                    errorMessage = ex.Message;
                }
            }

            // チェック結果の反映
            if (!String.IsNullOrEmpty(errorMessage))
            {
                // エラーがある場合はエラー内容をタグプロパティに設定し、コントロールの背景色を変える
                textBox.BackColor = Color.LightPink;
                // Storing the message in Tag is what lets CheckSettings report this box later.
                textBox.Tag = errorMessage;
            }
            else
            {
                // エラーがない場合はタグプロパティをクリアし、コントロールの背景色を元に戻す
                textBox.BackColor = Color.White;
                textBox.Tag = null;
            }

            // The event is raised only when something has subscribed to it.
            if (null != StatusChanged)
            {
                StatusChanged(null, null);
            }
        }


        /// <summary>
        /// [移動先フォルダ] - [参照ボタン]が押されました。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvMoveSettingsFormat_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            var dataGridView = sender as DataGridView;

            // 「参照」ボタンが押された場合のみ処理する
            if ("colSelectDirectory" == dataGridView.Columns[e.ColumnIndex].Name)
            {
                // Opens the folder dialog starting at the row's current path. An empty result,
                // such as a cancelled dialog, leaves the cell unchanged.
                var selectedPath = FileControl.GetDirectoryFromDialog(this.ParentForm, dataGridView.Rows[e.RowIndex].Cells[(int)DataGridColumn.kMoveDirectory].Value.ToString(), "リネーム完了後にファイルを移動するフォルダを選択してください。", true);
                if (!String.IsNullOrEmpty(selectedPath))
                {
                    // 選択されたフォルダ名を設定
                    dataGridView.Rows[e.RowIndex].Cells[(int)DataGridColumn.kMoveDirectory].Value = selectedPath;
                }
            }
        }

        /// <summary>
        /// [移動先フォルダ] - [移動先フォルダ]のテキストが変更されました。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvMoveSettingsFormat_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            var dataGridView = sender as DataGridView;

            // Only the path column is checked; changes to other columns only raise StatusChanged.
            if ("colMoveDirectory" == dataGridView.Columns[e.ColumnIndex].Name)
            {
                var errorMessage = String.Empty;

                // 入力値の内容チェック
                var addDir = dataGridView.Rows[e.RowIndex].Cells[(int)DataGridColumn.kMoveDirectory].Value as String;
                var changedAddDir = String.Empty;
                // A cell that was cleared or never set does not yield a string, so it skips
                // trimming and ends up with no error.
                if (null != addDir)
                {
                    try
                    {
                        changedAddDir = FileControl.TrimTrailingSeparators(addDir);
                        // The trimmed value is written back only when it differs. That assignment
                        // raises this handler again, and the second pass finds nothing to trim, so
                        // it stops there. For example, "D:\\Photos\\" becomes "D:\\Photos".
                        if (changedAddDir != addDir)
                        {
                            dataGridView.Rows[e.RowIndex].Cells[(int)DataGridColumn.kMoveDirectory].Value = changedAddDir;
                        }
                    }
                    catch (Exception ex)
                    {
                        errorMessage = ex.Message;
                    }
                }

                // チェック結果の反映
                if (!String.IsNullOrEmpty(errorMessage))
                {
                    // エラーがある場合はエラー内容をタグプロパティに設定し、コントロールの背景色を変える
                    dataGridView.Rows[e.RowIndex].Cells[(int)DataGridColumn.kMoveDirectory].Style.BackColor = Color.LightPink;
                    // The row Tag holds the message for CheckSettings, which reports it under tag
                    // <MD(row+1)>.
                    dataGridView.Rows[e.RowIndex].Tag = errorMessage;

                    // エラー内容がより詳細に閲覧できるようにするため、メッセージボックスを使用する
                    MessageBoxC.Show(OwnerWindow.Option, errorMessage, "移動先フォルダ", MessageBoxButtons.OK, MessageBoxIcon.None);
                }
                else
                {
                    // エラーがない場合はタグプロパティをクリアし、コントロールの背景色を元に戻す
                    dataGridView.Rows[e.RowIndex].Cells[(int)DataGridColumn.kMoveDirectory].Style.BackColor = dataGridView.Rows[e.RowIndex].Cells[(int)DataGridColumn.kTag].Style.BackColor;
                    // The restored colour is copied from the tag cell of the same row, so
                    // alternating-row shading is kept.
                    dataGridView.Rows[e.RowIndex].Tag = null;
                }
            }

            if (null != StatusChanged)
            {
                StatusChanged(null, null);
            }
        }

        /// <summary>
        /// [移動先フォルダ] - [参照ボタン]が押されました。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSelectMoveDirectory_Click(object sender, EventArgs e)
        {
            var currentButton = (Button)sender;
            // Depends on initializeControl having stored the matching text box in each button's
            // Tag.
            var pathTextBox = (TextBox)currentButton.Tag;

            // [ディレクトリ選択] ダイアログを表示する
            var selectedPath = FileControl.GetDirectoryFromDialog(this.ParentForm, pathTextBox.Text, "リネーム完了後にファイルを移動するフォルダを選択してください。", true);
            // An empty result leaves the box unchanged. Setting Text raises
            // tbMoveDirectory_TextChanged, which validates the new path.
            if (!String.IsNullOrEmpty(selectedPath))
            {
                // 選択されたフォルダ名を設定
                pathTextBox.Text = selectedPath;
            }
        }
        #endregion

        /// <summary>
        /// コントロールの値が変更されました。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void settings_CheckedChanged(object sender, EventArgs e)
        {
            // Shared by the copy and preserve check boxes; it only forwards the change to
            // StatusChanged.
            StatusChanged(sender, e);
        }
        #endregion
        /// <summary>
        /// リソースを解放します。
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Disposes the top-level child controls, whose own Dispose releases their
                // children.
                foreach (Control control in this.Controls)
                {
                    control.Dispose();
                }
                // Needed for the nine buttons created in initializeControl, because they belong to
                // no Controls collection.
                foreach (var button in btnSelectMoveDirectory)
                {
                    button.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// コントロールを生成して配置します。
        /// </summary>
        private void InitializeComponent()
        {
            var alternatingRowStyle = new DataGridViewCellStyle();
            this.gbMoveSetting = new GroupBox();
            this.cbMove = new CheckBox();
            this.cbPreservation = new CheckBox();
            this.cbCopy = new CheckBox();
            this.gbMoveType = new GroupBox();
            this.rbMoveTypeDivide = new RadioButton();
            this.rbMoveTypeFormat = new RadioButton();
            this.rbMoveTypeExtention = new RadioButton();
            this.gbMoveSettingsExtention = new GroupBox();
            this.labMoveDirectoryOther = new Label();
            this.labMoveDirectoryAudio = new Label();
            this.labMoveDirectoryMovie = new Label();
            this.labMoveDirectoryImage = new Label();
            this.btnSelectMoveDirectoryOther = new Button();
            this.btnSelectMoveDirectoryAudio = new Button();
            this.btnSelectMoveDirectoryMovie = new Button();
            this.btnSelectMoveDirectoryJpeg = new Button();
            this.tbMoveDirectoryOther = new AutoSelectTextBox();
            this.tbMoveDirectoryAudio = new AutoSelectTextBox();
            this.tbMoveDirectoryMovie = new AutoSelectTextBox();
            this.tbMoveDirectoryExif = new AutoSelectTextBox();
            this.labMoveSettingsExtention1 = new Label();
            this.gbMoveSettingsDivide = new GroupBox();
            this.label1 = new Label();
            this.gbMoveSettingsFormat = new GroupBox();
            this.dgvMoveSettingsFormat = new DataGridView();
            this.colTag = new DataGridViewTextBoxColumn();
            this.colMoveDirectory = new DataGridViewTextBoxColumn();
            this.colSelectDirectory = new DataGridViewButtonColumn();
            this.labMoveSettingsFormat1 = new Label();
            this.gbMoveSetting.SuspendLayout();
            this.gbMoveType.SuspendLayout();
            this.gbMoveSettingsExtention.SuspendLayout();
            this.gbMoveSettingsDivide.SuspendLayout();
            this.gbMoveSettingsFormat.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvMoveSettingsFormat)).BeginInit();
            this.SuspendLayout();
            // 
            // gbMoveSetting
            // 
            this.gbMoveSetting.Controls.Add(this.cbMove);
            this.gbMoveSetting.Controls.Add(this.cbPreservation);
            this.gbMoveSetting.Controls.Add(this.cbCopy);
            this.gbMoveSetting.Location = new Point(0, 0);
            this.gbMoveSetting.Name = "gbMoveSetting";
            this.gbMoveSetting.Size = new Size(507, 85);
            this.gbMoveSetting.TabIndex = 0;
            this.gbMoveSetting.TabStop = false;
            this.gbMoveSetting.Text = "移動設定";
            // 
            // cbMove
            // 
            this.cbMove.AutoSize = true;
            this.cbMove.Checked = true;
            this.cbMove.CheckState = CheckState.Checked;
            this.cbMove.Location = new Point(6, 18);
            this.cbMove.Name = "cbMove";
            this.cbMove.Size = new Size(213, 16);
            this.cbMove.TabIndex = 0;
            this.cbMove.Text = "リネーム完了後にファイルを移動する (&M)";
            this.cbMove.UseVisualStyleBackColor = true;
            this.cbMove.CheckedChanged += new EventHandler(this.cbMove_CheckedChanged);
            // 
            // cbPreservation
            // 
            this.cbPreservation.AutoSize = true;
            this.cbPreservation.Location = new Point(6, 62);
            this.cbPreservation.Name = "cbPreservation";
            this.cbPreservation.Size = new Size(155, 16);
            this.cbPreservation.TabIndex = 2;
            this.cbPreservation.Text = "フォルダ構成を維持する (&D)";
            this.cbPreservation.UseVisualStyleBackColor = true;
            this.cbPreservation.CheckedChanged += new EventHandler(this.settings_CheckedChanged);
            // 
            // cbCopy
            // 
            this.cbCopy.AutoSize = true;
            this.cbCopy.Location = new Point(6, 40);
            this.cbCopy.Name = "cbCopy";
            this.cbCopy.Size = new Size(150, 16);
            this.cbCopy.TabIndex = 1;
            this.cbCopy.Text = "移動ではなくコピーする (&C)";
            this.cbCopy.UseVisualStyleBackColor = true;
            this.cbCopy.CheckedChanged += new EventHandler(this.settings_CheckedChanged);
            // 
            // gbMoveType
            // 
            this.gbMoveType.Controls.Add(this.rbMoveTypeDivide);
            this.gbMoveType.Controls.Add(this.rbMoveTypeFormat);
            this.gbMoveType.Controls.Add(this.rbMoveTypeExtention);
            this.gbMoveType.Location = new Point(0, 91);
            this.gbMoveType.Name = "gbMoveType";
            this.gbMoveType.Size = new Size(507, 47);
            this.gbMoveType.TabIndex = 1;
            this.gbMoveType.TabStop = false;
            this.gbMoveType.Text = "移動方法";
            // 
            // rbMoveTypeDivide
            // 
            this.rbMoveTypeDivide.AutoSize = true;
            this.rbMoveTypeDivide.Location = new Point(259, 18);
            this.rbMoveTypeDivide.Name = "rbMoveTypeDivide";
            this.rbMoveTypeDivide.Size = new Size(142, 16);
            this.rbMoveTypeDivide.TabIndex = 2;
            this.rbMoveTypeDivide.Text = "振り分け機能を使用 (&D)";
            this.rbMoveTypeDivide.UseVisualStyleBackColor = true;
            this.rbMoveTypeDivide.CheckedChanged += new EventHandler(this.rbMoveType_CheckedChanged);
            // 
            // rbMoveTypeFormat
            // 
            this.rbMoveTypeFormat.AutoSize = true;
            this.rbMoveTypeFormat.Location = new Point(127, 18);
            this.rbMoveTypeFormat.Name = "rbMoveTypeFormat";
            this.rbMoveTypeFormat.Size = new Size(126, 16);
            this.rbMoveTypeFormat.TabIndex = 1;
            this.rbMoveTypeFormat.Text = "フォーマットで指定 (&F)";
            this.rbMoveTypeFormat.UseVisualStyleBackColor = true;
            this.rbMoveTypeFormat.CheckedChanged += new EventHandler(this.rbMoveType_CheckedChanged);
            // 
            // rbMoveTypeExtention
            // 
            this.rbMoveTypeExtention.AutoSize = true;
            this.rbMoveTypeExtention.Location = new Point(9, 18);
            this.rbMoveTypeExtention.Name = "rbMoveTypeExtention";
            this.rbMoveTypeExtention.Size = new Size(112, 16);
            this.rbMoveTypeExtention.TabIndex = 0;
            this.rbMoveTypeExtention.Text = "拡張子で指定 (&E)";
            this.rbMoveTypeExtention.UseVisualStyleBackColor = true;
            this.rbMoveTypeExtention.CheckedChanged += new EventHandler(this.rbMoveType_CheckedChanged);
            // 
            // gbMoveSettingsExtention
            // 
            this.gbMoveSettingsExtention.Controls.Add(this.labMoveDirectoryOther);
            this.gbMoveSettingsExtention.Controls.Add(this.labMoveDirectoryAudio);
            this.gbMoveSettingsExtention.Controls.Add(this.labMoveDirectoryMovie);
            this.gbMoveSettingsExtention.Controls.Add(this.labMoveDirectoryImage);
            this.gbMoveSettingsExtention.Controls.Add(this.btnSelectMoveDirectoryOther);
            this.gbMoveSettingsExtention.Controls.Add(this.btnSelectMoveDirectoryAudio);
            this.gbMoveSettingsExtention.Controls.Add(this.btnSelectMoveDirectoryMovie);
            this.gbMoveSettingsExtention.Controls.Add(this.btnSelectMoveDirectoryJpeg);
            this.gbMoveSettingsExtention.Controls.Add(this.tbMoveDirectoryOther);
            this.gbMoveSettingsExtention.Controls.Add(this.tbMoveDirectoryAudio);
            this.gbMoveSettingsExtention.Controls.Add(this.tbMoveDirectoryMovie);
            this.gbMoveSettingsExtention.Controls.Add(this.tbMoveDirectoryExif);
            this.gbMoveSettingsExtention.Controls.Add(this.labMoveSettingsExtention1);
            this.gbMoveSettingsExtention.Location = new Point(0, 144);
            this.gbMoveSettingsExtention.Name = "gbMoveSettingsExtention";
            this.gbMoveSettingsExtention.Size = new Size(507, 248);
            this.gbMoveSettingsExtention.TabIndex = 2;
            this.gbMoveSettingsExtention.TabStop = false;
            this.gbMoveSettingsExtention.Text = "詳細設定 (拡張子で指定)";
            // 
            // labMoveDirectoryOther
            // 
            this.labMoveDirectoryOther.AutoSize = true;
            this.labMoveDirectoryOther.Location = new Point(6, 192);
            this.labMoveDirectoryOther.Name = "labMoveDirectoryOther";
            this.labMoveDirectoryOther.Size = new Size(141, 12);
            this.labMoveDirectoryOther.TabIndex = 10;
            this.labMoveDirectoryOther.Text = "その他ファイル移動先フォルダ";
            // 
            // labMoveDirectoryAudio
            // 
            this.labMoveDirectoryAudio.AutoSize = true;
            this.labMoveDirectoryAudio.Location = new Point(6, 143);
            this.labMoveDirectoryAudio.Name = "labMoveDirectoryAudio";
            this.labMoveDirectoryAudio.Size = new Size(134, 12);
            this.labMoveDirectoryAudio.TabIndex = 7;
            this.labMoveDirectoryAudio.Text = "音声ファイル移動先フォルダ";
            // 
            // labMoveDirectoryMovie
            // 
            this.labMoveDirectoryMovie.AutoSize = true;
            this.labMoveDirectoryMovie.Location = new Point(6, 94);
            this.labMoveDirectoryMovie.Name = "labMoveDirectoryMovie";
            this.labMoveDirectoryMovie.Size = new Size(134, 12);
            this.labMoveDirectoryMovie.TabIndex = 4;
            this.labMoveDirectoryMovie.Text = "動画ファイル移動先フォルダ";
            // 
            // labMoveDirectoryImage
            // 
            this.labMoveDirectoryImage.AutoSize = true;
            this.labMoveDirectoryImage.Location = new Point(6, 43);
            this.labMoveDirectoryImage.Name = "labMoveDirectoryImage";
            this.labMoveDirectoryImage.Size = new Size(134, 12);
            this.labMoveDirectoryImage.TabIndex = 1;
            this.labMoveDirectoryImage.Text = "画像ファイル移動先フォルダ";
            // 
            // btnSelectMoveDirectoryOther
            // 
            this.btnSelectMoveDirectoryOther.Location = new Point(440, 210);
            this.btnSelectMoveDirectoryOther.Name = "btnSelectMoveDirectoryOther";
            this.btnSelectMoveDirectoryOther.Size = new Size(48, 25);
            this.btnSelectMoveDirectoryOther.TabIndex = 12;
            this.btnSelectMoveDirectoryOther.Text = "参照";
            this.btnSelectMoveDirectoryOther.UseVisualStyleBackColor = true;
            this.btnSelectMoveDirectoryOther.Click += new EventHandler(this.btnSelectMoveDirectory_Click);
            // 
            // btnSelectMoveDirectoryAudio
            // 
            this.btnSelectMoveDirectoryAudio.Location = new Point(440, 161);
            this.btnSelectMoveDirectoryAudio.Name = "btnSelectMoveDirectoryAudio";
            this.btnSelectMoveDirectoryAudio.Size = new Size(48, 25);
            this.btnSelectMoveDirectoryAudio.TabIndex = 9;
            this.btnSelectMoveDirectoryAudio.Text = "参照";
            this.btnSelectMoveDirectoryAudio.UseVisualStyleBackColor = true;
            this.btnSelectMoveDirectoryAudio.Click += new EventHandler(this.btnSelectMoveDirectory_Click);
            // 
            // btnSelectMoveDirectoryMovie
            // 
            this.btnSelectMoveDirectoryMovie.Location = new Point(440, 112);
            this.btnSelectMoveDirectoryMovie.Name = "btnSelectMoveDirectoryMovie";
            this.btnSelectMoveDirectoryMovie.Size = new Size(48, 25);
            this.btnSelectMoveDirectoryMovie.TabIndex = 6;
            this.btnSelectMoveDirectoryMovie.Text = "参照";
            this.btnSelectMoveDirectoryMovie.UseVisualStyleBackColor = true;
            this.btnSelectMoveDirectoryMovie.Click += new EventHandler(this.btnSelectMoveDirectory_Click);
            // 
            // btnSelectMoveDirectoryJpeg
            // 
            this.btnSelectMoveDirectoryJpeg.Location = new Point(440, 61);
            this.btnSelectMoveDirectoryJpeg.Name = "btnSelectMoveDirectoryJpeg";
            this.btnSelectMoveDirectoryJpeg.Size = new Size(48, 25);
            this.btnSelectMoveDirectoryJpeg.TabIndex = 3;
            this.btnSelectMoveDirectoryJpeg.Text = "参照";
            this.btnSelectMoveDirectoryJpeg.UseVisualStyleBackColor = true;
            this.btnSelectMoveDirectoryJpeg.Click += new EventHandler(this.btnSelectMoveDirectory_Click);
            // 
            // tbMoveDirectoryOther
            // 
            this.tbMoveDirectoryOther.Location = new Point(18, 213);
            this.tbMoveDirectoryOther.Name = "tbMoveDirectoryOther";
            this.tbMoveDirectoryOther.Size = new Size(416, 19);
            this.tbMoveDirectoryOther.TabIndex = 11;
            this.tbMoveDirectoryOther.TextChanged += new EventHandler(this.tbMoveDirectory_TextChanged);
            // 
            // tbMoveDirectoryAudio
            // 
            this.tbMoveDirectoryAudio.Location = new Point(18, 164);
            this.tbMoveDirectoryAudio.Name = "tbMoveDirectoryAudio";
            this.tbMoveDirectoryAudio.Size = new Size(416, 19);
            this.tbMoveDirectoryAudio.TabIndex = 8;
            this.tbMoveDirectoryAudio.TextChanged += new EventHandler(this.tbMoveDirectory_TextChanged);
            // 
            // tbMoveDirectoryMovie
            // 
            this.tbMoveDirectoryMovie.Location = new Point(18, 115);
            this.tbMoveDirectoryMovie.Name = "tbMoveDirectoryMovie";
            this.tbMoveDirectoryMovie.Size = new Size(416, 19);
            this.tbMoveDirectoryMovie.TabIndex = 5;
            this.tbMoveDirectoryMovie.TextChanged += new EventHandler(this.tbMoveDirectory_TextChanged);
            // 
            // tbMoveDirectoryExif
            // 
            this.tbMoveDirectoryExif.Location = new Point(18, 64);
            this.tbMoveDirectoryExif.Name = "tbMoveDirectoryExif";
            this.tbMoveDirectoryExif.Size = new Size(416, 19);
            this.tbMoveDirectoryExif.TabIndex = 2;
            this.tbMoveDirectoryExif.TextChanged += new EventHandler(this.tbMoveDirectory_TextChanged);
            // 
            // labMoveSettingsExtention1
            // 
            this.labMoveSettingsExtention1.AutoSize = true;
            this.labMoveSettingsExtention1.ForeColor = SystemColors.ControlDarkDark;
            this.labMoveSettingsExtention1.Location = new Point(6, 21);
            this.labMoveSettingsExtention1.Name = "labMoveSettingsExtention1";
            this.labMoveSettingsExtention1.Size = new Size(231, 12);
            this.labMoveSettingsExtention1.TabIndex = 0;
            this.labMoveSettingsExtention1.Text = "拡張子ごとの移動先フォルダを指定してください。";
            // 
            // gbMoveSettingsDivide
            // 
            this.gbMoveSettingsDivide.Controls.Add(this.label1);
            this.gbMoveSettingsDivide.Location = new Point(0, 144);
            this.gbMoveSettingsDivide.Name = "gbMoveSettingsDivide";
            this.gbMoveSettingsDivide.Size = new Size(507, 297);
            this.gbMoveSettingsDivide.TabIndex = 4;
            this.gbMoveSettingsDivide.TabStop = false;
            this.gbMoveSettingsDivide.Text = "詳細設定 (振り分け機能を使用する)";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.ForeColor = SystemColors.ControlDarkDark;
            this.label1.Location = new Point(6, 21);
            this.label1.Name = "label1";
            this.label1.Size = new Size(198, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "振り分けタブを選択して設定してください。";
            // 
            // gbMoveSettingsFormat
            // 
            this.gbMoveSettingsFormat.Controls.Add(this.labMoveSettingsFormat1);
            this.gbMoveSettingsFormat.Controls.Add(this.dgvMoveSettingsFormat);
            this.gbMoveSettingsFormat.Location = new Point(0, 144);
            this.gbMoveSettingsFormat.Name = "gbMoveSettingsFormat";
            this.gbMoveSettingsFormat.Size = new Size(507, 297);
            this.gbMoveSettingsFormat.TabIndex = 3;
            this.gbMoveSettingsFormat.TabStop = false;
            this.gbMoveSettingsFormat.Text = "詳細設定 (フォーマットで指定)";
            // 
            // dgvMoveSettingsFormat
            // 
            this.dgvMoveSettingsFormat.AllowUserToAddRows = false;
            this.dgvMoveSettingsFormat.AllowUserToDeleteRows = false;
            this.dgvMoveSettingsFormat.AllowUserToResizeRows = false;
            alternatingRowStyle.BackColor = Color.FromArgb(230, 230, 230);
            this.dgvMoveSettingsFormat.AlternatingRowsDefaultCellStyle = alternatingRowStyle;
            this.dgvMoveSettingsFormat.BackgroundColor = Color.White;
            this.dgvMoveSettingsFormat.BorderStyle = BorderStyle.Fixed3D;
            this.dgvMoveSettingsFormat.ClipboardCopyMode = DataGridViewClipboardCopyMode.EnableWithoutHeaderText;
            this.dgvMoveSettingsFormat.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgvMoveSettingsFormat.Columns.AddRange(new DataGridViewColumn[] {
            this.colTag,
            this.colMoveDirectory,
            this.colSelectDirectory});
            this.dgvMoveSettingsFormat.Cursor = Cursors.Default;
            this.dgvMoveSettingsFormat.Location = new Point(9, 43);
            this.dgvMoveSettingsFormat.MultiSelect = false;
            this.dgvMoveSettingsFormat.Name = "dgvMoveSettingsFormat";
            this.dgvMoveSettingsFormat.RowHeadersVisible = false;
            this.dgvMoveSettingsFormat.RowTemplate.Height = 21;
            this.dgvMoveSettingsFormat.SelectionMode = DataGridViewSelectionMode.CellSelect;
            this.dgvMoveSettingsFormat.Size = new Size(488, 239);
            this.dgvMoveSettingsFormat.TabIndex = 1;
            this.dgvMoveSettingsFormat.CellContentClick += new DataGridViewCellEventHandler(this.dgvMoveSettingsFormat_CellContentClick);
            this.dgvMoveSettingsFormat.CellValueChanged += new DataGridViewCellEventHandler(this.dgvMoveSettingsFormat_CellValueChanged);
            // 
            // colTag
            // 
            this.colTag.HeaderText = "タグ";
            this.colTag.Name = "colTag";
            this.colTag.ReadOnly = true;
            this.colTag.Resizable = DataGridViewTriState.False;
            this.colTag.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.colTag.Width = 60;
            // 
            // colMoveDirectory
            // 
            this.colMoveDirectory.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.colMoveDirectory.HeaderText = "移動先フォルダ";
            this.colMoveDirectory.Name = "colMoveDirectory";
            this.colMoveDirectory.Resizable = DataGridViewTriState.True;
            this.colMoveDirectory.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // colSelectDirectory
            // 
            this.colSelectDirectory.HeaderText = "";
            this.colSelectDirectory.Name = "colSelectDirectory";
            this.colSelectDirectory.Resizable = DataGridViewTriState.False;
            this.colSelectDirectory.Width = 50;
            // 
            // labMoveSettingsFormat1
            // 
            this.labMoveSettingsFormat1.AutoSize = true;
            this.labMoveSettingsFormat1.ForeColor = SystemColors.ControlDarkDark;
            this.labMoveSettingsFormat1.Location = new Point(6, 21);
            this.labMoveSettingsFormat1.Name = "labMoveSettingsFormat1";
            this.labMoveSettingsFormat1.Size = new Size(244, 12);
            this.labMoveSettingsFormat1.TabIndex = 0;
            this.labMoveSettingsFormat1.Text = "タグに割り当てる移動先フォルダを指定してください。";
            // 
            // OptionMove
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.gbMoveSetting);
            this.Controls.Add(this.gbMoveType);
            this.Controls.Add(this.gbMoveSettingsFormat);
            this.Controls.Add(this.gbMoveSettingsExtention);
            this.Controls.Add(this.gbMoveSettingsDivide);
            this.Name = "OptionMove";
            this.Size = new Size(510, 510);
            this.gbMoveSetting.ResumeLayout(false);
            this.gbMoveSetting.PerformLayout();
            this.gbMoveType.ResumeLayout(false);
            this.gbMoveType.PerformLayout();
            this.gbMoveSettingsExtention.ResumeLayout(false);
            this.gbMoveSettingsExtention.PerformLayout();
            this.gbMoveSettingsDivide.ResumeLayout(false);
            this.gbMoveSettingsDivide.PerformLayout();
            this.gbMoveSettingsFormat.ResumeLayout(false);
            this.gbMoveSettingsFormat.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvMoveSettingsFormat)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
