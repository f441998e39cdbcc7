/*
 * Provides an input control for one or two comparison operands whose editor depends on the
 * target's format: text boxes, date-time pickers or drop-down lists, each on its own panel.
 * SetCompare uses InputAreaNum to decide whether the second editor and its joining label are
 * shown. SetTarget picks the visible panel and prepares the pickers or fills the lists.
 * SetCompareData then loads saved values into the chosen editors. GetValues reads the visible
 * editors, converts their text to the format's type, and checks both the value count and that a
 * pair is strictly ascending. When GetValues returns null, ErrorMessage holds the reason set along
 * the way.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Rexifer
{
    /// <summary>
    /// SetTarget must run before SetCompareData, because SetCompareData only stores the data when
    /// no target is set, and list matching needs the items that SetTarget adds. GetValues
    /// dereferences both curTarget and curCompare, so SetCompare and SetTarget must both have run
    /// first.
    /// </summary>
    public class CompareInput : UserControl
    {
        #region -- 画面操作関連 --
        /// <summary>
        /// Each panel holds two editors with a label between them. InitializeComponent adds the
        /// first editor before the second, and the value-reading loops rely on that order.
        /// </summary>
        TextBox tbValue1;
        TextBox tbValue2;
        Label labValue;
        DateTimePicker dtpValue1;
        DateTimePicker dtpValue2;
        Panel panelValue;
        Panel panelDateTime;
        Label labDateTime;
        Panel panelSelect;
        ComboBox cbValue1;
        ComboBox cbValue2;
        Label labSelect;

        /// <summary>
        /// デザイナが必要とするコンストラクタです。
        /// </summary>
        public CompareInput()
        {
            this.InitializeComponent();

            // 画面の初期位置設定
            panelDateTime.Location = new Point(0, 0);
            // The designer places the panels at y 0, 32 and 64. Moving all three to the origin
            // stacks them, so SetTarget can switch editors by visibility alone.
            panelValue.Location = new Point(0, 0);
            panelSelect.Location = new Point(0, 0);

            this.AutoSize = true;
        }
        #endregion

        #region -- メンバー --
        /// <summary>
        /// CompareData
        /// </summary>
        private CompareData curData { get; set; }

        /// <summary>
        /// Compare
        /// </summary>
        private Compare curCompare { get; set; }

        /// <summary>
        /// CompareTarget
        /// </summary>
        private CompareTarget curTarget { get; set; }

        /// <summary>
        /// 入力チェック時のエラー文字列
        /// </summary>
        public string ErrorMessage { get; set; }
        #endregion

        #region -- データ設定 --
        public void SetCompare(Compare cp)
        {
            // メンバー作成
            this.curCompare = cp;

            // An InputAreaNum of 1 hides the second editor and its label on all three panels. Any
            // larger value shows them, and the readers stop after InputAreaNum values.
            bool isVisible = (cp.InputAreaNum > 1);

            // 値２
            this.labValue.Visible = isVisible;
            this.tbValue2.Visible = isVisible;

            // 日付２
            this.labDateTime.Visible = isVisible;
            this.dtpValue2.Visible = isVisible;

            // 選択２
            this.labSelect.Visible = isVisible;
            this.cbValue2.Visible = isVisible;
        }

        public void SetTarget(CompareTarget ct)
        {
            // メンバー作成
            this.curTarget = ct;

            // DateTime always uses the picker panel. For other formats, a non-null SelectData list
            // means choosing from a list; otherwise the input is free text.
            switch (ct.Format.Type)
            {
                case FormatType.DateTime:
                    this.panelDateTime.Visible = true;
                    this.panelValue.Visible = false;
                    this.panelSelect.Visible = false;

                    // 日付入力コントロールの初期化
                    setDateTimePicker(ct);

                    break;
                default:
                    if (ct.Format.SelectData == null)
                    {
                        // 一般値入力
                        this.panelValue.Visible = true;
                        this.panelDateTime.Visible = false;
                        this.panelSelect.Visible = false;
                    }
                    else
                    {
                        // 選択入力
                        this.panelValue.Visible = false;
                        this.panelDateTime.Visible = false;
                        this.panelSelect.Visible = true;

                        // 選択入力コントロールの初期化
                        setComboBox(ct);
                    }
                    break;
            }
        }

        /// <summary>
        /// CompareDataを保存する
        /// </summary>
        /// <param name="cpData"></param>
        public void SetCompareData(CompareData cpData)
        {
            // メンバー作成
            this.curData = cpData;

            // Without a target the data is only stored and no editor is filled.
            if (curTarget == null) return;

            switch (curTarget.Format.Type)
            {
                case FormatType.DateTime:
                    // DATETIME型
                    if (cpData.Value1 != null) this.dtpValue1.Value = (DateTime)cpData.Value1;
                    if (cpData.Value2 != null) this.dtpValue2.Value = (DateTime)cpData.Value2;
                    break;

                default:

                    if (curTarget.Format.SelectData == null)
                    {
                        // 文字列入力
                        if (cpData.Value1 != null) this.tbValue1.Text = cpData.Value1.ToString();
                        if (cpData.Value2 != null) this.tbValue2.Text = cpData.Value2.ToString();
                    }
                    else
                    {
                        // 選択入力
                        if (cpData.Value1 != null)
                        {
                            // Matching uses Equals on boxed values, so the types must agree: a
                            // UInt16 5 does not equal an Int32 5. If nothing matches, the first
                            // item selected by setComboBox stays selected.
                            for (int i = 0; i < cbValue1.Items.Count; i++)
                            {
                                SelectData sd = cbValue1.Items[i] as SelectData;
                                if (sd.Value.Equals(cpData.Value1))
                                {
                                    cbValue1.SelectedItem = sd;
                                    break;
                                }
                            }
                        }

                        if (cpData.Value2 != null)
                        {
                            for (int i = 0; i < cbValue2.Items.Count; i++)
                            {
                                SelectData sd = cbValue2.Items[i] as SelectData;
                                if (sd.Value.Equals(cpData.Value2))
                                {
                                    cbValue2.SelectedItem = sd;
                                    break;
                                }
                            }
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// 画面上に入力された値を取得する
        /// </summary>
        public CompareInputValue[] GetValues()
        {
            // This dispatch mirrors SetTarget, so values are read from the panel that is showing.
            CompareInputValue[] ret = null;

            switch (curTarget.Format.Type)
            {
                case FormatType.DateTime:
                    ret = getDateTimeValues();
                    break;
                default:
                    if (curTarget.Format.SelectData == null)
                    {
                        ret = getInputValues();
                    }
                    else
                    {
                        ret = getSelectValues();
                    }
                    break;
            }

            // A short array means a conversion failed. For example, with InputAreaNum 2 and second
            // text "abc" under UInt16, only one value is returned, so this returns null while
            // ErrorMessage holds the conversion message.
            if (ret == null || ret.Length != curCompare.InputAreaNum) return null;

            // 条件チェック
            if (ret.Length == 2 && curCompare.InputAreaNum == 2)
            {
                // 条件２値が入っている時は左辺が小さいか
                IComparable v1 = ret[0].Value as IComparable;
                // The left value must be strictly smaller, so 5 and 5 fails. Values compare by
                // their converted type: numbers compare numerically, but the String format
                // compares text, where "10" sorts before "9" and passes.
                if (!(v1.CompareTo(ret[1].Value) < 0))
                {
                    ErrorMessage = "左辺が右辺より小さな値となるように設定してください。";
                    return null;
                }
            }

            // The message is cleared only on success; earlier failures leave their message in
            // place.
            ErrorMessage = string.Empty;

            return ret;
        }
        #endregion

        #region -- 値取得系メソッド --

        /// <summary>
        /// Returns null as soon as a visible box is empty. Otherwise it adds one entry per box
        /// whose text converts, and still counts a box whose conversion failed, so GetValues sees
        /// the short result.
        /// </summary>
        private CompareInputValue[] getInputValues()
        {
            int loopCount = 0;

            List<CompareInputValue> retList = new List<CompareInputValue>();

            foreach (Control con in this.panelValue.Controls)
            {
                // Skips the joining label, and skips the second box when SetCompare has hidden it.
                if (con.GetType() != typeof(TextBox) || ! con.Visible) continue;

                TextBox tb = (TextBox)con;
                if (string.IsNullOrEmpty(tb.Text))
                {
                    // 入力されていない
                    ErrorMessage = "値が入力されていません。";
                    return null;
                }

                switch (curTarget.Format.Type)
                {
                    case FormatType.String:
                        // For String the typed text is both the display text and the value.
                        retList.Add(new CompareInputValue(tb.Text, tb.Text));
                        break;
                    case FormatType.UInt16:
                        // Converting here lets GetValues compare typed numbers instead of text.
                        object obj16 = getObjectInt16(tb.Text);
                        if (obj16 != null)
                        {
                            // 入力時点でオブジェクト化しておく
                            retList.Add(new CompareInputValue(tb.Text, obj16));
                        }
                        break;
                    case FormatType.UInt32:
                        object obj32 = getObjectInt32(tb.Text);
                        if (obj32 != null)
                        {
                            // 入力時点でオブジェクト化しておく
                            retList.Add(new CompareInputValue(tb.Text, obj32));
                        }
                        break;
                    case FormatType.Double:
                        object objdb = getObjectDouble(tb.Text);
                        if (objdb != null)
                        {
                            // 入力時点でオブジェクト化しておく
                            retList.Add(new CompareInputValue(tb.Text, objdb));
                        }
                        break;
                }

                loopCount++;

                // Stops after InputAreaNum editors, so a visible second editor is ignored when
                // only one value is wanted.
                if (loopCount >= curCompare.InputAreaNum) break;
            }
            
            return retList.ToArray();
        }

        /// <summary>
        /// Each visible picker gives its DateTime as the value. Its display text is that value
        /// formatted with the custom pattern set by setDateTimePicker.
        /// </summary>
        private CompareInputValue[] getDateTimeValues()
        {
            int loopCount = 0;

            List<CompareInputValue> retList = new List<CompareInputValue>();

            foreach (Control con in this.panelDateTime.Controls)
            {
                if (con.GetType() != typeof(DateTimePicker) || !con.Visible) continue;

                DateTimePicker dtp = (DateTimePicker)con;
                switch (curTarget.Format.Type)
                {
                    case FormatType.DateTime:
                        string dispText = dtp.Value.ToString(dtp.CustomFormat);
                        retList.Add(new CompareInputValue(dispText, dtp.Value));
                        break;

                }

                loopCount++;

                if (loopCount >= curCompare.InputAreaNum) break;
            }

            return retList.ToArray();
        }

        /// <summary>
        /// Each visible list gives the Text and Value of its selected SelectData. The lists are
        /// DropDownList style and start at index 0, so a selection is expected.
        /// </summary>
        private CompareInputValue[] getSelectValues()
        {
            int loopCount = 0;

            List<CompareInputValue> retList = new List<CompareInputValue>();

            foreach (Control con in this.panelSelect.Controls)
            {
                if (con.GetType() != typeof(ComboBox) || !con.Visible) continue;

                ComboBox cb = con as ComboBox;
                SelectData sd = cb.SelectedItem as SelectData;
                retList.Add(new CompareInputValue(sd.Text, sd.Value));

                loopCount++;

                if (loopCount >= curCompare.InputAreaNum) break;
            }

            return retList.ToArray();
        }
        #endregion

        #region -- コントロール設定 --
        /// <summary>
        /// 日付入力コンボボックスの初期化を行う
        /// </summary>
        private void setDateTimePicker(CompareTarget ct)
        {
            // Every picker is configured, including a hidden second one, so it is ready if
            // SetCompare later shows it.
            foreach (Control con in this.panelDateTime.Controls)
            {
                if (con.GetType() != typeof(DateTimePicker)) continue;

                DateTimePicker dtp = (DateTimePicker)con;
                switch (ct.Format.Type)
                {
                    case FormatType.DateTime:
                        dtp.ShowUpDown = true;
                        dtp.Format = DateTimePickerFormat.Custom;
                        // The up-down style with this pattern lets the user edit both the date and
                        // the time of day in one field.
                        dtp.CustomFormat = "yyyy/MM/dd (ddd) HH:mm:ss";
                        break;
                }
            }
        }

        private void setComboBox(CompareTarget ct)
        {
            // Clearing first stops repeated SetTarget calls from duplicating items. The same
            // SelectData objects fill both lists.
            this.cbValue1.Items.Clear();
            this.cbValue2.Items.Clear();

            foreach (SelectData sd in ct.Format.SelectData)
            {
                this.cbValue1.Items.Add(sd);
                this.cbValue2.Items.Add(sd);
            }

            // Selecting index 0 needs at least one SelectData entry; an empty list makes this
            // assignment throw ArgumentOutOfRangeException.
            cbValue1.SelectedIndex = 0;
            cbValue2.SelectedIndex = 0;

        }
        #endregion

        #region -- 値変換メソッド --
        /// <summary>
        /// 文字列をInt16に変換する
        /// </summary>
        private object getObjectInt16(string str)
        {
            // Convert.ToUInt16 throws on non-numeric text, negative numbers or values above 65535.
            // The exception message becomes ErrorMessage, and null tells getInputValues that
            // conversion failed.
            try
            {
                return Convert.ToUInt16(str);
            }
            catch (Exception ex)
            {
                ErrorMessage = ex.Message;
            }

            return null;
        }

        /// <summary>
        /// 文字列をInt32に変換する
        /// </summary>
        private object getObjectInt32(string str)
        {
            // Same pattern as getObjectInt16, with a range of 0 to 4294967295.
            try
            {
                return Convert.ToUInt32(str);
            }
            catch (Exception ex)
            {
                ErrorMessage = ex.Message;
            }

            return null;
        }

        /// <summary>
        /// 文字列をDouble型に変換する
        /// </summary>
        private object getObjectDouble(string str)
        {
            // Parsing follows the current culture's number format, so the decimal separator
            // depends on the machine's settings.
            try
            {
                return Convert.ToDouble(str);
            }
            catch (Exception ex)
            {
                ErrorMessage = ex.Message;
            }

            return null;
        }
        #endregion

        #region -- ダイヤログコントロール周りの処理 --

        /// <summary>
        /// 使用されているリソースに後処理を実行します。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            // Disposes each child control before the base class releases the control itself.
            if (disposing)
            {
                foreach (Control c in this.Controls)
                {
                    c.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #region コンポーネント デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。
        /// このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.tbValue1 = new System.Windows.Forms.TextBox();
            this.tbValue2 = new System.Windows.Forms.TextBox();
            this.labValue = new System.Windows.Forms.Label();
            this.dtpValue1 = new System.Windows.Forms.DateTimePicker();
            this.dtpValue2 = new System.Windows.Forms.DateTimePicker();
            this.panelValue = new System.Windows.Forms.Panel();
            this.panelDateTime = new System.Windows.Forms.Panel();
            this.labDateTime = new System.Windows.Forms.Label();
            this.panelSelect = new System.Windows.Forms.Panel();
            this.cbValue1 = new System.Windows.Forms.ComboBox();
            this.cbValue2 = new System.Windows.Forms.ComboBox();
            this.labSelect = new System.Windows.Forms.Label();
            this.panelValue.SuspendLayout();
            this.panelDateTime.SuspendLayout();
            this.panelSelect.SuspendLayout();
            this.SuspendLayout();
            // 
            // tbValue1
            // 
            this.tbValue1.Location = new System.Drawing.Point(2, 3);
            this.tbValue1.Name = "tbValue1";
            this.tbValue1.Size = new System.Drawing.Size(171, 19);
            this.tbValue1.TabIndex = 0;
            // 
            // tbValue2
            // 
            this.tbValue2.Location = new System.Drawing.Point(200, 3);
            this.tbValue2.Name = "tbValue2";
            this.tbValue2.Size = new System.Drawing.Size(171, 19);
            this.tbValue2.TabIndex = 1;
            // 
            // labValue
            // 
            this.labValue.AutoSize = true;
            this.labValue.Location = new System.Drawing.Point(180, 6);
            this.labValue.Name = "labValue";
            this.labValue.Size = new System.Drawing.Size(13, 12);
            this.labValue.TabIndex = 1;
            this.labValue.Text = "と";
            // 
            // dtpValue1
            // 
            this.dtpValue1.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.dtpValue1.Location = new System.Drawing.Point(2, 3);
            this.dtpValue1.Name = "dtpValue1";
            this.dtpValue1.Size = new System.Drawing.Size(171, 19);
            this.dtpValue1.TabIndex = 0;
            // 
            // dtpValue2
            // 
            this.dtpValue2.Location = new System.Drawing.Point(200, 3);
            this.dtpValue2.Name = "dtpValue2";
            this.dtpValue2.Size = new System.Drawing.Size(171, 19);
            this.dtpValue2.TabIndex = 1;
            // 
            // panelValue
            // 
            this.panelValue.Controls.Add(this.tbValue1);
            this.panelValue.Controls.Add(this.tbValue2);
            this.panelValue.Controls.Add(this.labValue);
            this.panelValue.Location = new System.Drawing.Point(0, 0);
            this.panelValue.Name = "panelValue";
            this.panelValue.Size = new System.Drawing.Size(377, 26);
            this.panelValue.TabIndex = 3;
            // 
            // panelDateTime
            // 
            this.panelDateTime.Controls.Add(this.dtpValue1);
            this.panelDateTime.Controls.Add(this.dtpValue2);
            this.panelDateTime.Controls.Add(this.labDateTime);
            this.panelDateTime.Location = new System.Drawing.Point(0, 32);
            this.panelDateTime.Name = "panelDateTime";
            this.panelDateTime.Size = new System.Drawing.Size(377, 28);
            this.panelDateTime.TabIndex = 4;
            // 
            // labDateTime
            // 
            this.labDateTime.AutoSize = true;
            this.labDateTime.Location = new System.Drawing.Point(180, 8);
            this.labDateTime.Name = "labDateTime";
            this.labDateTime.Size = new System.Drawing.Size(13, 12);
            this.labDateTime.TabIndex = 1;
            this.labDateTime.Text = "と";
            // 
            // panelSelect
            // 
            this.panelSelect.Controls.Add(this.cbValue1);
            this.panelSelect.Controls.Add(this.cbValue2);
            this.panelSelect.Controls.Add(this.labSelect);
            this.panelSelect.Location = new System.Drawing.Point(0, 64);
            this.panelSelect.Name = "panelSelect";
            this.panelSelect.Size = new System.Drawing.Size(377, 26);
            this.panelSelect.TabIndex = 3;
            // 
            // cbValue1
            // 
            this.cbValue1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbValue1.FormattingEnabled = true;
            this.cbValue1.Location = new System.Drawing.Point(2, 2);
            this.cbValue1.Name = "cbValue1";
            this.cbValue1.Size = new System.Drawing.Size(170, 20);
            this.cbValue1.TabIndex = 2;
            // 
            // cbValue2
            // 
            this.cbValue2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbValue2.FormattingEnabled = true;
            this.cbValue2.Location = new System.Drawing.Point(200, 2);
            this.cbValue2.Name = "cbValue2";
            this.cbValue2.Size = new System.Drawing.Size(172, 20);
            this.cbValue2.TabIndex = 2;
            // 
            // labSelect
            // 
            this.labSelect.AutoSize = true;
            this.labSelect.Location = new System.Drawing.Point(180, 6);
            this.labSelect.Name = "labSelect";
            this.labSelect.Size = new System.Drawing.Size(13, 12);
            this.labSelect.TabIndex = 1;
            this.labSelect.Text = "と";
            // 
            // CompareInput
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.Controls.Add(this.panelDateTime);
            this.Controls.Add(this.panelSelect);
            this.Controls.Add(this.panelValue);
            this.Name = "CompareInput";
            this.Size = new System.Drawing.Size(383, 96);
            this.panelValue.ResumeLayout(false);
            this.panelValue.PerformLayout();
            this.panelDateTime.ResumeLayout(false);
            this.panelDateTime.PerformLayout();
            this.panelSelect.ResumeLayout(false);
            this.panelSelect.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
        #endregion

    }

    /// <summary>
    /// 画面上で入力した値を保持するクラス
    /// </summary>
    public class CompareInputValue
    {
        /// <summary>
        /// 関連付け用テキスト
        /// </summary>
        public string Text { get; set; }

        /// <summary>
        /// 設定値
        /// </summary>
        public object Value { get; set; }

        /// <summary>
        /// Text is what the user sees and Value is the typed object used for comparison.
        /// </summary>
        public CompareInputValue(string text, object value)
        {
            Text = text;
            Value = value;
        }

        /// <summary>
        /// 表示用テキスト
        /// </summary>
        public override string ToString()
        {
            // A null Text becomes an empty string, so display code never receives null.
            if (string.IsNullOrEmpty(Text))
            {
                return string.Empty;
            }
            else
            {
                return Text;
            }
        }
    }
}
