/*
 * Builds the rename-format toolbar: a label, a stretchable text box holding the pattern, a combo
 * box of named formats from the settings, and a button that opens the format options dialog.
 * LoadSettings must run first: it stores Settings.Current in a field that the selection handler
 * and GetCurrentFormat read. Combo indices match FormatList indices; any item beyond the list is a
 * placeholder or the previous format. Picking a name copies its pattern into the text box,
 * GetCurrentFormat turns the selection and the edited text into a RenameFormat, and the text box
 * turns pink while RenameFormat.Check reports a problem.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

namespace Rexifer
{
    /// <summary>
    /// 名前変更フォーマット
    /// </summary>
    public class ToolStripFormat : ToolStrip
    {
        #region  設定系
        /// <summary>設定再読み込み</summary>
        public NoArgumentsEvent ReloadSettings { set; get; }
        #endregion

        #region private member
        /// <summary>
        /// Snapshot of Settings.Current taken by LoadSettings. It stays null until then, and the
        /// members that read it expect it to be set.
        /// </summary>
        private Settings settings = null;

        private ToolStripLabel labFormat = new ToolStripLabel("フォーマット");
        /// <summary>
        /// Pattern being edited. Its width is recomputed on every layout, and each text change is
        /// validated to set its colour.
        /// </summary>
        private AutoSelectToolStripTextBox tbFormat = new AutoSelectToolStripTextBox();
        private ToolStripComboBox cbFormatName = new ToolStripComboBox();
        // フォーマット設定
        private ToolStripButton btnFormatSetting = new ToolStripButton("設定");
        #endregion

        #region

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ToolStripFormat()
        {
            initializeControl();
        }
        #endregion
        #region method

        /// <summary>
        /// コントロールの設定
        /// </summary>
        private void initializeControl()
        {
            this.CanOverflow = false;
            this.GripStyle = ToolStripGripStyle.Hidden;
            this.Layout += new LayoutEventHandler(toolStript_Layout);

            labFormat.Margin = new Padding(5, 0, 2, 0);

            tbFormat.AutoSize = false;
            tbFormat.BorderStyle = BorderStyle.Fixed3D;
            tbFormat.TextChanged += new EventHandler(tbFormat_TextChanged);

            cbFormatName.Text = "フォーマット選択";
            // Gives the name list a fixed width of 150 px while keeping the default height. The
            // layout handler treats it as a fixed item.
            cbFormatName.Size = new Size(150, cbFormatName.Size.Height);
            cbFormatName.SelectedIndexChanged += new EventHandler(cbFormatName_SelectedIndexChanged);
            cbFormatName.DropDownStyle = ComboBoxStyle.DropDownList;
            cbFormatName.FlatStyle = FlatStyle.Standard;
            cbFormatName.DropDown += new EventHandler(cbFormatName_DropDown);
            cbFormatName.Margin = new Padding(2, 0, 2, 0);

           btnFormatSetting.Margin = new Padding(2, 0, 2, 0);
            btnFormatSetting.ToolTipText = "フォーマット設定"; 
            btnFormatSetting.Image = Rexifer.Properties.Resources.image_settings_16;
            btnFormatSetting.Click += new EventHandler(btnFormatSetting_Click);

            this.RenderMode = ToolStripRenderMode.System;
            this.GripStyle = ToolStripGripStyle.Hidden;
            this.Padding = new Padding(0, 3, 0, 3);
            this.Items.AddRange(
                new ToolStripItem[] {
				    this.labFormat,
				    tbFormat,
					cbFormatName,
					btnFormatSetting}
                );
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The button image is disposed explicitly before the items themselves are
                // disposed.
                this.btnFormatSetting.Image.Dispose();
                for (int i = 0; i < Items.Count; i++)
                {
                    Items[i].Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>設定を読み込んでコントロールの表示を更新する</summary>
        public void LoadSettings()
        {
            // 現在の設定を受け取る
            settings = Settings.Current;

            // コントロール色
            cbFormatName.ForeColor = Color .Black ;

            // コンテント消す
            cbFormatName.Text = string.Empty;
            // アイテム消す
            cbFormatName.Items.Clear();

            // 設定のセットがない場合
            if (Settings.Current.FormatList == null || Settings.Current.FormatList.Length == 0)
            {
                // With no saved list, the last used format is shown as the single item only if it
                // has both a pattern and a name. Otherwise a grey "未定義" placeholder is shown and
                // the text box is left unchanged.
                if (settings.LastFormat != null && !string.IsNullOrEmpty(settings.LastFormat.Format) && !string.IsNullOrEmpty(settings.LastFormat.Name))
                {
                    // 前回のフォーマットがある場合
                    //格式设置
                    tbFormat.Text = settings.LastFormat.Format;
                    cbFormatName.Items.Add(settings.LastFormat.Name);
                    // Items.Clear reset the selection to -1, so setting index 0 raises
                    // SelectedIndexChanged. With no FormatList, that handler only falls back to
                    // Tag.
                    cbFormatName.SelectedIndex = 0;
                   
                }
                else
                {
                    // 未定義の場合
                    cbFormatName.ForeColor = Color.DarkGray;
                    cbFormatName.Items.Add("未定義");
                    cbFormatName.SelectedIndex = 0;
                }

                return;
            }

            // フォーマット名のコントロールにセット
            for (int i = 0; i < settings.FormatList.Length; i++)
            {
                // Entries without a name or pattern are shown as "未定義", so combo indices stay in
                // step with FormatList indices, which GetCurrentFormat and SelectedIndexChanged
                // assume are the same.
                if (!string.IsNullOrEmpty(settings.FormatList[i].Format) && !string.IsNullOrEmpty(settings.FormatList[i].Name))
                {
                    cbFormatName.Items.Add(settings.FormatList[i].Name);
                }
                else
                {
                    cbFormatName.Items.Add("未定義");
                }
            }

            if (cbFormatName.Items.Count > 0)
            {
                
                // A list copy is used for IndexOf, which matches entries by RenameFormat's own
                // equality.
                List<RenameFormat> formatList = new List<RenameFormat>(settings.FormatList);
                int selectIndex = 0;

                if (settings.StartupFormat == StartupFormat.Last && settings.LastFormat != null)
                {
                    selectIndex = formatList.IndexOf(settings.LastFormat);
                    // 違うフォーマットがあったら追加
                    if (selectIndex < 0)
                    {
                        // 格式设置
                        tbFormat.Text = settings.LastFormat.Format;
                        // The previous format is added after all list entries, so its index is
                        // past FormatList. Tag keeps its pattern because the selection handler
                        // cannot look it up by index. With three saved formats, it becomes item 3.
                        cbFormatName.Tag = settings.LastFormat.Format;
                        cbFormatName.Items.Add("前回のフォーマット");
                        selectIndex = cbFormatName.Items.Count - 1;
                    }
                }
                else if (settings.StartupFormat == StartupFormat.Select)
                {
                    selectIndex = formatList.IndexOf(settings.SelectFormat);
                }

                // Both a not-found result (-1) and an explicit 0 select the first item, so a
                // missing SelectFormat falls back to the first saved format.
                if (selectIndex > 0)
                {
                    cbFormatName.SelectedIndex = selectIndex;
                }
                else
                {
                    cbFormatName.SelectedIndex = 0;
                }
            }
        }

        public RenameFormat GetCurrentFormat()
        {
            RenameFormat ret;

            // A missing list, or a selection outside it (such as "前回のフォーマット"), yields a new format
            // named "未定義" with the typed pattern. If the box is empty, the new format keeps its
            // default values.
            if (this.settings.FormatList == null || this.cbFormatName.SelectedIndex < 0 || this.cbFormatName.SelectedIndex > this.settings.FormatList.Length - 1)
            {
                ret = new RenameFormat();
                if (!string.IsNullOrEmpty(this.tbFormat.Text))
                {
                    ret.Format = this.tbFormat.Text;
                    ret.Name = "未定義";
                }

                return ret;
            }

            ret = this.settings.FormatList[this.cbFormatName.SelectedIndex];
            
            // If the user edited the pattern, a copy with the entry's name and the new text is
            // returned, and the stored entry is left unchanged. For an entry "A" with pattern "x"
            // edited to "y", the result is {A, y}. Otherwise the stored instance itself is
            // returned.
            if (ret.Format != this.tbFormat.Text)
            {
                // 違うフォーマットの場合
                RenameFormat newFormat = new RenameFormat();
                newFormat.Name = ret.Name;
                newFormat.Format = this.tbFormat.Text;
                return newFormat;
            }

            return ret;
        }
        #endregion

        #region event

        private void cbFormatName_SelectedIndexChanged(object sender, EventArgs e)
        {
            // -1で選択されない
            int i = cbFormatName.SelectedIndex;
            // Indices inside FormatList load that entry's pattern. An index past it, such as the
            // previous-format item, falls through to the pattern kept in Tag.
            if (i >= 0 && settings.FormatList != null && settings.FormatList.Length != 0 && i < this.settings.FormatList.Length )
            {
                this.tbFormat.Text = this.settings.FormatList[i].Format;
                return;
            }

            if (this.cbFormatName.Tag != null)
            {
                this.tbFormat.Text = this.cbFormatName.Tag as string;
            }
        }

        private void cbFormatName_DropDown(object sender, EventArgs e)
        {
            int width = -1;
            
            // 文字列で最大幅を測定
            using (Graphics g = this.CreateGraphics())
            {
                // Every item is a string, so the cast holds. Each width is rounded up: 123.4 px
                // counts as 124.
                foreach (string str in this.cbFormatName.Items)
                {
                    SizeF measureSize = g.MeasureString(str, this.cbFormatName.Font);
                    if (Math.Ceiling(measureSize.Width) > width)
                    {
                        width = (int)Math.Ceiling(measureSize.Width);
                    }
                }
                g.Dispose();
            }

            // When no item measures wider than 0 px, for example with an empty list, the current
            // drop-down width is kept.
            if (width > 0)
            {
                this.cbFormatName.DropDownWidth = width;
            }
        }

        private void btnFormatSetting_Click(object sender, EventArgs e)
        {
            // The options dialog opens modally on the format tab. Only OK triggers a reload, and
            // the toolbar does not refresh itself: the host-assigned ReloadSettings decides what
            // to reload.
            using (FrmOption dlg = new FrmOption(OptionTabIndex.Format))
            {
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    // コントロールに読み込む設定の変更を通知
                    if (ReloadSettings != null)
                    {
                        ReloadSettings();
                    }
                }
            }
        }

        /// <summary>
        /// 文字列が変更された場合、バックカラーをリアルタイムで変更
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tbFormat_TextChanged(object sender, EventArgs e)
        {
            // A non-empty result from RenameFormat.Check marks the pattern invalid (pink). A null
            // or empty result restores white.
            if (!string.IsNullOrEmpty(RenameFormat.Check(tbFormat.Text)))
            {
                tbFormat.BackColor = Color.LightPink;
            }
            else
            {
                tbFormat.BackColor = Color.White;
            }
        }

        private void toolStript_Layout(object sender, LayoutEventArgs e)
        {
            // コントロールを表示するために仕様可能なエリア
            int reSize = this.DisplayRectangle.Width;

            // Same width calculation as the folder toolbar: the text box gets the display width
            // left after every other item's width and horizontal margin.
            foreach (ToolStripItem item in Items)
            {
                // フォーマット文字列を編集するコントロール以外
                if (item != tbFormat)
                {
            // 引いておく
            reSize -= item.Width;
            reSize -= item.Margin.Horizontal;
                }
            }

            // Clamped at zero so that a narrow toolbar cannot produce a negative width.
            tbFormat.Width = Math.Max(0, reSize - tbFormat.Margin.Horizontal);
        }
        #endregion
    }

    /// <summary>
    /// 入力ボックスがフォーカスされたさいに文字列全選択
    /// </summary>
    public class AutoSelectToolStripTextBox : ToolStripTextBox
    {
        protected override void OnEnter(EventArgs e)
        {
            // Behaves like AutoSelectToolStripComboBox: focus selects the whole text, and the
            // first click after entering an unfocused box does too.
            this.SelectAll();

            base.OnEnter(e);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            if (this.firstMouseDown)
        {
                this.SelectAll();
                this.firstMouseDown = false;
        }
            
            base.OnMouseDown(e);
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            // Armed only when the box is not yet focused, so clicks in a box that is already being
            // edited position the caret normally.
            if (!this.Focused)
                this.firstMouseDown = true;
            else
                this.firstMouseDown = false;

            base.OnMouseEnter(e);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            this.firstMouseDown = false;

            base.OnMouseLeave(e);
        }

        private bool firstMouseDown = false;
    }
}
