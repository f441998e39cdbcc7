// Stand-in for the Windows Shell API (shell32 SHGetFileInfo, SHGetSpecialFolderLocation,
// IShellFolder2 details, shlwapi PathCompactPathEx, the Properties dialog), which does not exist
// on this machine: it answers from this machine's file system.
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace Rexifer
{
    /// <summary>
    /// SHGetFileInfo takes a type name from the registry and an icon number from the system image
    /// list, but in this stub the icon number is only 0 (folder) or 1 (file). The type name here is
    /// made from the extension, so "a.jpg" gives "JPG ファイル" and a name without an extension gives
    /// "ファイル".
    /// </summary>
    public class ShellAPI
    {
        /// <summary>SystemImageList の画像番号</summary>
        public const int IconFolder = 0, IconFile = 1;

        public enum CSIDL
        {
            CSIDL_PERSONAL = 0x0005,
            CSIDL_DRIVES = 0x0011,
            CSIDL_NETWORK = 0x0012,
        }

        public struct SHFILEINFO
        {
            public int iIcon;
            public string szDisplayName;
            public string szTypeName;
        }

        /// <summary>詳細表示の列名 (インデックスが列番号)</summary>
        private static readonly string[] detailsColumns = { "名前", "サイズ", "項目の種類", "更新日時", "メディアの作成日時" };

        public static SHFILEINFO GetSHFileInfo(string path)
        {
            if (Directory.Exists(path))
            {
                string name = Path.GetFileName(path.TrimEnd('/'));
                return new SHFILEINFO { iIcon = IconFolder, szDisplayName = name == string.Empty ? path : name, szTypeName = "ファイル フォルダー" };
            }
            SHFILEINFO sfi = GetSHFileInfoFromExtention(Path.GetExtension(path));
            sfi.szDisplayName = Path.GetFileName(path);
            return sfi;
        }

        public static SHFILEINFO GetSHFileInfoFromExtention(string extention)
        {
            string type = string.IsNullOrEmpty(extention) ? "ファイル" : extention.TrimStart('.').ToUpper() + " ファイル";
            return new SHFILEINFO { iIcon = IconFile, szDisplayName = extention, szTypeName = type };
        }

        /// <summary>
        /// 最後の要素を残し、途中を "..." にして max 文字以内に縮める
        /// </summary>
        public static string GetCompactPath(string path, int max)
        {
            if (path.Length <= max)
            {
                return path;
            }
            string last = path.Substring(path.TrimEnd('/', '\\').LastIndexOfAny(new char[] { '/', '\\' }) + 1);
            int head = max - 3 - last.Length - 1;
            if (head < 0)
            {
                return "..." + last.Substring(last.Length - (max - 3));
            }
            return path.Substring(0, head) + "..." + path[path.Length - last.Length - 1] + last;
        }

        /// <summary>
        /// Any CSIDL other than the drives and the network, CSIDL_PERSONAL included, gives the user
        /// name in this stub rather than the shell's display name of that folder.
        /// </summary>
        public static string GetSpecialDirectoryName(CSIDL csidl)
        {
            switch (csidl)
            {
                case CSIDL.CSIDL_DRIVES:
                    return "コンピューター";
                case CSIDL.CSIDL_NETWORK:
                    return "ネットワーク";
                default:
                    return Environment.UserName;
            }
        }

        public static string GetDetailsColumnName(int column)
        {
            return (0 <= column && column < detailsColumns.Length) ? detailsColumns[column] : string.Empty;
        }

        public static string GetDetailsOf(string path, int column)
        {
            FileInfo fi = new FileInfo(path);
            switch (column)
            {
                case 0:
                    return GetSHFileInfo(path).szDisplayName;
                case 1:
                    return FileControl.GetFileLengthString(path);
                case 2:
                    return GetSHFileInfo(path).szTypeName;
                case 3:
                    return fi.LastWriteTime.ToString("yyyy/MM/dd HH:mm:ss");
                case 4:
                    DateTime created = getMovieCreationTime(path);
                    return created.Ticks == 0 ? string.Empty : created.ToString("yyyy/MM/dd HH:mm:ss");
            }
            return string.Empty;
        }

        /// <summary>
        /// MP4/MOV/3GP の moov/mvhd ボックスの作成日時 (1904/01/01 UTC からの秒) をローカル時刻で返す
        /// </summary>
        private static DateTime getMovieCreationTime(string path)
        {
            try
            {
                using (FileDataReader reader = new FileDataReader(path))
                {
                    long end = reader.Length;
                    while (reader.Position + 8 <= end)
                    {
                        long start = reader.Position;
                        long size = reader.ReadUInt32(true);
                        string type = Encoding.ASCII.GetString(reader.ReadBytes(4));
                        if (size == 1)
                        {
                            size = (long)reader.ReadUInt64(true);
                        }
                        else if (size == 0)
                        {
                            size = end - start;
                        }
                        if (type == "moov")
                        {
                            // moov の中を探す
                            end = start + size;
                            continue;
                        }
                        if (type == "mvhd")
                        {
                            byte version = reader.ReadBytes(4)[0];
                            ulong seconds = version == 1 ? reader.ReadUInt64(true) : reader.ReadUInt32(true);
                            return seconds == 0 ? new DateTime(0) : new DateTime(1904, 1, 1, 0, 0, 0, DateTimeKind.Utc).AddSeconds(seconds).ToLocalTime();
                        }
                        if (size < 8)
                        {
                            break;
                        }
                        reader.Seek(start + size, SeekOrigin.Begin);
                    }
                }
            }
            catch (Exception ex)
            {
                Debugger.Add(ex.ToString());
            }
            return new DateTime(0);
        }

        /// <summary>
        /// プロパティ (名前、種類、場所、サイズ、日時、属性) を表示する
        /// </summary>
        public static void ShowProperty(string path, int hwnd)
        {
            FileSystemInfo info = Directory.Exists(path) ? (FileSystemInfo)new DirectoryInfo(path) : new FileInfo(path);
            SHFILEINFO sfi = GetSHFileInfo(path);
            string text = "名前：" + sfi.szDisplayName + "\n種類：" + sfi.szTypeName + "\n場所：" + path +
                "\nサイズ：" + FileControl.GetFileLengthString(path) +
                "\n作成日時：" + info.CreationTime.ToString("yyyy/MM/dd HH:mm:ss") +
                "\n更新日時：" + info.LastWriteTime.ToString("yyyy/MM/dd HH:mm:ss") +
                "\nアクセス日時：" + info.LastAccessTime.ToString("yyyy/MM/dd HH:mm:ss") +
                "\n属性：" + FileControl.GetAttributeString(path);
            MessageBox.Show(Control.FromHandle(new IntPtr(hwnd)), text, sfi.szDisplayName + " のプロパティ");
        }
    }
}
