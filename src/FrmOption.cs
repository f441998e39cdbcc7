using System.Windows.Forms;
using System;
using System.IO;
using System.Drawing;
using Rexifer.Properties;

namespace Rexifer
{
	///================================================================
	/// <summary>
	/// オプション ウィンドウ
	/// </summary>
	///================================================================
	public partial class FrmOption : Form
	{
		/// <summary>
		/// Holds the Settings.Current instance from the last load. The tabs write into it on save,
		/// so it must be loaded before any save.
		/// </summary>
		private Settings settings = null;

		///================================================================
		/// <summary>
		/// Create options window
		/// </summary>
		///================================================================
		public FrmOption( OptionTabIndex index )
		{
			// The designer builds the tab control here. SelectedIndex can only be set after this
			// call, and the OptionTabIndex values must match the tab order: settings, format,
			// move, divide.
			InitializeComponent();

			// 設定 タブを開く
			tc.SelectedIndex = (int)index;

			// ボタンが1行で表示されるように(日本語表示の時変だったので
			this.Font = SystemFonts.MessageBoxFont;

			// メッセージボックスの位置を設定する
			MessageBoxC.Regist( OwnerWindow.Option, this );

		}

		// 後片付け
		// A form never disposed comes here on the finalizer thread, which must not touch its
		// controls or image: Dispose( true ) releases those.
		~FrmOption()
		{
			this.Dispose( false );
		}

		#region ＜イベント＞
		//----------------------------------------------------------------
		// ロード
		//----------------------------------------------------------------
		private void FrmOption_Load( object sender, EventArgs e )
		{
			// リソースから画像を取得
			btnHelp.Image = Resources.image_help_24;

			// These handlers are hooked before loadSettings runs. That reload ends by disabling
			// Apply and Reload, so any StatusChanged it raises still leaves them off.
			optDivide.StatusChanged += statusChanged;
			optFormat.StatusChanged += statusChanged;
			optMove.StatusChanged += statusChanged;
			optSettings.StatusChanged += statusChanged;

			// ファイルから設定を読み込み
			loadSettings();

		} // private void FrmOption_Load( object sender, EventArgs e )

		//----------------------------------------------------------------
		// 再読込ボタン クリック
		//----------------------------------------------------------------
		private void btnReload_Click( object sender, EventArgs e )
		{
			// 設定を読み込む
			loadSettings();

		} // private void btnReload_Click( object sender, EventArgs e )

		//----------------------------------------------------------------
		// 適用ボタン クリック
		//----------------------------------------------------------------
		private void btnApply_Click( object sender, EventArgs e )
		{
			// 設定をチェック
			string message = checkSettings();

			// An empty string from checkSettings means every tab passed. Any text means at least
			// one tab refused, and nothing is saved.
			if ( string.IsNullOrEmpty( message ) )
			{
				// 設定を保存
				saveSettings();

				// 再読込
				loadSettings();

				// ボタン
				btnApply.Enabled = false;
				btnReload.Enabled = false;
			}
			else
			{
				MessageBoxC.Show( OwnerWindow.Option, message, "オプション 適用", MessageBoxButtons.OK, MessageBoxIcon.None );
			}

		} // private void btnApply_Click( object sender, EventArgs e )

		//----------------------------------------------------------------
		// OKボタン クリック
		//----------------------------------------------------------------
		private void btnOk_Click( object sender, EventArgs e )
		{
			// 設定をチェック
			var message = checkSettings();

			// When the check passes, the settings are saved and the dialog closes with OK. btnOk
			// carries no DialogResult of its own: Mono closes a modal form as soon as it is set.
			if ( string.IsNullOrEmpty( message ) )
			{
				// 設定を保存
				saveSettings();
				DialogResult = DialogResult.OK;
			}
			else
			{
				// The dialog stays open so the user can fix the input.
				MessageBoxC.Show( OwnerWindow.Option, message, "オプション OK", MessageBoxButtons.OK, MessageBoxIcon.None );
			}

		} // private void btnOk_Click( object sender, EventArgs e )

		//----------------------------------------------------------------
		// ヘルプ ボタンクリック
		//----------------------------------------------------------------
		private void btnHelp_Click( object sender, EventArgs e )
		{
			// The help file is looked for next to the executable. If it is missing, the user gets
			// a message instead of an exception from Help.ShowHelp.
			var helpFile = Resources.HelpFileName;
			var helpPath = FileControl.GetExecutableFilePath( helpFile );

			if ( File.Exists( helpPath ) )
			{
				// ヘルプファイルを表示
				Help.ShowHelp( null, helpPath, HelpNavigator.TableOfContents );
			}
			else
			{
				MessageBoxC.Show( OwnerWindow.Option,
					"ヘルプファイルが見つかりません。\nRexifer.exeと同じフォルダに「" + helpFile + "」というファイル名で保存してください",
					"ヘルプ表示", MessageBoxButtons.OK, MessageBoxIcon.None );
			}
		}

		//----------------------------------------------------------------
		// 設定値が変更された
		//----------------------------------------------------------------
		private void statusChanged( object sender, EventArgs e )
		{
			// ボタンを有効にする
			btnReload.Enabled = true;
			btnApply.Enabled = true;
		}

		#endregion ＜イベント＞

		#region ＜オーバーライド＞

		//----------------------------------------------------------------
		// Ctrl+A で全て選択する
		//----------------------------------------------------------------
		protected override bool ProcessDialogKey( Keys keyData )
		{
			switch ( keyData )
			{
				// Ctrl+A is handled only when a TextBox has focus. For any other control the key
				// goes on to the base handling unchanged.
				case Keys.Control | Keys.A:
					if ( this.ActiveControl is TextBox )
					{
						var tb = (TextBox)this.ActiveControl;
						tb.SelectAll();
						return true;
					}
					break;
			}
			return base.ProcessDialogKey( keyData );
		}

		//----------------------------------------------------------------
		// リソース解放
		//----------------------------------------------------------------
		protected override void Dispose( bool disposing )
		{

			// Each tab's child controls are disposed first, then the tab page, then the form's
			// direct children.
			if ( disposing )
			{
				// The image is set in Load, so a form never shown has none.
				if ( btnHelp.Image != null ) btnHelp.Image.Dispose();

				// コントロール
				// A disposed control leaves its parent's collection, so each loop runs from the end.
				for ( int i = tc.TabPages.Count - 1; i >= 0; i-- )
				{
					for ( int j = tc.TabPages[i].Controls.Count - 1; j >= 0; j-- )
					{
						tc.TabPages[i].Controls[j].Dispose();
					}
					tc.TabPages[i].Dispose();
				}

				// お掃除
				foreach ( Control item in this.Controls )
				{
					item.Dispose();
				}

				settings = null;

				panelBtn = null;  // btnHelp btnReload btnCancel btnOk
				btnReload = null;
				btnCancel = null;
				btnOk = null;
				tc = null;        // tpSetting tpFormat
				tpSetting = null;
				tpFormat = null;
				btnApply = null;
				btnHelp = null;
			}


			// This call must stay last in the override, after the controls above are handled.
			base.Dispose( disposing );

			GC.Collect();
		}

		#endregion ＜オーバーライド＞

		#region ＜設定メソッド＞

		//----------------------------------------------------------------
		// 設定内容を読み込む
		//----------------------------------------------------------------
		private void loadSettings()
		{
			// 最新データを読み込む
			settings = Settings.Current;

			// 設定クラスに設定内容を読み込ませる
			optSettings.LoadSettings( settings );

			// 移動設定クラスに設定内容を読み込ませる
			optMove.LoadSettings( settings );

			// 振り分け設定クラスに設定内容を読み込ませる
			optDivide.LoadSettings( settings );

			//タグ変換設定クラスに設定内容を読み込ませる
			optFormat.LoadSettings( settings );

			// ボタン
			btnReload.Enabled = false;
			btnApply.Enabled = false;
		}

		//----------------------------------------------------------------
		// 設定内容を保存する
		//----------------------------------------------------------------
		private void saveSettings()
		{
			// 設定クラスに設定値を保存
			optSettings.SaveSettings( settings );

			// 移動設定クラスに設定値を保存
			optMove.SaveSettings( settings );

			// 振り分け設定クラスに設定値を保存
			optDivide.SaveSettings( settings );

			//タグ変換設定クラスに設定値を保存
			optFormat.SaveSettings( settings );

			// ファイルに保存
			settings.Save();

			// 再度読む…
			Settings.Load();

			// ボタン
			btnReload.Enabled = false;
			btnApply.Enabled = false;
		}

		//----------------------------------------------------------------
		// 設定値が正しいかチェック
		//----------------------------------------------------------------
		private string checkSettings()
		{
			// Each tab adds its own message text, or nothing. The result is in tab order and stays
			// empty only when all four tabs pass.
			string message = String.Empty;

			message += optSettings.CheckSettings();
			message += optMove.CheckSettings();
			message += optDivide.CheckSettings();
			message += optFormat.CheckSettings();

			return message;
		}

		#endregion ＜設定メソッド＞


	} // public partial class frmOption : Form

	///================================================================
	/// <summary>
	/// フォーカスを持たないボタン
	/// </summary>
	///================================================================
	public class NoFocusButton : Button
	{
		/// <summary>
		/// Returning false here hides the focus rectangle, so the flat help icon never shows a
		/// dotted border.
		/// </summary>
		protected override bool ShowFocusCues
		{
			get
			{
				return false;
			}
		}
	}

	///================================================================
	/// <summary>
	/// 自動選択機能の付いたテキストボックス
	/// </summary>
	///================================================================
	public class AutoSelectTextBox : TextBox
	{
		/// <summary>
		/// This flag is true only while the mouse is over the box and the box had no focus when the
		/// mouse entered. It lets the first click select all the text.
		/// </summary>
		private bool firstMouseDown = false;

		/// <summary>
		/// Entering the box by keyboard or by code selects all of its text.
		/// </summary>
		protected override void OnEnter( EventArgs e )
		{
			this.SelectAll();
			base.OnEnter( e );
		}

		protected override void OnMouseDown( MouseEventArgs e )
		{
			// The first click after the mouse enters an unfocused box selects all the text. Later
			// clicks place the caret as usual.
			if ( this.firstMouseDown )
			{
				this.SelectAll();
				this.firstMouseDown = false;
			}
			base.OnMouseDown( e );
		}

		/// <summary>
		/// If the box is already focused, the user is editing, so a click must not select
		/// everything.
		/// </summary>
		protected override void OnMouseEnter( EventArgs e )
		{
			if ( !this.Focused )
				this.firstMouseDown = true;
			else
				this.firstMouseDown = false;
			base.OnMouseEnter( e );
		}

		/// <summary>
		/// Leaving the box resets the flag, so a click that comes after re-entering is judged
		/// afresh.
		/// </summary>
		protected override void OnMouseLeave( EventArgs e )
		{
			this.firstMouseDown = false;
			base.OnMouseLeave( e );
		}

	}

} // namespace Rexifer
