namespace Rexifer
{
	partial class FrmVersion
	{
		#region コード

		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を 
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			this.pb = new System.Windows.Forms.PictureBox();
			this.labVersion = new System.Windows.Forms.Label();
			this.labCopy = new System.Windows.Forms.Label();
			this.llabWeb = new System.Windows.Forms.LinkLabel();
			this.btnOk = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.pb)).BeginInit();
			this.SuspendLayout();
			// 
			// pb
			// 
			this.pb.Location = new System.Drawing.Point(12, 9);
			this.pb.Name = "pb";
			this.pb.Size = new System.Drawing.Size(48, 48);
			this.pb.TabIndex = 0;
			this.pb.TabStop = false;
			// 
			// labVersion
			// 
			this.labVersion.AutoSize = true;
			this.labVersion.Location = new System.Drawing.Point(98, 9);
			this.labVersion.Name = "labVersion";
			this.labVersion.Size = new System.Drawing.Size(85, 12);
			this.labVersion.TabIndex = 0;
			this.labVersion.Text = "Rexifer Version";
			// 
			// labCopy
			// 
			this.labCopy.AutoSize = true;
			this.labCopy.Location = new System.Drawing.Point(98, 46);
			this.labCopy.Name = "labCopy";
			this.labCopy.Size = new System.Drawing.Size(88, 12);
			this.labCopy.TabIndex = 1;
			this.labCopy.Text = "Copyright String";
			// 
			// llabWeb
			// 
			this.llabWeb.AutoSize = true;
			this.llabWeb.Location = new System.Drawing.Point(98, 65);
			this.llabWeb.Name = "llabWeb";
			this.llabWeb.Size = new System.Drawing.Size(50, 12);
			this.llabWeb.TabIndex = 2;
			this.llabWeb.TabStop = true;
			this.llabWeb.Text = "Web Site";
			this.llabWeb.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.llabWeb_LinkClicked);
			// 
			// btnOk
			// 
			this.btnOk.Location = new System.Drawing.Point(261, 78);
			this.btnOk.Name = "btnOk";
			this.btnOk.Size = new System.Drawing.Size(75, 23);
			this.btnOk.TabIndex = 3;
			this.btnOk.Text = "OK";
			this.btnOk.UseVisualStyleBackColor = true;
			this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
			// 
			// FrmVersion
			// 
			this.AcceptButton = this.btnOk;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.SystemColors.Control;
			this.ClientSize = new System.Drawing.Size(348, 113);
			this.Controls.Add(this.btnOk);
			this.Controls.Add(this.llabWeb);
			this.Controls.Add(this.labCopy);
			this.Controls.Add(this.labVersion);
			this.Controls.Add(this.pb);
			this.DoubleBuffered = true;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FrmVersion";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "バージョン情報";
			this.Load += new System.EventHandler(this.MainForm_Load);
			((System.ComponentModel.ISupportInitialize)(this.pb)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

		private System.Windows.Forms.PictureBox pb;
		private System.Windows.Forms.Label labVersion;
		private System.Windows.Forms.Label labCopy;
		private System.Windows.Forms.LinkLabel llabWeb;
		private System.Windows.Forms.Button btnOk;
	}
}
