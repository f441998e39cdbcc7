// Stand-in for the Windows Shell namespace item (shell32 IShellFolder / PIDL), which does not
// exist on this machine: it walks this machine's file system instead.
using System;
using System.Collections.Generic;
using System.IO;

namespace Rexifer
{
    /// <summary>
    /// シェルの名前空間の項目 (デスクトップ、ユーザーフォルダ、コンピューター、ネットワーク、フォルダ)
    /// </summary>
    public class ShellItem
    {
        /// <summary>
        /// 名前空間のルート (デスクトップ)
        /// </summary>
        public ShellItem()
            : this(Environment.GetFolderPath(Environment.SpecialFolder.Desktop), "デスクトップ", SpecialFolderType.None)
        {
            // The desktop in this stub holds only these three children: the user profile, a
            // computer entry whose only child is "/", and a network entry with no children. The
            // shell's desktop namespace holds more items than these.
            this.children = new ShellItem[] {
                new ShellItem(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), Environment.UserName, SpecialFolderType.CurrentUserProfile),
                new ShellItem(string.Empty, ShellAPI.GetSpecialDirectoryName(ShellAPI.CSIDL.CSIDL_DRIVES), SpecialFolderType.MyComputer) {
                    children = new ShellItem[] { new ShellItem("/", "/", SpecialFolderType.None) } },
                new ShellItem(string.Empty, ShellAPI.GetSpecialDirectoryName(ShellAPI.CSIDL.CSIDL_NETWORK), SpecialFolderType.Network) {
                    children = new ShellItem[0] },
            };
        }

        private ShellItem(string path, string displayName, SpecialFolderType type)
        {
            this.Path = path;
            this.DisplayName = displayName;
            this.SpecialFolderType = type;
        }

        /// <summary>
        /// パスを持たない項目の子 (パスを持つ項目は null)
        /// </summary>
        private ShellItem[] children;

        public string Path { get; set; }
        public string DisplayName { get; private set; }
        public SpecialFolderType SpecialFolderType { get; private set; }
        public int IconIndex { get { return ShellAPI.IconFolder; } }
        public bool IsFolder { get { return true; } }
        public bool DeviceReady { get { return this.children != null || Directory.Exists(this.Path); } }

        public bool HasSubFolder
        {
            get
            {
                ShellItem[] subFolders = this.GetSubFolders();
                return subFolders != null && subFolders.Length > 0;
            }
        }

        public string GetPath()
        {
            return this.Path;
        }

        public List<ShellItem> GetSubItems()
        {
            return new List<ShellItem>(this.GetSubFolders() ?? new ShellItem[0]);
        }

        /// <summary>
        /// 隠しでないサブフォルダを自然順で返す (読めない場合は null)
        /// </summary>
        public ShellItem[] GetSubFolders()
        {
            if (this.children != null)
            {
                return this.children;
            }
            try
            {
                List<string> paths = new List<string>();
                foreach (DirectoryInfo d in new DirectoryInfo(this.Path).GetDirectories())
                {
                    if ((d.Attributes & FileAttributes.Hidden) == 0)
                    {
                        paths.Add(d.FullName);
                    }
                }
                paths.Sort(new NumericComparer());
                return paths.ConvertAll(p => new ShellItem(p, System.IO.Path.GetFileName(p), SpecialFolderType.None)).ToArray();
            }
            catch (Exception ex)
            {
                Debugger.Add(ex.ToString());
                return null;
            }
        }
    }
}
