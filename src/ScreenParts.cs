/*
 * Builds the folder toolbar above the file list: file and folder pickers, a go-up button, an
 * editable combo box of recent folders and a reload button. It never moves through folders itself:
 * each action goes to the host through the MoveDirectory, MoveParentDirectory, SelectDirectory and
 * SelectFiles delegate properties. After loading a folder, the host reports back with
 * SetDirectory. Recent folders live in Settings.Current.RecentDirectories, which
 * AddRecentDirectory rewrites and loadRecentDirectory copies into the combo box. On each layout
 * pass the combo box takes whatever width the other items leave.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using System.Drawing;

namespace Rexifer
{
    /// <summary>
    /// 参照ファイルリストコントロールの操作ツールバー
    /// </summary>
    class ToolStripDirectory : ToolStrip
    {
        public ToolStripDirectory()
        {
            initializeControl();
        }

        /// <summary>
        /// Disposes every item the toolbar holds, including the two separators created inline in
        /// initializeControl, before the base ToolStrip cleans up.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                for (int i = 0; i < Items.Count; i++)
                {
                    Items[i].Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region private member and method
        /// <summary>
        /// Last folder the host reported through SetDirectory. Reload and the reload tooltip use
        /// this value rather than the combo text, which the user may have edited since.
        /// </summary>
        private string displayedDirectory = string.Empty;

        private ToolStripLabel labDirectory = new ToolStripLabel("フォルダ");
        /// <summary>
        /// Free-text folder entry. Enter passes its text to MoveDirectory, and its drop-down list
        /// holds up to ten recent folders.
        /// </summary>
        private AutoSelectToolStripComboBox cbDirectory = new AutoSelectToolStripComboBox();
        private ToolStripButton btnSelectFiles = new ToolStripButton("ファイル選択", Rexifer.Properties.Resources.image_file_24);
        private ToolStripButton btnSelectDirectory = new ToolStripButton("フォルダ選択", Rexifer.Properties.Resources.image_directory_24);
        private ToolStripButton btnMoveParent = new ToolStripButton("一つ上のフォルダへ", Rexifer.Properties.Resources.image_parent_24);
        private ToolStripButton btnReload = new ToolStripButton("\"\"を最新の情報に更新", Rexifer.Properties.Resources.image_reload_32);

        /// <summary>コントロール初期化</summary>
        private void initializeControl()
        {
            this.CanOverflow = false;
            this.GripStyle = ToolStripGripStyle.Hidden;
            // Layout is handled so that the combo box can be stretched after the other items have
            // their sizes (see ToolStripDirectory_Layout).
            this.Layout += new LayoutEventHandler(ToolStripDirectory_Layout);

            // フォルダラベル
            labDirectory.Margin = new Padding(5, 0, 2, 0);

            btnSelectFiles.Click += new EventHandler(btnSelectFiles_Click);
            btnSelectFiles.AutoSize = true;
            btnSelectFiles.Margin = new Padding(5, 0, 5, 0);
            btnSelectFiles.ImageScaling = ToolStripItemImageScaling.None;

            btnSelectDirectory.Click += new EventHandler(btnSelectDirectory_Click);
            btnSelectDirectory.AutoSize = true;
            btnSelectDirectory.Margin = new Padding(5, 0, 5, 0);
            btnSelectDirectory.ImageScaling = ToolStripItemImageScaling.None;

            cbDirectory.FlatStyle = FlatStyle.Standard;
            // AutoSize is off so that the width set in ToolStripDirectory_Layout is not overridden
            // by the item's preferred size.
            cbDirectory.AutoSize = false;
            cbDirectory.KeyPress += new KeyPressEventHandler(cbDirectory_KeyPress);

            btnReload.DisplayStyle = ToolStripItemDisplayStyle.Image;
            btnReload.Margin = new Padding(2, 0, 2, 0);
            btnReload.Click += new EventHandler(btnReload_Click);
            btnReload.MouseEnter += new EventHandler(btnReload_MouseEnter);

            btnMoveParent.DisplayStyle = ToolStripItemDisplayStyle.Image;
            btnMoveParent.Margin = new Padding(5, 0, 5, 0);
            btnMoveParent.Click += new EventHandler(btnMoveParent_Click);
            btnMoveParent.ImageScaling = ToolStripItemImageScaling.None;

            this.Padding = new Padding(0, 2, 0, 2);
            this.GripStyle = ToolStripGripStyle.Hidden;
            // The combo box sits between fixed-size items. Adding or removing items here changes
            // the width that the layout handler leaves for it.
            this.Items.AddRange(
                new ToolStripItem[] {
					btnSelectFiles,
					btnSelectDirectory,
					new ToolStripSeparator(),
					btnMoveParent,
					new ToolStripSeparator(),
					labDirectory,
					cbDirectory,
					btnReload}
                );

            // If no settings object exists yet, the combo box starts empty. It is filled later,
            // when AddRecentDirectory runs.
            if (Settings.Current != null)
            {
                loadRecentDirectory(Settings.Current.RecentDirectories);
            }
        }

        /// <summary>
        /// 読み込んだフォルダをセット
        /// </summary>
        /// <param name="path"></param>
        public void SetDirectory(string path)
        {
            // On null or empty input, only the parent button is disabled. The combo text and
            // displayedDirectory keep their earlier values.
            if (string.IsNullOrEmpty(path))
            {
                btnMoveParent.Enabled = false;
                btnMoveParent.Tag = null;
                return;
            }

            // Shows the loaded path even if the user had typed something else, so the combo box
            // reflects the folder actually displayed.
            this.cbDirectory.Text = path;
            // 読み込んだディレクトリを記録
            this.displayedDirectory = path;

            // Only paths starting with a drive letter and colon, with this machine's root "/", or
            // with a UNC "\\" prefix, may move up; a relative path disables the parent button.
            if (!System.Text.RegularExpressions.Regex.IsMatch(path, @"^([A-Za-z]:|/)") && !System.Text.RegularExpressions.Regex.IsMatch(path, @"^\\\\"))
            {
                btnMoveParent.Enabled = false;
                btnMoveParent.Tag = null;
                return;
            }

            // Directory.GetParent returns null for a root such as "C:\", which leaves the go-up
            // button disabled. For "C:\work\photos" it returns "C:\work".
            DirectoryInfo info = Directory.GetParent(path);

            if (info != null)
            {
                // 上のフォルダに移動できるようにしておく
                btnMoveParent.Enabled = true;
                // The parent DirectoryInfo is kept in Tag so that the click handler can pass its
                // full path without recomputing it.
                btnMoveParent.Tag = info;
            }
            else
            {
                btnMoveParent.Enabled = false;
                btnMoveParent.Tag = null;
            }
        }

        /// <summary>
        /// 最近参照したディレクトリを記録
        /// </summary>
        /// <param name="path"></param>
        public void AddRecentDirectory(string path)
        {
            if (string.IsNullOrEmpty(path))
            {
                return;
            }

            // Requires Settings.Current to be non-null, unlike initializeControl, which checks for
            // it. The list is rebuilt from a copy and written back as a new array.
            List<string> dirs = new List<string>();
            if (Settings.Current.RecentDirectories != null && Settings.Current.RecentDirectories.Length != 0)
            {
                dirs.AddRange(Settings.Current.RecentDirectories);
            }

            // The match is exact and case-sensitive, so differently cased spellings of one folder
            // are kept as separate entries. Removing the match first makes a repeated path move to
            // the front instead of appearing twice: [A,B,C] plus B gives [B,A,C].
            if (dirs.IndexOf(path) >= 0)
            {
                dirs.Remove(path);
            }
            dirs.Insert(0, path);

            // 最大10
            if (dirs.Count > 10)
            {
                // Keeps the ten most recent entries. With eleven, the oldest (index 10) is
                // dropped.
                dirs.RemoveRange(10, dirs.Count - 10);
            }

            // The combo list is refreshed straight away, so the new entry appears without a
            // reload.
            Settings.Current.RecentDirectories = dirs.ToArray();
            loadRecentDirectory(Settings.Current.RecentDirectories);
        }

        /// <summary>
        /// 最近参照したディレクトリをコンボボックスへリストアップ
        /// </summary>
        /// <param name="dirs"></param>
        private void loadRecentDirectory(string[] dirs)
        {
            // On a null or empty array the method returns before Clear, so the combo keeps
            // whatever items it already had.
            if (dirs == null || dirs.Length < 1)
            {
                return;
            }

            // The cap of ten is applied again here, because the array may come from stored
            // settings that AddRecentDirectory did not write.
            int max = dirs.Length;
            // 最大10
            if (max > 10) max = 10;

            cbDirectory.Items.Clear();
            for (int i = 0; i < max; i++)
            {
                // Null or empty entries are skipped, so fewer than max items may be listed.
                if (!string.IsNullOrEmpty(dirs[i]))
                {
                    this.cbDirectory.Items.Add(dirs[i]);
                }
            }
        }

        /// <summary>
        /// 表示エリトの再計算
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ToolStripDirectory_Layout(object sender, LayoutEventArgs e)
        {
            // コントロールを表示するために仕様可能なエリア
            int reSize = this.DisplayRectangle.Width;

            // The available width is the display width minus the width and horizontal margins of
            // every other item. For example, with 800 px available and 500 px used by the rest,
            // the combo box gets 300 px minus its own margins.
            foreach (ToolStripItem item in Items)
            {
                // ディレクトリ文字列を編集するコントロール以外
                if (item != cbDirectory)
                {
                    // 引いておく
                    reSize -= item.Width;
                    reSize -= item.Margin.Horizontal;
                }
            }

            // Math.Max keeps the width from going negative when the toolbar is narrower than its
            // fixed items.
            cbDirectory.Width = Math.Max(0, reSize - cbDirectory.Margin.Horizontal);
        }
        #endregion

        #region from Setteing event
        /// <summary>
        /// フォルダ選択からのディレクトリ変更時発生
        /// </summary>
        public EventHandler<EventArgs> MoveDirectory { set; get; }

        /// <summary>
        /// フォルダ選択からの上のフォルダへ変更時発生
        /// </summary>
        public EventHandler<EventArgs> MoveParentDirectory { set; get; }

        /// <summary>
        /// フォルダ選択
        /// </summary>
        public EventHandler<EventArgs> SelectDirectory { set; get; }

        /// <summary>
        /// ファイル選択
        /// </summary>
        public EventHandler<EventArgs> SelectFiles { set; get; }
        #endregion

        #region event
        private void cbDirectory_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Only Enter ('\r') typed while the combo box has focus counts. Setting Handled stops
            // the combo box from processing the key further.
            if (cbDirectory.Focused && e.KeyChar == '\r')
            {
                e.Handled = true;
                if (MoveDirectory != null && !string.IsNullOrEmpty(cbDirectory.Text))
                {
                    // The typed path is passed as the sender argument with null EventArgs, so the
                    // handler must read sender as a string. The text is not checked to be an
                    // existing folder here.
                    MoveDirectory(cbDirectory.Text, null);
                }
            }
        }

        private void btnMoveParent_Click(object sender, EventArgs e)
        {
            if (btnMoveParent.Tag != null && MoveParentDirectory != null)
            {
                DirectoryInfo info = btnMoveParent.Tag as DirectoryInfo;
                // Passes the parent's full path as the sender argument, the same convention
                // MoveDirectory uses.
                MoveParentDirectory(info.FullName, null);
            }
        }

        private void btnReload_MouseEnter(object sender, EventArgs e)
        {
            // toolTip
            if (!string.IsNullOrEmpty(cbDirectory.Text))
            {
                // The tooltip names displayedDirectory, the folder a reload would use, even though
                // the test checks the combo text.
                btnReload.AutoToolTip = true;
                btnReload.ToolTipText  = "\"" + displayedDirectory + "\" を最新の情報に更新";
            }
            else
            {
                btnReload.AutoToolTip = false;
                btnReload.ToolTipText = string.Empty;
            }
        }

        private void btnReload_Click(object sender, EventArgs e)
        {
            // Reload reuses MoveDirectory with the last loaded folder, not the combo text, so
            // unsaved edits in the box are ignored.
            if (MoveDirectory != null && !string.IsNullOrEmpty(displayedDirectory))
            {
                MoveDirectory(this.displayedDirectory, null);
            }
        }

        private void btnSelectFiles_Click(object sender, EventArgs e)
        {
            // Each delegate property holds a single handler. Assigning it replaces any earlier
            // handler, and a null delegate makes the click do nothing.
            if (SelectFiles != null)
            {
                SelectFiles(sender, e);
            }
        }

        private void btnSelectDirectory_Click(object sender, EventArgs e)
        {
            if (SelectDirectory != null)
            {
                SelectDirectory(sender, e);
            }
        }
        #endregion
    }

    /// <summary>
    /// 入力ボックスがフォーカスされたさいに文字列全選択
    /// </summary>
    public class AutoSelectToolStripComboBox : ToolStripComboBox
    {
        protected override void OnEnter(EventArgs e)
        {
            // Focus gained by keyboard or code selects the whole path, so typing replaces it.
            this.SelectAll();

            base.OnEnter(e);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            // Only the first click after the pointer enters an unfocused box selects all. Later
            // clicks place the caret normally.
            if (firstMouseDown)
            {
                this.SelectAll();
                this.firstMouseDown = false;
            }

            base.OnMouseDown(e);
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            // The flag is armed only when the box is not focused yet, so clicks inside an already
            // focused box keep their caret position.
            if (!this.Focused)
                this.firstMouseDown = true;
            else
                this.firstMouseDown = false;

            base.OnMouseEnter(e);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            // Leaving disarms the flag, so a later click that comes without a fresh enter does not
            // select all.
            this.firstMouseDown = false;

            base.OnMouseLeave(e);
        }

        private bool firstMouseDown = false;
    }
}
