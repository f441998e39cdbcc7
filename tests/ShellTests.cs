/*
 * Drives the folder tree, the parent-folder toolbar button, shell item listing, movie date reading
 * and the send-to shortcut options against a fresh folder on disk. xUnit builds a new instance for
 * each test, so every test gets its own folder and a reset Settings.Current, and settings left by
 * other tests in the shared "Rexifer" collection do not carry over. The UI tests run their bodies
 * through TestFiles.OnUiThread, so the controls and forms are created and driven on the thread it
 * provides.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Rexifer.Tests
{
    /// <summary>The folder tree, file listing, shortcut and movie dates over the Windows Shell stand-ins.</summary>
    [Collection("Rexifer")]
    public class ShellTests
    {
        private readonly string dir = TestFiles.NewFolder();

        public ShellTests()
        {
            Settings.Current = new Settings();
        }

        [Fact]
        public void RootedPathSelectsItsFolderInTheTreeAndEnablesTheParentButton()
        {
            TestFiles.OnUiThread(() =>
            {
                string sub = Directory.CreateDirectory(Path.Combine(dir, "a")).FullName;
                using (var tree = new ExplorerTreeViewWnd())
                {
                    var listed = new System.Collections.Generic.List<string>();
                    // Each listing request is recorded, so the asserts can check both which
                    // folders were listed and how many times.
                    tree.ViewList = (s, item) => listed.Add(item.Path);
                    tree.LoadRootNode();

                    Assert.Equal(MoveDirectoryResult.Success, tree.OpenDirectory(sub, true));
                    Assert.Equal(sub, tree.SelectedItemPath);
                    Assert.Equal(new[] { sub }, listed);
                    // A path not found leaves its deepest existing folder selected and listed, once.
                    Assert.Equal(MoveDirectoryResult.NotFound, tree.OpenDirectory(Path.Combine(dir, "missing", "deeper"), true));
                    // Traced: the first open listed sub, and the missing path "dir/missing/deeper"
                    // falls back to dir, adding exactly one entry.
                    Assert.Equal(new[] { sub, dir }, listed);
                    // With the user folder selected, a path outside it is still found from the computer node.
                    tree.SelectedNode = tree.BaseNodeDocuments;
                    Assert.Equal(MoveDirectoryResult.Success, tree.OpenDirectory(sub, true));
                    Assert.Equal(sub, tree.SelectedItemPath);
                }

                using (var bar = new ToolStripDirectory())
                {
                    string parent = null;
                    // The sender carries the parent path as a string.
                    bar.MoveParentDirectory = (s, e) => parent = (string)s;
                    bar.SetDirectory(sub);
                    // The button is found by its visible text, so renaming that label breaks this
                    // lookup, and Single throws if the text is missing or repeated.
                    bar.Items.Cast<ToolStripItem>().Single(i => i.Text == "一つ上のフォルダへ").PerformClick();
                    // For sub = dir/a, the parent reported is dir.
                    Assert.Equal(dir, parent);
                }
            });
        }

        [Fact]
        public void ShellItemsListTheirFoldersAndMatchingFiles()
        {
            string sub = Directory.CreateDirectory(Path.Combine(dir, "a")).FullName;
            string jpeg = TestFiles.Jpeg(Path.Combine(dir, "x.jpg"), "2020:01:01 00:00:00");
            File.WriteAllText(Path.Combine(dir, "y.txt"), "text");

            // The computer node is one of the root item's children, and Single requires exactly
            // one of them.
            ShellItem computer = new ShellItem().GetSubItems().Single(i => i.SpecialFolderType == SpecialFolderType.MyComputer);
            // The computer node's listing is the single root path "/".
            Assert.Equal(new[] { "/" }, FileControl.GetItemPathList(computer, ItemListTarget.All, SearchOption.TopDirectoryOnly));

            ShellItem item = computer.GetSubItems()[0];
            // This walks down from the root one path segment at a time, matching display names.
            // RemoveEmptyEntries drops the empty segment before the leading slash, so "/tmp/x"
            // gives "tmp" then "x".
            foreach (string name in dir.Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries))
            {
                item = item.GetSubFolders().Single(f => f.DisplayName == name);
            }
            // y.txt is absent, so the text file does not count as a matching file, and the
            // subfolder is listed before the image.
            Assert.Equal(new[] { sub, jpeg }, FileControl.GetItemPathList(item, ItemListTarget.All, SearchOption.TopDirectoryOnly));
        }

        [Fact]
        public void MovieWithoutExifTakesItsMediaCreatedTime()
        {
            // The kind is Utc so that ToLocalTime below converts it to the expected local time.
            var created = new DateTime(2018, 7, 8, 9, 10, 11, DateTimeKind.Utc);
            Utility.OS.Detect();
            var movie = new Exif(TestFiles.Mp4(Path.Combine(dir, "m.mp4"), created));

            Assert.Equal(ExifStatus.OK, movie.Status);
            // The movie has no EXIF block, so its date comes from the media created time, read
            // back as local time.
            Assert.Equal(created.ToLocalTime(), movie.OriginalDataTime);
        }

        [Fact]
        public void SendToShortcutIsRegisteredAndDeleted()
        {
            TestFiles.OnUiThread(() =>
            {
                // Every message box is answered OK and its text recorded, in order.
                using (var answer = new MessageBoxAnswer(DialogResult.OK))
                using (var option = new FrmOption(OptionTabIndex.Settings))
                {
                    option.Show();
                    // Searching with true includes nested controls, and [0] throws if no control
                    // has that name.
                    option.Controls.Find("tbSendToDirectory", true)[0].Text = dir;
                    string shortcut = Path.Combine(dir, Properties.Resources.ShortcutFileName);

                    ((Button)option.Controls.Find("btnRegistShortcut", true)[0]).PerformClick();
                    // The written shortcut file must contain an "Exec=" entry.
                    Assert.Contains("Exec=", File.ReadAllText(shortcut));
                    ((Button)option.Controls.Find("btnDeleteShortcut", true)[0]).PerformClick();
                    Assert.False(File.Exists(shortcut));
                    // One message after registering and one after deleting, in that order.
                    Assert.Equal(new[] { "登録しました。", "削除しました。" }, answer.Texts);
                }
            });
        }
    }
}
