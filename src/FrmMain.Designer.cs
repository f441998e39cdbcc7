namespace Rexifer
{
	partial class FrmMain
	{
		private Rexifer.MainMenuStrip msMain;
		private Rexifer.ToolStripDirectory tsDirectory;
		private Rexifer.ToolStripFormat tsFormat;
		private System.Windows.Forms.SplitContainer scRename;
		private System.Windows.Forms.SplitContainer scExplorer;
		private System.Windows.Forms.SplitContainer scFilter;
		private Rexifer.ExplorerTreeViewWnd tvExplorer;
		private Rexifer.ExtentionFilter filter;
		private Rexifer.ExplorerListView lvExplorer;
		private Rexifer.OptionRenameSetting optRename;
		private Rexifer.StatusBar sb;

		#region Windows フォーム デザイナで生成されたコード

		private void InitializeComponent()
		{
			this.msMain = new Rexifer.MainMenuStrip();
			this.tsDirectory = new Rexifer.ToolStripDirectory();
			this.tsFormat = new Rexifer.ToolStripFormat();
			this.scRename = new System.Windows.Forms.SplitContainer();
			this.scExplorer = new System.Windows.Forms.SplitContainer();
			this.scFilter = new System.Windows.Forms.SplitContainer();
			this.tvExplorer = new Rexifer.ExplorerTreeViewWnd();
			this.filter = new Rexifer.ExtentionFilter();
			this.lvExplorer = new Rexifer.ExplorerListView();
			this.optRename = new Rexifer.OptionRenameSetting();
			this.sb = new Rexifer.StatusBar();
			this.scRename.Panel1.SuspendLayout();
			this.scRename.Panel2.SuspendLayout();
			this.scRename.SuspendLayout();
			this.scExplorer.Panel1.SuspendLayout();
			this.scExplorer.Panel2.SuspendLayout();
			this.scExplorer.SuspendLayout();
			this.scFilter.Panel1.SuspendLayout();
			this.scFilter.Panel2.SuspendLayout();
			this.scFilter.SuspendLayout();
			this.SuspendLayout();
			// 
			// msMain
			// 
			this.msMain.Location = new System.Drawing.Point(0, 0);
			this.msMain.Name = "msMain";
			this.msMain.Size = new System.Drawing.Size(800, 24);
			this.msMain.TabIndex = 0;
			// 
			// tsDirectory
			// 
			this.tsDirectory.Location = new System.Drawing.Point(0, 24);
			this.tsDirectory.Name = "tsDirectory";
			this.tsDirectory.Size = new System.Drawing.Size(800, 35);
			this.tsDirectory.TabIndex = 1;
			// 
			// tsFormat
			// 
			this.tsFormat.Location = new System.Drawing.Point(0, 59);
			this.tsFormat.Name = "tsFormat";
			this.tsFormat.Size = new System.Drawing.Size(800, 31);
			this.tsFormat.TabIndex = 2;
			// 
			// scRename
			// 
			this.scRename.Dock = System.Windows.Forms.DockStyle.Fill;
			this.scRename.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
			this.scRename.Location = new System.Drawing.Point(0, 90);
			this.scRename.Name = "scRename";
			this.scRename.Panel1.Controls.Add(this.scExplorer);
			this.scRename.Panel2.Controls.Add(this.optRename);
			this.scRename.Size = new System.Drawing.Size(800, 466);
			this.scRename.SplitterDistance = 600;
			this.scRename.TabIndex = 3;
			// 
			// scExplorer
			// 
			this.scExplorer.Dock = System.Windows.Forms.DockStyle.Fill;
			this.scExplorer.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
			this.scExplorer.Location = new System.Drawing.Point(0, 0);
			this.scExplorer.Name = "scExplorer";
			this.scExplorer.Panel1.Controls.Add(this.scFilter);
			this.scExplorer.Panel2.Controls.Add(this.lvExplorer);
			this.scExplorer.Size = new System.Drawing.Size(600, 466);
			this.scExplorer.SplitterDistance = 155;
			this.scExplorer.TabIndex = 0;
			// 
			// scFilter
			// 
			this.scFilter.Dock = System.Windows.Forms.DockStyle.Fill;
			this.scFilter.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
			this.scFilter.Location = new System.Drawing.Point(0, 0);
			this.scFilter.Name = "scFilter";
			this.scFilter.Orientation = System.Windows.Forms.Orientation.Horizontal;
			this.scFilter.Panel1.Controls.Add(this.tvExplorer);
			this.scFilter.Panel2.Controls.Add(this.filter);
			this.scFilter.Size = new System.Drawing.Size(155, 466);
			this.scFilter.SplitterDistance = 330;
			this.scFilter.TabIndex = 0;
			// 
			// tvExplorer
			// 
			this.tvExplorer.Name = "tvExplorer";
			this.tvExplorer.TabIndex = 0;
			// 
			// filter
			// 
			this.filter.Dock = System.Windows.Forms.DockStyle.Fill;
			this.filter.Name = "filter";
			this.filter.TabIndex = 0;
			// 
			// lvExplorer
			// 
			this.lvExplorer.Name = "lvExplorer";
			this.lvExplorer.TabIndex = 0;
			// 
			// optRename
			// 
			this.optRename.Name = "optRename";
			this.optRename.TabIndex = 0;
			// 
			// sb
			// 
			this.sb.AutoSize = false;
			this.sb.Location = new System.Drawing.Point(0, 556);
			this.sb.Name = "sb";
			this.sb.Size = new System.Drawing.Size(800, 22);
			this.sb.TabIndex = 4;
			// 
			// FrmMain
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(800, 578);
			this.Controls.Add(this.scRename);
			this.Controls.Add(this.sb);
			this.Controls.Add(this.tsFormat);
			this.Controls.Add(this.tsDirectory);
			this.Controls.Add(this.msMain);
			this.Icon = global::Rexifer.Properties.Resources.icon_app_16_128;
			this.MainMenuStrip = this.msMain;
			this.Name = "FrmMain";
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "Rexifer";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmMain_FormClosing);
			this.Load += new System.EventHandler(this.FrmMain_Load);
			this.scRename.Panel1.ResumeLayout(false);
			this.scRename.Panel2.ResumeLayout(false);
			this.scRename.ResumeLayout(false);
			this.scExplorer.Panel1.ResumeLayout(false);
			this.scExplorer.Panel2.ResumeLayout(false);
			this.scExplorer.ResumeLayout(false);
			this.scFilter.Panel1.ResumeLayout(false);
			this.scFilter.Panel2.ResumeLayout(false);
			this.scFilter.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion
	}
}
