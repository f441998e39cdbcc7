/*
 * A WinForms panel of check boxes that picks which file types to show (all, image, movie, audio)
 * and whether hidden files count, stored as FilterExtention flags. Checking any box calls the
 * owner's ApplyFilter delegate. The owner then reads the choice back through GetExtention.
 * LoadSettings copies Settings.Current into the boxes, and the two arrow buttons call the
 * ShowFilter and HideFilter delegates. The static helpers turn a flag set into the extension
 * patterns held in the resource strings, and test a file path against those patterns and its
 * hidden attribute.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Drawing;

namespace Rexifer
{
    /// <summary>拡張子フィルタを表示させる　（今のところフィルタはContorolで）</summary>
    public class ExtentionFilter : UserControl
    {
        private CheckBox cbExtentionAll;
        private CheckBox cbExtentionAudio;
        private CheckBox cbExtentionImage;
        private CheckBox cbExtentionMovie;
        private Label labExtentionFilter;
        private NoFocusButton btnShow;
        private NoFocusButton btnHidden;
        private CheckBox cbHiddenFile;
        private Panel panel1;

        /// <summary>
        /// The seven ToolTips are created without a components container, so the Dispose override
        /// has to dispose them itself.
        /// </summary>
        private ToolTip tpShow = new ToolTip();
        private ToolTip tpHidden = new ToolTip();
        private ToolTip tpExtAll = new ToolTip();
        private ToolTip tpExtImage = new ToolTip();
        private ToolTip tpExtMovie = new ToolTip();
        private ToolTip tpExtAudio = new ToolTip();
        private ToolTip tpHidenFile = new ToolTip();

        /// <summary>初期化</summary>
        public ExtentionFilter()
        {
            // InitializeComponent has to run first because createControls wires handlers onto the
            // controls it creates.
            this.InitializeComponent();

            // The font is swapped while automatic scaling is off; Font scaling is then switched
            // back on.
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Font = SystemFonts.MessageBoxFont;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;

            this.createControls();
        }

        /// <summary>フィルター実行（フィルタの実行）</summary>
        public NoArgumentsEvent ApplyFilter { get; set; }

        /// <summary>フィルター非表示</summary>
        public NoArgumentsEvent HideFilter { get; set; }

        /// <summary>フィルター表示</summary>
        public NoArgumentsEvent ShowFilter { get; set; }

        private void createControls()
        {
            // With ShowAlways false, a tip only appears while the owning form is active.
            this.tpShow.ShowAlways = false;
            this.tpShow.SetToolTip(this.btnShow, "フィルタを表示");
            this.tpHidden.ShowAlways = false;
            this.tpHidden.SetToolTip(this.btnHidden, "フィルタを非表示");
            this.tpExtAll.ShowAlways = false;
            // Each tooltip adds the raw resource pattern string for its category after the
            // caption.
            this.tpExtAll.SetToolTip(this.cbExtentionAll, "全てのファイル (" + Properties.Resources.ExtentionAll + ")"); // 拡張子で表示
            this.tpExtImage.ShowAlways = false;
            this.tpExtImage.SetToolTip(this.cbExtentionImage, "画像ファイル (" + Properties.Resources.ExtentionImage + ")"); // 拡張子で表示
            this.tpExtMovie.ShowAlways = false;
            this.tpExtMovie.SetToolTip(this.cbExtentionMovie, "動画ファイル (" + Properties.Resources.ExtentionMovie + ")"); // 拡張子で表示
            this.tpExtAudio.ShowAlways = false;
            this.tpExtAudio.SetToolTip(this.cbExtentionAudio , "音声ファイル (" + Properties.Resources.ExtentionAudio + ")"); // 拡張子で表示
            this.tpHidenFile.ShowAlways = false;
            this.tpHidenFile.SetToolTip(this.cbHiddenFile, "隠しファイルを含める"); 

            // チェックが変更された時の動作

            this.cbExtentionAll.CheckedChanged += new EventHandler(this.cbFilter_CheckedChanged);
            // Every box, cbExtentionAll included, funnels into the same handler, so any change
            // runs ApplyFilter. cbExtentionAll's grey-out handler was added earlier in
            // InitializeComponent, so it runs before this one.
            this.cbExtentionImage.CheckedChanged += new EventHandler(this.cbFilter_CheckedChanged);
            this.cbExtentionAudio.CheckedChanged += new EventHandler(this.cbFilter_CheckedChanged);
            this.cbExtentionMovie.CheckedChanged += new EventHandler(this.cbFilter_CheckedChanged);
            this.cbHiddenFile.CheckedChanged += new EventHandler(this.cbFilter_CheckedChanged);
        }

        /// <summary>フィルターを適用</summary>
        private void btnApply_Click(object sender, EventArgs e)
        {
            // The delegate is optional; with no owner attached, clicks do nothing.
            if(this.ApplyFilter != null)
            {
                this.ApplyFilter();
            }
        }

        /// <summary>フィルターを非表示に</summary>
        private void btnHide_Click(object sender, EventArgs e)
        {

            if (this.HideFilter != null)
            {
                this.HideFilter();
            }
        }

        /// <summary>フィルターを表示に</summary>
        private void btnShow_Click(object sender, EventArgs e)
        {
            if (this.ShowFilter != null)
            {
                this.ShowFilter();
            }
        }

        /// <summary>全て選択時　拡張子系ECKがグレーアウト</summary>
        private void cbExtentionAll_CheckedChanged(object sender, EventArgs e)
        {
            // Disabled boxes keep their Checked state, but GetExtention ignores them while All is
            // checked, so they come back unchanged when All is cleared.
            this.cbExtentionAudio.Enabled = !this.cbExtentionAll.Checked;
            this.cbExtentionImage.Enabled = !this.cbExtentionAll.Checked;
            this.cbExtentionMovie.Enabled = !this.cbExtentionAll.Checked;
        }

        /// <summary>チェックが変更された時　フィルターを適用する（拡張子が変更）</summary>
        private void cbFilter_CheckedChanged(object sender, EventArgs e)
        {

            // ApplyFilter runs once per actual state change, so toggling two boxes applies the
            // filter twice.
            if (this.ApplyFilter != null)
            {
                this.ApplyFilter();
            }
        }

        #region publicメソッド　他のコントロールからアクセスして使用する（フィルタ取得用）

        /// <summary>設定を読み込んでFilterControlに表示する</summary>
        public void LoadSettings()
        {
            // When Settings.Current is null the boxes keep whatever state they already have.
            if (Settings.Current != null)
            {
                FilterExtention ext = Settings.Current.FilterExtention;

                // 下準備
                this.cbExtentionAll.Checked = false;
                // Clearing first means only flags present in the stored value end up checked. Each
                // box whose state really changes raises CheckedChanged, so loading can run
                // ApplyFilter several times.
                this.cbExtentionImage.Checked = false;
                this.cbExtentionMovie.Checked = false;
                this.cbExtentionAudio.Checked = false;
                this.cbHiddenFile.Checked = false;

                // Either no category bit or every bit of All counts as "all files". For example, a
                // stored value of only Hidden checks both All and the hidden box.
                if ((ext & FilterExtention.All) == FilterExtention.None || (ext & FilterExtention.All) == FilterExtention.All)
                {
                    cbExtentionAll.Checked = true;
                }
                else
                {
                    // Categories are tested one by one, so any mix of image, movie and audio
                    // survives the round trip.
                    if ((ext & FilterExtention.Jpeg) == FilterExtention.Jpeg)
                    {
                        cbExtentionImage.Checked = true;
                    }
                    if ((ext & FilterExtention.Movie) == FilterExtention.Movie)
                    {
                        cbExtentionMovie.Checked = true;
                    }
                    if ((ext & FilterExtention.Audio) == FilterExtention.Audio)
                    {
                        cbExtentionAudio.Checked = true;
                    }
                }

                if ((ext & FilterExtention.Hidden) == FilterExtention.Hidden)
                {
                    cbHiddenFile.Checked = true;
                }
            }
        }

        /// <summary>拡張子フィルタを取得</summary>
        public FilterExtention GetExtention()
        {
            // Start from None so that, with All unchecked and nothing else ticked, only Hidden can
            // be set.
            FilterExtention ext = FilterExtention.None; // 戻り値

            if (this.cbExtentionAll.Checked)
            {
                // All replaces any category bits; the category boxes are ignored here even if
                // still checked.
                ext = FilterExtention.All;
            }
            else
            {
                if(this.cbExtentionImage.Checked) ext |= FilterExtention.Jpeg;
                if (this.cbExtentionMovie.Checked) ext |= FilterExtention.Movie;
                if (this.cbExtentionAudio.Checked) ext |= FilterExtention.Audio;
            }

            if (this.cbHiddenFile.Checked)
            {
                ext |= FilterExtention.Hidden;
            }
            
            return ext;
        }

        /// <summary>拡張子のテキストを取得</summary>
        public static string GetExtentionString(FilterExtention extention)
        {
            // Starts empty; if the image, movie and audio bits were each missing the result would
            // still be empty, but that case is already caught by the All test above.
            string extString = string.Empty; // 拡張子の文字列

            // Uses the same rule as LoadSettings: no category bit or every All bit means the full
            // list.
            if ((extention & FilterExtention.All) == FilterExtention.None || (extention & FilterExtention.All) == FilterExtention.All)
            {
                extString = Properties.Resources.ExtentionAll;
            }
            else
            {
                if ((extention & FilterExtention.Jpeg) == FilterExtention.Jpeg)
                {
                    // The resource strings are appended in image, movie, audio order with no
                    // separator added here.
                    extString += Properties.Resources.ExtentionImage;
                }
                if ((extention & FilterExtention.Movie) == FilterExtention.Movie)
                {
                    extString += Properties.Resources.ExtentionMovie;
                }
                if ((extention & FilterExtention.Audio) == FilterExtention.Audio)
                {
                    extString += Properties.Resources.ExtentionAudio;
                }
            }

            return extString;
        }

        /// <summary>拡張子一覧を取得</summary>
        public static string[] GetExtentionList(FilterExtention extention)
        {
            string extString = GetExtentionString(extention);
            // RemoveEmptyEntries drops blanks from doubled or trailing semicolons, and an empty
            // string yields an empty array.
            return extString.Split(new string[] { ";" }, StringSplitOptions.RemoveEmptyEntries); // 拡張子で分割
        }

        /// <summary>拡張子の文字列から フィルタ拡張子情報を作成する</summary>
        public static FilterExtention GetFilterExtention(string extentionString)
        {
            if (string.IsNullOrEmpty(extentionString)) return FilterExtention.None;

            // The input is lowercased and prefixed with "*" to match list entries. For example,
            // ".JPG" becomes "*.jpg" and only matches if a list holds exactly that entry.
            string ext = "*" + extentionString.ToLower();

            // Categories are checked in image, movie, audio order, and the first match wins, so an
            // extension listed twice maps to the earlier category.
            var array = GetExtentionList(FilterExtention.Jpeg);
            if (Array.IndexOf(array, ext) >= 0) return FilterExtention.Jpeg;

            array = GetExtentionList(FilterExtention.Movie);
            if (Array.IndexOf(array, ext) >= 0) return FilterExtention.Movie;

            array = GetExtentionList(FilterExtention.Audio);
            if (Array.IndexOf(array, ext) >= 0) return FilterExtention.Audio;

            return FilterExtention.None;
        }

        /// <summary>フィルタ拡張子情報に該当するかどうか</summary>
        public static bool IsMatchExtention(FilterExtention extention, string filePath)
        {
            
            // A null or empty path never matches, whatever the flags.
            if (string.IsNullOrEmpty(filePath)) return false;

            // 指定拡張子があるか，全て対象の場合は確認しない

            if ((extention & FilterExtention.All) != FilterExtention.None && (extention & FilterExtention.All) != FilterExtention.All)
            {
                // For example, "a/photo.JPG" gives "*.jpg". A path without an extension gives just
                // "*".
                string exten = "*" + Path.GetExtension(filePath).ToLower();
                var exts = GetExtentionList(extention);
                // Only the patterns of the selected categories are searched, so a movie file fails
                // when just Jpeg is set.
                if (Array.IndexOf(exts, exten) < 0) return false;
            }

            // 隠しファイルを含めない場合は比較する

            if ((extention & FilterExtention.Hidden) != FilterExtention.Hidden)
            {
                // The file's attributes are only read when hidden files are excluded.
                FileInfo info = new FileInfo(filePath); // ファイル情報を取得
                if(info != null && (info.Attributes & FileAttributes.Hidden) == FileAttributes.Hidden) return false;
            }

            return true;
        }

        #endregion

        /// <summary>メモリ解放　ToolTip破棄</summary>
        /// <param name="disposing">
        /// マネージ リソースを破棄する場合は true、破棄しない場合は false です。
        /// </param>
        protected override void Dispose(bool disposing)
        {
            // Child controls and tooltips are released only on an explicit Dispose, not from a
            // finalizer.
            if (disposing)
            {
                foreach(var control in this.Controls)
                {
                    ((Control)control).Dispose();
                }

                this.tpShow.Dispose();
                this.tpHidden.Dispose();
                this.tpExtAll.Dispose();
                this.tpExtImage.Dispose();
                this.tpExtMovie.Dispose();
                this.tpExtAudio.Dispose();
                this.tpHidenFile.Dispose();
            }
            // The base call must run in both cases so UserControl releases its own handle.
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.cbExtentionAll = new System.Windows.Forms.CheckBox();
            this.cbExtentionAudio = new System.Windows.Forms.CheckBox();
            this.cbExtentionImage = new System.Windows.Forms.CheckBox();
            this.cbExtentionMovie = new System.Windows.Forms.CheckBox();
            this.labExtentionFilter = new System.Windows.Forms.Label();
            this.cbHiddenFile = new System.Windows.Forms.CheckBox();
            this.btnHidden = new NoFocusButton();
            this.btnShow = new NoFocusButton();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // cbExtentionAll
            // 
            this.cbExtentionAll.AutoSize = true;
            this.cbExtentionAll.Location = new System.Drawing.Point(13, 88);
            this.cbExtentionAll.Name = "cbExtentionAll";
            this.cbExtentionAll.Size = new System.Drawing.Size(89, 16);
            this.cbExtentionAll.TabIndex = 4;
            this.cbExtentionAll.Text = "全てのファイル";
            this.cbExtentionAll.UseVisualStyleBackColor = true;
            this.cbExtentionAll.CheckedChanged += new System.EventHandler(this.cbExtentionAll_CheckedChanged);
            // 
            // cbExtentionAudio
            // 
            this.cbExtentionAudio.AutoSize = true;
            this.cbExtentionAudio.Location = new System.Drawing.Point(13, 66);
            this.cbExtentionAudio.Name = "cbExtentionAudio";
            this.cbExtentionAudio.Size = new System.Drawing.Size(82, 16);
            this.cbExtentionAudio.TabIndex = 3;
            this.cbExtentionAudio.Text = "音声ファイル";
            this.cbExtentionAudio.UseVisualStyleBackColor = true;
            // 
            // cbExtentionImage
            // 
            this.cbExtentionImage.AutoSize = true;
            this.cbExtentionImage.Location = new System.Drawing.Point(13, 22);
            this.cbExtentionImage.Name = "cbExtentionImage";
            this.cbExtentionImage.Size = new System.Drawing.Size(82, 16);
            this.cbExtentionImage.TabIndex = 1;
            this.cbExtentionImage.Text = "画像ファイル";
            this.cbExtentionImage.UseVisualStyleBackColor = true;
            // 
            // cbExtentionMovie
            // 
            this.cbExtentionMovie.AutoSize = true;
            this.cbExtentionMovie.Location = new System.Drawing.Point(13, 44);
            this.cbExtentionMovie.Name = "cbExtentionMovie";
            this.cbExtentionMovie.Size = new System.Drawing.Size(82, 16);
            this.cbExtentionMovie.TabIndex = 2;
            this.cbExtentionMovie.Text = "動画ファイル";
            this.cbExtentionMovie.UseVisualStyleBackColor = true;
            // 
            // labExtentionFilter
            // 
            this.labExtentionFilter.AutoSize = true;
            this.labExtentionFilter.Location = new System.Drawing.Point(3, 3);
            this.labExtentionFilter.Name = "labExtentionFilter";
            this.labExtentionFilter.Size = new System.Drawing.Size(128, 12);
            this.labExtentionFilter.TabIndex = 0;
            this.labExtentionFilter.Text = "ファイル表示設定(フィルタ)";
            // 
            // cbHiddenFile
            // 
            this.cbHiddenFile.AutoSize = true;
            this.cbHiddenFile.Location = new System.Drawing.Point(13, 110);
            this.cbHiddenFile.Name = "cbHiddenFile";
            this.cbHiddenFile.Size = new System.Drawing.Size(79, 16);
            this.cbHiddenFile.TabIndex = 4;
            this.cbHiddenFile.Text = "隠しファイル";
            this.cbHiddenFile.UseVisualStyleBackColor = true;
            this.cbHiddenFile.CheckedChanged += new System.EventHandler(this.cbExtentionAll_CheckedChanged);
            // 
            // btnHidden
            // 
            this.btnHidden.FlatAppearance.BorderSize = 0;
            this.btnHidden.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnHidden.Location = new System.Drawing.Point(0, 22);
            this.btnHidden.Name = "btnHidden";
            this.btnHidden.Size = new System.Drawing.Size(20, 20);
            this.btnHidden.TabIndex = 7;
            this.btnHidden.Text = "▼";
            this.btnHidden.UseVisualStyleBackColor = true;
            this.btnHidden.Click += new System.EventHandler(this.btnHide_Click);
            // 
            // btnShow
            // 
            this.btnShow.FlatAppearance.BorderSize = 0;
            this.btnShow.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnShow.Location = new System.Drawing.Point(0, 0);
            this.btnShow.Name = "btnShow";
            this.btnShow.Size = new System.Drawing.Size(20, 20);
            this.btnShow.TabIndex = 6;
            this.btnShow.Text = "▲";
            this.btnShow.UseVisualStyleBackColor = true;
            this.btnShow.Click += new System.EventHandler(this.btnShow_Click);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btnShow);
            this.panel1.Controls.Add(this.btnHidden);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel1.Location = new System.Drawing.Point(192, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(21, 130);
            this.panel1.TabIndex = 8;
            // 
            // ExtentionFilter
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.labExtentionFilter);
            this.Controls.Add(this.cbHiddenFile);
            this.Controls.Add(this.cbExtentionAll);
            this.Controls.Add(this.cbExtentionAudio);
            this.Controls.Add(this.cbExtentionImage);
            this.Controls.Add(this.cbExtentionMovie);
            this.Name = "ExtentionFilter";
            this.Size = new System.Drawing.Size(213, 130);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
