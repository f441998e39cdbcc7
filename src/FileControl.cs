/*
 * Static helpers for listing and describing files: size, timestamp and attribute strings for a
 * path, collection of file and folder paths from shell items or paths with extension filtering and
 * numeric ordering, file and folder picker dialogs, and checks and replacement of invalid file
 * name characters. GetItemPathList carries most of the logic: the ShellItem overload turns an item
 * into paths, and the string overload lists each path's visible subfolders and filtered files,
 * recursing when AllDirectories is requested. Two dialog helpers reuse static dialog instances,
 * while the overload taking a start path creates a fresh dialog per call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using System.Windows.Forms;
using System.Text.RegularExpressions;

namespace Rexifer
{
	public class FileControl
	{
		/// <summary>
		/// ファイルのサイズを KByte 丸めして "999,999 KB" 形式で返す
		/// </summary>
		/// <param name="path">ファイル名</param>
		/// <returns></returns>
		public static string GetFileLengthString(string path)
		{
			string fileLength = string.Empty;

			// ファイルサイズ
			long fSize = 0; 
			
			if (path == string.Empty) {return fileLength;}

			// The size is rounded up to whole kilobytes, so 1025 bytes gives 2 and formats as "2
			// KB"; folders report 1.
			fSize = GetFileLength(path, FileLengthUnit.KByte);
			if (fSize >= 0) fileLength = string.Format("{0:N0}", fSize) + " KB";

			return fileLength;
		}

		/// <summary>
		/// 指定したパスのファイルのサイズを返す
		/// </summary>
		/// <param name="path"></param>
		/// <returns></returns>
		public static long GetFileLength(string path, FileLengthUnit flUnit)
		{
			// －１以上じゃないと何もしない
			long tFileSize = 1;
			FileInfo fi = new FileInfo(path);
			tFileSize = GetFileLength(fi, flUnit);
			return tFileSize;
		}

		/// <summary>
		/// FileInfo のファイルのサイズを返す
		/// </summary>
		/// <param name="fi"></param>
		/// <param name="flUnit"></param>
		/// <returns></returns>
		public static long GetFileLength(FileInfo fi, FileLengthUnit flUnit)
		{
			// －１以上じゃないと何もしない
			long tFileSize = 1;
			// Anything with the Directory attribute returns the initial 1 without reading Length.
			if (((fi.Attributes & FileAttributes.Directory) != 0)) return tFileSize;

			if (fi != null)
			{
				if (flUnit == FileLengthUnit.Byte)
				{
					tFileSize = fi.Length;
				}
				else if (flUnit == FileLengthUnit.KByte)
				{
					// Ceiling of bytes divided by 1024 with a floor of 1: 0 and 1 byte both give
					// 1, 2048 gives 2, 2049 gives 3.
					tFileSize = (long)Math.Ceiling((double)fi.Length / 1024);
					if (tFileSize < 1) tFileSize = 1;
				}
			}
			return tFileSize;
		}

		/// <summary>
		/// ファイルのタイムスタンプを文字列で返す
		/// </summary>
		/// <param name="path"></param>
		/// <returns></returns>
		public static string GetLastWriteDateString(string path)
		{
			string fileTime = string.Empty;
			if (path == string.Empty) {return fileTime;}
			FileInfo fi = new FileInfo(path);
			// In .NET custom formats '/' stands for the current culture's date separator, so the
			// separator can differ from a slash.
			fileTime = fi.LastWriteTime.ToString("yyyy/MM/dd HH:mm:ss");
			return fileTime;
		}

		/// <summary>
		/// ファイルの属性を文字列で返す
		/// </summary>
		/// <param name="path"></param>
		/// <returns></returns>
		public static string GetAttributeString(string path)
		{
			StringBuilder fileAttr = new StringBuilder();

			// attrs and attrCharList are parallel: each set flag prints the letter at the same
			// index and each clear flag a dash, giving eight characters; a read-only archived file
			// gives "--R-A---".
			List<FileAttributes> attrs = new List<FileAttributes>(
				new FileAttributes[] 
				{
					FileAttributes.Directory,
					FileAttributes.System,
					FileAttributes.ReadOnly,
					FileAttributes.Hidden,
					FileAttributes.Archive,
					FileAttributes.Compressed,
					FileAttributes.NotContentIndexed,
					FileAttributes.Encrypted,
				}
			);

			List<string> attrCharList = new List<string>(
				new string[]
				{
					"D",
					"S",
					"R",
					"H",
					"A",
					"C",
					"I",
					"E",
				}
			);

			if (!string.IsNullOrEmpty(path))
			{
				FileInfo fi = new FileInfo(path);
				FileAttributes fAttr = fi.Attributes;

				// An attribute value of -1 produces no letters, so the dash fallback below is
				// used.
				if (fAttr != (FileAttributes)(-1))
				{
					for (int i = 0; i < attrs.Count; i++)
					{
						if ((fAttr & attrs[i]) != 0)
						{
							fileAttr.Append(attrCharList[i]);
						}
						else
						{
							fileAttr.Append("-");
						}
					}
				}
			}

			// Empty paths and unreadable attributes produce the same eight-character width as a
			// real result.
			if (fileAttr.Length < 1)
			{
				fileAttr.Append("--------");
			}

			return fileAttr.ToString();
		}

		/// <summary>
		/// ItemListTarget.File か ItemListTarget.Directory か SearchOption.AllDirectories で取得方法を切り替える
		/// </summary>
		/// <param name="sItem"></param>
		/// <param name="target"></param>
		/// <param name="opt"></param>
		/// <returns></returns>
		public static string[] GetItemPathList(ShellItem sItem, ItemListTarget target, SearchOption opt)
		{
			// An item with a file system path goes through the string overload; otherwise only its
			// direct sub-items that have a path are returned, with no filtering or recursion and
			// regardless of target.
			if (!string.IsNullOrEmpty(sItem.Path))
			{
				return GetItemPathList(new string[] { sItem.Path }, target, opt);
			}

			// システム IT
			List<ShellItem> tvSubNodes = sItem.GetSubItems();
			List<string> pathList = new List<string>();
			foreach (ShellItem child in tvSubNodes.ToArray())
			{
				if (!string.IsNullOrEmpty(child.Path))
				{
					pathList.Add(child.Path);
				}
			}
			
			return pathList.ToArray();
		}

		/// <summary>
		/// ItemListTarget.File か ItemListTarget.Directory か SearchOption.AllDirectories で取得方法を切り替える
		/// </summary>
		/// <param name="pathList"></param>
		/// <param name="target"></param>
		/// <param name="opt"></param>
		/// <returns></returns>
		public static string[] GetItemPathList(string[] pathList, ItemListTarget target, SearchOption opt)
		{
			List<string> directories = new List<string>();
			List<string> files = new List<string>();
			List<string> retPathList = new List<string>();

			// 比較方法を数値比較に置き換え
			List<string> pList = new List<string>(pathList);
			// Inputs are ordered with StrCmpLogicalW, so file2 comes before file10.
			pList.Sort(new NumericComparer());

			FilterExtention filter = Settings.Current.FilterExtention;

			foreach (string path in pList.ToArray())
			{
				// 結果検索用一時リストのクリア
				files.Clear();
				directories.Clear();
				FileInfo fi = null;
				if (path != string.Empty)
				{
					// Paths rejected by the FileInfo constructor are skipped entirely.
					try { fi = new FileInfo(path); }
					catch { continue; }
				}
				// ディレクトリ属性を持っていると
				// （コンストラクタで指定されたものがファイルの場合）
				if (fi == null || Convert.ToBoolean(fi.Attributes & FileAttributes.Directory))
				{
					// サブディレクトリ取得
					try
					{
						// Reached for an empty path or a folder; failures reading subfolders are
						// logged and leave the subfolder list empty, while file listing is still
						// attempted.
						DirectoryInfo di = new DirectoryInfo(path);
						DirectoryInfo[] diList = di.GetDirectories();
						// 隠しフォルダ以外を対象にする
						foreach (DirectoryInfo d in diList)
						{
							// Hidden subfolders are neither returned nor searched recursively.
							if ((d.Attributes & FileAttributes.Hidden) == 0)
							{
								directories.Add(d.FullName);
							}
						}
						// 比較方法を数値比較に置き換え
						directories.Sort(new NumericComparer());
					}
					catch (Exception ex) { Debugger.Add(ex.ToString()); }

					// ディレクトリ
					// 継続してこのパス内のファイル名を取得するかどうか
					if ((target & ItemListTarget.File) != 0)
					{
						try
						{
							// ファイル名取得
							string[] fileList = System.IO.Directory.GetFiles(path, "*", System.IO.SearchOption.TopDirectoryOnly);
							// マッチするファイルだけ残す
							foreach (string file in fileList)
							{
								if (ExtentionFilter.IsMatchExtention(filter, file))
								{
									files.Add(file);
								}
							}
							// 比較方法を数値比較に置き換え
							files.Sort(new NumericComparer());
						}
						catch (Exception ex)
						{
							Debugger.Add(ex.ToString());
							// A failure listing files skips this path's subfolders and recursion
							// as well.
							continue;
						}
					}
				}
				else
				{
					// ファイル
					// マッチするファイルだけ残す
					if (ExtentionFilter.IsMatchExtention(filter, path))
					{
						// A file path given directly is kept only if it passes the extension
						// filter.
						files.Add(path);
					}
				}

				// ファイル・ディレクトリ リスト
				// 累積した値を共通のリストにまとめる
				// Directory が先
				if ((target & ItemListTarget.Directory) != 0)
				{
					// For each input its subfolders come first when Directory is requested, then
					// its files, then the recursive results for those subfolders.
					retPathList.AddRange(directories.ToArray());
				}
				retPathList.AddRange(files.ToArray());
				// 再帰処理
				if (opt == SearchOption.AllDirectories)
				{
					// Recursion follows the collected subfolders even when only File is requested,
					// so nested files are still reached.
					if (directories.Count > 0)
					{
						retPathList.AddRange(GetItemPathList(directories.ToArray(), target, opt));
					}
				}
			}
			return retPathList.ToArray();
		}

		/// <summary>
		/// リネームするファイルを選択できるダイアログを開く
		/// </summary>
		/// <param name="parent">親ウィンドウ</param>
		/// <returns></returns>
		public static string[] GetFilesFromDialog(Form parent)
		{
			List<string> files = new List<string>();
			// 拡張子取得
			string fileExt = ExtentionFilter.GetExtentionString(Settings.Current.FilterExtention);

			_ofd.Title = "リネームしたいファイルを選択してください。";
			_ofd.Multiselect = true;
			_ofd.RestoreDirectory = true;
			// The filter is a label followed by '|' and the pattern list built from the current
			// extension setting.
			_ofd.Filter = "リネーム対象ファイル(" + fileExt + ") | " + fileExt;
			// ダイアログの表示
			if (_ofd.ShowDialog(parent) == DialogResult.OK)
				return _ofd.FileNames;

			// Null means the dialog was cancelled, whereas the folder dialogs return an empty
			// string.
			return null;
		}
		// ファイル選択ダイアログ本体
		private static OpenFileDialog _ofd = new OpenFileDialog();

		/// <summary>
		/// リネームしたいファイルが有るフォルダを選択できるダイアログを開く
		/// </summary>
		/// <param name="parent">親ウィンドウ</param>
		/// <returns></returns>
		public static string GetDirectoryFromDialog(Form parent)
		{
			string dir = string.Empty;
			_fbd.Description = "リネームしたいファイルがあるフォルダを選択してください。";
			_fbd.ShowNewFolderButton = false;
			if (_fbd.ShowDialog(parent) == DialogResult.OK) return _fbd.SelectedPath;
			return string.Empty;
		}

		public static string GetDirectoryFromDialog(Form parent, string startPath, string disc, bool newDir)
		{
			string retpath = string.Empty;
			using (FolderBrowserDialog fbd = new FolderBrowserDialog())
			{
				fbd.SelectedPath = startPath;
				fbd.Description = disc;
				fbd.ShowNewFolderButton = newDir;
				if (fbd.ShowDialog(parent) == DialogResult.OK)
				{
					retpath = fbd.SelectedPath;
				}
				fbd.Dispose();
			}
			return retpath;
		}
		// フォルダ選択ダイアログ本体
		private static FolderBrowserDialog _fbd = new FolderBrowserDialog();

		/// <summary>
		/// 本アプリケーションの所在するフォルダパスとファイル名を
		/// 結合したパスを返す
		/// </summary>
		/// <param name="fileName">ファイル名</param>
		/// <returns></returns>
		public static string GetExecutableFilePath(string fileName)
		{
			// Resolves fileName against the directory of the running executable.
			return Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), fileName);
		}

		/// <summary>
		/// パス最後のセパレータを取る
		/// </summary>
		/// <param name="path"></param>
		/// <returns></returns>
		public static string TrimTrailingSeparators(string path)
		{
			if (string.IsNullOrEmpty(path))
			{
				return string.Empty;
			}
			
			// パスの最後のセパレータが c:\ か（ドライブ直下）どうか調べる
			Regex reg = new Regex(":$");
			// Trailing backslashes are removed and restored only for a bare drive: C:\dir\ gives
			// C:\dir, and C: or C:\ gives C:\.
			return reg.Replace(path.TrimEnd('\\'), ":\\");
		}
		
		public static bool HasInvalidChars(string str)
		{
			// 制御文字チェック
			char[] arrInvalidChars = System.IO.Path.GetInvalidFileNameChars();
			// Checks against the platform's invalid file name characters, which include the path
			// separators.
			if (str.IndexOfAny(arrInvalidChars) != -1) return true;
			return false;
		}

		public static string EscapeFileName(string str)
		{
			string safeEscape = str;
			// Invalid characters present in this map become the full-width counterpart and every
			// other invalid character is removed, so a:b?c becomes a：b？c.
			Dictionary<char, string> unsafeCharToSafe = new Dictionary<char, string>()
			{
				{'\\', "￥"},
				{'/', "／"},
				{':', "："},
				{'*', "＊"},
				{'?', "？"},
				{'"', "”"},
				{'<', "＜"},
				{'>', "＞"},
				{'|', "｜"},
			};
			char[] arrInvalidChars = System.IO.Path.GetInvalidFileNameChars();
			foreach (char ch in arrInvalidChars)
			{
				if (safeEscape.Contains(ch.ToString()))
				{
					// 置き換えられる文字は置き換え
					if (unsafeCharToSafe.ContainsKey(ch))
					{
						safeEscape = safeEscape.Replace(ch.ToString(), unsafeCharToSafe[ch]);
					}
					// 置き換えられない文字は削除
					else
					{
						safeEscape = safeEscape.Replace(ch.ToString(), "");
					}
				}
			}

			return safeEscape;
		}
	}
}
