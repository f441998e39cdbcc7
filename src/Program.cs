/*
 * Entry point with two modes. With no arguments it runs the main window. With paths on the command
 * line it picks an Exif format and a non-Exif format from Settings.Current, collects the files,
 * and optionally lets the user confirm them in FrmFileList. It then renames them with a Renamer on
 * a background worker. The main thread blocks on a ManualResetEvent until renameCompleted has
 * logged and notified, and only then saves the settings and the debug log. SaveRenameLog is also
 * called by the main window to write the shared Logger results.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Media;
using System.Threading;
using System.ComponentModel;

namespace Rexifer
{
	static class Program
	{
		/// <summary>
		/// A new non-signalled event is created for each command-line rename. Main waits on it and
		/// renameCompleted sets it, so renaming and the result message finish before the settings
		/// are saved and the process returns.
		/// </summary>
		static ManualResetEvent renameComplete;

		/// <summary>
		/// アプリケーションのメイン エントリ ポイントです。
		/// </summary>
		[STAThread]
		static void Main()
		{
			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);


            //設定ロード
            if (Settings.Load() != null)
            {
                Debugger.Initialize();
                Debugger.Add("Rexifer startup");
                // Exif reads the media-created column of movies that this finds.
                Utility.OS.Detect();
                List<string> cArgs = new List<string>(Environment.GetCommandLineArgs());
                // Element 0 of GetCommandLineArgs is the executable itself, so only the remaining
                // entries are file or folder paths.
                cArgs.RemoveAt(0);
                //コマンドラインスイッチあり
                if (cArgs.Count > 0)
                {
                    RenameFormat eFormat = null;
                    RenameFormat nFormat = null;

                    //Exifファイルの初期フォーマット判定
                    switch (Settings.Current.StartupFormat)
                    {
                        case StartupFormat.None:
                            break;

                        // The last-used format is taken only when RenameFormat.Check returns an
                        // empty string for it. Otherwise the first FormatList entry is used,
                        // without that check. If both are missing, eFormat stays null and the
                        // branch below offers to open the main window.
                        case StartupFormat.Last:
                            if (null != Settings.Current.LastFormat)
                            {
                                RenameFormat item = Settings.Current.LastFormat;
                                if (RenameFormat.Check(item.Format) == string.Empty)
                                {
                                    eFormat = item;
                                }
                            }

                            if (null == eFormat)
                            {
								if (Settings.Current.FormatList != null)
								{
									if (Settings.Current.FormatList.Length > 0)
									{
										eFormat = Settings.Current.FormatList[0];
									}
								}
                            }
                            break;

                        // Select mode has no fallback: a missing or invalid SelectFormat leaves
                        // eFormat null.
                        case StartupFormat.Select:
                            if (null != Settings.Current.SelectFormat)
                            {
                                RenameFormat item = Settings.Current.SelectFormat;
                                if (RenameFormat.Check(item.Format) == string.Empty)
                                {
                                    eFormat = item;
                                }
                            }
                            break;
                    }

                    //NOT Exifファイルの初期フォーマット判定
                    if (Settings.Current.RenameNoExifFile)
                    {
                        // When non-Exif files are to be renamed, their format must pass Check. A
                        // failing format leaves nFormat null, and no rename happens.
                        if (string.IsNullOrEmpty(RenameFormat.Check(Settings.Current.NoExifFileFormat)))
                        {
                            nFormat = new RenameFormat("Exif形式外ファイルフォーマット", Settings.Current.NoExifFileFormat);
                        }
                    }
                    else
                    {
                        // When non-Exif files are skipped, the format is wrapped without any
                        // check; it only has to be non-null for the test below.
                        nFormat = new RenameFormat("Exif形式外ファイルフォーマット", Settings.Current.NoExifFileFormat);
                    }

                    //フォーマット設定が正常にされていたらリネーム開始
                    if ((null != eFormat) && (null != nFormat))
                    {
                        // This must be set before Start, because the worker reads
                        // Settings.Current.LastFormat as the format applied to every file.
                        Settings.Current.LastFormat = eFormat;

                        object[] ePaths;

                        // Arguments are expanded to file paths, recursing into folders only when
                        // IncludeSubDirectory is set.
                        ePaths = FileControl.GetItemPathList(cArgs.ToArray(), ItemListTarget.File, Settings.Current.RenameSettings.IncludeSubDirectory ? SearchOption.AllDirectories : SearchOption.TopDirectoryOnly);

                        if (Settings.Current.RenameSettings.ShowFileList)
                        {
                            using (FrmFileList frmFiles = new FrmFileList((string[])ePaths))
                            {
                                // Cancelling the dialog, or confirming with nothing checked,
                                // returns from Main without renaming.
                                if ((frmFiles.ShowDialog() == DialogResult.OK) && (frmFiles.CheckedExifItems.Length > 0))
                                {
                                    ePaths = frmFiles.CheckedExifItems;
                                }
                                else
                                {
                                    MessageBox.Show("リネームがキャンセルされました。", "Rexifer リネーム (送る)", MessageBoxButtons.OK);
                                    return;
                                }
                            }
                        }
                        else
                        {
                            // Without the list dialog, an empty search result is reported here
                            // instead.
                            if (ePaths == null || ePaths.Length < 1)
                            {
                                MessageBox.Show("リネーム対象のファイルが見つかりませんでした。", "Rexifer リネーム (送る)", MessageBoxButtons.OK);
                                return;
                            }
                        }

                        Debugger.Add("Rename start Exif[" + eFormat.Format + "] NotExif[" + nFormat.Format + "]");

                        renameComplete = new System.Threading.ManualResetEvent(false);
                        renameComplete.Reset();

                        // No message loop runs here, so the completion must not be posted to this
                        // waiting thread (Mono keeps the dialogs' WindowsFormsSynchronizationContext).
                        SynchronizationContext.SetSynchronizationContext(null);
                        Renamer renamer = new Renamer();
                        renamer.RenameCompleted += new EventHandler<RunWorkerCompletedEventArgs>(renameCompleted);
                        // ePaths holds either the path strings or the dialog's checked items;
                        // executeRename_DoWork handles Exif[] and string[] arguments by different
                        // routes.
                        renamer.Start(ePaths);

                        // Blocks until renameCompleted calls Set. Without this wait, Main would
                        // return while the worker is still renaming.
                        renameComplete.WaitOne();

                        Settings.Current.Save();
                        Debugger.Save();

                    }
                    //その他のエラーチェック
                    else
                    {
                        // A missing Exif format is reported first, even when the non-Exif format
                        // is also invalid.
                        if (eFormat == null)
                        {
                            if (MessageBox.Show("フォーマットが設定されていません。\n\nフォーマット設定のためにRexiferを起動しますか？", "Rexifer リネーム (送る)", MessageBoxButtons.YesNo) == DialogResult.Yes)
                            {
                                Debugger.Add("Create window");
                                Application.Run(new FrmMain());
                            }
                        }
                        else
                        {
                            if (MessageBox.Show("Exif形式外ファイルフォーマットが正しくありません。\n\nフォーマット設定のためにRexiferを起動しますか？", "Rexifer リネーム (送る)", MessageBoxButtons.YesNo) == DialogResult.Yes)
                            {
                                Debugger.Add("Create window");
                                Application.Run(new FrmMain());
                            }
                        }
                    }
                }
                //コマンドラインスイッチなし
                else
                {
                    Debugger.Add("Create window");
                    Application.Run(new FrmMain());
                }

            }
        }

		/// <summary>
		/// リネーム完了イベント (送る用)
		/// </summary>
		private static void renameCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			// The results are logged before the user is notified.
			string messageResult = SaveRenameLog(e);

			//結果を表示
			if (Settings.Current.RenameSettings.ShowResult)
			{
				// The message box takes precedence; the sound plays only when ShowResult is off
				// and PlaySound is on. The event is set only after the box is closed, so Main does
				// not save and return while the box is still open.
				MessageBox.Show(messageResult, "Rexifer リネーム (送る)", MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
			//システム音で終了を知らせる
			else if (Settings.Current.RenameSettings.PlaySound)
			{
				System.Media.SystemSounds.Asterisk.Play();
			}

			//シグナル送信
			renameComplete.Set();
		}

		/// <summary>
		/// リネーム完了時のログ保存 (メインウィンドウと共用)
		/// </summary>
		/// <returns>結果のメッセージ</returns>
		internal static string SaveRenameLog(RunWorkerCompletedEventArgs e)
		{
			// The timer is stopped first so that TimeString gives the same elapsed time in the
			// message and in the log.
			Logger.StopTimer(); //ストップウォッチ停止

			//結果作成
			string status = Logger.RenameFileCount.ToString("#,##0") + "/" + Logger.FileCount.ToString("#,##0");
			// The counts come from Logger, which the worker fills at the end of
			// executeRename_DoWork. For example, 1234 renamed out of 2000 gives "1,234/2,000"
			// through the "#,##0" format.
			string messageResult = status + "ファイル リネーム完了しました (" + Logger.TimeString + ")";

			//キャンセルされたときはログに記録する
			if (e.Cancelled)
			{
				// Cancellation is recorded only in the log, not in the returned message.
				Logger.AddMessage("【リネームがキャンセルされました】");
			}

			Logger.AddMessage("\n" + status + "ファイル リネーム完了");
			Logger.AddMessage("処理時間 : " + Logger.TimeString);

			//保存
			Logger.Save();

			//デバッグ用
			Debugger.Add("Rename completed " + status + " files (" + Logger.TimeString + ")");

			return messageResult;
		}
	}
}
