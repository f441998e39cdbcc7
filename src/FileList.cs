/*
 * A file list view built on ExplorerListViewWnd whose rows are files that carry Exif data. The
 * constructor builds tagged column headers, adding new-name and destination columns only when
 * Settings.Current asks for them. createListViewItem turns each path into a row: it takes the
 * shell display name, icon and type, loads an Exif object, leaves out files by Exif status, and
 * fills one sub-item per column by reading each header's tag. Each row keeps its Exif in Tag, and
 * the properties gather those Exif objects back out for the checked rows or for all rows.
 */
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace Rexifer
{
    public class FileList : ExplorerListViewWnd
    {
        /// <summary>初期化</summary>
        public FileList()
        {
            this.initializeControl();
        }

        private void initializeControl()
        {
            // Headers are collected first and passed to SetColumnHeaders in one call, so their
            // order here is the display order.
            List<ColumnHeader> columnList = new List<ColumnHeader>();

            ColumnHeader columnHeader;

            columnHeader = new ColumnHeader(); // 名前
            columnHeader.Text = "名前";
            columnHeader.Width = 200;
            // The tag, not the header text, is what createListViewItem uses to decide what each
            // column shows.
            columnHeader.Tag = ExplorerListViewColumnType.FileName;
            columnList.Add(columnHeader);

            // This is read once at construction, so a later change to the setting does not add or
            // remove these columns on an existing list.
            if (Settings.Current != null && Settings.Current.FileListShowNewFileName)
            {
                columnHeader = new ColumnHeader(); // 新規ファイル名
                columnHeader.Text = "新しい名前";
                columnHeader.Width = 200;
                columnHeader.Tag = ExplorerListViewColumnType.NewFileName;
                columnList.Add(columnHeader);

                columnHeader = new ColumnHeader(); // 移動先フォルダ名
                columnHeader.Text = "移動先フォルダ";
                columnHeader.Width = 200;
                columnHeader.Tag = ExplorerListViewColumnType.DirectoryName;
                columnList.Add(columnHeader);
            }

            columnHeader = new ColumnHeader(); // サイズ
            columnHeader.Text = "サイズ";
            columnHeader.Width = 70;
            columnHeader.TextAlign = HorizontalAlignment.Right;
            columnHeader.Tag = ExplorerListViewColumnType.FileLength;
            columnList.Add(columnHeader);

            columnHeader = new ColumnHeader(); // 種類
            columnHeader.Text = "種類";
            columnHeader.Width = 50;
            columnHeader.Tag = ExplorerListViewColumnType.TypeName;
            columnList.Add(columnHeader);

            columnHeader = new ColumnHeader(); // 更新日時
            columnHeader.Text = "更新日時";
            columnHeader.Width = 130;
            columnHeader.Tag = ExplorerListViewColumnType.LastWriteTime;
            columnList.Add(columnHeader);

            columnHeader = new ColumnHeader(); // 属性
            columnHeader.Text = "属性";
            columnHeader.Width = 70;
            columnHeader.Tag = ExplorerListViewColumnType.FileAttr;
            columnList.Add(columnHeader);

            columnHeader = new ColumnHeader(); // Exif
            columnHeader.Text = "Exif";
            columnHeader.Width = 40;
            columnHeader.TextAlign = HorizontalAlignment.Center;
            columnHeader.Tag = ExplorerListViewColumnType.ExifStatus;
            columnList.Add(columnHeader);

            // SetColumnHeaders takes the whole array; this sets up every column this list has.
            SetColumnHeaders(columnList.ToArray()); // カラムの作成
        }

        #region プロパティ

        /// <summary>選択中のExifのみ取得</summary>
        public Exif[] CheckedExifItems
        {
            get
            {
                List<Exif> files = new List<Exif>(); // 出力情報の作成
                
                // 画像を取得
                foreach (ListViewItem item in this.CheckedItems)
                {
                    // Rows whose Tag is not an Exif are skipped, so the count can be lower than
                    // CheckedItemCount.
                    if (item.Tag is Exif)
                    {
                        files.Add(item.Tag as Exif);
                    }
                }
                
                return files.ToArray();

            }
        }

        /// <summary>全てのExifを取得</summary>
        public Exif[] ExifItems
        {
            get
            {
                List<Exif> files = new List<Exif>(); // 出力情報の作成

                // 画像を取得
                foreach (ListViewItem item in this.Items)
                {
                    if (item.Tag is Exif)
                    {
                        files.Add(item.Tag as Exif);
                    }
                }

                return files.ToArray();
            }
        }

        /// <summary>選択中のアイテム数</summary>
        public int CheckedItemCount
        {
            get
            {
                return this.CheckedItems.Count;
            }
        }

        /// <summary>全てのアイテム数</summary>
        public int ItemCount
        {
            get
            {
                return this.Items.Count;
            }
        }

        #endregion

        /// <summary>
        /// Returns null for files that should not be listed; otherwise the returned row is fully
        /// built, Exif attached.
        /// </summary>
        protected override ListViewItem createListViewItem(object item)
        {
            string path = item as string;

            ShellAPI.SHFILEINFO sfi = ShellAPI.GetSHFileInfo(path);

            string extension = Path.GetExtension(path);// 拡張子取得

            string name = sfi.szDisplayName;
            // The full path replaces the shell display name only as the row's text; the icon and
            // type still come from the shell.
            if (Settings.Current.FileListShowFullPath) name = path;

            var lvi = new ListViewItem(name, sfi.iIcon); // 先に名前　画像を取得

            List<ListViewItem.ListViewSubItem> subItemList = new List<ListViewItem.ListViewSubItem>();

            Exif img = new Exif(path);// Exif取得

            // Exifが無い場合追加しない

            if (img.Status == ExifStatus.NotFound) return null;
            // When files without Exif are not allowed, any negative status drops the file.
            // NotFound is dropped whatever the setting.
            if (Settings.Current.RenameNoExifFile == false && img.Status < 0) return null;

            // With the setting on, rows without good Exif stay in the list but are greyed so they
            // stand out.
            if (Settings.Current.RenameNoExifFile && img.Status != ExifStatus.OK)
            {
                lvi.BackColor = Color.LightGray;
            }

            // サブアイテム設定

            foreach(ColumnHeader header in this.Columns)
            {
                string subItemText = string.Empty;
                if (header.Tag is ExplorerListViewColumnType)
                {
                    ExplorerListViewColumnType type = (ExplorerListViewColumnType)header.Tag;

                    switch (type)
                    {
                        case ExplorerListViewColumnType.TypeName: // 種類
                            subItemText = sfi.szTypeName;
                            break;
                        case ExplorerListViewColumnType.FileLength: // サイズ
                            subItemText = FileControl.GetFileLengthString(path);
                            break;
                        case ExplorerListViewColumnType.LastWriteTime: // 更新日時
                            subItemText = FileControl.GetLastWriteDateString(path);
                            break;
                        case ExplorerListViewColumnType.FileAttr: // 属性
                            subItemText = FileControl.GetAttributeString(path);
                            break;
                        case ExplorerListViewColumnType.ExifStatus: // Exif
                            // Only ExifStatus.OK shows ○; every other status that reached this
                            // point shows ×.
                            if (img.Status == ExifStatus.OK)
                            {
                                subItemText = "○";
                            }
                            else
                            {
                                subItemText = "×";
                            }
                            break;
                        // The destination and new-name columns get empty sub-items so the later
                        // columns stay in place.
                        case ExplorerListViewColumnType.DirectoryName: // 移動先フォルダ
                            break;
                        case ExplorerListViewColumnType.NewFileName: // 新しい名前
                            break;
                        // The FileName column has no case here, so it adds no sub-item; its value
                        // is already the row's main text.
                        default: // その他
                            continue;
                    }

                    ListViewItem.ListViewSubItem subItem = new ListViewItem.ListViewSubItem(lvi, subItemText);
                    // Each sub-item is tagged with its column type so it can be found later by
                    // type rather than by position.
                    subItem.Tag = type;
                    subItemList.Add(subItem);
                }
            }

            // Whether new rows start checked comes from the settings.
            lvi.Checked = Settings.Current.FileListShowChecked;
            lvi.Tag = img;
            lvi.SubItems.AddRange(subItemList.ToArray());

            // Parent is set after Tag and the sub-items, so the Exif points to a fully built row.
            img.Parent = lvi; // 所属を設定 localPathも設定される

            return lvi;
        }
    }
}
