/*
 * Lists undo entries without checkboxes, in three columns: new name, original name and status. The
 * base loader hands each entry to createListViewItem, which builds a row whose Tag is the
 * UndoItem. Entries whose status is OK add to UndoCount, and all other entries are drawn grey.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Drawing;

namespace Rexifer
{
	public class UndoList : ExplorerListViewWnd
	{
		/// <summary>
		/// デフォルトコンストラクタ.
		/// </summary>
		public UndoList()
		{
			initializeControl();
		}

		/// <summary>
		/// このコントロールで使用するすべてのオブジェクトを初期化する.
		/// </summary>
		private void initializeControl()
		{
			// Runs after the base constructor has turned checkboxes on.
			this.CheckBoxes = false;

			var colsHeader = new List<ColumnHeader>();

			var colNewFilePath = new ColumnHeader();
			colNewFilePath.Text = "リネーム後の名前";
			colNewFilePath.Width = 200;
			// NewFileName has no case in createListViewItem, so this column shows the item's own
			// text, the new path.
			colNewFilePath.Tag = ExplorerListViewColumnType.NewFileName;
			colsHeader.Add(colNewFilePath);

			var colOriginalFilePath = new ColumnHeader();
			colOriginalFilePath.Text = "リネーム前の名前";
			colOriginalFilePath.Width = 200;
			colOriginalFilePath.Tag = ExplorerListViewColumnType.FileName;
			colsHeader.Add(colOriginalFilePath);

			var colStatus = new ColumnHeader();
			colStatus.Text = "状態";
			colStatus.Width = 200;
			colStatus.Tag = ExplorerListViewColumnType.UndoStatus;
			colsHeader.Add(colStatus);

			SetColumnHeaders(colsHeader.ToArray());
		}

		/// <summary>
		/// itemの数.
		/// </summary>
		public int ItemCount { get { return Items.Count; } }

		/// <summary>
		/// アンドゥ可能数.
		/// </summary>
		public int UndoCount { get; set; }

		/// <summary>
		/// アンドゥ項目からListViewItemを作る.
		/// </summary>
		/// <param name="item">アンドゥ項目.</param>
		/// <returns>ListViewItem.</returns>
		protected override ListViewItem createListViewItem(Object item)
		{
			// The item must be an UndoItem.
			var ui = item as UndoItem;
			string uri = ui.NewFilePath;

			// The icon comes from the extension alone, so no file has to exist at the new path.
			ShellAPI.SHFILEINFO sfi = ShellAPI.GetSHFileInfoFromExtention(Path.GetExtension(uri));

			// （１件分）
			ListViewItem li = new ListViewItem(uri, sfi.iIcon);
			List<ListViewItem.ListViewSubItem> lisi =
				new List<ListViewItem.ListViewSubItem>();

			// ユーザ指定の列数に応じたSubItemを作成する
			foreach(ColumnHeader ch in Columns)
			{
				// 現在の処理のSubItem文字列
				string s = string.Empty;

				if(ch.Tag is ExplorerListViewColumnType)
				{
					// 型に応じたファイル情報の取得
					var type = (ExplorerListViewColumnType)ch.Tag;
					switch(type)
					{
						case ExplorerListViewColumnType.FileName:
							s = ui.OriginalFilePath;
							break;
						case ExplorerListViewColumnType.UndoStatus:
							var stat = ui.Status;
							// OK rows count toward UndoCount. Any other status greys the row; a
							// status with no case below leaves the text empty but still greys the
							// row.
							if(stat == UndoStatus.OK)
							{
								UndoCount++;
								s = "正常";
							}
							else
							{
								switch(stat)
								{
									case UndoStatus.NewFileNotFound:
										s = "リネーム後のファイルが存在しない";
										break;
									case UndoStatus.OriginalFileExists:
										s = "リネーム前のファイル名が重複する";
										break;
									case UndoStatus.OriginalFileDirectoryNotFound:
										s = "リネーム前のフォルダが存在しない";
										break;
									case UndoStatus.PathInvalid:
										s = "情報が正しくない";
										break;
								}
								li.ForeColor = Color.DimGray;
							}
							break;
						default:
							continue;
					}
					var tag = new ListViewItem.ListViewSubItem(li, s);
					// Each subitem records its column type in Tag.
					tag.Tag = type;
					lisi.Add(tag);
				}
			}

			// ListViewItemのデータ部分
			li.Tag = ui;
			li.SubItems.AddRange(lisi.ToArray());

			return li;
		}
	}
}
