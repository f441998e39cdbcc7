/*
 * Lists the files from the most recent rename and lets the user confirm or cancel reverting them.
 * On Load the window restores its position and column widths, reads the undo record and passes it
 * to the list. The list fills itself in the background and reports back through the progress and
 * completion handlers wired in initializeControl, which drive the status bar and decide whether
 * the buttons stay enabled. The toolbar buttons only set DialogResult, which closes the window
 * with that result when it is shown with ShowDialog. On closing, the window position and column
 * widths are written back to Settings.Current.
 */
using System.Windows.Forms;
using System;
using System.Drawing;
using System.ComponentModel;

namespace Rexifer
{
	///================================================================
	/// <summary>
	/// ファイル取り消し ウィンドウ
	/// </summary>
	///================================================================
	public partial class FrmUndo : Form
	{
		///================================================================
		/// <summary>
		/// ファイル取り消し用ダイアログの作成
		/// </summary>
		///================================================================
		public FrmUndo()
		{
			Debugger.Add( "Create file undo window" );

			// UIを初期化
			InitializeComponent();

			// UIを初期化
			this.initializeControl();
		}

		/// <summary>
		/// Set during Load to whatever UndoInfomation.Load returned, so it is null when the record
		/// could not be read.
		/// </summary>
		public UndoInfomation UndoInformation { get; set; }

		///================================================================
		/// <summary>
		/// UIを初期化
		/// </summary>
		///================================================================
		private void initializeControl()
		{

			// With scaling switched off, the font change below does not rescale the designer
			// layout.
			this.AutoScaleMode = AutoScaleMode.None;

			// ボタンが1行で表示されるように(日本語表示の時変だったので
			this.Font = SystemFonts.MessageBoxFont;
			this.AutoScaleMode = AutoScaleMode.Font;

			// メッセージボックスの位置を設定する
			MessageBoxC.Regist( OwnerWindow.Undo, this );

			// ListView用ImageListをセット
			SystemImageList.SetLVImageList( lvUndo.Handle );

			// ExplrorListクラスへは非同期処理のイベント受信処理をわたす
			lvUndo.ViewProgress = new EventHandler<ProgressChangedEventArgs>( this.viewExplorerProgress );
			lvUndo.ViewCompleted = new EventHandler<RunWorkerCompletedEventArgs>( this.viewExplorerCompleted );

		} // private void initializeControl()

		#region ＜イベント＞
		//----------------------------------------------------------------
		// ロード
		//----------------------------------------------------------------
		private void FrmUndo_Load( object sender, EventArgs e )
		{
			Debugger.Add( "Directories seletcted" );

			// ウィンドウ位置設定
			Settings.Current.UndoFormPotition.LoadPotision( this );

			// カラム幅の設定
			lvUndo.SetColumnsWdith( Settings.Current.UndoColumnsWidth );

			// ファイル一覧をダブルクリックされたときのイベント登録
			lvUndo.MouseDoubleClick += new MouseEventHandler( this.lvUndo_MouseDoubleClick );

			// 取り消し用ファイルを開く
			UndoInfomation undoInfo = UndoInfomation.Load();

			// インスタンスに取り込みなど
			UndoInformation = undoInfo;

			// 「戻すことが出来るなら」ファイルリストを作る
			if ( undoInfo != null )
			{
				// The rename timestamp goes into the two toolbar labels through setInformation.
				Debugger.Add( "Creating undo file list" );

				// リネーム日時
				setInformation( "リネーム日時：", undoInfo.RenameDateTime );

				// ファイルリスト作成中...
				sb.Status = "ファイルリスト作成中...";

				// ファイルリストを作る
				viewFileList( undoInfo );
			}
			else
			{
				// With no record there is nothing to list, so both buttons are disabled and the
				// window can only be closed from its frame.
				Debugger.Add( "Can't open undo information" );

				setInformation( "リネーム日時：", "-" );
				sb.Status = "情報が正しく読み込めませんでした";
				// ボタンを無効にする
				btnCancel.Enabled = false;
				btnUndo.Enabled = false;
			}

		} // FrmUndo_Load

		//----------------------------------------------------------------
		// 終了
		//----------------------------------------------------------------
		private void FrmUndo_FormClosing( object sender, FormClosingEventArgs e )
		{
			// ウィンドウ位置を保存
			Settings.Current.UndoFormPotition.SavePotision( this );

			// カラム幅を保存
			Settings.Current.UndoColumnsWidth = lvUndo.GetColumnsWdith();
		}

		#endregion


		///================================================================
		/// <summary>
		/// 戻すファイルリストを作る
		/// 
		/// </summary>
		///================================================================
		private void viewFileList( UndoInfomation undoInfo )
		{
			// プログレスバーを表示する
			sb.ProgressVisible = true;

			// ファイルの情報を作るメソッドキック
			lvUndo.ViewList( undoInfo );

		} // viewFileList()

		#region ＜非同期処理イベント＞
		///================================================================
		/// <summary>
		/// 非同期処理の進捗
		/// </summary>
		/// <param name="e">進捗状況は e.ProgressPercentage で取得できます</param>
		///================================================================
		private void viewExplorerProgress( object sender, ProgressChangedEventArgs e )
		{
			// The percentage from the background work goes straight to the status bar's progress
			// value.
			sb.ProgressValue = e.ProgressPercentage;
		}

		///================================================================
		/// <summary>
		/// windowsFormListの非同期処理完了
		/// </summary>
		/// <remarks>Closeされた場合もこのイベントが発生する</remarks>
		///================================================================
		private void viewExplorerCompleted( object sender, RunWorkerCompletedEventArgs e )
		{
			// How many file
			Debugger.Add( "Undo file list created (" + lvUndo.UndoCount.ToString() + "/" + lvUndo.ItemCount.ToString() + ")" );

			// プログレスバーを消す
			sb.ProgressVisible = false;

			// ファイル数を表示
			if ( lvUndo.UndoCount > 0 )
			{
				// With 1234 items of which 1200 can be reverted, this reads "全 1,234 ファイル : 1,200
				// ファイル戻すことが可能", because "#,##0" adds thousands separators.
				sb.Status = "全 " + lvUndo.ItemCount.ToString( "#,##0" ) + " ファイル : " + lvUndo.UndoCount.ToString( "#,##0" ) + " ファイル戻すことが可能";
			}
			else
			{
				// A zero count leaves the window in the same state as a failed load: a message and
				// both buttons disabled.
				sb.Status = "元に戻すことが可能なファイルはありません";
				btnCancel.Enabled = false;
				btnUndo.Enabled = false;
			}

		} // private void viewExplorerCompleted()
		#endregion

		#region ＜ボタンイベント＞

		//------------------------------------------------------
		// 実行ボタン クリック
		//------------------------------------------------------
		private void btnUndo_Click( object sender, EventArgs e )
		{
			Debugger.Add( "Undo started" );

			// リネーム開始
			DialogResult = DialogResult.OK;

		} // btnUndo_Click()

		//------------------------------------------------------
		// キャンセルボタン クリック
		//------------------------------------------------------
		private void btnCancel_Click( object sender, EventArgs e )
		{
			Debugger.Add( "Undo canceled" );

			// キャンセル
			DialogResult = DialogResult.Cancel;

		} // btnCancel_Click()

		#endregion

		private void setInformation( string lab, string value )
		{
			labInfoLab.Text = lab;
			labInfoValue.Text = value;
		}

		/// <summary>
		/// Double-clicking a row opens the file at its new path. This happens only for rows whose
		/// Tag is an UndoItem with status OK.
		/// </summary>
		private void lvUndo_MouseDoubleClick( object sender, MouseEventArgs e )
		{
			var item = lvUndo.GetItemAt( e.X, e.Y );
			// A click on empty space below the rows finds no item.
			if ( item == null )
				return;
			if ( !( item.Tag is UndoItem ) )
				return;

			var ui = item.Tag as UndoItem;
			if ( ui.Status == UndoStatus.OK )
			{
				// Any failure from Process.Start, such as a file that was moved or deleted since
				// the rename, is reported in a message box instead of being thrown.
				try
				{
					System.Diagnostics.Process.Start( ui.NewFilePath );
				}
				catch
				{
					MessageBoxC.Show( OwnerWindow.Undo,
						"指定されたファイルが開けませんでした。\n" + ui.NewFilePath,
						"ファイルを開く", MessageBoxButtons.OK, MessageBoxIcon.None );
				}
			}
		}

		/// <summary>
		/// The two toolbar images come from Resources through the designer and are disposed here
		/// along with the form's top-level controls.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if ( disposing )
			{
				// お掃除
				btnUndo.Image.Dispose();
				btnCancel.Image.Dispose();
				foreach ( Control item in this.Controls )
				{
					item.Dispose();
				}
			}

			base.Dispose( disposing );

			GC.Collect();
		}

	} // public partial class frmUndo : form
} // namespace Rexifer
