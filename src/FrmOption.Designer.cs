namespace Rexifer
{
	partial class FrmOption
	{
		private System.Windows.Forms.Panel panelBtn;
		private System.Windows.Forms.Button btnReload;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Button btnOk;
		private System.Windows.Forms.TabControl tc;
		private System.Windows.Forms.TabPage tpSetting;
		private System.Windows.Forms.TabPage tpFormat;
		private System.Windows.Forms.Button btnApply;
		private NoFocusButton btnHelp;
		private System.Windows.Forms.TabPage tpMove;
		private System.Windows.Forms.TabPage tpDivide;
		private OptionDivide optDivide;
		private OptionSettings optSettings;
		private OptionFormat optFormat;
		private OptionMove optMove;

		private void InitializeComponent()
		{
			this.panelBtn = new System.Windows.Forms.Panel();
			this.btnHelp = new NoFocusButton();
			this.btnReload = new System.Windows.Forms.Button();
			this.btnApply = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.btnOk = new System.Windows.Forms.Button();
			this.tc = new System.Windows.Forms.TabControl();
			this.tpSetting = new System.Windows.Forms.TabPage();
			this.optSettings = new OptionSettings();
			this.tpFormat = new System.Windows.Forms.TabPage();
			this.optFormat = new OptionFormat();
			this.tpMove = new System.Windows.Forms.TabPage();
			this.optMove = new OptionMove();
			this.tpDivide = new System.Windows.Forms.TabPage();
			this.optDivide = new OptionDivide();
			this.panelBtn.SuspendLayout();
			this.tc.SuspendLayout();
			this.tpSetting.SuspendLayout();
			this.tpFormat.SuspendLayout();
			this.tpMove.SuspendLayout();
			this.tpDivide.SuspendLayout();
			this.SuspendLayout();
			// 
			// panelBtn
			// 
			this.panelBtn.Controls.Add( this.btnHelp );
			this.panelBtn.Controls.Add( this.btnReload );
			this.panelBtn.Controls.Add( this.btnApply );
			this.panelBtn.Controls.Add( this.btnCancel );
			this.panelBtn.Controls.Add( this.btnOk );
			this.panelBtn.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panelBtn.Location = new System.Drawing.Point( 0, 539 );
			this.panelBtn.Name = "panelBtn";
			this.panelBtn.Size = new System.Drawing.Size( 525, 35 );
			this.panelBtn.TabIndex = 1;
			// 
			// btnHelp
			// 
			this.btnHelp.FlatAppearance.BorderSize = 0;
			this.btnHelp.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnHelp.Location = new System.Drawing.Point( 12, 4 );
			this.btnHelp.Name = "btnHelp";
			this.btnHelp.Size = new System.Drawing.Size( 26, 26 );
			this.btnHelp.TabIndex = 0;
			this.btnHelp.UseVisualStyleBackColor = true;
			this.btnHelp.Click += new System.EventHandler( this.btnHelp_Click );
			// 
			// btnReload
			// 
			this.btnReload.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right ) ) );
			this.btnReload.Enabled = false;
			this.btnReload.Location = new System.Drawing.Point( 128, 3 );
			this.btnReload.Name = "btnReload";
			this.btnReload.Size = new System.Drawing.Size( 94, 28 );
			this.btnReload.TabIndex = 1;
			this.btnReload.Text = "再読込";
			this.btnReload.UseVisualStyleBackColor = true;
			this.btnReload.Click += new System.EventHandler( this.btnReload_Click );
			// 
			// btnApply
			// 
			this.btnApply.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right ) ) );
			this.btnApply.Enabled = false;
			this.btnApply.Location = new System.Drawing.Point( 228, 3 );
			this.btnApply.Name = "btnApply";
			this.btnApply.Size = new System.Drawing.Size( 94, 28 );
			this.btnApply.TabIndex = 2;
			this.btnApply.Text = "適用";
			this.btnApply.UseVisualStyleBackColor = true;
			this.btnApply.Click += new System.EventHandler( this.btnApply_Click );
			// 
			// btnCancel
			// 
			this.btnCancel.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right ) ) );
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point( 328, 3 );
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size( 94, 28 );
			this.btnCancel.TabIndex = 3;
			this.btnCancel.Text = "キャンセル";
			this.btnCancel.UseVisualStyleBackColor = true;
			// 
			// btnOk
			// 
			this.btnOk.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right ) ) );
			this.btnOk.Location = new System.Drawing.Point( 428, 3 );
			this.btnOk.Name = "btnOk";
			this.btnOk.Size = new System.Drawing.Size( 94, 28 );
			this.btnOk.TabIndex = 4;
			this.btnOk.Text = "OK";
			this.btnOk.UseVisualStyleBackColor = true;
			this.btnOk.Click += new System.EventHandler( this.btnOk_Click );
			// 
			// tc
			// 
			this.tc.Controls.Add( this.tpSetting );
			this.tc.Controls.Add( this.tpFormat );
			this.tc.Controls.Add( this.tpMove );
			this.tc.Controls.Add( this.tpDivide );
			this.tc.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tc.Location = new System.Drawing.Point( 0, 0 );
			this.tc.Name = "tc";
			this.tc.SelectedIndex = 0;
			this.tc.Size = new System.Drawing.Size( 525, 539 );
			this.tc.TabIndex = 0;
			// 
			// tpSetting
			// 
			this.tpSetting.Controls.Add( this.optSettings );
			this.tpSetting.Location = new System.Drawing.Point( 4, 22 );
			this.tpSetting.Name = "tpSetting";
			this.tpSetting.Padding = new System.Windows.Forms.Padding( 3 );
			this.tpSetting.Size = new System.Drawing.Size( 517, 513 );
			this.tpSetting.TabIndex = 0;
			this.tpSetting.Text = "設定";
			this.tpSetting.UseVisualStyleBackColor = true;
			// 
			// optSettings
			// 
			this.optSettings.Location = new System.Drawing.Point( 0, 0 );
			this.optSettings.Name = "optSettings";
			this.optSettings.Size = new System.Drawing.Size( 511, 507 );
			this.optSettings.StatusChanged = null;
			this.optSettings.TabIndex = 0;
			// 
			// tpFormat
			// 
			this.tpFormat.Controls.Add( this.optFormat );
			this.tpFormat.Location = new System.Drawing.Point( 4, 22 );
			this.tpFormat.Name = "tpFormat";
			this.tpFormat.Padding = new System.Windows.Forms.Padding( 3 );
			this.tpFormat.Size = new System.Drawing.Size( 517, 513 );
			this.tpFormat.TabIndex = 1;
			this.tpFormat.Text = "フォーマット";
			this.tpFormat.UseVisualStyleBackColor = true;
			// 
			// optFormat
			// 
			this.optFormat.Location = new System.Drawing.Point( 0, 0 );
			this.optFormat.Name = "optFormat";
			this.optFormat.Size = new System.Drawing.Size( 518, 507 );
			this.optFormat.StatusChanged = null;
			this.optFormat.TabIndex = 0;
			// 
			// tpMove
			// 
			this.tpMove.Controls.Add( this.optMove );
			this.tpMove.Location = new System.Drawing.Point( 4, 22 );
			this.tpMove.Name = "tpMove";
			this.tpMove.Padding = new System.Windows.Forms.Padding( 3 );
			this.tpMove.Size = new System.Drawing.Size( 517, 513 );
			this.tpMove.TabIndex = 2;
			this.tpMove.Text = "ファイルの移動";
			this.tpMove.UseVisualStyleBackColor = true;
			// 
			// optMove
			// 
			this.optMove.Location = new System.Drawing.Point( 3, 3 );
			this.optMove.Name = "optMove";
			this.optMove.Size = new System.Drawing.Size( 514, 470 );
			this.optMove.StatusChanged = null;
			this.optMove.TabIndex = 0;
			// 
			// tpDivide
			// 
			this.tpDivide.Controls.Add( this.optDivide );
			this.tpDivide.Location = new System.Drawing.Point( 4, 22 );
			this.tpDivide.Name = "tpDivide";
			this.tpDivide.Padding = new System.Windows.Forms.Padding( 3 );
			this.tpDivide.Size = new System.Drawing.Size( 517, 513 );
			this.tpDivide.TabIndex = 3;
			this.tpDivide.Text = "振り分け";
			this.tpDivide.UseVisualStyleBackColor = true;
			// 
			// optDivide
			// 
			this.optDivide.Location = new System.Drawing.Point( 0, 3 );
			this.optDivide.Name = "optDivide";
			this.optDivide.Size = new System.Drawing.Size( 518, 511 );
			this.optDivide.StatusChanged = null;
			this.optDivide.TabIndex = 0;
			// 
			// FrmOption
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 12F );
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size( 525, 574 );
			this.Controls.Add( this.tc );
			this.Controls.Add( this.panelBtn );
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FrmOption";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "オプション";
			this.Load += new System.EventHandler( this.FrmOption_Load );
			this.panelBtn.ResumeLayout( false );
			this.tc.ResumeLayout( false );
			this.tpSetting.ResumeLayout( false );
			this.tpFormat.ResumeLayout( false );
			this.tpMove.ResumeLayout( false );
			this.tpDivide.ResumeLayout( false );
			this.ResumeLayout( false );

		}
	}
}
