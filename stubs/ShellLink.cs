// Stand-in for the Windows Shell shortcut (COM IShellLink / IPersistFile writing a .lnk file):
// writes this desktop's own shortcut format, a freedesktop .desktop entry.
using System;
using System.IO;

namespace Rexifer
{
    public class ShellLink : IDisposable
    {
        public enum ShellLinkDisplayMode
        {
            Normal = 1,
            Maximized = 3,
            Minimized = 7,
        }

        public string Description { get; set; }
        public string TargetPath { get; set; }
        public ShellLinkDisplayMode DisplayMode { get; set; }

        public void Save(string path)
        {
            File.WriteAllText(path,
                "[Desktop Entry]\nType=Application\nName=" + Path.GetFileNameWithoutExtension(this.TargetPath) +
                "\nComment=" + this.Description +
                "\nExec=env MONO_IOMAP=all mono \"" + this.TargetPath + "\" %F\n");
        }

        public void Dispose()
        {
        }
    }
}
