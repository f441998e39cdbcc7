using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using System.Diagnostics;

namespace Rexifer
{
	public partial class FrmVersion : Form
	{
		public FrmVersion()
		{
			InitializeComponent();
			// Font-based scaling is switched off while the system message-box font is applied,
			// then switched back on.
			this.AutoScaleMode = AutoScaleMode.None;
			this.Font = SystemFonts.MessageBoxFont;
			this.AutoScaleMode = AutoScaleMode.Font;
		}

		/// <summary>
		/// 画面ロード時の初期化処理
		/// </summary>
		private void MainForm_Load(object sender, EventArgs e)
		{
			labVersion.Font = new System.Drawing.Font(labVersion.Font, System.Drawing.FontStyle.Bold);
            labVersion.Text = "Rexifer Ver." + getVersionString();

			// The URL is kept in Tag so that llabWeb_LinkClicked can read it back.
			llabWeb.Tag = Properties.Resources.UrlSoftwarePage;

			pb.Image = Properties.Resources.image_app_48;

			AssemblyCopyrightAttribute assyCopy = (AssemblyCopyrightAttribute)AssemblyCopyrightAttribute.GetCustomAttribute(Assembly.GetExecutingAssembly(), typeof(AssemblyCopyrightAttribute));
			labCopy.Text = assyCopy.Copyright;

			btnOk.Select();
			btnOk.Focus();

		}

		/// <summary>
		/// Webサイトへ移動
		/// </summary>
		private void llabWeb_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			Process.Start((string)llabWeb.Tag);
		}

		/// <summary>
		/// OKボタンを押下したら閉じる
		/// </summary>
		private void btnOk_Click(object sender, EventArgs e)
		{
			this.Close();
		}

		/// <summary>
		/// Versionの部分だけ取得
		/// </summary>
		private string getVersionString()
		{
			string ver = Application.ProductVersion; //例 1.0.0.0

			while (ver.EndsWith(".0") && ver.Length > 3)
			{
				ver = ver.Substring(0, ver.Length - 2);
			}
			return ver;
		}

		/// <summary>
		/// 保持しているすべてのリソースを破棄
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			//マネージリソースの破棄
			if (disposing)
			{
				//イメージの破棄
				pb.Image.Dispose();

				//Formが持つコントロールを破棄
				foreach (Control ctrl in this.Controls)
				{
					ctrl.Dispose();
				}

				this.btnOk = null;
				this.labCopy = null;
				this.labVersion = null;
				this.llabWeb = null;
				this.pb = null;
			}
			//アンマネージリソースの破棄
			base.Dispose(disposing);
			//ガーベージコレクション
			System.GC.Collect();
		}
	}
}
