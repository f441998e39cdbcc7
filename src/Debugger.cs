/*
 * Keeps a timestamped in-memory debug log shared by the whole program under one lock, and writes
 * it beside the executable only when debugging is enabled in the settings.
 */
using System;
using System.IO;
using System.Text;
using Rexifer.Properties;

namespace Rexifer
{
	/// <summary>
	/// デバッグログ
	/// </summary>
	internal static class Debugger
	{
		private static StringBuilder sbDebug = new StringBuilder();

		/// <summary>
		/// 初期化
		/// </summary>
		public static void Initialize()
		{
			lock (sbDebug)
			{
				// Clearing by length keeps the same builder object, so the object used as the lock
				// never changes.
				sbDebug.Length = 0;
			}
			Add("Rexifer " + System.Windows.Forms.Application.ProductVersion + " " + Environment.OSVersion);
		}

		/// <summary>
		/// 時刻付きで1行追加 (Initialize前でも使用可)
		/// </summary>
		public static void Add(string msg)
		{
			lock (sbDebug)
			{
				sbDebug.Append(DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss.fff") + "\t" + msg + "\n");
			}
		}

		/// <summary>
		/// デバッグが有効な場合に実行ファイルと同じフォルダへ保存
		/// </summary>
		public static void Save()
		{
			if (!Settings.Current.Debugging)
			{
				return;
			}
			try
			{
				lock (sbDebug)
				{
					// Write errors are swallowed by the empty catch, so saving the log never
					// throws to the caller.
					File.WriteAllText(FileControl.GetExecutableFilePath(Resources.DebugFileName), sbDebug.ToString());
				}
			}
			catch
			{
			}
		}
	}
}
