/*
 * A docked WinForms panel shows rename options on two tabs and copies them between the controls
 * and a RenameSettings object. LoadSettings fills the controls from
 * Settings.Current.RenameSettings, and SetRenameSettings writes the current control state into an
 * object the caller passes in. CheckSettings reports characters in the duplicate-name strings that
 * cannot appear in a file name. A single toolbar button acts as both start and cancel. SetCancel
 * rewires it to raise RenameCancel with the Renamer kept in its Tag, and SetRename rewires it back
 * to RenameExecute and disposes that Renamer. Small handlers enable or disable dependent controls
 * and make the numeric spinners wrap around.
 */
namespace Rexifer {
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public class OptionRenameSetting : UserControl {
        #region フィールド

        /// <summary>
        /// Set by LoadSettings to the object it reads from. SetRenameSettings does not use this
        /// field, because its parameter of the same name shadows it.
        /// </summary>
        private RenameSettings settings;

        // Controls
        private TabControl tcOption;
        private TabPage tpOptionRename;
        private GroupBox gbAction;
        private CheckBox cbSettingIncSubDir;
        private CheckBox cbShowFileList;
        private CheckBox cbShowResult;
        private GroupBox gbExtention;
        private RadioButton rbExtentionDefault;
        private RadioButton rbExtentionUpper;
        private RadioButton rbExtentionLower;
        private GroupBox gbAttribute;
        private Label lab_help_attribute;
        private CheckBox cbAttributeIndex;
        private CheckBox cbAttributeArchive;
        private CheckBox cbAttributeHidden;
        private CheckBox cbAttributeReadOnly;
        private TabPage tpTag;
        private GroupBox gbSequential;
        private Label label3;
        private Label label8;
        private Label label9;
        private NumericUpDown nudSequenceAdd;
        private NumericUpDown nudSequenceStart;
        private NumericUpDown nudSequenceDigit;
        private GroupBox gbRepetition;
        private CheckBox cbAdd;
        private CheckBox cbAtRepetition;
        private CheckBox cbInsert;
        private TextBox tbAddString;
        private TextBox tbInsertString;
        private Label label2;
        private Label label11;
        private NumericUpDown nudRepetitionDigit;
        private NumericUpDown nudRepetitionStart;
        private ToolStrip tsRename;
        private ToolStripButton tsbtnRename;
        private CheckBox cbPlaySound;
        private RadioButton rbUseWriteDateTime;
        private RadioButton rbUseStartDateTime;
        private RadioButton rbUseNothing;
        private GroupBox gbFileName;
        private Label labFileNameNum;
        private CheckBox cbFileName;
        private RadioButton rbFileNameTail;
        private RadioButton rbFileNameHead;
        private NumericUpDown nudFileNameLength;
        private GroupBox gbDateTime;
        private CheckBox cbDateChangeTime;
        private Label labChangeMin;
        private Label labChangeHour;
        private NumericUpDown nudChangeMin;
        private NumericUpDown nudChangeHour;
        private GroupBox gbOriginalDateTime;
        private GroupBox gbFileTime;
        private CheckBox cbFileTimestampLastWrite;
        private CheckBox cbFileTimestampAccsess;
        private CheckBox cbFileTimestampCreation;
        private CheckBox cbTimeDiff;
        private Button btnTimeDiffAddSub;
        private DateTimePicker dtpTimeDiff;
        private Label labTimeDiffAddSub;

        #endregion フィールド

        #region 構築

        /// <summary>
        /// InitializeComponent must run first, because every control field is created there and the
        /// lines after it change the layout that the designer code built.
        /// </summary>
        public OptionRenameSetting() {
            InitializeComponent();

            // コントロールのフォント設定
            Dock = DockStyle.Fill;
            // AutoScaleMode is None while the font is replaced, then set back to Font, so that
            // only the later Font mode governs how the layout scales to the message-box font.
            AutoScaleMode = AutoScaleMode.None;
            Font = SystemFonts.MessageBoxFont;
            AutoScaleMode = AutoScaleMode.Font;
        }

        /// <summary>
        /// This is a settable property rather than an event, so assigning it replaces any earlier
        /// handler. tsbtnRename_Click calls it with no arguments only when it is non-null.
        /// </summary>
        public NoArgumentsEvent RenameExecute {
            get;
            set;
        }

        /// <summary>
        /// Raised by tsbtnCancel_Click with the Renamer from the button's Tag as sender, so a
        /// handler can reach the running rename through that argument.
        /// </summary>
        public EventHandler<EventArgs> RenameCancel {
            get;
            set;
        }


        #endregion

        #region publicメソッド

        /// <summary>
        /// Each NumericUpDown.Value assignment below throws ArgumentOutOfRangeException if the
        /// stored value lies outside the control's Minimum..Maximum range. For example,
        /// FileNameLength must lie in 0..33.
        /// </summary>
        public void LoadSettings() {
            settings = Settings.Current.RenameSettings;

            cbSettingIncSubDir.Checked = settings.IncludeSubDirectory;
            cbShowFileList.Checked = settings.ShowFileList;
            cbShowResult.Checked = settings.ShowResult;
            cbPlaySound.Checked = settings.PlaySound;

            // The cast assumes ChangeAttribute numbers its members the same way as CheckState: 0
            // Unchecked, 1 Checked, 2 Indeterminate. The grey Indeterminate state is the one the
            // help label says leaves the attribute unchanged.
            cbAttributeReadOnly.CheckState = (CheckState)settings.AttributeReadOnly;
            cbAttributeArchive.CheckState = (CheckState)settings.AttributeArchive;
            cbAttributeHidden.CheckState = (CheckState)settings.AttributeHidden;
            cbAttributeIndex.CheckState = (CheckState)settings.AttributeIndex;

            // FileTimestampSync is a bit-flag value, so each flag is tested on its own. For
            // example, CreationTime|LastWriteTime checks the first and third boxes.
            if ((settings.FileTimestampSync & FileTimestampSync.CreationTime) != 0) {
                cbFileTimestampCreation.Checked = true;
            }

            if ((settings.FileTimestampSync & FileTimestampSync.LastAccessTime) != 0) {
                cbFileTimestampAccsess.Checked = true;
            }

            if ((settings.FileTimestampSync & FileTimestampSync.LastWriteTime) != 0) {
                cbFileTimestampLastWrite.Checked = true;
            }

            // A value that matches none of the three cases leaves every extension radio button as
            // it was.
            switch (settings.Extention) {
                case ChangeExtention.Lower:
                    rbExtentionLower.Checked = true;
                    break;

                case ChangeExtention.Upper:
                    rbExtentionUpper.Checked = true;
                    break;

                case ChangeExtention.Default:
                    rbExtentionDefault.Checked = true;
                    break;
            }

            nudRepetitionDigit.Value = settings.RepetitionNumberDigit;
            nudRepetitionStart.Value = settings.RepetitionNumberStart;
            cbAtRepetition.Checked = settings.EnableAtRepetition;
            cbInsert.Checked = settings.RepetitionNumberInsert;
            cbAdd.Checked = settings.RepetitionNumberAdd;
            tbInsertString.Text = settings.RepetitionNumberInsertString;
            tbAddString.Text = settings.RepetitionNumberAddString;

            nudSequenceDigit.Value = settings.SequentialNumberDigit;
            nudSequenceStart.Value = settings.SequentialNumberStart;
            nudSequenceAdd.Value = settings.SequentialNumberAdd;

            // All is shown as the length checkbox being cleared. In that case the Head and Tail
            // radio buttons keep their current state, and SetRenameSettings ignores them.
            if (settings.FileNamePosition == FileNamePosition.All) {
                cbFileName.Checked = false;
            }
            else {
                cbFileName.Checked = true;

                if (settings.FileNamePosition == FileNamePosition.Head) {
                    rbFileNameHead.Checked = true;
                }
                else {
                    rbFileNameTail.Checked = true;
                }
            }

            // Setting a spinner to its Minimum raises nud_value_ValueChanged, which wraps the
            // value. A stored FileNameLength of 0 therefore shows up as 32.
            nudFileNameLength.Value = settings.FileNameLength;

            cbDateChangeTime.Checked = settings.DateChangeEnable;
            nudChangeHour.Value = settings.DateChangeHour;
            nudChangeMin.Value = settings.DateChangeMinute;

            if (settings.UseDateTime == UseDateTime.LastWrite) {
                rbUseWriteDateTime.Checked = true;
            }
            else if (settings.UseDateTime == UseDateTime.Start) {
                rbUseStartDateTime.Checked = true;
            }
            else {
                rbUseNothing.Checked = true;
            }

            // 時差タグ設定ここから
            cbTimeDiff.Checked = settings.TimeDifferenceEnable;

            DateTime parsedDate;
            // The stored text has the form "HH:mm:ss" as written by SetRenameSettings. TryParse
            // gives that time on today's date, so "09:30:00" becomes today at 9:30 and the date
            // part is ignored later.
            if (DateTime.TryParse(settings.TimeDifference, out parsedDate)) {     // settings.TimeDifference が 変換可能なら処理する
                dtpTimeDiff.Value = parsedDate;
            }
            else {
                // When the text cannot be parsed, the picker falls back to midnight of today,
                // which is read back as "00:00:00".
                int hour = 0, minute = 0, second = 0;
                dtpTimeDiff.Value = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, hour, minute, second);
            }
            // The sign lives only in the label text, and SetRenameSettings reads it back by
            // comparing it with "+".
            if (settings.TimeDifferenceMode == TimeDifferenceMode.Addition) {
                labTimeDiffAddSub.Text = "+";
            }
            else {
                labTimeDiffAddSub.Text = "-";    //その他の場合、符号部分は"-"にする
        }
            // 時差タグ設定ここまで

            // ファイルリストを表示するがチェックされているか
            cbShowFileList_CheckedChanged(null, null);
        }

        /// <summary>
        /// The parameter shadows the settings field, so every write goes to the caller's object and
        /// the controls are left unchanged.
        /// </summary>
        public void SetRenameSettings(RenameSettings settings) {
            settings.IncludeSubDirectory = this.cbSettingIncSubDir.Checked;
            settings.ShowFileList = this.cbShowFileList.Checked;
            settings.ShowResult = this.cbShowResult.Checked;
            settings.PlaySound = this.cbPlaySound.Checked;

            settings.AttributeReadOnly = (ChangeAttribute)this.cbAttributeReadOnly.CheckState;
            settings.AttributeArchive = (ChangeAttribute)this.cbAttributeArchive.CheckState;
            settings.AttributeHidden = (ChangeAttribute)this.cbAttributeHidden.CheckState;
            settings.AttributeIndex = (ChangeAttribute)this.cbAttributeIndex.CheckState;

            // The flags are cleared first and then OR-ed back in, so that boxes which are now
            // cleared drop their earlier bits.
            settings.FileTimestampSync = FileTimestampSync.None;

            if (cbFileTimestampCreation.Checked) {
                settings.FileTimestampSync |= FileTimestampSync.CreationTime;
            }

            if (cbFileTimestampAccsess.Checked) {
                settings.FileTimestampSync |= FileTimestampSync.LastAccessTime;
            }

            if (cbFileTimestampLastWrite.Checked) {
                settings.FileTimestampSync |= FileTimestampSync.LastWriteTime;
            }

            // If no extension radio button is checked, Extention keeps whatever value the object
            // already had.
            if (this.rbExtentionLower.Checked) {
                settings.Extention = ChangeExtention.Lower;
            }

            if (this.rbExtentionUpper.Checked) {
                settings.Extention = ChangeExtention.Upper;
            }

            if (this.rbExtentionDefault.Checked) {
                settings.Extention = ChangeExtention.Default;
            }

            // Spinner values are decimals, and the int casts drop nothing here because none of the
            // controls has DecimalPlaces set.
            settings.RepetitionNumberDigit = (int)this.nudRepetitionDigit.Value;
            settings.RepetitionNumberStart = (int)this.nudRepetitionStart.Value;
            settings.EnableAtRepetition = this.cbAtRepetition.Checked;
            settings.RepetitionNumberInsert = this.cbInsert.Checked;
            settings.RepetitionNumberAdd = this.cbAdd.Checked;
            settings.RepetitionNumberInsertString = this.tbInsertString.Text;
            settings.RepetitionNumberAddString = this.tbAddString.Text;

            settings.SequentialNumberDigit = (int)this.nudSequenceDigit.Value;
            settings.SequentialNumberStart = (int)this.nudSequenceStart.Value;
            settings.SequentialNumberAdd = (int)this.nudSequenceAdd.Value;

            // When the length checkbox is on but neither radio button is checked, FileNamePosition
            // is left as it was.
            if (cbFileName.Checked) {
                if (rbFileNameHead.Checked) {
                    settings.FileNamePosition = FileNamePosition.Head;
                }
                else if (rbFileNameTail.Checked) {
                    settings.FileNamePosition = FileNamePosition.Tail;
                }
            }
            else {
                settings.FileNamePosition = FileNamePosition.All;
            }

            settings.FileNameLength = (int)nudFileNameLength.Value;

            settings.DateChangeEnable = cbDateChangeTime.Checked;
            settings.DateChangeHour = (int)nudChangeHour.Value;
            settings.DateChangeMinute = (int)nudChangeMin.Value;

            if (rbUseWriteDateTime.Checked) {
                settings.UseDateTime = UseDateTime.LastWrite;
            }
            else if (rbUseStartDateTime.Checked) {
                settings.UseDateTime = UseDateTime.Start;
            }
            else {
                settings.UseDateTime = UseDateTime.Nothing;
            }

            // 時差タグ設定ここから
            settings.TimeDifferenceEnable = cbTimeDiff.Checked;
            // DateTimePickerから値をHH:mm:ssの形で取得
            settings.TimeDifference = dtpTimeDiff.Value.ToString("HH:mm:ss");
            // ラベルが+なら+を保存 それ以外は-で保存
            if (labTimeDiffAddSub.Text == "+") {
                settings.TimeDifferenceMode = TimeDifferenceMode.Addition;
            }
            else {
                settings.TimeDifferenceMode = TimeDifferenceMode.Subtraction;
            }
            // 時差タグ設定ここまで
        }

        public bool IncludeSubDirectory {
            get {
                return this.cbSettingIncSubDir.Checked;
            }
        }

        public bool FileList {
            get {
                return this.cbShowFileList.Checked;
            }
        }

        /// <summary>
        /// This enables or disables the whole toolbar, which holds only the start/cancel button.
        /// </summary>
        public bool CanRename {
            get {
                return this.tsRename.Enabled;
            }

            set {
                this.tsRename.Enabled = value;
            }
        }

        /// <summary>
        /// Locks the option groups while a rename runs. It removes the start handler before adding
        /// the cancel handler, so a click raises only RenameCancel, and it keeps the renamer in the
        /// button's Tag for that handler and for SetRename.
        /// </summary>
        public void SetCancel(Renamer renamer) {
            this.gbAction.Enabled = false;
            this.gbAttribute.Enabled = false;
            this.gbFileTime.Enabled = false;
            this.gbExtention.Enabled = false;
            this.gbOriginalDateTime.Enabled = false;
            this.gbRepetition.Enabled = false;
            this.gbSequential.Enabled = false;

            this.tsbtnRename.Click -= this.tsbtnRename_Click;
            this.tsbtnRename.Click += this.tsbtnCancel_Click;

            this.tsbtnRename.Tag = renamer;
            this.tsbtnRename.Text = "　キャンセル";
            // setRenameButton disposes the image the button shows now before assigning the cancel
            // image.
            this.setRenameButton("　キャンセル", Properties.Resources.image_cancel_32);
        }

        /// <summary>
        /// Reverses SetCancel. The handler is swapped back the same way, and the Renamer stored in
        /// the Tag is disposed and cleared, so this control ends its lifetime.
        /// </summary>
        public void SetRename() {
            this.gbAction.Enabled = true;
            this.gbAttribute.Enabled = true;
            this.gbFileTime.Enabled = true;
            this.gbExtention.Enabled = true;
            this.gbOriginalDateTime.Enabled = true;
            this.gbRepetition.Enabled = true;
            this.gbSequential.Enabled = true;

            this.tsbtnRename.Click -= this.tsbtnCancel_Click;
            this.tsbtnRename.Click += this.tsbtnRename_Click;

            // The Tag is null when SetRename runs without a prior SetCancel, and in that case the
            // disposal is skipped.
            if (tsbtnRename.Tag != null) {
                Renamer renamer = tsbtnRename.Tag as Renamer;
                renamer.Dispose();

                tsbtnRename.Tag = null;
            }

            // The label and image follow the same rule as cbShowFileList_CheckedChanged.
            if (this.cbShowFileList.Checked) {
                this.setRenameButton("　ファイルリスト表示", Properties.Resources.image_filelist_32);
            }
            else {
                this.setRenameButton("　リネーム開始", Properties.Resources.image_rename_32);
            }
        }

        /// <summary>
        /// Returns an empty string when both duplicate strings pass. Otherwise it returns one
        /// newline-terminated message for each failing string.
        /// </summary>
        public string CheckSettings() {
            string message = string.Empty;

            if (FileControl.HasInvalidChars(this.tbInsertString.Text)) {
                message += "重複時に挿入する文字列に、ファイル名に使用できない文字が含まれています。\n";
            }

            if (FileControl.HasInvalidChars(this.tbAddString.Text)) {
                message += "重複時に追加する文字列に、ファイル名に使用できない文字が含まれています。\n";
            }

            return message;
        }

        // チェックボックスのフォント色変更
        private void cbTristate_CheckeStateChanged(object sender, EventArgs e) {
            var checkBox = sender as CheckBox;

            // Indeterminate is drawn in grey, which matches the help label's note that grey leaves
            // the attribute unchanged.
            if (checkBox.CheckState == CheckState.Indeterminate) {
                checkBox.ForeColor = Color.DimGray;
            }
            else {
                checkBox.ForeColor = Color.Black;
            }
        }

        // 先頭に挿入チェック時入力欄の活性化
        private void cbOffsetInsert_CheckedChanged(object sender, EventArgs e) {
            this.tbInsertString.Enabled = this.cbInsert.Checked;
        }

        // 末尾に追加チェック時入力欄の活性化
        private void cbOffsetAdd_CheckedChanged(object sender, EventArgs e) {
            this.tbAddString.Enabled = this.cbAdd.Checked;
        }

        // NumericUpDownのループ制御
        private void nud_value_ValueChanged(object sender, EventArgs e) {
            NumericUpDown nud = sender as NumericUpDown;

            // Values within one step of either limit wrap to the other side, so the usable range
            // is Minimum+1 to Maximum-1. For the hour spinner (-1..24), 24 becomes 0 and -1
            // becomes 23. Setting Value here raises this handler again, but the new value is
            // inside the range, so the second call does nothing.
            if (nud.Value < (nud.Minimum + 1)) nud.Value = nud.Maximum - 1;
            if (nud.Value > (nud.Maximum - 1)) nud.Value = nud.Minimum + 1;
        }

        // リネーム設定のチェック状態変更時
        private void cbShowResult_CheckedChanged(object sender, EventArgs e) {
            // Showing the result forces the sound option on and locks it. Clearing the result
            // option only unlocks the sound checkbox and leaves it checked.
            if (cbShowResult.Checked) {
                cbPlaySound.Checked = true;
                cbPlaySound.Enabled = false;
            }
            else {
                cbPlaySound.Enabled = true;
            }
        }

        // ファイルリストを表示する
        private void cbShowFileList_CheckedChanged(object sender, EventArgs e) {
            if (this.cbShowFileList.Checked) {
                this.setRenameButton("　ファイルリスト表示", Properties.Resources.image_filelist_32);
            }
            else {
                this.setRenameButton("　リネーム開始", Properties.Resources.image_rename_32);
            }
        }

        private void cbDateTimeChange_CheckedChanged(object sender, EventArgs e) {
            nudChangeHour.Enabled = cbDateChangeTime.Checked;
            nudChangeMin.Enabled = cbDateChangeTime.Checked;
        }

        // 時差チェック状態でdateTime表示-活性化制御処理
        private void cbTimeDifference_CheckedChanged(object sender, EventArgs e) {
            dtpTimeDiff.Enabled = cbTimeDiff.Checked;
        }

        /// <summary>
        /// The old image is disposed before the new one is assigned.
        /// </summary>
        private void setRenameButton(string text, Bitmap img) {
            if (tsbtnRename.Image != null) {
                tsbtnRename.Image.Dispose();
            }

            tsbtnRename.Text = text;
            tsbtnRename.Image = img;
        }
        #endregion publicメソッド

        #region Controlメソッド

        // リネーム開始
        private void tsbtnRename_Click(object sender, EventArgs e) {
            if (this.RenameExecute != null) {
                this.RenameExecute();
            }
        }

        // キャンセル
        private void tsbtnCancel_Click(object sender, EventArgs e) {
            ToolStripButton btn = sender as ToolStripButton;

            // The handler is called only when the sender is a ToolStripButton whose Tag holds a
            // Renamer and a handler is assigned.
            if (btn != null && this.RenameCancel != null && btn.Tag is Renamer) {
                this.RenameCancel(btn.Tag, e);
            }
        }

        // 時差の符号(+/-)切り替え
        private void btnTimeDiffAddSub_Click(object sender, EventArgs e) {
            // Anything other than "+" counts as minus, so a click changes it to "+".
            if (labTimeDiffAddSub.Text == "+") {
                labTimeDiffAddSub.Text = "-";
            }
            else {
                labTimeDiffAddSub.Text = "+";
            }
        }


        #endregion Controlメソッド

        #region ControlEvent

        private void tbAddInsertString_TextChanged(object sender, EventArgs e) {
            TextBox tb = (TextBox)sender;

            // The colour gives the same check as CheckSettings while the user types. Both
            // duplicate-string text boxes share this handler.
            if (FileControl.HasInvalidChars(tb.Text)) {
                tb.BackColor = Color.LightPink;
            }
            else {
                tb.BackColor = Color.White;
            }
        }

        /// <summary>
        /// Ctrl+A selects all text in the focused TextBox, and returning true stops further
        /// processing of the key. Every other key, and Ctrl+A on any other control, goes to the
        /// base implementation.
        /// </summary>
        protected override bool ProcessDialogKey(Keys keyData) {
            // CTRL + Aの処理
            switch (keyData) {
                case Keys.A | Keys.Control:
                    if (ActiveControl is TextBox) {
                        TextBox tb = (TextBox)ActiveControl;
                        tb.SelectAll();
                        return true;
                    }
                    break;
            }
            return base.ProcessDialogKey(keyData);
        }

        private void cbFileName_CheckedChanged(object sender, EventArgs e) {
            this.rbFileNameTail.Enabled = this.cbFileName.Checked;
            this.rbFileNameHead.Enabled = this.cbFileName.Checked;
            this.nudFileNameLength.Enabled = this.cbFileName.Checked;
        }

        #endregion ControlEvent

        /// <summary>
        /// Disposes the top-level child controls and then drops the references to the designer
        /// controls.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing) {
                // マネージリソースの開放
                foreach (Control c in Controls) {
                    c.Dispose();
                }

                tcOption = null;
                tpOptionRename = null;
                gbAction = null;
                cbSettingIncSubDir = null;
                cbShowFileList = null;
                cbShowResult = null;
                gbExtention = null;
                rbExtentionDefault = null;
                rbExtentionUpper = null;
                rbExtentionLower = null;
                gbAttribute = null;
                lab_help_attribute = null;
                cbAttributeIndex = null;
                cbAttributeArchive = null;
                cbAttributeHidden = null;
                cbAttributeReadOnly = null;
                tpTag = null;
                gbSequential = null;
                label3 = null;
                label8 = null;
                label9 = null;
                nudSequenceAdd = null;
                nudSequenceStart = null;
                nudSequenceDigit = null;
                gbRepetition = null;
                cbAdd = null;
                cbAtRepetition = null;
                cbInsert = null;
                tbAddString = null;
                tbInsertString = null;
                label2 = null;
                label11 = null;
                nudRepetitionDigit = null;
                nudRepetitionStart = null;
                tsRename = null;
                tsbtnRename = null;
                cbPlaySound = null;
                gbOriginalDateTime = null;
                rbUseWriteDateTime = null;
                rbUseStartDateTime = null;
                rbUseNothing = null;
            }

            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// Builds the rename tab (action, attributes, timestamp sync, extension) and the tag tab
        /// (duplicate number, sequence number, file name, date/time, fallback date). It also wires
        /// the handlers above: the four attribute boxes are tri-state, every spinner uses the
        /// wrapping handler, and both duplicate-string text boxes start disabled with "_".
        /// </summary>
        private void InitializeComponent() {
            tcOption = new TabControl();
            tpOptionRename = new TabPage();
            gbExtention = new GroupBox();
            rbExtentionDefault = new RadioButton();
            rbExtentionUpper = new RadioButton();
            rbExtentionLower = new RadioButton();
            gbFileTime = new GroupBox();
            cbFileTimestampLastWrite = new CheckBox();
            cbFileTimestampAccsess = new CheckBox();
            cbFileTimestampCreation = new CheckBox();
            gbAttribute = new GroupBox();
            lab_help_attribute = new Label();
            cbAttributeIndex = new CheckBox();
            cbAttributeArchive = new CheckBox();
            cbAttributeHidden = new CheckBox();
            cbAttributeReadOnly = new CheckBox();
            gbAction = new GroupBox();
            cbPlaySound = new CheckBox();
            cbShowResult = new CheckBox();
            cbShowFileList = new CheckBox();
            cbSettingIncSubDir = new CheckBox();
            tpTag = new TabPage();
            gbDateTime = new GroupBox();
            dtpTimeDiff = new DateTimePicker();
            btnTimeDiffAddSub = new Button();
            labTimeDiffAddSub = new Label();
            labChangeMin = new Label();
            labChangeHour = new Label();
            nudChangeMin = new NumericUpDown();
            nudChangeHour = new NumericUpDown();
            cbTimeDiff = new CheckBox();
            cbDateChangeTime = new CheckBox();
            gbFileName = new GroupBox();
            labFileNameNum = new Label();
            cbFileName = new CheckBox();
            rbFileNameTail = new RadioButton();
            rbFileNameHead = new RadioButton();
            nudFileNameLength = new NumericUpDown();
            gbOriginalDateTime = new GroupBox();
            rbUseWriteDateTime = new RadioButton();
            rbUseNothing = new RadioButton();
            rbUseStartDateTime = new RadioButton();
            gbSequential = new GroupBox();
            label3 = new Label();
            label8 = new Label();
            label9 = new Label();
            nudSequenceAdd = new NumericUpDown();
            nudSequenceStart = new NumericUpDown();
            nudSequenceDigit = new NumericUpDown();
            gbRepetition = new GroupBox();
            cbAdd = new CheckBox();
            cbAtRepetition = new CheckBox();
            cbInsert = new CheckBox();
            tbAddString = new TextBox();
            tbInsertString = new TextBox();
            label2 = new Label();
            label11 = new Label();
            nudRepetitionDigit = new NumericUpDown();
            nudRepetitionStart = new NumericUpDown();
            tsRename = new ToolStrip();
            tsbtnRename = new ToolStripButton();
            tcOption.SuspendLayout();
            tpOptionRename.SuspendLayout();
            gbExtention.SuspendLayout();
            gbFileTime.SuspendLayout();
            gbAttribute.SuspendLayout();
            gbAction.SuspendLayout();
            tpTag.SuspendLayout();
            gbDateTime.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)nudChangeMin).BeginInit();
            ((System.ComponentModel.ISupportInitialize)nudChangeHour).BeginInit();
            gbFileName.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)nudFileNameLength).BeginInit();
            gbOriginalDateTime.SuspendLayout();
            gbSequential.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)nudSequenceAdd).BeginInit();
            ((System.ComponentModel.ISupportInitialize)nudSequenceStart).BeginInit();
            ((System.ComponentModel.ISupportInitialize)nudSequenceDigit).BeginInit();
            gbRepetition.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)nudRepetitionDigit).BeginInit();
            ((System.ComponentModel.ISupportInitialize)nudRepetitionStart).BeginInit();
            tsRename.SuspendLayout();
            SuspendLayout();
            // 
            // tcOption
            // 
            tcOption.Controls.Add(tpOptionRename);
            tcOption.Controls.Add(tpTag);
            tcOption.Dock = DockStyle.Fill;
            tcOption.HotTrack = true;
            tcOption.Location = new System.Drawing.Point(0, 0);
            tcOption.Name = "tcOption";
            tcOption.SelectedIndex = 0;
            tcOption.Size = new System.Drawing.Size(187, 720);
            tcOption.TabIndex = 0;
            // 
            // tpOptionRename
            // 
            tpOptionRename.AutoScroll = true;
            tpOptionRename.Controls.Add(gbExtention);
            tpOptionRename.Controls.Add(gbFileTime);
            tpOptionRename.Controls.Add(gbAttribute);
            tpOptionRename.Controls.Add(gbAction);
            tpOptionRename.Location = new System.Drawing.Point(4, 22);
            tpOptionRename.Margin = new Padding(0);
            tpOptionRename.Name = "tpOptionRename";
            tpOptionRename.Padding = new Padding(3, 5, 3, 3);
            tpOptionRename.Size = new System.Drawing.Size(179, 694);
            tpOptionRename.TabIndex = 0;
            tpOptionRename.Text = "リネーム設定";
            tpOptionRename.UseVisualStyleBackColor = true;
            // 
            // gbExtention
            // 
            gbExtention.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            gbExtention.Controls.Add(rbExtentionDefault);
            gbExtention.Controls.Add(rbExtentionUpper);
            gbExtention.Controls.Add(rbExtentionLower);
            gbExtention.Location = new System.Drawing.Point(3, 345);
            gbExtention.Name = "gbExtention";
            gbExtention.Size = new System.Drawing.Size(173, 86);
            gbExtention.TabIndex = 3;
            gbExtention.TabStop = false;
            gbExtention.Text = "拡張子";
            // 
            // rbExtentionDefault
            // 
            rbExtentionDefault.AutoSize = true;
            rbExtentionDefault.Location = new System.Drawing.Point(8, 62);
            rbExtentionDefault.Name = "rbExtentionDefault";
            rbExtentionDefault.Size = new System.Drawing.Size(92, 16);
            rbExtentionDefault.TabIndex = 2;
            rbExtentionDefault.TabStop = true;
            rbExtentionDefault.Text = "処理しない(&D)";
            rbExtentionDefault.UseVisualStyleBackColor = true;
            // 
            // rbExtentionUpper
            // 
            rbExtentionUpper.AutoSize = true;
            rbExtentionUpper.Location = new System.Drawing.Point(8, 40);
            rbExtentionUpper.Name = "rbExtentionUpper";
            rbExtentionUpper.Size = new System.Drawing.Size(127, 16);
            rbExtentionUpper.TabIndex = 1;
            rbExtentionUpper.TabStop = true;
            rbExtentionUpper.Text = "大文字に変換する(&U)";
            rbExtentionUpper.UseVisualStyleBackColor = true;
            // 
            // rbExtentionLower
            // 
            rbExtentionLower.AutoSize = true;
            rbExtentionLower.Location = new System.Drawing.Point(8, 18);
            rbExtentionLower.Name = "rbExtentionLower";
            rbExtentionLower.Size = new System.Drawing.Size(125, 16);
            rbExtentionLower.TabIndex = 0;
            rbExtentionLower.TabStop = true;
            rbExtentionLower.Text = "小文字に変換する(&L)";
            rbExtentionLower.UseVisualStyleBackColor = true;
            // 
            // gbFileTime
            // 
            gbFileTime.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            gbFileTime.Controls.Add(cbFileTimestampLastWrite);
            gbFileTime.Controls.Add(cbFileTimestampAccsess);
            gbFileTime.Controls.Add(cbFileTimestampCreation);
            gbFileTime.Location = new System.Drawing.Point(3, 254);
            gbFileTime.Name = "gbFileTime";
            gbFileTime.Size = new System.Drawing.Size(173, 85);
            gbFileTime.TabIndex = 2;
            gbFileTime.TabStop = false;
            gbFileTime.Text = "撮影日時と同期";
            // 
            // cbFileTimestampLastWrite
            // 
            cbFileTimestampLastWrite.AutoSize = true;
            cbFileTimestampLastWrite.Location = new System.Drawing.Point(8, 40);
            cbFileTimestampLastWrite.Name = "cbFileTimestampLastWrite";
            cbFileTimestampLastWrite.Size = new System.Drawing.Size(89, 16);
            cbFileTimestampLastWrite.TabIndex = 1;
            cbFileTimestampLastWrite.Text = "更新日時(&W)";
            cbFileTimestampLastWrite.UseVisualStyleBackColor = true;
            // 
            // cbFileTimestampAccsess
            // 
            cbFileTimestampAccsess.AutoSize = true;
            cbFileTimestampAccsess.Location = new System.Drawing.Point(8, 62);
            cbFileTimestampAccsess.Name = "cbFileTimestampAccsess";
            cbFileTimestampAccsess.Size = new System.Drawing.Size(99, 16);
            cbFileTimestampAccsess.TabIndex = 2;
            cbFileTimestampAccsess.Text = "アクセス日時(&S)";
            cbFileTimestampAccsess.UseVisualStyleBackColor = true;
            // 
            // cbFileTimestampCreation
            // 
            cbFileTimestampCreation.AutoSize = true;
            cbFileTimestampCreation.Location = new System.Drawing.Point(8, 18);
            cbFileTimestampCreation.Name = "cbFileTimestampCreation";
            cbFileTimestampCreation.Size = new System.Drawing.Size(88, 16);
            cbFileTimestampCreation.TabIndex = 0;
            cbFileTimestampCreation.Text = "作成日時(&C)";
            cbFileTimestampCreation.UseVisualStyleBackColor = true;
            // 
            // gbAttribute
            // 
            gbAttribute.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            gbAttribute.Controls.Add(lab_help_attribute);
            gbAttribute.Controls.Add(cbAttributeIndex);
            gbAttribute.Controls.Add(cbAttributeArchive);
            gbAttribute.Controls.Add(cbAttributeHidden);
            gbAttribute.Controls.Add(cbAttributeReadOnly);
            gbAttribute.Location = new System.Drawing.Point(3, 118);
            gbAttribute.Name = "gbAttribute";
            gbAttribute.Size = new System.Drawing.Size(173, 130);
            gbAttribute.TabIndex = 1;
            gbAttribute.TabStop = false;
            gbAttribute.Text = "ファイル属性";
            // 
            // lab_help_attribute
            // 
            lab_help_attribute.AutoSize = true;
            lab_help_attribute.ForeColor = SystemColors.ControlDarkDark;
            lab_help_attribute.Location = new System.Drawing.Point(6, 107);
            lab_help_attribute.Name = "lab_help_attribute";
            lab_help_attribute.Size = new System.Drawing.Size(137, 12);
            lab_help_attribute.TabIndex = 3;
            lab_help_attribute.Text = "グレー状態は変更しません。";
            // 
            // cbAttributeIndex
            // 
            cbAttributeIndex.AccessibleRole = AccessibleRole.None;
            cbAttributeIndex.AutoSize = true;
            cbAttributeIndex.Location = new System.Drawing.Point(8, 84);
            cbAttributeIndex.Name = "cbAttributeIndex";
            cbAttributeIndex.Size = new System.Drawing.Size(87, 16);
            cbAttributeIndex.TabIndex = 3;
            cbAttributeIndex.Text = "インデックス(&I)";
            cbAttributeIndex.ThreeState = true;
            cbAttributeIndex.UseVisualStyleBackColor = true;
            cbAttributeIndex.CheckStateChanged += this.cbTristate_CheckeStateChanged;
            // 
            // cbAttributeArchive
            // 
            cbAttributeArchive.AutoSize = true;
            cbAttributeArchive.Location = new System.Drawing.Point(8, 40);
            cbAttributeArchive.Name = "cbAttributeArchive";
            cbAttributeArchive.Size = new System.Drawing.Size(86, 16);
            cbAttributeArchive.TabIndex = 1;
            cbAttributeArchive.Text = "アーカイブ(&A)";
            cbAttributeArchive.ThreeState = true;
            cbAttributeArchive.UseVisualStyleBackColor = true;
            cbAttributeArchive.CheckStateChanged += this.cbTristate_CheckeStateChanged;
            // 
            // cbAttributeHidden
            // 
            cbAttributeHidden.AutoSize = true;
            cbAttributeHidden.Location = new System.Drawing.Point(8, 62);
            cbAttributeHidden.Name = "cbAttributeHidden";
            cbAttributeHidden.Size = new System.Drawing.Size(95, 16);
            cbAttributeHidden.TabIndex = 2;
            cbAttributeHidden.Text = "隠しファイル(&H)";
            cbAttributeHidden.ThreeState = true;
            cbAttributeHidden.UseVisualStyleBackColor = true;
            cbAttributeHidden.CheckStateChanged += this.cbTristate_CheckeStateChanged;
            // 
            // cbAttributeReadOnly
            // 
            cbAttributeReadOnly.AutoSize = true;
            cbAttributeReadOnly.Location = new System.Drawing.Point(8, 18);
            cbAttributeReadOnly.Name = "cbAttributeReadOnly";
            cbAttributeReadOnly.Size = new System.Drawing.Size(107, 16);
            cbAttributeReadOnly.TabIndex = 0;
            cbAttributeReadOnly.Text = "読み取り専用(&R)";
            cbAttributeReadOnly.ThreeState = true;
            cbAttributeReadOnly.UseVisualStyleBackColor = true;
            cbAttributeReadOnly.CheckStateChanged += this.cbTristate_CheckeStateChanged;
            // 
            // gbAction
            // 
            gbAction.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            gbAction.Controls.Add(cbPlaySound);
            gbAction.Controls.Add(cbShowResult);
            gbAction.Controls.Add(cbShowFileList);
            gbAction.Controls.Add(cbSettingIncSubDir);
            gbAction.Location = new System.Drawing.Point(3, 5);
            gbAction.Name = "gbAction";
            gbAction.Size = new System.Drawing.Size(173, 108);
            gbAction.TabIndex = 0;
            gbAction.TabStop = false;
            gbAction.Text = "動作";
            // 
            // cbPlaySound
            // 
            cbPlaySound.AutoSize = true;
            cbPlaySound.Location = new System.Drawing.Point(8, 84);
            cbPlaySound.Name = "cbPlaySound";
            cbPlaySound.Size = new System.Drawing.Size(135, 16);
            cbPlaySound.TabIndex = 3;
            cbPlaySound.Text = "完了時に音を鳴らす(&P)";
            cbPlaySound.UseVisualStyleBackColor = true;
            // 
            // cbShowResult
            // 
            cbShowResult.AutoSize = true;
            cbShowResult.Location = new System.Drawing.Point(8, 63);
            cbShowResult.Name = "cbShowResult";
            cbShowResult.Size = new System.Drawing.Size(162, 16);
            cbShowResult.TabIndex = 2;
            cbShowResult.Text = "完了後に結果を表示する(&M)";
            cbShowResult.UseVisualStyleBackColor = true;
            cbShowResult.CheckedChanged += this.cbShowResult_CheckedChanged;
            // 
            // cbShowFileList
            // 
            cbShowFileList.AutoSize = true;
            cbShowFileList.Location = new System.Drawing.Point(8, 41);
            cbShowFileList.Name = "cbShowFileList";
            cbShowFileList.Size = new System.Drawing.Size(149, 16);
            cbShowFileList.TabIndex = 1;
            cbShowFileList.Text = "ファイルリストを表示する(&F)";
            cbShowFileList.UseVisualStyleBackColor = true;
            cbShowFileList.CheckedChanged += this.cbShowFileList_CheckedChanged;
            // 
            // cbSettingIncSubDir
            // 
            cbSettingIncSubDir.AutoSize = true;
            cbSettingIncSubDir.Location = new System.Drawing.Point(8, 19);
            cbSettingIncSubDir.Name = "cbSettingIncSubDir";
            cbSettingIncSubDir.Size = new System.Drawing.Size(125, 16);
            cbSettingIncSubDir.TabIndex = 0;
            cbSettingIncSubDir.Text = "サブフォルダを含む(&N)";
            cbSettingIncSubDir.UseVisualStyleBackColor = true;
            // 
            // tpTag
            // 
            tpTag.AutoScroll = true;
            tpTag.Controls.Add(gbDateTime);
            tpTag.Controls.Add(gbFileName);
            tpTag.Controls.Add(gbOriginalDateTime);
            tpTag.Controls.Add(gbSequential);
            tpTag.Controls.Add(gbRepetition);
            tpTag.Location = new System.Drawing.Point(4, 22);
            tpTag.Name = "tpTag";
            tpTag.Padding = new Padding(3, 5, 3, 3);
            tpTag.Size = new System.Drawing.Size(179, 694);
            tpTag.TabIndex = 1;
            tpTag.Text = "タグ設定";
            tpTag.UseVisualStyleBackColor = true;
            // 
            // gbDateTime
            // 
            gbDateTime.Controls.Add(dtpTimeDiff);
            gbDateTime.Controls.Add(btnTimeDiffAddSub);
            gbDateTime.Controls.Add(labTimeDiffAddSub);
            gbDateTime.Controls.Add(labChangeMin);
            gbDateTime.Controls.Add(labChangeHour);
            gbDateTime.Controls.Add(nudChangeMin);
            gbDateTime.Controls.Add(nudChangeHour);
            gbDateTime.Controls.Add(cbTimeDiff);
            gbDateTime.Controls.Add(cbDateChangeTime);
            gbDateTime.Location = new System.Drawing.Point(3, 417);
            gbDateTime.Name = "gbDateTime";
            gbDateTime.Size = new System.Drawing.Size(171, 114);
            gbDateTime.TabIndex = 3;
            gbDateTime.TabStop = false;
            gbDateTime.Text = "日時タグ";
            // 
            // dtpTimeDiff
            // 
            dtpTimeDiff.CustomFormat = "HH:mm:ss";
            dtpTimeDiff.Format = DateTimePickerFormat.Custom;
            dtpTimeDiff.Location = new System.Drawing.Point(76, 87);
            dtpTimeDiff.Name = "dtpTimeDiff";
            dtpTimeDiff.ShowUpDown = true;
            dtpTimeDiff.Size = new System.Drawing.Size(83, 19);
            dtpTimeDiff.TabIndex = 6;
            dtpTimeDiff.Value = new DateTime(2019, 10, 17, 0, 0, 0, 0);
            // 
            // btnTimeDiffAddSub
            // 
            btnTimeDiffAddSub.Location = new System.Drawing.Point(15, 84);
            btnTimeDiffAddSub.Margin = new Padding(0);
            btnTimeDiffAddSub.Name = "btnTimeDiffAddSub";
            btnTimeDiffAddSub.Size = new System.Drawing.Size(40, 24);
            btnTimeDiffAddSub.TabIndex = 5;
            btnTimeDiffAddSub.Text = "+/-";
            btnTimeDiffAddSub.UseVisualStyleBackColor = true;
            btnTimeDiffAddSub.Click += this.btnTimeDiffAddSub_Click;
            // 
            // labTimeDiffAddSub
            // 
            labTimeDiffAddSub.AutoSize = true;
            labTimeDiffAddSub.Location = new System.Drawing.Point(64, 90);
            labTimeDiffAddSub.Name = "labTimeDiffAddSub";
            labTimeDiffAddSub.Size = new System.Drawing.Size(11, 12);
            labTimeDiffAddSub.TabIndex = 4;
            labTimeDiffAddSub.Text = "+";
            // 
            // labChangeMin
            // 
            labChangeMin.AutoSize = true;
            labChangeMin.Location = new System.Drawing.Point(144, 44);
            labChangeMin.Name = "labChangeMin";
            labChangeMin.Size = new System.Drawing.Size(17, 12);
            labChangeMin.TabIndex = 4;
            labChangeMin.Text = "分";
            // 
            // labChangeHour
            // 
            labChangeHour.AutoSize = true;
            labChangeHour.Location = new System.Drawing.Point(74, 44);
            labChangeHour.Name = "labChangeHour";
            labChangeHour.Size = new System.Drawing.Size(17, 12);
            labChangeHour.TabIndex = 2;
            labChangeHour.Text = "時";
            // 
            // nudChangeMin
            // 
            nudChangeMin.Location = new System.Drawing.Point(97, 37);
            nudChangeMin.Maximum = new decimal(new int[] { 60, 0, 0, 0 });
            nudChangeMin.Minimum = new decimal(new int[] { 1, 0, 0, -2147483648 });
            nudChangeMin.Name = "nudChangeMin";
            nudChangeMin.Size = new System.Drawing.Size(44, 19);
            nudChangeMin.TabIndex = 3;
            nudChangeMin.TextAlign = HorizontalAlignment.Right;
            nudChangeMin.ValueChanged += this.nud_value_ValueChanged;
            // 
            // nudChangeHour
            // 
            nudChangeHour.Location = new System.Drawing.Point(27, 37);
            nudChangeHour.Maximum = new decimal(new int[] { 24, 0, 0, 0 });
            nudChangeHour.Minimum = new decimal(new int[] { 1, 0, 0, -2147483648 });
            nudChangeHour.Name = "nudChangeHour";
            nudChangeHour.Size = new System.Drawing.Size(44, 19);
            nudChangeHour.TabIndex = 1;
            nudChangeHour.TextAlign = HorizontalAlignment.Right;
            nudChangeHour.ValueChanged += this.nud_value_ValueChanged;
            // 
            // cbTimeDiff
            // 
            cbTimeDiff.AutoSize = true;
            cbTimeDiff.Checked = true;
            cbTimeDiff.CheckState = CheckState.Checked;
            cbTimeDiff.Location = new System.Drawing.Point(6, 65);
            cbTimeDiff.Name = "cbTimeDiff";
            cbTimeDiff.Size = new System.Drawing.Size(100, 16);
            cbTimeDiff.TabIndex = 0;
            cbTimeDiff.Text = "時差を考慮する";
            cbTimeDiff.UseVisualStyleBackColor = true;
            cbTimeDiff.CheckedChanged += this.cbTimeDifference_CheckedChanged;
            // 
            // cbDateChangeTime
            // 
            cbDateChangeTime.AutoSize = true;
            cbDateChangeTime.Checked = true;
            cbDateChangeTime.CheckState = CheckState.Checked;
            cbDateChangeTime.Location = new System.Drawing.Point(6, 18);
            cbDateChangeTime.Name = "cbDateChangeTime";
            cbDateChangeTime.Size = new System.Drawing.Size(148, 16);
            cbDateChangeTime.TabIndex = 0;
            cbDateChangeTime.Text = "日付変更時刻を指定する";
            cbDateChangeTime.UseVisualStyleBackColor = true;
            cbDateChangeTime.CheckedChanged += this.cbDateTimeChange_CheckedChanged;
            // 
            // gbFileName
            // 
            gbFileName.Controls.Add(labFileNameNum);
            gbFileName.Controls.Add(cbFileName);
            gbFileName.Controls.Add(rbFileNameTail);
            gbFileName.Controls.Add(rbFileNameHead);
            gbFileName.Controls.Add(nudFileNameLength);
            gbFileName.Location = new System.Drawing.Point(3, 301);
            gbFileName.Name = "gbFileName";
            gbFileName.Size = new System.Drawing.Size(171, 110);
            gbFileName.TabIndex = 2;
            gbFileName.TabStop = false;
            gbFileName.Text = "ファイル名タグ <FN>";
            // 
            // labFileNameNum
            // 
            labFileNameNum.AutoSize = true;
            labFileNameNum.Location = new System.Drawing.Point(92, 84);
            labFileNameNum.Name = "labFileNameNum";
            labFileNameNum.Size = new System.Drawing.Size(29, 12);
            labFileNameNum.TabIndex = 4;
            labFileNameNum.Text = "文字";
            // 
            // cbFileName
            // 
            cbFileName.AutoSize = true;
            cbFileName.Checked = true;
            cbFileName.CheckState = CheckState.Checked;
            cbFileName.Location = new System.Drawing.Point(6, 18);
            cbFileName.Name = "cbFileName";
            cbFileName.Size = new System.Drawing.Size(112, 16);
            cbFileName.TabIndex = 0;
            cbFileName.Text = "文字数を指定する";
            cbFileName.UseVisualStyleBackColor = true;
            cbFileName.CheckedChanged += this.cbFileName_CheckedChanged;
            // 
            // rbFileNameTail
            // 
            rbFileNameTail.AutoSize = true;
            rbFileNameTail.Location = new System.Drawing.Point(6, 62);
            rbFileNameTail.Name = "rbFileNameTail";
            rbFileNameTail.Size = new System.Drawing.Size(65, 16);
            rbFileNameTail.TabIndex = 2;
            rbFileNameTail.TabStop = true;
            rbFileNameTail.Text = "末尾から";
            rbFileNameTail.UseVisualStyleBackColor = true;
            // 
            // rbFileNameHead
            // 
            rbFileNameHead.AutoSize = true;
            rbFileNameHead.Checked = true;
            rbFileNameHead.Location = new System.Drawing.Point(6, 40);
            rbFileNameHead.Name = "rbFileNameHead";
            rbFileNameHead.Size = new System.Drawing.Size(65, 16);
            rbFileNameHead.TabIndex = 1;
            rbFileNameHead.TabStop = true;
            rbFileNameHead.Text = "先頭から";
            rbFileNameHead.UseVisualStyleBackColor = true;
            // 
            // nudFileNameLength
            // 
            nudFileNameLength.Location = new System.Drawing.Point(27, 81);
            nudFileNameLength.Maximum = new decimal(new int[] { 33, 0, 0, 0 });
            nudFileNameLength.Name = "nudFileNameLength";
            nudFileNameLength.Size = new System.Drawing.Size(59, 19);
            nudFileNameLength.TabIndex = 3;
            nudFileNameLength.TextAlign = HorizontalAlignment.Right;
            nudFileNameLength.Value = new decimal(new int[] { 1, 0, 0, 0 });
            nudFileNameLength.ValueChanged += this.nud_value_ValueChanged;
            // 
            // gbOriginalDateTime
            // 
            gbOriginalDateTime.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            gbOriginalDateTime.Controls.Add(rbUseWriteDateTime);
            gbOriginalDateTime.Controls.Add(rbUseNothing);
            gbOriginalDateTime.Controls.Add(rbUseStartDateTime);
            gbOriginalDateTime.Location = new System.Drawing.Point(3, 537);
            gbOriginalDateTime.Name = "gbOriginalDateTime";
            gbOriginalDateTime.Size = new System.Drawing.Size(173, 86);
            gbOriginalDateTime.TabIndex = 4;
            gbOriginalDateTime.TabStop = false;
            gbOriginalDateTime.Text = "撮影日時が取得できない場合";
            // 
            // rbUseWriteDateTime
            // 
            rbUseWriteDateTime.AutoSize = true;
            rbUseWriteDateTime.Location = new System.Drawing.Point(6, 18);
            rbUseWriteDateTime.Name = "rbUseWriteDateTime";
            rbUseWriteDateTime.Size = new System.Drawing.Size(123, 16);
            rbUseWriteDateTime.TabIndex = 1;
            rbUseWriteDateTime.TabStop = true;
            rbUseWriteDateTime.Text = "更新日時を利用する";
            rbUseWriteDateTime.UseVisualStyleBackColor = true;
            // 
            // rbUseNothing
            // 
            rbUseNothing.AutoSize = true;
            rbUseNothing.Location = new System.Drawing.Point(6, 62);
            rbUseNothing.Name = "rbUseNothing";
            rbUseNothing.Size = new System.Drawing.Size(73, 16);
            rbUseNothing.TabIndex = 3;
            rbUseNothing.TabStop = true;
            rbUseNothing.Text = "何もしない";
            rbUseNothing.UseVisualStyleBackColor = true;
            // 
            // rbUseStartDateTime
            // 
            rbUseStartDateTime.AutoSize = true;
            rbUseStartDateTime.Location = new System.Drawing.Point(6, 40);
            rbUseStartDateTime.Name = "rbUseStartDateTime";
            rbUseStartDateTime.Size = new System.Drawing.Size(123, 16);
            rbUseStartDateTime.TabIndex = 2;
            rbUseStartDateTime.TabStop = true;
            rbUseStartDateTime.Text = "処理日時を利用する";
            rbUseStartDateTime.UseVisualStyleBackColor = true;
            // 
            // gbSequential
            // 
            gbSequential.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            gbSequential.Controls.Add(label3);
            gbSequential.Controls.Add(label8);
            gbSequential.Controls.Add(label9);
            gbSequential.Controls.Add(nudSequenceAdd);
            gbSequential.Controls.Add(nudSequenceStart);
            gbSequential.Controls.Add(nudSequenceDigit);
            gbSequential.Location = new System.Drawing.Point(3, 197);
            gbSequential.Name = "gbSequential";
            gbSequential.Size = new System.Drawing.Size(173, 98);
            gbSequential.TabIndex = 1;
            gbSequential.TabStop = false;
            gbSequential.Text = "連番タグ <SN>";
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Location = new System.Drawing.Point(6, 72);
            label3.Name = "label3";
            label3.Size = new System.Drawing.Size(29, 12);
            label3.TabIndex = 4;
            label3.Text = "増加";
            // 
            // label8
            // 
            label8.AutoSize = true;
            label8.Location = new System.Drawing.Point(6, 47);
            label8.Name = "label8";
            label8.Size = new System.Drawing.Size(29, 12);
            label8.TabIndex = 2;
            label8.Text = "開始";
            // 
            // label9
            // 
            label9.AutoSize = true;
            label9.Location = new System.Drawing.Point(6, 22);
            label9.Name = "label9";
            label9.Size = new System.Drawing.Size(29, 12);
            label9.TabIndex = 0;
            label9.Text = "桁数";
            // 
            // nudSequenceAdd
            // 
            nudSequenceAdd.Location = new System.Drawing.Point(41, 68);
            nudSequenceAdd.Maximum = new decimal(new int[] { 1001, 0, 0, 0 });
            nudSequenceAdd.Name = "nudSequenceAdd";
            nudSequenceAdd.Size = new System.Drawing.Size(59, 19);
            nudSequenceAdd.TabIndex = 5;
            nudSequenceAdd.TextAlign = HorizontalAlignment.Right;
            nudSequenceAdd.Value = new decimal(new int[] { 1, 0, 0, 0 });
            nudSequenceAdd.ValueChanged += this.nud_value_ValueChanged;
            // 
            // nudSequenceStart
            // 
            nudSequenceStart.Location = new System.Drawing.Point(41, 43);
            nudSequenceStart.Maximum = new decimal(new int[] { 100000, 0, 0, 0 });
            nudSequenceStart.Minimum = new decimal(new int[] { 1, 0, 0, -2147483648 });
            nudSequenceStart.Name = "nudSequenceStart";
            nudSequenceStart.Size = new System.Drawing.Size(59, 19);
            nudSequenceStart.TabIndex = 3;
            nudSequenceStart.TextAlign = HorizontalAlignment.Right;
            nudSequenceStart.ValueChanged += this.nud_value_ValueChanged;
            // 
            // nudSequenceDigit
            // 
            nudSequenceDigit.Location = new System.Drawing.Point(41, 18);
            nudSequenceDigit.Maximum = new decimal(new int[] { 10, 0, 0, 0 });
            nudSequenceDigit.Name = "nudSequenceDigit";
            nudSequenceDigit.Size = new System.Drawing.Size(59, 19);
            nudSequenceDigit.TabIndex = 1;
            nudSequenceDigit.TextAlign = HorizontalAlignment.Right;
            nudSequenceDigit.Value = new decimal(new int[] { 1, 0, 0, 0 });
            nudSequenceDigit.ValueChanged += this.nud_value_ValueChanged;
            // 
            // gbRepetition
            // 
            gbRepetition.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            gbRepetition.Controls.Add(cbAdd);
            gbRepetition.Controls.Add(cbAtRepetition);
            gbRepetition.Controls.Add(cbInsert);
            gbRepetition.Controls.Add(tbAddString);
            gbRepetition.Controls.Add(tbInsertString);
            gbRepetition.Controls.Add(label2);
            gbRepetition.Controls.Add(label11);
            gbRepetition.Controls.Add(nudRepetitionDigit);
            gbRepetition.Controls.Add(nudRepetitionStart);
            gbRepetition.Location = new System.Drawing.Point(3, 5);
            gbRepetition.Name = "gbRepetition";
            gbRepetition.Size = new System.Drawing.Size(173, 186);
            gbRepetition.TabIndex = 0;
            gbRepetition.TabStop = false;
            gbRepetition.Text = "重複連番タグ <RN>";
            // 
            // cbAdd
            // 
            cbAdd.AutoSize = true;
            cbAdd.Location = new System.Drawing.Point(8, 134);
            cbAdd.Name = "cbAdd";
            cbAdd.Size = new System.Drawing.Size(133, 16);
            cbAdd.TabIndex = 7;
            cbAdd.Text = "末尾に文字を追加する";
            cbAdd.UseVisualStyleBackColor = true;
            cbAdd.CheckedChanged += this.cbOffsetAdd_CheckedChanged;
            // 
            // cbAtRepetition
            // 
            cbAtRepetition.AutoSize = true;
            cbAtRepetition.Location = new System.Drawing.Point(8, 68);
            cbAtRepetition.Name = "cbAtRepetition";
            cbAtRepetition.Size = new System.Drawing.Size(163, 16);
            cbAtRepetition.TabIndex = 4;
            cbAtRepetition.Text = "重複した場合のみ有効にする";
            cbAtRepetition.UseVisualStyleBackColor = true;
            // 
            // cbInsert
            // 
            cbInsert.AutoSize = true;
            cbInsert.Location = new System.Drawing.Point(8, 90);
            cbInsert.Name = "cbInsert";
            cbInsert.Size = new System.Drawing.Size(133, 16);
            cbInsert.TabIndex = 5;
            cbInsert.Text = "先頭に文字を挿入する";
            cbInsert.UseVisualStyleBackColor = true;
            cbInsert.CheckedChanged += this.cbOffsetInsert_CheckedChanged;
            // 
            // tbAddString
            // 
            tbAddString.Enabled = false;
            tbAddString.Location = new System.Drawing.Point(27, 156);
            tbAddString.MaxLength = 64;
            tbAddString.Name = "tbAddString";
            tbAddString.Size = new System.Drawing.Size(114, 19);
            tbAddString.TabIndex = 8;
            tbAddString.Text = "_";
            tbAddString.TextChanged += this.tbAddInsertString_TextChanged;
            // 
            // tbInsertString
            // 
            tbInsertString.Enabled = false;
            tbInsertString.Location = new System.Drawing.Point(27, 109);
            tbInsertString.MaxLength = 64;
            tbInsertString.Name = "tbInsertString";
            tbInsertString.Size = new System.Drawing.Size(114, 19);
            tbInsertString.TabIndex = 6;
            tbInsertString.Text = "_";
            tbInsertString.TextChanged += this.tbAddInsertString_TextChanged;
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new System.Drawing.Point(6, 46);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(29, 12);
            label2.TabIndex = 2;
            label2.Text = "開始";
            // 
            // label11
            // 
            label11.AutoSize = true;
            label11.Location = new System.Drawing.Point(6, 21);
            label11.Name = "label11";
            label11.Size = new System.Drawing.Size(29, 12);
            label11.TabIndex = 0;
            label11.Text = "桁数";
            // 
            // nudRepetitionDigit
            // 
            nudRepetitionDigit.Location = new System.Drawing.Point(41, 18);
            nudRepetitionDigit.Maximum = new decimal(new int[] { 10, 0, 0, 0 });
            nudRepetitionDigit.Name = "nudRepetitionDigit";
            nudRepetitionDigit.Size = new System.Drawing.Size(59, 19);
            nudRepetitionDigit.TabIndex = 1;
            nudRepetitionDigit.TextAlign = HorizontalAlignment.Right;
            nudRepetitionDigit.Value = new decimal(new int[] { 1, 0, 0, 0 });
            nudRepetitionDigit.ValueChanged += this.nud_value_ValueChanged;
            // 
            // nudRepetitionStart
            // 
            nudRepetitionStart.Location = new System.Drawing.Point(41, 43);
            nudRepetitionStart.Maximum = new decimal(new int[] { 100000, 0, 0, 0 });
            nudRepetitionStart.Minimum = new decimal(new int[] { 1, 0, 0, -2147483648 });
            nudRepetitionStart.Name = "nudRepetitionStart";
            nudRepetitionStart.Size = new System.Drawing.Size(59, 19);
            nudRepetitionStart.TabIndex = 3;
            nudRepetitionStart.TextAlign = HorizontalAlignment.Right;
            nudRepetitionStart.ValueChanged += this.nud_value_ValueChanged;
            // 
            // tsRename
            // 
            tsRename.Dock = DockStyle.Bottom;
            tsRename.GripStyle = ToolStripGripStyle.Hidden;
            tsRename.Items.AddRange(new ToolStripItem[] { tsbtnRename });
            tsRename.LayoutStyle = ToolStripLayoutStyle.VerticalStackWithOverflow;
            tsRename.Location = new System.Drawing.Point(0, 720);
            tsRename.Name = "tsRename";
            tsRename.RenderMode = ToolStripRenderMode.System;
            tsRename.Size = new System.Drawing.Size(187, 45);
            tsRename.TabIndex = 1;
            // 
            // tsbtnRename
            // 
            tsbtnRename.AutoSize = false;
            tsbtnRename.ImageScaling = ToolStripItemImageScaling.None;
            tsbtnRename.ImageTransparentColor = Color.Magenta;
            tsbtnRename.Name = "tsbtnRename";
            tsbtnRename.Size = new System.Drawing.Size(183, 40);
            tsbtnRename.Text = "　リネーム開始";
            tsbtnRename.TextDirection = ToolStripTextDirection.Horizontal;
            tsbtnRename.ToolTipText = "リネームを開始します。";
            tsbtnRename.Click += this.tsbtnRename_Click;
            // 
            // OptionRenameSetting
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(tcOption);
            Controls.Add(tsRename);
            Name = "OptionRenameSetting";
            Size = new System.Drawing.Size(187, 765);
            tcOption.ResumeLayout(false);
            tpOptionRename.ResumeLayout(false);
            gbExtention.ResumeLayout(false);
            gbExtention.PerformLayout();
            gbFileTime.ResumeLayout(false);
            gbFileTime.PerformLayout();
            gbAttribute.ResumeLayout(false);
            gbAttribute.PerformLayout();
            gbAction.ResumeLayout(false);
            gbAction.PerformLayout();
            tpTag.ResumeLayout(false);
            gbDateTime.ResumeLayout(false);
            gbDateTime.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)nudChangeMin).EndInit();
            ((System.ComponentModel.ISupportInitialize)nudChangeHour).EndInit();
            gbFileName.ResumeLayout(false);
            gbFileName.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)nudFileNameLength).EndInit();
            gbOriginalDateTime.ResumeLayout(false);
            gbOriginalDateTime.PerformLayout();
            gbSequential.ResumeLayout(false);
            gbSequential.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)nudSequenceAdd).EndInit();
            ((System.ComponentModel.ISupportInitialize)nudSequenceStart).EndInit();
            ((System.ComponentModel.ISupportInitialize)nudSequenceDigit).EndInit();
            gbRepetition.ResumeLayout(false);
            gbRepetition.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)nudRepetitionDigit).EndInit();
            ((System.ComponentModel.ISupportInitialize)nudRepetitionStart).EndInit();
            tsRename.ResumeLayout(false);
            tsRename.PerformLayout();
            ResumeLayout(false);
            PerformLayout();

        }

        #endregion Windows フォーム デザイナで生成されたコード

    }
}
