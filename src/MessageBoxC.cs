/*
 * Lets any code show a message box over a window registered under an OwnerWindow key, falling back
 * to a box with no owner.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace Rexifer
{
	/// <summary>
	/// 登録したウィンドウを親にして表示するメッセージボックス
	/// </summary>
	internal static class MessageBoxC
	{
		private static Dictionary<OwnerWindow, Form> owners = new Dictionary<OwnerWindow, Form>();

		/// <summary>
		/// 親ウィンドウを登録
		/// </summary>
		public static void Regist(OwnerWindow owner, Form form)
		{
			// Registering the same key again replaces the earlier form.
			owners[owner] = form;
		}

		/// <summary>
		/// 登録された親ウィンドウで表示 (未登録、または閉じられていれば親なし)
		/// </summary>
		public static DialogResult Show(OwnerWindow owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
		{
			Form form;
			// The IsDisposed test keeps a disposed form from being used as the owner.
			if (owners.TryGetValue(owner, out form) && !form.IsDisposed)
			{
				return MessageBox.Show(form, text, caption, buttons, icon);
			}
			return MessageBox.Show(text, caption, buttons, icon);
		}
	}
}
