/*
 * Shows files in a checkbox list. The constructor sets five columns: name, size, type, last write
 * time and attributes. The base class's background loader calls the createListViewItem override
 * for each path to build one row. Each row keeps its path in Tag, and CheckedItemPath reads it
 * back. Whether a new row starts checked comes from Settings.Current.ShowChecked.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Drawing;

namespace Rexifer
{
	/// <summary>
	/// イベントオーナーならコントロールを利用できるタイプ.
	/// </summary>
	public class ExplorerListView : ExplorerListViewWnd
	{
		/// <summary>
		/// ExplorerListViewのデフォルトカンストラクタ.
		/// </summary>
		public ExplorerListView()
		{
			// The base constructor has already run here, so the columns set below are the ones the
			// loader reads.
			initializeControl();
		}

		/// <summary>
		/// 使用するすべてのコントロールを初期化する.
		/// </summary>
		private void initializeControl()
		{
			var colsHeader = new List<ColumnHeader>();

			var colFileName = new ColumnHeader();
			colFileName.Text = "名前";
			colFileName.Width = 200;
			// createListViewItem switches on this Tag to pick each subitem's text, so changing
			// Text or Width does not change the content.
			colFileName.Tag = ExplorerListViewColumnType.FileName;
			colsHeader.Add(colFileName);

			var colFileLength = new ColumnHeader();
			colFileLength.Text = "サイズ";
			colFileLength.Width = 70;
			colFileLength.TextAlign = HorizontalAlignment.Right;
			colFileLength.Tag = ExplorerListViewColumnType.FileLength;
			colsHeader.Add(colFileLength);

			var colType = new ColumnHeader();
			colType.Text = "種類";
			colType.Width = 50;
			colType.Tag = ExplorerListViewColumnType.TypeName;
			colsHeader.Add(colType);

			var colLastWriteTime = new ColumnHeader();
			colLastWriteTime.Text = "更新日時";
			colLastWriteTime.Width = 130;
			colLastWriteTime.Tag = ExplorerListViewColumnType.LastWriteTime;
			colsHeader.Add(colLastWriteTime);

			var colFileAttr = new ColumnHeader();
			colFileAttr.Text = "属性";
			colFileAttr.Width = 70;
			colFileAttr.Tag = ExplorerListViewColumnType.FileAttr;
			colsHeader.Add(colFileAttr);

			SetColumnHeaders(colsHeader.ToArray());
		}

		/// <summary>
		/// チェックされたアイテムのURIを取得する.
		/// </summary>
		public string[] CheckedItemPath
		{
			get
			{
				var liURI = new List<string>();
				foreach(ListViewItem li in CheckedItems)
				{
					// Only string Tags are collected, so the array can be shorter than
					// CheckedItemCount when a checked row holds another Tag type.
					if(li.Tag is string)
					{
						liURI.Add(li.Tag as string);
					}
				}
				return liURI.ToArray();
			}
		}

		/// <summary>
		/// チェックされたアイテム数を取得する.
		/// </summary>
		public int CheckedItemCount { get { return CheckedItems.Count; } }

		/// <summary>
		/// リストビューアイテム数を取得する.
		/// </summary>
		public int ItemCount { get { return Items.Count; } }

		/// <summary>
		/// ファイルパスからListViewItemを作る.
		/// </summary>
		/// <param name="item">ファイルパス.</param>
		/// <returns>ListViewItem.</returns>
		protected override ListViewItem createListViewItem(Object item)
		{
			// The item is expected to be a path string; any other type becomes null here.
			string uri = item as string;

			// ファイル情報を取得する
			ShellAPI.SHFILEINFO sfi = ShellAPI.GetSHFileInfo(uri);

			string GetExtension = Path.GetExtension(uri);

			// 作成したいListViewとSubItem
			ListViewItem li = new ListViewItem(
				sfi.szDisplayName, // FileName
				sfi.iIcon );       // Icon Index
			// Subitems are appended in column order. With the five default columns, the name comes
			// from the item text and four subitems follow: size, type, date, attributes.
			List<ListViewItem.ListViewSubItem> lisi =
				new List<ListViewItem.ListViewSubItem>();

			// ユーザ指定の列数に応じたSubItemを作成する
			foreach( ColumnHeader ch in Columns )
			{
				// 現在の処理のSubItem文字列
				string s = string.Empty;
				// Only columns whose Tag is a column type add a subitem.
				if( ch.Tag is ExplorerListViewColumnType )
				{
					// 型に応じたファイル情報の取得
					ExplorerListViewColumnType type = 
						(ExplorerListViewColumnType)ch.Tag;
					switch( type )
					{
						case ExplorerListViewColumnType.TypeName: // 種類
							s = sfi.szTypeName;
							break;
						case ExplorerListViewColumnType.FullPath: // ファイルパス
							s = uri;
							break;
						case ExplorerListViewColumnType.FileLength: // ファイルサイズ
							s = FileControl.GetFileLengthString(uri);
							break;
						case ExplorerListViewColumnType.LastWriteTime: // 最終更新日
							s = FileControl.GetLastWriteDateString(uri);
							break;
						case ExplorerListViewColumnType.FileAttr: // 属性
							s = FileControl.GetAttributeString(uri);
							break;
						// FileName has no case, so it lands here and adds no subitem. The first
						// column shows the item's own text taken from szDisplayName.
						default:
							continue;
					}

					// subitemの作成
					lisi.Add( new ListViewItem.ListViewSubItem( li, s ) );
				}
			}

			// ListViewItemのデータ部分
			li.Checked = Settings.Current.ShowChecked;
			// getItemPath in the base class and CheckedItemPath both read the path back from this
			// Tag.
			li.Tag = uri;
			// Subitems go after the item's own text, so SubItems[0] is always the display name.
			li.SubItems.AddRange( lisi.ToArray() );

			return li;
		}
	}
}
