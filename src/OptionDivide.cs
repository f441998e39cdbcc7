/*
 * Lets the user build an ordered list of file-moving rules, each made of a compare target, a
 * comparison, one or two values taken from the CompareInput control and a destination folder.
 * Every rule is held twice, as a CompareData in cpDataList and as a display row in dtCompare bound
 * to the grid, and every handler changes both at the same index, so a grid row index is used
 * directly to look up its CompareData. LoadSettings fills both from the settings, the add, change,
 * delete and move buttons edit them and raise StatusChanged, and SaveSettings writes the list back
 * in its current order. Selecting a grid row copies that rule back into the input controls, and
 * the folder text box keeps its validation error in Tag, which add and change check before
 * accepting input.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace Rexifer
{
	/// <summary>
	/// 分割条件設定の設定入力UI
	/// </summary>
	public partial class OptionDivide : Option
	{
		#region フィールド・プロパティ

		/// <summary>振り分けデータ一覧</summary>
		private DataTable dtCompare = null;
		/// <summary>ファイル振り分けの比較データ情報一覧</summary>
		private List<CompareData> cpDataList = new List<CompareData>();

		#endregion フィールド・プロパティ

		#region コンストラクタ

		/// <summary>
		/// コンストラクタ
		/// </summary>		
		public OptionDivide()
		{
			InitializeComponent();
			// Runs after InitializeComponent because it binds dtCompare to the grid and fills the
			// combo boxes that the designer code creates.
			initializeControl();
		}

		#endregion コンストラクタ

		#region インターフェース

		/// <summary>
		/// 設定値からコントロールへ値をセットします。
		/// </summary>
		/// <param name="settings">設定</param>
		public override void LoadSettings(Settings settings)
		{
			// Both collections are cleared together so that list indexes and grid rows start
			// aligned before the settings are replayed.
			cpDataList.Clear();
			this.dtCompare.Rows.Clear();

			if (settings.DivideSettings == null)
			{
				return;
			}
			foreach (CompareData cpData in settings.DivideSettings)
			{
				// A stored rule whose Value1 is null is skipped by addCompareData, so it does not
				// reach cpDataList and is not written back by the next SaveSettings.
				this.addCompareData(cpData);
			}
			return;
		}

		/// <summary>
		/// コントロールから値を設定値へセットします。
		/// </summary>
		/// <param name="settings">設定</param>
		public override void SaveSettings(Settings settings)
		{
			// The array follows the grid order, so moving rows up or down changes the order in
			// which the rules are saved.
			settings.DivideSettings = cpDataList.ToArray();
			return;
		}

		/// <summary>
		/// コントロールの初期化
		/// </summary>
		protected override void initializeControl()
		{
			AutoScaleMode = AutoScaleMode.None;
			Font = SystemFonts.MessageBoxFont;
			AutoScaleMode = AutoScaleMode.Font;

			this.cbTarget.SelectedIndexChanged += new EventHandler(this.cbTarget_SelectedIndexChanged);
			this.cbCompare.SelectedIndexChanged += new EventHandler(this.cbCompare_SelectedIndexChanged);

			this.cbTarget.Items.Clear();
			this.dtCompare = new DataTable("比較データ");

			CompareTarget[] cpArray = CompareTargetList.GetList();
			foreach (CompareTarget cpTarget in cpArray)
			{
				this.cbTarget.Items.Add(cpTarget);
			}
			// Setting the index fires cbTarget_SelectedIndexChanged, which fills cbCompare and
			// configures cpInput; this needs GetList to return at least one target, or the
			// assignment throws.
			this.cbTarget.SelectedIndex = 0;

			this.dtCompare.Columns.Add("条件");
			this.dtCompare.Columns.Add("比較値");
			this.dtCompare.Columns.Add("移動先");

			// The by-name column lookups below only work once the grid has generated its columns
			// from the bound table.
			this.dgvCompare.DataSource = this.dtCompare;
			this.dgvCompare.Columns["条件"].Width = 200;
			this.dgvCompare.Columns["条件"].SortMode = DataGridViewColumnSortMode.NotSortable;
			this.dgvCompare.Columns["比較値"].Width = 100;
			this.dgvCompare.Columns["比較値"].SortMode = DataGridViewColumnSortMode.NotSortable;
			this.dgvCompare.Columns["移動先"].Width = 300;
			this.dgvCompare.Columns["移動先"].SortMode = DataGridViewColumnSortMode.NotSortable;
			return;
		}

		#endregion インターフェース

		#region callback

		/// <summary>
		/// 比較対象が変更された時の処理
		/// </summary>
		/// <param name="sender">イベントソース</param>
		/// <param name="e">イベント引数</param>
		private void cbTarget_SelectedIndexChanged(object sender, EventArgs e)
		{
			var cb = (ComboBox)sender;
			var target = (CompareTarget)cb.SelectedItem;

			// cpInput is pointed at the new target before cbCompare is refilled, because refilling
			// selects a comparison and cbCompare_SelectedIndexChanged then calls SetCompare on
			// cpInput.
			this.cpInput.SetTarget(target);

			// The old position and comparison are read before Clear resets the selection.
			int index = this.cbCompare.SelectedIndex;
			var beforeCompare = this.cbCompare.SelectedItem as Compare;

			this.cbCompare.Items.Clear();
			foreach (Compare compare in target.Format.Compares)
			{
				this.cbCompare.Items.Add(compare);
			}

			// The previous comparison position is kept only if the new target has a comparison of
			// the same Type at that index; for example, index 2 is kept when item 2 of the new
			// list has the old Type, and index 0 is used when the new list has only two items or
			// the Type differs.
			if (index < 0 || index >= this.cbCompare.Items.Count)
			{
				this.cbCompare.SelectedIndex = 0;
			}
			else
			{
				var afterCompare = this.cbCompare.Items[index] as Compare;

				if (beforeCompare.Type == afterCompare.Type)
				{
					this.cbCompare.SelectedIndex = index;
				}
				else
				{
					this.cbCompare.SelectedIndex = 0;
				}
			}

			return;
		}

		/// <summary>
		/// 比較条件が変更された時の処理
		/// </summary>
		/// <param name="sender">イベントソース</param>
		/// <param name="e">イベント引数</param>
		private void cbCompare_SelectedIndexChanged(object sender, EventArgs e)
		{
			ComboBox cb = (ComboBox)sender;
			Compare compare = (Compare)cb.SelectedItem;
			this.cpInput.SetCompare(compare);
			return;
		}

		/// <summary>
		/// 比較データを追加する時の処理
		/// </summary>
		/// <param name="sender">イベントソース</param>
		/// <param name="e">イベント引数</param>
		private void btnCompareAdd_Click(object sender, EventArgs e)
		{
			// Validation runs in order: the values in cpInput, then any folder error left in Tag
			// by tbMoveDirectory_TextChanged, then an empty folder path.
			var cpValues = this.cpInput.GetValues();
			if (cpValues == null || cpValues.Length < 1)
			{
				MessageBoxC.Show(OwnerWindow.Option, "比較データ：" + this.cpInput.ErrorMessage,
					  "Rexifer", MessageBoxButtons.OK, MessageBoxIcon.None);
				return;
			}
			if (this.tbMoveDirectory.Tag != null)
			{
				MessageBoxC.Show(OwnerWindow.Option, "移動先フォルダ：" + this.tbMoveDirectory.Tag?.ToString(),
					  "振り分け条件追加", MessageBoxButtons.OK, MessageBoxIcon.None);
				return;
			}
			if (string.IsNullOrEmpty(this.tbMoveDirectory.Text))
			{
				MessageBoxC.Show(OwnerWindow.Option, "移動先フォルダが指定されていません",
					  "振り分け条件追加", MessageBoxButtons.OK, MessageBoxIcon.None);
				return;
			}

			var cpTraget = (CompareTarget)this.cbTarget.SelectedItem;
			var compare = (Compare)this.cbCompare.SelectedItem;

			var cpData = new CompareData();
			cpData.Name = cpTraget.Name;
			cpData.ID = cpTraget.ID;
			cpData.FormatType = cpTraget.Format.Type;
			cpData.CompareName = compare.Name;
			cpData.CompareType = compare.Type;
			cpData.Value1 = cpValues.Length > 0 ? cpValues[0].Value : null;
			// Value2 and ValueText2 are set only when cpInput returned two values, as it does for
			// a range comparison; with one value they stay null.
			cpData.Value2 = cpValues.Length > 1 ? cpValues[1].Value : null;
			cpData.ValueText1 = cpValues.Length > 0 ? cpValues[0].ToString() : null;
			cpData.ValueText2 = cpValues.Length > 1 ? cpValues[1].ToString() : null;
			// The path is stored after passing through FileControl.TrimTrailingSeparators, and the
			// grid shows that stored form rather than the raw text box contents.
			cpData.MoveDirectoryPath = FileControl.TrimTrailingSeparators(this.tbMoveDirectory.Text);
			cpData.Target = cpTraget;
			cpData.Compare = compare;

			this.addCompareData(cpData);

			this.StatusChanged.Invoke(sender, e);
			return;
		}

		/// <summary>
		/// 比較データを一覧画面に追加する。
		/// </summary>
		/// <param name="cpData">比較データ情報</param>
		private void addCompareData(CompareData cpData)
		{
			// Builds the three display texts; an entry with no Value1 returns before either
			// collection is touched, which keeps cpDataList and dtCompare the same length.
			string condition = cpData.Name + " が " + cpData.CompareName;

			string compareValue = string.Empty;
			if (cpData.Value1 != null && cpData.Value2 != null)
			{
				compareValue = cpData.ValueText1 + " と " + cpData.ValueText2;
			}
			else if (cpData.Value1 != null)
			{
				compareValue = cpData.ValueText1;
			}
			else
			{
				return;
			}

			var dr = this.dtCompare.NewRow();
			dr["条件"] = condition;
			dr["比較値"] = compareValue;
			dr["移動先"] = cpData.MoveDirectoryPath;
			this.dtCompare.Rows.Add(dr);

			// The list is appended only after the row, so both hold the rule at the same index.
			this.cpDataList.Add(cpData);
			return;
		}

		/// <summary>
		/// 振り分け条件を削除
		/// </summary>
		/// <param name="sender">イベントソース</param>
		/// <param name="e">イベント引数</param>
		private void btnCompareDelete_Click(object sender, EventArgs e)
		{
			// The second test stops a grid row that has no CompareData from being used as a list
			// index.
			if (this.dgvCompare.SelectedRows.Count < 1
				 || this.dgvCompare.SelectedRows[0].Index >= this.cpDataList.Count)
			{
				return;
			}
			int index = this.dgvCompare.SelectedRows[0].Index;

			this.cpDataList.RemoveAt(index);
			// Rows created with NewRow and Rows.Add are still in the Added state, so Delete
			// removes them from the table instead of only marking them.
			this.dtCompare.Rows[index].Delete();
			// When the last row was removed, the new last row is selected; for example, deleting
			// index 2 of three rows leaves two rows, and row 1 is selected.
			if (index >= this.dtCompare.Rows.Count && this.dtCompare.Rows.Count > 0)
			{
				this.dgvCompare.Rows[this.dgvCompare.Rows.Count - 1].Selected = true;
			}

			this.StatusChanged.Invoke(sender, e);
			return;
		}

		/// <summary>
		/// 比較データを変更
		/// </summary>
		/// <param name="sender">イベントソース</param>
		/// <param name="e">イベント引数</param>
		private void btnCompareChange_Click(object sender, EventArgs e)
		{
			if (this.dgvCompare.SelectedRows.Count < 1
				 || this.dgvCompare.SelectedRows[0].Index >= this.cpDataList.Count)
			{
				return;
			}

			var cpValues = this.cpInput.GetValues();
			if (cpValues == null || cpValues.Length < 1)
			{
				MessageBoxC.Show(OwnerWindow.Option, "比較データ：" + this.cpInput.ErrorMessage,
					  "比較データ 変更", MessageBoxButtons.OK, MessageBoxIcon.None);
				return;
			}
			// The folder is checked as btnCompareAdd_Click checks it.
			if (this.tbMoveDirectory.Tag != null)
			{
				MessageBoxC.Show(OwnerWindow.Option, "移動先フォルダ：" + this.tbMoveDirectory.Tag.ToString(),
					  "比較データ 変更", MessageBoxButtons.OK, MessageBoxIcon.None);
				return;
			}
			if (string.IsNullOrEmpty(this.tbMoveDirectory.Text))
			{
				MessageBoxC.Show(OwnerWindow.Option, "移動先フォルダが指定されていません",
					  "比較データ 変更", MessageBoxButtons.OK, MessageBoxIcon.None);
				return;
			}

			var cpTraget = (CompareTarget)this.cbTarget.SelectedItem;
			var compare = (Compare)this.cbCompare.SelectedItem;

			// The CompareData is changed in place, so the list entry keeps its position and only
			// its contents change.
			var cpData = this.cpDataList[this.dgvCompare.SelectedRows[0].Index];
			cpData.Name = cpTraget.Name;
			cpData.ID = cpTraget.ID;
			cpData.FormatType = cpTraget.Format.Type;
			cpData.CompareName = compare.Name;
			cpData.CompareType = compare.Type;
			cpData.Value1 = cpValues.Length > 0 ? cpValues[0].Value : null;
			cpData.Value2 = cpValues.Length > 1 ? cpValues[1].Value : null;
			cpData.ValueText1 = cpValues.Length > 0 ? cpValues[0].ToString() : null;
			cpData.ValueText2 = cpValues.Length > 1 ? cpValues[1].ToString() : null;
			cpData.MoveDirectoryPath = FileControl.TrimTrailingSeparators(this.tbMoveDirectory.Text);
			cpData.Target = cpTraget;
			cpData.Compare = compare;

			string condition = cpData.Name + " が " + cpData.CompareName;
			string compareValue = string.Empty;
			// The same text is built as in addCompareData, but the two-value form is chosen by the
			// number of values cpInput returned.
			if (cpValues.Length == 2)
			{
				compareValue = cpData.ValueText1 + " と " + cpData.ValueText2;
			}
			else
			{
				compareValue = cpData.ValueText1;
			}

			// Writing to the bound grid cells updates the matching dtCompare row.
			this.dgvCompare.SelectedRows[0].Cells["条件"].Value = condition;
			this.dgvCompare.SelectedRows[0].Cells["比較値"].Value = compareValue;
			this.dgvCompare.SelectedRows[0].Cells["移動先"].Value = cpData.MoveDirectoryPath;

			this.StatusChanged.Invoke(sender, e);
			return;
		}

		/// <summary>
		/// 比較データのリストが選択された時の処理
		/// </summary>
		/// <param name="sender">イベントソース</param>
		/// <param name="e">イベント引数</param>
		private void dgvCompare_SelectionChanged(object sender, EventArgs e)
		{
			if (this.dgvCompare.SelectedRows.Count < 1
				 || this.dgvCompare.SelectedRows[0].Index >= this.cpDataList.Count)
			{
				return;
			}

			var cpData = this.cpDataList[this.dgvCompare.SelectedRows[0].Index];

			CompareTarget cpTarget = null;
			Compare compare = null;
			// Setting SelectedItem fires cbTarget_SelectedIndexChanged, which refills cbCompare,
			// so this loop has to run before the comparison search. If the stored target is
			// already selected, the event does not fire and cbCompare keeps its items.
			foreach (var item in this.cbTarget.Items)
			{
				if (item is CompareTarget)
				{
					cpTarget = (CompareTarget)item;
					if (cpTarget.ID == cpData.ID)
					{
						this.cbTarget.SelectedItem = item;
						break;
					}
				}
			}
			// Comparisons are matched by Type against the list that belongs to the target just
			// selected.
			foreach (var item in this.cbCompare.Items)
			{
				if (item is Compare)
				{
					compare = (Compare)item;
					if (compare.Type == cpData.CompareType)
					{
						this.cbCompare.SelectedItem = item;
						break;
					}
				}
			}
			// Setting the text also runs tbMoveDirectory_TextChanged, which updates the folder
			// error state.
			this.tbMoveDirectory.Text = cpData.MoveDirectoryPath;

			// SetCompare runs before SetCompareData so that cpInput is set up for the comparison
			// before the stored values are put into it.
			this.cpInput.SetCompare(compare);
			this.cpInput.SetCompareData(cpData);
			return;
		}

		/// <summary>
		/// 振り分け条件の順序を上げます
		/// </summary>
		/// <param name="sender">イベントソース</param>
		/// <param name="e">イベント引数</param>
		private void btnCompareUp_Click(object sender, EventArgs e)
		{
			if (this.dgvCompare.SelectedRows.Count < 1
				 || this.dgvCompare.SelectedRows[0].Index >= this.cpDataList.Count)
			{
				return;
			}
			if (this.dgvCompare.SelectedRows[0].Index == 0)
			{
				return;
			}
			var index = this.dgvCompare.SelectedRows[0].Index;

			// The list is moved first; for example, with A, B, C and C selected at index 2, the
			// list becomes A, C, B.
			var cpData = this.cpDataList[index];
			this.cpDataList.RemoveAt(index);
			this.cpDataList.Insert(index - 1, cpData);

			// A DataRow cannot be moved directly, so its values are copied into a new row, the
			// original row is deleted and the copy is inserted one place higher.
			var row = this.dtCompare.NewRow();
			for (int i = 0; i < this.dtCompare.Columns.Count; ++i)
			{
				row[i] = this.dtCompare.Rows[index][i];
			}

			this.dtCompare.Rows[index].Delete();
			// After the delete the rows have shifted, so index minus one is the slot above the
			// original position: A, B minus C gives A, B, and inserting C at 1 gives A, C, B.
			this.dtCompare.Rows.InsertAt(row, index - 1);
			this.dgvCompare.Rows[index - 1].Selected = true;

			this.StatusChanged.Invoke(sender, e);
			return;
		}

		/// <summary>
		/// 振り分け条件の順序を下げます
		/// </summary>
		/// <param name="sender">イベントソース</param>
		/// <param name="e">イベント引数</param>
		private void btnCompareDown_Click(object sender, EventArgs e)
		{
			if (this.dgvCompare.SelectedRows.Count < 1
				 || this.dgvCompare.SelectedRows[0].Index >= this.cpDataList.Count)
			{
				return;
			}
			// The last grid row cannot move down.
			if (this.dgvCompare.SelectedRows[0].Index == this.dgvCompare.Rows.Count - 1)
			{
				return;
			}
			var index = this.dgvCompare.SelectedRows[0].Index;

			var cpData = this.cpDataList[index];
			this.cpDataList.RemoveAt(index);
			this.cpDataList.Insert(index + 1, cpData);

			var row = this.dtCompare.NewRow();
			for (int i = 0; i < this.dtCompare.Columns.Count; ++i)
			{
				row[i] = this.dtCompare.Rows[index][i];
			}

			this.dtCompare.Rows[index].Delete();
			// With A, B, C and A at index 0, deleting leaves B, C and inserting at index 1 gives
			// B, A, C, which matches the list moved above.
			this.dtCompare.Rows.InsertAt(row, index + 1);
			this.dgvCompare.Rows[index + 1].Selected = true;

			this.StatusChanged.Invoke(sender, e);
			return;
		}

		/// <summary>
		/// ファイルの移動先フォルダ選択画面を表示して、
		/// 選択したディレクトリをテキスト入力欄へ入力します。
		/// </summary>
		/// <param name="sender">イベントソース</param>
		/// <param name="e">イベント引数</param>
		private void btnSelectMoveDirectory_Click(object sender, EventArgs e)
		{
			string path = FileControl.GetDirectoryFromDialog(this.ParentForm, this.tbMoveDirectory.Text,
				 "リネーム完了後にファイルを移動するフォルダを選択してください。", true);
			// A cancelled dialog returns an empty path and leaves the text unchanged; a chosen
			// path is checked by tbMoveDirectory_TextChanged.
			if (!string.IsNullOrEmpty(path))
			{
				this.tbMoveDirectory.Text = path;
			}
			return;
		}

		/// <summary>
		/// 移動先フォルダ欄のテキスト入力に変更がされた時に入力ファイル名の
		/// バリデーションを行い、入力画面へのエラー表示を行います。
		/// </summary>
		/// <param name="sender">イベントソース</param>
		/// <param name="e">イベント引数</param>
		private void tbMoveDirectory_TextChanged(object sender, EventArgs e)
		{
			var textboxV = sender as TextBox;
			string errorMessage = string.Empty;
			string path = textboxV.Text;

			if (!string.IsNullOrEmpty(path))
			{
				try
				{
					// GetFullPath is called only to check the path; its result is discarded, and
					// an exception message, such as one for invalid characters, becomes the error.
					Path.GetFullPath(path);
				}
				catch (Exception ex)
				{
					errorMessage = ex.Message;
				}
			}
			else
			{
				errorMessage = "入力されていません。";
			}

			if (!string.IsNullOrEmpty(errorMessage))
			{
				textboxV.BackColor = Color.LightPink;
				// Tag holds the current error message, or null when the path is valid;
				// btnCompareAdd_Click and btnCompareChange_Click refuse to proceed while it is
				// set.
				textboxV.Tag = errorMessage;
			}
			else
			{
				textboxV.BackColor = Color.White;
				textboxV.Tag = null;
			}

			// The event is raised only if a handler is attached, because this also runs when the
			// text is first set or changed, and the sender and arguments are passed as null.
			if (this.StatusChanged != null)
			{
				this.StatusChanged(null, null);
			}
			return;
		}

		#endregion callback

		/// <summary>
		/// リソースの破棄
		/// </summary>
		/// <param name="disposing">マネージリソースが破棄する場合はtrue、破棄しない場合はfalse。 </param>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// The child controls and the table are disposed only on an explicit dispose; after
				// that the base class finishes the disposal.
				foreach (Control control in this.Controls)
				{
					control.Dispose();
				}
				this.dtCompare.Dispose();
				this.cpDataList.Clear();
			}

			base.Dispose(disposing);
		}
	}
}
