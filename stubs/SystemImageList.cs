// Stand-in for the Windows system image list (shell32 SHGetFileInfo SHGFI_SYSICONINDEX with
// LVM_SETIMAGELIST / TVM_SETIMAGELIST): hands the controls a small image list whose indexes are
// the ones ShellAPI and ShellItem give out (blank placeholder images).
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Rexifer
{
    public class SystemImageList
    {
        private static ImageList images = createImageList();

        private static ImageList createImageList()
        {
            ImageList list = new ImageList();
            list.ImageSize = new Size(16, 16);
            // ShellAPI.IconFolder, ShellAPI.IconFile
            list.Images.Add(new Bitmap(16, 16));
            list.Images.Add(new Bitmap(16, 16));
            return list;
        }

        public static void SetLVImageList(IntPtr handle)
        {
            ListView lv = Control.FromHandle(handle) as ListView;
            if (lv != null)
            {
                lv.SmallImageList = images;
            }
        }

        public static void SetTVImageList(IntPtr handle)
        {
            TreeView tv = Control.FromHandle(handle) as TreeView;
            if (tv != null)
            {
                tv.ImageList = images;
            }
        }
    }
}
