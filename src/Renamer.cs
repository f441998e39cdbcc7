/*
 * Runs renaming and undo on one BackgroundWorker. Callers set the delegate properties first; Start
 * or StartUndo then attaches RenameProgress and RenameCompleted to the worker's events and runs
 * the matching DoWork handler with the given argument. The rename path turns its input into Exif
 * items named by RenameFormat.SetNewFileNames, moves or copies each Ready file, applies the
 * configured attributes and timestamps, and records each outcome in the shared Logger. The file
 * counts it stores there are later read by SaveRenameLog. Cancel, and Dispose while busy, only
 * request cancellation, which the loops check between files.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.ComponentModel;

namespace Rexifer
{
	/// <summary>
	/// リネーム処理
	/// </summary>
	public class Renamer : IDisposable
	{
		/// <summary>
		/// バックグラウンドでの処理が進行した時に発生するイベント
		/// </summary>
		public EventHandler<ProgressChangedEventArgs> RenameProgress { get; set; }

		/// <summary>
		/// リネームが完了したを時に発生するイベント
		/// </summary>
		public EventHandler<RunWorkerCompletedEventArgs> RenameCompleted { get; set; }

		/// <summary>
		/// 進捗ステータスラベルを変更するイベント
		/// </summary>
		public SetProgressStatusEvent SetProgressStatus { get; set; }

		/// <summary>
		/// 進捗バーのスタイルを変更するイベント
		/// </summary>
		public SetProgressStyleEvent SetProgressStyle { get; set; }


		/// <summary>
		/// バックグラウンド処理用
		/// </summary>
		private BackgroundWorker bgwRenamer = new BackgroundWorker();



		public Renamer()
		{
			//キャンセル処理を可能にする
			this.bgwRenamer.WorkerSupportsCancellation = true;
			//途中経過の通知を可能にする
			this.bgwRenamer.WorkerReportsProgress = true;
		}

		/// <summary>
		/// While the worker is running, only cancellation is requested; the worker is disposed only
		/// when it is idle.
		/// </summary>
		public void Dispose()
		{
			if (bgwRenamer.IsBusy)
			{
				bgwRenamer.CancelAsync();
			}
			else
			{
				bgwRenamer.Dispose();
			}
		}


		/// <summary>
		/// The delegate properties are read here, so they must be assigned before Start; assigning
		/// them later has no effect on this run.
		/// </summary>
		public void Start(object items)
		{
			if (RenameProgress != null)
			{
				bgwRenamer.ProgressChanged += new ProgressChangedEventHandler(RenameProgress.Invoke);
			}

			if (RenameCompleted != null)
			{
				bgwRenamer.RunWorkerCompleted += new RunWorkerCompletedEventHandler(RenameCompleted.Invoke);
			}

			bgwRenamer.DoWork += new DoWorkEventHandler(executeRename_DoWork);
			bgwRenamer.RunWorkerAsync(items);
		}


		private void executeRename_DoWork(object sender, DoWorkEventArgs e)
		{
			Exif[] eItems = null;

			// An Exif[] argument arrives with the items already built. New names are computed here
			// only when FileListShowNewFileName is off; otherwise only the timer is started and
			// the items are used as they are.
			if (e.Argument is Exif[])
			{
				eItems = e.Argument as Exif[];

				// An empty array returns at once, leaving the Logger counts unset.
				if (eItems.Length < 1)
				{
					return;
				}


				//ファイルリストが表示されていない場合はファイル名を作る
				if (!Settings.Current.FileListShowNewFileName)
				{

					if (SetProgressStatus != null)
					{
						SetProgressStatus("新しいファイル名作成中...");
					}

					//ログを初期化
					Logger.Initialize();
					Logger.StartTimer(); //処理時間計測

					//置換タグ準備
					RenameTag.Initialize(bgwRenamer);

					//すべてに適用するときに使うフォーマット
					RenameFormat useFormat = Settings.Current.LastFormat;
					useFormat.SetNewFileNames(eItems, bgwRenamer);
				}
				else
				{
					Logger.StartTimer(); //処理時間計測
				}
			}
			else if (e.Argument is string[])
			{
				string[] ePaths = null;
				string[] args = e.Argument as string[];
				// A string[] argument holds paths. Each path is expanded with the same
				// subdirectory setting, wrapped in an Exif, and filtered before naming.
				List<Exif> Items = new List<Exif>();

				if (args.Length < 1)
				{
					return;
				}

				if (SetProgressStatus != null)
				{
					SetProgressStatus("対象ファイルを検索中...");
				}

				//リネーム対象のファイルパスのみを取得
				ePaths = FileControl.GetItemPathList(args,
					ItemListTarget.File,
					Settings.Current.RenameSettings.IncludeSubDirectory ? SearchOption.AllDirectories : SearchOption.TopDirectoryOnly);
				if (ePaths.Length < 1)
				{
					return;
				}


				//ログを初期化
				Logger.Initialize();
				Logger.StartTimer(); //処理時間計測

				if (SetProgressStatus != null)
				{
					SetProgressStatus("新しいファイル名作成中...");
				}

				foreach (string path in ePaths)
				{
					//キャンセルされていたら終了
					if (bgwRenamer.CancellationPending)
					{
						e.Cancel = true;
						break;
					}

					Exif eItem = new Exif(path);

					//ファイルが存在しない場合
					if (eItem.Status == ExifStatus.NotFound)
					{
						// Missing files are dropped without a log entry.
						continue;
					}

					//Exif形式以外リネームしない場合
					if (!Settings.Current.RenameNoExifFile)
					{
						// Items with a negative status are excluded unless RenameNoExifFile is
						// set; with it set, they are named along with the rest.
						if (eItem.Status < 0)
						{
							continue;
						}
					}

					Items.Add(eItem);
				}

				//置換タグ準備
				RenameTag.Initialize(bgwRenamer);

				//すべてに適用するときに使うフォーマット
				RenameFormat useFormat = Settings.Current.LastFormat;
				useFormat.SetNewFileNames(Items.ToArray(), bgwRenamer);

				// eItems is the filtered list, so FileCount below counts only the files that
				// passed these checks.
				eItems = Items.ToArray();
			}


			// ReportProgress(0) resets the bar before the per-file percentages start. This happens
			// only when both status delegates are set.
			if (SetProgressStatus != null && SetProgressStyle != null)
			{
				bgwRenamer.ReportProgress(0);
				SetProgressStatus("リネーム実行中...");
                SetProgressStyle(ProgressBarStyle.Blocks);
			}

			//リネーム実行
			int count = renameExecute(eItems, e);
			// These are the counts that SaveRenameLog formats. They are also set after a cancelled
			// run, covering the items reached.
			Logger.FileCount = eItems.Length;
			Logger.RenameFileCount = count;
		}


		/// <summary>
		/// リネーム実行
		/// </summary>
		/// <returns>リネームに成功したファイル数</returns>
		private int renameExecute(Exif[] eItems, DoWorkEventArgs e)
		{
			int Success = 0;
			int count = 0;
			int iSet = 0;

			Debugger.Add("Rename execute");

			foreach (Exif eItem in eItems)
			{

				//キャンセルされていたら終了
				if (bgwRenamer.CancellationPending)
				{
					e.Cancel = true;
					break;
				}

				// Progress is the share of items reached, truncated: the 3rd of 8 items reports 37
				// (from 37.5).
				bgwRenamer.ReportProgress((int)((double)(++count) / (double)(eItems.Length) * 100.0));


				string oldPath = eItem.FilePath;
				string newDirectory = eItem.NewFileDirectory;
				string newPath = newDirectory + Path.DirectorySeparatorChar + eItem.NewFileName;


				try
				{
					//Status ready, same, repetition, toLong, error

					switch (eItem.FileStatus)
					{
						// Ready means the new name was accepted, but the target is checked again
						// on disk. An existing file is logged as a duplicate and is not
						// overwritten.
						case NewFileStatus.Ready:
							//重複なし
							if (!File.Exists(newPath))
							{
								//ディレクトリが存在しない場合は作成
								if (!Directory.Exists(eItem.NewFileDirectory))
								{
									Directory.CreateDirectory(eItem.NewFileDirectory);
									Logger.AddMessage(eItem.NewFileDirectory + "\t" + "【移動先フォルダを作成しました】");
								}

								//リネーム実行
								if (Settings.Current.MakeCopy)
								{
									File.Copy(oldPath, newPath);
									Logger.AddLog(oldPath, newPath, "(コピー)", RenameStatus.Success);
								}
								else
								{
									File.Move(oldPath, newPath);
									Logger.AddLog(oldPath, newPath, string.Empty, RenameStatus.Success);
								}
								// Success counts only the move or copy. A later attribute or
								// timestamp failure is logged but does not reduce it.
								Success++;

								//ファイル属性を変更した後にタイムスタンプを更新しなければならない

								//ファイル属性を変更
								iSet = setFileAttributes(newPath);
								if (iSet < 0)
								{
									Logger.AddMessage(newPath + "\t" + "【ファイル属性の変更に失敗しました】");
								}

								//タイムスタンプ同期
								iSet = syncFileTimestamp(newPath, eItem.OriginalDataTime);
								if (iSet < 0)
								{
									Logger.AddMessage(newPath + "\t" + "【タイムスタンプの同期に変更に失敗しました】");
								}
							}
							//重複あり
							else
							{
								Logger.AddLog(oldPath, newPath, "【ファイル名が重複しました】", RenameStatus.Repetition);
							}
							break;

						case NewFileStatus.Same:
							Logger.AddLog(oldPath, newPath, "【リネーム前後のファイル名が同じです】", RenameStatus.Failed);
							break;

						case NewFileStatus.Repetition:
							Logger.AddLog(oldPath, newPath, "【ファイル名が重複します】", RenameStatus.Repetition);
							break;

						case NewFileStatus.ToLong:
							Logger.AddLog(oldPath, newPath, "【ファイル名が長すぎます】", RenameStatus.Failed);
							break;

						case NewFileStatus.Error:
							Logger.AddLog(oldPath, newPath, "【エラーが発生しました】", RenameStatus.Failed);
							break;

					}
				}
				catch
				{
					// Any exception from directory creation, the copy or the move logs the item as
					// failed, and the loop continues with the next file.
					Logger.AddLog(oldPath, newPath, "【リネームできませんでした】", RenameStatus.Failed);
				}
			}

			Debugger.Add("Rename completed");
			return Success;
		}


		/// <summary>
		/// ファイル属性を変更
		/// </summary>
		/// <returns>成功:0 失敗:-1</returns>
		private int setFileAttributes(string filePath)
		{
			// The two lists are index-aligned: the setting at position a controls the attribute at
			// position a.
			List<ChangeAttribute> attributes = new List<ChangeAttribute>(new ChangeAttribute[]{
				Settings.Current.RenameSettings.AttributeReadOnly, Settings.Current.RenameSettings.AttributeHidden,
				Settings.Current.RenameSettings.AttributeArchive, Settings.Current.RenameSettings.AttributeIndex});

			List<FileAttributes> fAttribute = new List<FileAttributes>(new FileAttributes[]{
				FileAttributes.ReadOnly, FileAttributes.Hidden, FileAttributes.Archive, FileAttributes.NotContentIndexed});

			int iCount = 0;
			FileInfo fInfo = new FileInfo(filePath);
			FileAttributes newAttribute = fInfo.Attributes;

			//属性を取得できなかったら終了
			if (newAttribute == (FileAttributes)(-1))
			{
				// An attribute value of -1 is treated as unreadable and reported as a failure.
				return -1;
			}

			//属性を設定
			for (int a = 0; a < attributes.Count; a++)
			{
				// No clears the bit and Yes sets it; any other value leaves the bit as it is and
				// is counted. For example, ReadOnly set to Yes with the rest left Default turns
				// Archive into Archive|ReadOnly, with iCount at 3.
				if (attributes[a] == ChangeAttribute.No)
				{
					newAttribute &= ~fAttribute[a];
				}
				else if (attributes[a] == ChangeAttribute.Yes)
				{
					newAttribute |= fAttribute[a];
				}
				else
				{
					iCount++;
				}
			}

			//すべて変更しない設定だったら処理しない
			if (iCount != attributes.Count)
			{
				try
				{
					// This is reached only when at least one of the four settings changes
					// something, that is, when iCount is below 4.
					File.SetAttributes(filePath, newAttribute);
				}
				catch(Exception ex)
				{
					Debugger.Add(ex.ToString());
					return -1;
				}
			}

			return 0;
		}


		/// <summary>
		/// タイムスタンプを同期
		/// </summary>
		/// <returns>成功:0 失敗:-1</returns>
		private int syncFileTimestamp(string filePath, DateTime dt)
		{
			//Exif情報での撮影日時が存在しないかエラーの場合は処理しない
			if (dt.Ticks < 1)
			{
				// A zero date means there is no shooting date; it counts as success and nothing is
				// changed.
				return 0;
			}

			try
			{
				// FileTimestampSync is used as flags, so any combination of creation, access and
				// write times is applied. The first exception skips the remaining times and
				// returns -1.
				if ((Settings.Current.RenameSettings.FileTimestampSync & FileTimestampSync.CreationTime) != 0)
				{
					File.SetCreationTime(filePath, dt);
				}

				if ((Settings.Current.RenameSettings.FileTimestampSync & FileTimestampSync.LastAccessTime) != 0)
				{
					File.SetLastAccessTime(filePath, dt);
				}

				if ((Settings.Current.RenameSettings.FileTimestampSync & FileTimestampSync.LastWriteTime) != 0)
				{
					File.SetLastWriteTime(filePath, dt);
				}

			}
			catch(Exception ex)
			{
				Debugger.Add(ex.ToString());
				return -1;
			}

			return 0;
		}



		/// <summary>
		/// 直前のリネーム作業を元に戻す
		/// </summary>
		public void StartUndo(UndoInfomation undoInfo)
		{
			if (RenameProgress != null)
			{
				bgwRenamer.ProgressChanged += new ProgressChangedEventHandler(RenameProgress.Invoke);
			}

			if (RenameCompleted != null)
			{
				bgwRenamer.RunWorkerCompleted += new RunWorkerCompletedEventHandler(RenameCompleted.Invoke);
			}

			bgwRenamer.DoWork += new DoWorkEventHandler(executeUndo_DoWork);
			bgwRenamer.RunWorkerAsync(undoInfo);
		}


		private void executeUndo_DoWork(object sender, DoWorkEventArgs e)
		{
			if (!(e.Argument is UndoInfomation))
			{
				return;
			}

			UndoInfomation info = e.Argument as UndoInfomation;

			// The undo information file is deleted after this loop, even when the loop was
			// cancelled partway.
			for (int a = 0; a < info.UndoItemList.Length; a++)
			{

				if (bgwRenamer.CancellationPending) //キャンセルされていたら終了
				{
					e.Cancel = true;
					break;
				}

				// This is the same truncated percentage as the rename loop; using a+1 makes the
				// last item report 100.
				bgwRenamer.ReportProgress((int)(((double)a + 1) / ((double)info.UndoItemList.Length) * 100));

				try
				{
					// Only entries with OK status are moved back, from the new path to the
					// original path; errors for single files are swallowed.
					if (info.UndoItemList[a].Status == UndoStatus.OK)
					{
						File.Move(info.UndoItemList[a].NewFilePath, info.UndoItemList[a].OriginalFilePath);
					}
				}
				catch
				{}
			}

			//実行済みのインフォメーションファイルを削除
			UndoInfomation.Delete();
		}


		/// <summary>
		/// Only requests cancellation. The running loop stops at its next check between files and
		/// marks the result as cancelled.
		/// </summary>
		public void Cancel()
		{
			if (bgwRenamer.IsBusy)
			{
				bgwRenamer.CancelAsync();
			}
		}

	}
}
