/*
 * Collects one rename run's text log and its undo records in static state shared by the whole
 * process, and times the run with one stopwatch. Initialize clears that state and writes a header,
 * each AddLog appends a line and, for a successful rename, records the old and new path, and Save
 * then writes the log and stores the undo records. Dispose on any instance clears the same static
 * state.
 */
namespace Rexifer
{
    using System;
    using System.Text;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.IO;
    using Rexifer.Properties;

    /// <summary>
    /// Logger の概要の説明です
    /// </summary>
    internal class Logger : IDisposable
    {
        private static StringBuilder sbLog = new StringBuilder();
        private static Stopwatch sw = new Stopwatch();
        /// <summary>
        /// Reused across runs: Initialize overwrites its date and copy flag, and Save replaces its
        /// item array.
        /// </summary>
        private static UndoInfomation undoInfo = new UndoInfomation();
        private static List<UndoItem> undoItemList = new List<UndoItem>();
        private static DateTime startDateTime;

        #region 初期化
        /// <summary>
        /// 初期化
        /// </summary>
        public static void Initialize()
        {
            // Only resets the stopwatch; StartTimer must still be called for TimeString to measure
            // anything.
            sw.Reset();
            startDateTime = DateTime.Now;
            undoInfo.RenameDateTime = startDateTime.ToString("yyyy/MM/dd HH:mm:ss");
            // The copy setting is captured at the start of the run, so the undo record keeps it
            // even if the setting changes later.
            undoInfo.MakeCopy = Settings.Current.MakeCopy;
            undoItemList.Clear();
            // Setting Length to zero empties the builder so the previous run's lines are dropped
            // before the new header.
            sbLog.Length = 0;
            sbLog.Append("Rexifer リネームログ [" + startDateTime.ToString("yyyy/MM/dd (ddd) HH:mm:ss") + "]" + "\n");
            sbLog.Append("フォーマット：" + Settings.Current.LastFormat.Format + "\n\n");
        }
        #endregion

        #region IDisposable メンバ

        public void Dispose()
        {
            // Clears the static log, timer and undo list, not just this instance's data; the undo
            // object's date and copy flag are left as they are.
            sw.Reset();
            sbLog.Length = 0;
            undoItemList.Clear();
        }

        #endregion

        #region 数
        /// <summary>
        /// 読み込みファイル数を設定、取得
        /// </summary>
        public static int FileCount { get; set; }
        /// <summary>
        /// リネームできたファイル数を設定、取得
        /// </summary>
        public static int RenameFileCount { get; set; }
        #endregion

        #region 時間
        #region タイマースタート
        /// <summary>
        /// タイマースタート
        /// </summary>
        public static void StartTimer()
        {
            sw.Start();
        }
        #endregion

        #region タイマーストップ
        /// <summary>
        /// タイマーストップ
        /// </summary>
        public static void StopTimer()
        {
            sw.Stop();
        }
        #endregion

        #region タイマーリセット
        /// <summary>
        /// タイマーリセット
        /// </summary>
        public static void ResetTimer()
        {
            sw.Reset();
        }
        #endregion

        #region 処理時間取得文字列
        /// <summary>
        /// 処理時間取得文字列
        /// </summary>
        public static string TimeString
        {
            get
            {
                // For example, 1500 ms gives "1.50sec" and 250 ms gives "250.00ms"; exactly 1000
                // ms stays in the millisecond branch as "1000.00ms".
                if (sw.ElapsedMilliseconds > 1000)
                {
                    return String.Format("{0:F}", (double)sw.ElapsedTicks / (double)Stopwatch.Frequency) + "sec";
                }
                else
                {
                    return String.Format("{0:F}", sw.ElapsedTicks / ((double)Stopwatch.Frequency / (double)1000)) + "ms";
                }
            }
        }
        #endregion
        #endregion

        #region ログ
        #region ログ追加
        /// <summary>
        /// ログ追加
        /// </summary>
        public static void AddLog(string orgName, string newName, string msg, RenameStatus status)
        {
            // A null or empty message gives a two-column line; otherwise the message becomes a
            // third tab-separated column.
            if (string.IsNullOrEmpty(msg))
            {
                sbLog.Append(orgName + "\t=>\t" + newName + "\n");
            }
            else
            {
                sbLog.Append(orgName + "\t=>\t" + newName + "\t" + msg + "\n");
            }
            // Only successful renames become undo items, kept in call order; failed or skipped
            // ones appear only in the text log.
            if (status == RenameStatus.Success)
            {
                UndoItem item = new UndoItem();
                item.OriginalFilePath = orgName;
                item.NewFilePath = newName;
                undoItemList.Add(item);
            }
        }
        /// <summary>
        /// メッセージを追加
        /// </summary>
        /// <param name="msg">ログに残す文字列</param>
        public static void AddMessage(string msg)
        {
            sbLog.Append(msg + "\n");
        }
        #endregion

        #region ログ保存
        /// <summary>
        /// ログ保存
        /// </summary>
        public static void Save()
        {
            try
            {
                // With logging off no log is written and an older one is left; the undo list is still saved below.
                if (Settings.Current.Logging)
                {
                    string path = FileControl.GetExecutableFilePath(Resources.LogFileName);
                    using (FileStream fs = new FileStream(path, FileMode.Create, FileAccess.Write))
                    {
                        // Code page 932 writes the log as Shift_JIS.
                        using (StreamWriter sw = new StreamWriter(fs, System.Text.Encoding.GetEncoding(932)))
                        {
                            sw.Write(sbLog.ToString());
                            sw.Close();
                        }
                        fs.Close();
                    }
                }
            }
            catch
            {
                // The failure is only reported; execution continues so the undo information below
                // is still saved.
                MessageBoxC.Show(OwnerWindow.Main, "ログの保存に失敗しました。", "リネームログ保存", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.None);
            }
            // When nothing was renamed successfully, the undo file is not rewritten and any
            // earlier one is left in place.
            if (undoItemList.Count > 0)
            {
                undoInfo.UndoItemList = undoItemList.ToArray();
                undoInfo.Save();
            }
        }
        #endregion
        #endregion
    }
}
