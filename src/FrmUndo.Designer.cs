namespace Rexifer
{
	partial class FrmUndo
	{
		private UndoList lvUndo;
		private StatusBar sb;
		private System.Windows.Forms.ToolStrip ts;
		private System.Windows.Forms.ToolStripButton btnCancel;
		private System.Windows.Forms.ToolStripButton btnUndo;
		private System.Windows.Forms.ToolStripLabel labInfoValue;
		private System.Windows.Forms.ToolStripLabel labInfoLab;

		private void InitializeComponent()
		{
			this.ts = new System.Windows.Forms.ToolStrip();
			this.btnCancel = new System.Windows.Forms.ToolStripButton();
			this.btnUndo = new System.Windows.Forms.ToolStripButton();
			this.labInfoLab = new System.Windows.Forms.ToolStripLabel();
			this.labInfoValue = new System.Windows.Forms.ToolStripLabel();
			this.lvUndo = new UndoList();
			this.sb = new StatusBar();
			this.ts.SuspendLayout();
			this.SuspendLayout();
			// 
			// ts
			// 
			this.ts.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			this.ts.Items.AddRange( new System.Windows.Forms.ToolStripItem[] {
			this.btnCancel,
			this.btnUndo,
			this.labInfoLab,
			this.labInfoValue} );
			this.ts.Location = new System.Drawing.Point( 0, 0 );
			this.ts.Name = "ts";
			this.ts.Size = new System.Drawing.Size( 604, 39 );
			this.ts.TabIndex = 0;
			// 
			// btnCancel
			// 
			this.btnCancel.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
			this.btnCancel.AutoSize = false;
			this.btnCancel.Image = global::Rexifer.Properties.Resources.image_cancel_32;
			this.btnCancel.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.btnCancel.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size( 120, 36 );
			this.btnCancel.Text = "キャンセル";
			this.btnCancel.Click += new System.EventHandler( this.btnCancel_Click );
			// 
			// btnUndo
			// 
			this.btnUndo.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
			this.btnUndo.AutoSize = false;
			this.btnUndo.Image = global::Rexifer.Properties.Resources.image_rename_32;
			this.btnUndo.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.btnUndo.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btnUndo.Name = "btnUndo";
			this.btnUndo.Size = new System.Drawing.Size( 120, 36 );
			this.btnUndo.Text = "実行";
			this.btnUndo.Click += new System.EventHandler( this.btnUndo_Click );
			// 
			// labInfoLab
			// 
			this.labInfoLab.Margin = new System.Windows.Forms.Padding( 5, 1, 0, 2 );
			this.labInfoLab.Name = "labInfoLab";
			this.labInfoLab.Size = new System.Drawing.Size( 44, 36 );
			this.labInfoLab.Text = "情報：";
			// 
			// labInfoValue
			// 
			this.labInfoValue.Name = "labInfoValue";
			this.labInfoValue.Size = new System.Drawing.Size( 152, 36 );
			this.labInfoValue.Text = "何らかの情報が表示される";
			// 
			// lvUndo
			// 
			this.lvUndo.AllowColumnReorder = true;
			this.lvUndo.CheckChanged = null;
			this.lvUndo.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lvUndo.FullRowSelect = true;
			this.lvUndo.GridLines = true;
			this.lvUndo.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.lvUndo.IsDoubleClick = false;
			this.lvUndo.Location = new System.Drawing.Point( 0, 39 );
			this.lvUndo.Name = "lvUndo";
			this.lvUndo.SetProgressStatus = null;
			this.lvUndo.SetProgressStyle = null;
			this.lvUndo.Size = new System.Drawing.Size( 604, 381 );
			this.lvUndo.TabIndex = 1;
			this.lvUndo.UndoCount = 0;
			this.lvUndo.UpdateCompleted = null;
			this.lvUndo.UpdateDirectory = null;
			this.lvUndo.UseCompatibleStateImageBehavior = false;
			this.lvUndo.View = System.Windows.Forms.View.Details;
			this.lvUndo.ViewCompleted = null;
			this.lvUndo.ViewProgress = null;
			// 
			// sb
			// 
			this.sb.BarStatus = StatusBarStatus.ListView;
			this.sb.Location = new System.Drawing.Point( 0, 420 );
			this.sb.Name = "sb";
			this.sb.ProgressStyle = System.Windows.Forms.ProgressBarStyle.Blocks;
			this.sb.Size = new System.Drawing.Size( 604, 22 );
			this.sb.Status = "";
			this.sb.TabIndex = 2;
			this.sb.Text = "statusBar1";
			// 
			// FrmUndo
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 12F );
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size( 604, 442 );
			this.Controls.Add( this.lvUndo );
			this.Controls.Add( this.sb );
			this.Controls.Add( this.ts );
			this.Name = "FrmUndo";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.Text = "直前のリネームを元に戻す";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler( this.FrmUndo_FormClosing );
			this.Load += new System.EventHandler( this.FrmUndo_Load );
			this.ts.ResumeLayout( false );
			this.ts.PerformLayout();
			this.ResumeLayout( false );
			this.PerformLayout();

		}
	}
}
