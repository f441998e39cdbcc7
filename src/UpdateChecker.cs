/*
 * Fetches the latest version number as text from a web address and compares it with this
 * assembly's version, offering to open the software page when a newer one exists.
 */
using System;
using System.Diagnostics;
using System.Net;
using System.Reflection;
using System.Windows.Forms;
using Rexifer.Properties;

namespace Rexifer
{
	/// <summary>
	/// 更新確認
	/// </summary>
	public class UpdateChecker
	{
		/// <summary>
		/// Startup mode stays silent on failure and when already up to date; User mode reports
		/// both.
		/// </summary>
		private UpdateCheckMode mode;

		/// <summary>
		/// 最新バージョンの取得を開始する (完了はフォームのスレッドで通知)
		/// </summary>
		public UpdateChecker(UpdateCheckMode mode, Form owner)
		{
			this.mode = mode;
			WebClient client = new WebClient();
			client.DownloadStringCompleted += new DownloadStringCompletedEventHandler(checkCompleted);
			client.DownloadStringAsync(new Uri(Resources.UrlUpdateCheck));
		}

		private void checkCompleted(object sender, DownloadStringCompletedEventArgs e)
		{
			((WebClient)sender).Dispose();
			Version latest;
			// Error is tested first because reading e.Result after a failed download throws; text
			// that does not parse as a Version also counts as failure, and Trim drops surrounding
			// whitespace such as a final newline.
			if (e.Error != null || !Version.TryParse(e.Result.Trim(), out latest))
			{
				Debugger.Add("Update check failed " + e.Error);
				// 起動時は失敗を知らせない
				if (this.mode == UpdateCheckMode.User)
				{
					MessageBoxC.Show(OwnerWindow.Main, "更新確認に失敗しました。", "更新確認", MessageBoxButtons.OK, MessageBoxIcon.None);
				}
			}
			// このプログラムのバージョン (Application.ProductVersion と同じ値)
			else if (latest > Assembly.GetExecutingAssembly().GetName().Version)
			{
				if (MessageBoxC.Show(OwnerWindow.Main, "新しいバージョン (Ver." + latest + ") が公開されています。\nWebページを開きますか？", "更新確認", MessageBoxButtons.YesNo, MessageBoxIcon.Information) == DialogResult.Yes)
				{
					// Opens the page with the shell's default handler for the address.
					Process.Start(Resources.UrlSoftwarePage);
				}
			}
			else if (this.mode == UpdateCheckMode.User)
			{
				MessageBoxC.Show(OwnerWindow.Main, "お使いのバージョンは最新です。", "更新確認", MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
		}
	}
}
