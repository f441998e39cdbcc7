/*
 * Implements the format page of the options: a grid of named rename formats, the format chosen at
 * startup, and the format for files without Exif data. LoadSettings fills the grid and combo from
 * a Settings object, SaveSettings writes them back, and CheckSettings builds one problem per line
 * for the caller. The startup combo always lists the grid's non-new rows in order, and selectRow
 * remembers the chosen row so that grid edits rebuild the combo without losing the choice. Every
 * edit ends in settings_Changed, which raises StatusChanged.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Rexifer
{
	/// <summary>
	/// オプション -> フォーマットタブ
	/// </summary>
	public class OptionFormat : Option
	{
		/// <summary>
		/// フォーマット一覧の表の列
		/// </summary>
		private enum DataGridColumn
		{
			/// <summary>
			/// Values are cell indexes, cast to int when reading row.Cells.
			/// </summary>
			kName = 0,
			kFormat = 1,
		}

		private GroupBox gbFormatList;
		private DataGridView dgvFormat;
		private DataGridViewTextBoxColumn colName;
		private DataGridViewTextBoxColumn colFormat;
		private Label labFormatList;
		private GroupBox gbStartupFormat;
		private RadioButton rbStartupLast;
		private RadioButton rbStartupSelect;
		private RadioButton rbStartupNone;
		private ComboBox cbSelectFormat;
		private GroupBox gbNoExifFormat;
		private AutoSelectTextBox tbNoExifFormat;
		/// <summary>
		/// The row behind the combo's current choice, or null when none is chosen.
		/// </summary>
		private DataGridViewRow selectRow;

		public OptionFormat()
		{
			InitializeComponent();
			initializeControl();
		}

		#region 設定値の読み込み・保存

		/// <summary>
		/// 指定された設定値で表示を更新します。
		/// </summary>
		public override void LoadSettings(Settings settings)
		{
			dgvFormat.Rows.Clear();
			if (settings.FormatList != null)
			{
				foreach (RenameFormat format in settings.FormatList)
				{
					dgvFormat.Rows.Add(new object[] { format.Name, format.Format });
				}
			}

			loadFormatNames();
			// SelectFormat is found with List.IndexOf, so matching uses RenameFormat's equality; a
			// null list or a missing entry gives -1.
			int select = (settings.FormatList == null) ? -1 : new List<RenameFormat>(settings.FormatList).IndexOf(settings.SelectFormat);
			// Assigning the index raises SelectedIndexChanged when the index changes, which
			// records selectRow.
			cbSelectFormat.SelectedIndex = (select < cbSelectFormat.Items.Count) ? select : -1;

			switch (settings.StartupFormat)
			{
				case StartupFormat.Last:
					rbStartupLast.Checked = true;
					break;
				case StartupFormat.Select:
					rbStartupSelect.Checked = true;
					break;
				case StartupFormat.None:
					rbStartupNone.Checked = true;
					break;
			}

			tbNoExifFormat.Text = settings.NoExifFileFormat;
		}

		/// <summary>
		/// 画面上の設定値をオブジェクトに反映させます。
		/// </summary>
		public override void SaveSettings(Settings settings)
		{
			List<RenameFormat> formats = getFormats();
			settings.FormatList = formats.ToArray();

			// Last is the fallback when neither of the other buttons is checked.
			if (rbStartupSelect.Checked)
			{
				settings.StartupFormat = StartupFormat.Select;
			}
			else if (rbStartupNone.Checked)
			{
				settings.StartupFormat = StartupFormat.None;
			}
			else
			{
				settings.StartupFormat = StartupFormat.Last;
			}
			// The combo lists the rows in order, so its index is the FormatList index.
			settings.SelectFormat = (0 <= cbSelectFormat.SelectedIndex && cbSelectFormat.SelectedIndex < formats.Count) ? formats[cbSelectFormat.SelectedIndex] : null;

			settings.NoExifFileFormat = tbNoExifFormat.Text;
		}

		#endregion

		#region 共通メソッド

		/// <summary>
		/// 設定値のチェックを行います。
		/// </summary>
		/// <returns>問題があった内容 (1件1行、問題がなければ空文字)</returns>
		public override string CheckSettings()
		{
			// Each problem is one line prefixed with the 1-based format number and the name, so
			// the second row named A gives フォーマット2 (A)：.
			string checkString = string.Empty;

			List<RenameFormat> formats = getFormats();
			for (int i = 0; i < formats.Count; ++i)
			{
				string title = "フォーマット" + (i + 1) + " (" + formats[i].Name + ")：";
				if (string.IsNullOrEmpty(formats[i].Name))
				{
					checkString += title + "名前が入力されていません。\n";
				}
				string message = RenameFormat.Check(formats[i].Format);
				if (!string.IsNullOrEmpty(message))
				{
					// Check's text is flattened to one line: trailing newlines are cut and inner
					// ones become spaces, so "a\nb\n" turns into "a b".
					checkString += title + message.TrimEnd('\n').Replace("\n", " ") + "\n";
				}
			}

			// A choice is required only when the Select button is checked.
			if (rbStartupSelect.Checked && cbSelectFormat.SelectedIndex < 0)
			{
				checkString += "起動時のフォーマットが選択されていません。\n";
			}

			string noExifMessage = RenameFormat.Check(tbNoExifFormat.Text);
			if (!string.IsNullOrEmpty(noExifMessage))
			{
				checkString += "Exif形式外ファイルのフォーマット：" + noExifMessage.TrimEnd('\n').Replace("\n", " ") + "\n";
			}

			if (!string.IsNullOrEmpty(checkString))
			{
				// The section header is added only when there is at least one problem, so a page
				// with no problems returns an empty string.
				checkString = "【フォーマット】\n" + checkString;
			}

			return checkString;
		}

		/// <summary>
		/// 内容を初期化します。
		/// </summary>
		protected override void initializeControl()
		{
			AutoScaleMode = AutoScaleMode.None;
			Font = SystemFonts.MessageBoxFont;
			AutoScaleMode = AutoScaleMode.Font;
		}

		/// <summary>
		/// 表の行 (新規入力行を除く) からフォーマット一覧を作る
		/// </summary>
		private List<RenameFormat> getFormats()
		{
			List<RenameFormat> formats = new List<RenameFormat>();
			foreach (DataGridViewRow row in dgvFormat.Rows)
			{
				if (!row.IsNewRow)
				{
					// A null cell value becomes an empty string.
					formats.Add(new RenameFormat((string)row.Cells[(int)DataGridColumn.kName].Value ?? string.Empty,
						(string)row.Cells[(int)DataGridColumn.kFormat].Value ?? string.Empty));
				}
			}
			return formats;
		}

		/// <summary>
		/// 起動時のフォーマットの選択肢を表の名前で作り直す
		/// </summary>
		private void loadFormatNames()
		{
			// The choice follows its row, so rows added, deleted or renamed around it leave it on the same entry.
			int select = (selectRow != null && selectRow.DataGridView == dgvFormat) ? selectRow.Index : -1;
			cbSelectFormat.Items.Clear();
			foreach (RenameFormat format in getFormats())
			{
				cbSelectFormat.Items.Add(format.Name);
			}
			// An index past the end of the rebuilt list falls back to no choice.
			cbSelectFormat.SelectedIndex = (select < cbSelectFormat.Items.Count) ? select : -1;
		}

		#endregion

		#region イベントハンドラ

		/// <summary>
		/// 表の内容が変更されました。
		/// </summary>
		private void dgvFormat_Changed(object sender, EventArgs e)
		{
			// The combo is rebuilt before notifying, so its names follow the grid.
			loadFormatNames();
			settings_Changed(sender, e);
		}

		/// <summary>
		/// 起動時のフォーマットが選択されました。
		/// </summary>
		private void cbSelectFormat_SelectedIndexChanged(object sender, EventArgs e)
		{
			// The combo index equals the grid row index because loadFormatNames adds rows in grid
			// order and skips only the new row, which comes last.
			selectRow = (cbSelectFormat.SelectedIndex < 0) ? null : dgvFormat.Rows[cbSelectFormat.SelectedIndex];
			settings_Changed(sender, e);
		}

		/// <summary>
		/// 起動時のフォーマットの種類が変更されました。
		/// </summary>
		private void rbStartup_CheckedChanged(object sender, EventArgs e)
		{
			// The combo can be used only in Select mode.
			cbSelectFormat.Enabled = rbStartupSelect.Checked;
			settings_Changed(sender, e);
		}

		/// <summary>
		/// コントロールの値が変更されました。
		/// </summary>
		private void settings_Changed(object sender, EventArgs e)
		{
			if (null != StatusChanged)
			{
				StatusChanged(sender, e);
			}
		}

		#endregion

		/// <summary>
		/// コントロールを生成して配置します。
		/// </summary>
		private void InitializeComponent()
		{
			this.gbFormatList = new GroupBox();
			this.labFormatList = new Label();
			this.dgvFormat = new DataGridView();
			this.colName = new DataGridViewTextBoxColumn();
			this.colFormat = new DataGridViewTextBoxColumn();
			this.gbStartupFormat = new GroupBox();
			this.rbStartupLast = new RadioButton();
			this.rbStartupSelect = new RadioButton();
			this.rbStartupNone = new RadioButton();
			this.cbSelectFormat = new ComboBox();
			this.gbNoExifFormat = new GroupBox();
			this.tbNoExifFormat = new AutoSelectTextBox();
			this.gbFormatList.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dgvFormat)).BeginInit();
			this.gbStartupFormat.SuspendLayout();
			this.gbNoExifFormat.SuspendLayout();
			this.SuspendLayout();
			// 
			// gbFormatList
			// 
			this.gbFormatList.Controls.Add(this.labFormatList);
			this.gbFormatList.Controls.Add(this.dgvFormat);
			this.gbFormatList.Location = new Point(3, 0);
			this.gbFormatList.Name = "gbFormatList";
			this.gbFormatList.Size = new Size(504, 300);
			this.gbFormatList.TabIndex = 0;
			this.gbFormatList.TabStop = false;
			this.gbFormatList.Text = "フォーマット一覧";
			// 
			// labFormatList
			// 
			this.labFormatList.AutoSize = true;
			this.labFormatList.ForeColor = SystemColors.ControlDarkDark;
			this.labFormatList.Location = new Point(6, 18);
			this.labFormatList.Name = "labFormatList";
			this.labFormatList.Size = new Size(300, 12);
			this.labFormatList.TabIndex = 0;
			this.labFormatList.Text = "最終行に入力して追加、行を選択して Delete キーで削除します。";
			// 
			// dgvFormat
			// 
			this.dgvFormat.AllowUserToResizeRows = false;
			this.dgvFormat.BackgroundColor = Color.White;
			this.dgvFormat.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
			this.dgvFormat.Columns.AddRange(new DataGridViewColumn[] {
			this.colName,
			this.colFormat});
			this.dgvFormat.Location = new Point(9, 36);
			this.dgvFormat.MultiSelect = false;
			this.dgvFormat.Name = "dgvFormat";
			this.dgvFormat.RowTemplate.Height = 21;
			this.dgvFormat.Size = new Size(486, 255);
			this.dgvFormat.TabIndex = 1;
			this.dgvFormat.CellValueChanged += new DataGridViewCellEventHandler(this.dgvFormat_Changed);
			this.dgvFormat.RowsRemoved += new DataGridViewRowsRemovedEventHandler(this.dgvFormat_Changed);
			// 
			// colName
			// 
			this.colName.HeaderText = "名前";
			this.colName.Name = "colName";
			this.colName.SortMode = DataGridViewColumnSortMode.NotSortable;
			this.colName.Width = 150;
			// 
			// colFormat
			// 
			this.colFormat.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
			this.colFormat.HeaderText = "フォーマット";
			this.colFormat.Name = "colFormat";
			this.colFormat.SortMode = DataGridViewColumnSortMode.NotSortable;
			// 
			// gbStartupFormat
			// 
			this.gbStartupFormat.Controls.Add(this.rbStartupLast);
			this.gbStartupFormat.Controls.Add(this.rbStartupSelect);
			this.gbStartupFormat.Controls.Add(this.cbSelectFormat);
			this.gbStartupFormat.Controls.Add(this.rbStartupNone);
			this.gbStartupFormat.Location = new Point(3, 306);
			this.gbStartupFormat.Name = "gbStartupFormat";
			this.gbStartupFormat.Size = new Size(504, 96);
			this.gbStartupFormat.TabIndex = 1;
			this.gbStartupFormat.TabStop = false;
			this.gbStartupFormat.Text = "起動時のフォーマット";
			// 
			// rbStartupLast
			// 
			this.rbStartupLast.AutoSize = true;
			this.rbStartupLast.Location = new Point(9, 18);
			this.rbStartupLast.Name = "rbStartupLast";
			this.rbStartupLast.Size = new Size(160, 16);
			this.rbStartupLast.TabIndex = 0;
			this.rbStartupLast.Text = "前回使用したフォーマット (&L)";
			this.rbStartupLast.UseVisualStyleBackColor = true;
			this.rbStartupLast.CheckedChanged += new EventHandler(this.rbStartup_CheckedChanged);
			// 
			// rbStartupSelect
			// 
			this.rbStartupSelect.AutoSize = true;
			this.rbStartupSelect.Location = new Point(9, 42);
			this.rbStartupSelect.Name = "rbStartupSelect";
			this.rbStartupSelect.Size = new Size(130, 16);
			this.rbStartupSelect.TabIndex = 1;
			this.rbStartupSelect.Text = "指定のフォーマット (&S)";
			this.rbStartupSelect.UseVisualStyleBackColor = true;
			this.rbStartupSelect.CheckedChanged += new EventHandler(this.rbStartup_CheckedChanged);
			// 
			// cbSelectFormat
			// 
			this.cbSelectFormat.DropDownStyle = ComboBoxStyle.DropDownList;
			this.cbSelectFormat.Enabled = false;
			this.cbSelectFormat.Location = new Point(170, 40);
			this.cbSelectFormat.Name = "cbSelectFormat";
			this.cbSelectFormat.Size = new Size(200, 20);
			this.cbSelectFormat.TabIndex = 2;
			this.cbSelectFormat.SelectedIndexChanged += new EventHandler(this.cbSelectFormat_SelectedIndexChanged);
			// 
			// rbStartupNone
			// 
			this.rbStartupNone.AutoSize = true;
			this.rbStartupNone.Location = new Point(9, 66);
			this.rbStartupNone.Name = "rbStartupNone";
			this.rbStartupNone.Size = new Size(100, 16);
			this.rbStartupNone.TabIndex = 3;
			this.rbStartupNone.Text = "指定しない (&N)";
			this.rbStartupNone.UseVisualStyleBackColor = true;
			this.rbStartupNone.CheckedChanged += new EventHandler(this.rbStartup_CheckedChanged);
			// 
			// gbNoExifFormat
			// 
			this.gbNoExifFormat.Controls.Add(this.tbNoExifFormat);
			this.gbNoExifFormat.Location = new Point(3, 408);
			this.gbNoExifFormat.Name = "gbNoExifFormat";
			this.gbNoExifFormat.Size = new Size(504, 50);
			this.gbNoExifFormat.TabIndex = 2;
			this.gbNoExifFormat.TabStop = false;
			this.gbNoExifFormat.Text = "Exif形式外ファイルのフォーマット";
			// 
			// tbNoExifFormat
			// 
			this.tbNoExifFormat.Location = new Point(9, 20);
			this.tbNoExifFormat.Name = "tbNoExifFormat";
			this.tbNoExifFormat.Size = new Size(486, 19);
			this.tbNoExifFormat.TabIndex = 0;
			this.tbNoExifFormat.TextChanged += new EventHandler(this.settings_Changed);
			// 
			// OptionFormat
			// 
			this.AutoScaleDimensions = new SizeF(6F, 12F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.Controls.Add(this.gbFormatList);
			this.Controls.Add(this.gbStartupFormat);
			this.Controls.Add(this.gbNoExifFormat);
			this.Name = "OptionFormat";
			this.Size = new Size(510, 507);
			this.gbFormatList.ResumeLayout(false);
			this.gbFormatList.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.dgvFormat)).EndInit();
			this.gbStartupFormat.ResumeLayout(false);
			this.gbStartupFormat.PerformLayout();
			this.gbNoExifFormat.ResumeLayout(false);
			this.gbNoExifFormat.PerformLayout();
			this.ResumeLayout(false);
		}
	}
}
