/*
 * These tests run the rename pipeline as a command-line start does, without the main window.
 * FileControl.GetItemPathList collects the paths, Renamer renames them and calls RenameCompleted
 * when done, and Program.SaveRenameLog writes the log and the undo file. Other tests call
 * RenameTag.Initialize and then RenameFormat.SetNewFileNames on Exif items directly, check
 * RenameFormat.Check's messages, and drive FrmFileList on a UI thread. Each test starts from new
 * Settings, and the shared collection keeps these tests from running alongside the other UI tests.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace Rexifer.Tests
{
    /// <summary>Renaming the paths passed on the command line, as Program.Main does, and the rules under it.</summary>
    [Collection("Rexifer")]
    public class SendToTests
    {
        public SendToTests()
        {
            Settings.Current = new Settings();
            // Program.Main takes the last format (or the first) before renaming or showing the file list.
            Settings.Current.LastFormat = Settings.Current.FormatList[0];
            // With no context, anything the Renamer posts back through the current context goes to
            // the thread pool instead of to a message loop that this thread never runs, so the
            // completion can still arrive.
            SynchronizationContext.SetSynchronizationContext(null);
        }

        [Fact]
        public void RenamesTheJpegsOfAFolderByShootingDate()
        {
            string dir = TestFiles.NewFolder();
            TestFiles.Jpeg(Path.Combine(dir, "IMG_1.jpg"), "2021:05:06 07:08:09");
            TestFiles.Jpeg(Path.Combine(dir, "IMG_2.jpg"), "2022:01:02 03:04:05");
            File.WriteAllText(Path.Combine(dir, "note.txt"), "text");

            sendTo(dir);
            // The text file keeps its name, and the log counts only the two renamed JPEGs.
            Assert.Equal(new[] { "20210506-070809-0.jpg", "20220102-030405-0.jpg", "note.txt" }, TestFiles.Names(dir));
            Assert.Equal(2, Logger.RenameFileCount);
        }

        /// <summary>Renames a folder's files and saves the log, as Program.Main and its completion do.</summary>
        private static void sendTo(string dir)
        {
            // File items with AllDirectories take the files of the folder and of all its
            // subfolders.
            object[] paths = FileControl.GetItemPathList(new[] { dir }, ItemListTarget.File, SearchOption.AllDirectories);
            var completed = new ManualResetEvent(false);
            var renamer = new Renamer();
            // The handler saves the log as Program.Main's completion does and then releases the
            // wait below.
            renamer.RenameCompleted = (s, e) => { Program.SaveRenameLog(e); completed.Set(); };
            renamer.Start(paths);
            // If the rename has not finished within 20 seconds, WaitOne returns false and the test
            // fails rather than hanging.
            Assert.True(completed.WaitOne(20000));
        }

        [Fact]
        public void LogIsWrittenOnlyWhenLoggingIsOnAndTheUndoFileAlways()
        {
            string log = FileControl.GetExecutableFilePath(Properties.Resources.LogFileName);
            string undo = FileControl.GetExecutableFilePath(Properties.Resources.UndoInfoFileName);
            // The log starts as "older", so an untouched log shows that nothing was written with
            // logging off.
            File.WriteAllText(log, "older");
            File.Delete(undo);
            Settings.Current.Logging = false;
            string dir = TestFiles.NewFolder();
            TestFiles.Jpeg(Path.Combine(dir, "a.jpg"), "2021:05:06 07:08:09");

            sendTo(dir);
            Assert.Equal("older", File.ReadAllText(log));
            // The undo file is written even with logging off.
            Assert.True(File.Exists(undo));

            Settings.Current.Logging = true;
            TestFiles.Jpeg(Path.Combine(dir, "b.jpg"), "2022:01:02 03:04:05");
            sendTo(dir);
            // With logging on, the log is rewritten from its start, not appended to "older".
            Assert.StartsWith("Rexifer", File.ReadAllText(log));
        }

        [Fact]
        public void MoveAfterRenameTakesJpegsToTheirTypeFolderOrToTheFolderOfTheirMakerRule()
        {
            string dir = TestFiles.NewFolder(), photos = TestFiles.NewFolder(), canon = TestFiles.NewFolder();
            TestFiles.Jpeg(Path.Combine(dir, "a.jpg"), "2021:05:06 07:08:09");
            Settings.Current.MoveAfterRename = true;
            Settings.Current.MoveDirectoryPathExif = photos;
            sendTo(dir);
            // MoveAfterRename sends the renamed JPEG into MoveDirectoryPathExif.
            Assert.Equal(new[] { "20210506-070809-0.jpg" }, TestFiles.Names(photos));

            TestFiles.Jpeg(Path.Combine(dir, "c.jpg"), "2022:01:01 00:00:00", "Canon");
            TestFiles.Jpeg(Path.Combine(dir, "n.jpg"), "2023:01:01 00:00:00", "NIKON");
            Settings.Current.MoveType = FileMoveType.Divide;
            // Only a maker equal to "Canon" matches, so the NIKON photo matches no rule, stays in
            // dir and is only renamed. The first photo has already left dir.
            Settings.Current.DivideSettings = new[] { new CompareData { ID = DataTagId.Maker, CompareType = CompareType.Equal, Value1 = "Canon", MoveDirectoryPath = canon } };
            // FrmOption's OK saves and loads the settings, which builds each rule's comparer.
            Settings.Current.Save();
            Settings.Load();
            // The settings file written just for the reload is removed so later tests do not load
            // it.
            File.Delete(FileControl.GetExecutableFilePath("settings.xml"));
            sendTo(dir);
            Assert.Equal(new[] { "20220101-000000-0.jpg" }, TestFiles.Names(canon));
            Assert.Equal(new[] { "20230101-000000-0.jpg" }, TestFiles.Names(dir));
        }

        [Fact]
        public void FileListTakesBackTheFilesItsUpdateRemoved()
        {
            TestFiles.OnUiThread(() =>
            {
                string dir = TestFiles.NewFolder();
                // Three JPEGs with the same date, written through TestFiles.Jpeg, which returns
                // each path.
                string[] paths = new[] { "a", "b", "c" }.Select(n => TestFiles.Jpeg(Path.Combine(dir, n + ".jpg"), "2021:05:06 07:08:09")).ToArray();
                // Without the confirmation, the update below runs without waiting for an answer.
                Settings.Current.FileListShowConfirm = false;
                using (var files = new FrmFileList(paths))
                {
                    files.Show();
                    var list = (FileList)files.Controls.Find("lvFileList", true)[0];
                    var ts = (ToolStrip)files.Controls.Find("ts", true)[0];
                    TestFiles.Pump(() => ts.Enabled && list.ItemCount == 3);
                    list.Items[1].Checked = list.Items[2].Checked = false;
                    // The update drops the two unchecked files, leaving one item.
                    ts.Items["btnUpdate"].PerformClick();
                    TestFiles.Pump(() => ts.Enabled && list.ItemCount == 1);

                    var drop = new DragEventArgs(new DataObject(DataFormats.FileDrop, paths), 0, 0, 0, DragDropEffects.Copy, DragDropEffects.Copy);
                    // OnDragDrop is protected, so it is invoked through reflection with a FileDrop
                    // of all three paths. The two removed files must come back, giving three items
                    // again.
                    typeof(Control).GetMethod("OnDragDrop", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(files, new object[] { drop });
                    TestFiles.Pump(() => ts.Enabled && list.ItemCount == 3);
                }
            });
        }

        [Fact]
        public void FileListIgnoresAnUpdateWhileItLoadsAndSaysWhenNewNamesFail()
        {
            TestFiles.OnUiThread(() =>
            {
                string dir = TestFiles.NewFolder();
                string[] paths = { TestFiles.Jpeg(Path.Combine(dir, "a.jpg"), "2021:05:06 07:08:09") };
                using (var files = new FrmFileList(paths))
                {
                    var ts = (ToolStrip)files.Controls.Find("ts", true)[0];
                    // An update asked for while the list still loads is ignored.
                    ((FileList)files.Controls.Find("lvFileList", true)[0]).UpdateList();
                    files.Show();
                    TestFiles.Pump(() => ts.Enabled);
                    Assert.True(ts.Items["btnStart"].Enabled);
                }

                // A time difference in the settings file that is no time fails the names.
                Settings.Current.RenameSettings.TimeDifferenceEnable = true;
                // "x" is no time, so building the new names fails, Start stays disabled and the
                // status bar says so.
                Settings.Current.RenameSettings.TimeDifference = "x";
                using (var files = new FrmFileList(paths))
                {
                    files.Show();
                    var ts = (ToolStrip)files.Controls.Find("ts", true)[0];
                    TestFiles.Pump(() => ts.Enabled);
                    Assert.False(ts.Items["btnStart"].Enabled);
                    Assert.Equal("新しいファイル名の作成に失敗しました", ((StatusBar)files.Controls.Find("sb", true)[0]).Status);
                }
            });
        }

        [Fact]
        public void PhotoWithoutADateIsNotShiftedByTheTimeDifferenceOrTheDateChange()
        {
            // A camera whose clock was never set writes "0000:00:00 00:00:00".
            var item = new Exif(TestFiles.Jpeg(Path.Combine(TestFiles.NewFolder(), "a.jpg"), "0000:00:00 00:00:00"));
            Settings.Current.RenameSettings.TimeDifferenceEnable = true;
            Settings.Current.RenameSettings.TimeDifferenceMode = TimeDifferenceMode.Subtraction;
            Settings.Current.RenameSettings.TimeDifference = "09:00:00";
            Settings.Current.RenameSettings.DateChangeEnable = true;
            Settings.Current.RenameSettings.DateChangeHour = 4;

            RenameTag.Initialize(null);
            Settings.Current.FormatList[0].SetNewFileNames(new[] { item }, null);
            // The zero date becomes 0001-01-01 00:00:00, DateTime's smallest value. Taking nine
            // hours off it would fall below DateTime.MinValue, which DateTime does not allow, and
            // the name shows that neither the time difference nor the date change moved it.
            Assert.Equal("00010101-000000-0.jpg", item.NewFileName);
        }

        [Fact]
        public void X3fWithAnEmbeddedJpegIsReadAsJpeg()
        {
            string dir = TestFiles.NewFolder();
            byte[] jpeg = File.ReadAllBytes(TestFiles.Jpeg(Path.Combine(dir, "a.jpg"), "2021:05:06 07:08:09"));
            // FOVb, version 2.2 (header 232 bytes), then the SECi section whose image data is the JPEG.
            byte[] x3f = new byte[260 + jpeg.Length];
            // "FOVb" starts the file, the version goes at offset 4 through BitConverter, "SECi" at
            // 232, and the JPEG bytes from offset 260 to the end of the array.
            System.Text.Encoding.ASCII.GetBytes("FOVb").CopyTo(x3f, 0);
            BitConverter.GetBytes(0x00020002).CopyTo(x3f, 4);
            System.Text.Encoding.ASCII.GetBytes("SECi").CopyTo(x3f, 232);
            jpeg.CopyTo(x3f, 260);
            File.WriteAllBytes(Path.Combine(dir, "b.x3f"), x3f);

            var item = new Exif(Path.Combine(dir, "b.x3f"));
            Assert.Equal(ExifStatus.OK, item.Status);
            // The date comes from the Exif of the embedded JPEG.
            Assert.Equal(new DateTime(2021, 5, 6, 7, 8, 9), item.OriginalDataTime);
        }

        [Fact]
        public void WidthAndIsoTagsArePaddedToTheirDigits()
        {
            var item = new Exif(TestFiles.Jpeg(Path.Combine(TestFiles.NewFolder(), "a.jpg"), "2021:05:06 07:08:09"));
            // Width 640 with <IW4> gives "0640", and ISO 80 with <ISO3> gives "080", so each tag's
            // digit sets how many digits are written, padded with zeros.
            item.ImageWidth = 640;
            item.ISO = 80;

            RenameTag.Initialize(null);
            new RenameFormat("size", "<IW4>-<ISO3>").SetNewFileNames(new[] { item }, null);
            Assert.Equal("0640-080.jpg", item.NewFileName);
        }

        [Fact]
        public void PreservedFoldersKeepOnlyTheSubFoldersOfTheFirstFolder()
        {
            string dir = TestFiles.NewFolder(), photos = TestFiles.NewFolder();
            // Folders a, a/c and ab under dir each get a p.jpg, so three photos with the same name
            // sit in three folders.
            var items = new[] { "a", Path.Combine("a", "c"), "ab" }.Select(sub =>
                new Exif(TestFiles.Jpeg(Path.Combine(Directory.CreateDirectory(Path.Combine(dir, sub)).FullName, "p.jpg"), "2021:05:06 07:08:09"))).ToArray();
            Settings.Current.MoveAfterRename = true;
            Settings.Current.DirectoryPreservation = true;
            Settings.Current.MoveDirectoryPathExif = photos;

            RenameTag.Initialize(null);
            Settings.Current.FormatList[0].SetNewFileNames(items, null);
            // With "a" as the first folder, "a" maps to photos and "a/c" to photos/c. "ab" begins
            // with the same letter but is not inside "a", so its photo goes straight into photos.
            Assert.Equal(new[] { photos, Path.Combine(photos, "c"), photos }, items.Select(i => i.NewFileDirectory));
        }

        /// <summary>
        /// Each case is a format and the message Check gives for it, where an empty message means
        /// the format is accepted.
        /// </summary>
        [Theory]
        [InlineData("<y4><m2><d2>-<RN>", "")]
        [InlineData("", "フォーマットが入力されていません。")]
        [InlineData("<y4", "フォーマットの< と >の数が正しくありません。")]
        [InlineData("<<y4>>", "フォーマットが正しくありません。")]
        [InlineData("<y4>/<m2>", "フォーマットに使用できない文字が含まれています。")]
        [InlineData("<MD1><\\><y4>", "移動先ディレクトリとセパレータを連続して使用することはできません。")]
        [InlineData("<y4><\\><\\><m2>", "セパレータを連続して使用することはできません。")]
        [InlineData("<\\><y4>", "セパレータを先頭と末尾に使用することはできません。")]
        public void CheckNamesEachFaultOfAFormat(string format, string message)
        {
            // Check ends its message with a line break, which is trimmed before comparing.
            Assert.Equal(message, RenameFormat.Check(format).TrimEnd('\n'));
        }

        [Fact]
        public void TagsExpandToDateFolderNameAndFileTimeForFilesWithoutExif()
        {
            string dir = TestFiles.NewFolder();
            string jpeg = TestFiles.Jpeg(Path.Combine(dir, "a.jpg"), "2021:05:06 07:08:09");
            string text = Path.Combine(dir, "b.txt");
            File.WriteAllText(text, "text");
            File.SetLastWriteTime(text, new DateTime(2019, 2, 3, 4, 5, 6));
            var items = new[] { new Exif(jpeg), new Exif(text) };

            RenameTag.Initialize(null);
            // FormatList[1] adds a date folder to the names, as the results show.
            Settings.Current.FormatList[1].SetNewFileNames(items, null);

            // The JPEG goes into a folder named by its shooting date.
            Assert.Equal(Path.Combine(dir, "20210506"), items[0].NewFileDirectory);
            Assert.Equal("20210506-070809-0.jpg", items[0].NewFileName);
            // The text file has no Exif, so it stays in dir and takes its last write time,
            // 2019-02-03 04:05:06, giving 20190203-040506-0.txt.
            Assert.Equal(dir, items[1].NewFileDirectory);
            Assert.Equal("20190203-040506-0.txt", items[1].NewFileName);
            Assert.All(items, item => Assert.Equal(NewFileStatus.Ready, item.FileStatus));
        }

        [Fact]
        public void RepetitionNumbersSkipTakenNamesAndNumberOnlyClashesWhenSet()
        {
            string dir = TestFiles.NewFolder();
            // This file takes the name that p1 would get with number 0.
            File.WriteAllText(Path.Combine(dir, "20200101-100000-0.jpg"), "taken");
            var items = new[] {
                new Exif(TestFiles.Jpeg(Path.Combine(dir, "p1.jpg"), "2020:01:01 10:00:00")),
                new Exif(TestFiles.Jpeg(Path.Combine(dir, "p2.jpg"), "2020:01:01 10:00:00")),
                new Exif(TestFiles.Jpeg(Path.Combine(dir, "q.jpg"), "2021:01:01 00:00:00")) };

            RenameTag.Initialize(null);
            Settings.Current.FormatList[0].SetNewFileNames(items, null);
            // The two photos taken at 10:00:00 get 1 and 2 because -0 is taken, while q clashes
            // with nothing and gets 0.
            Assert.Equal(new[] { "20200101-100000-1.jpg", "20200101-100000-2.jpg", "20210101-000000-0.jpg" }, items.Select(i => i.NewFileName));

            Settings.Current.RenameSettings.EnableAtRepetition = true;
            File.Delete(Path.Combine(dir, "20200101-100000-0.jpg"));
            RenameTag.Initialize(null);
            Settings.Current.FormatList[0].SetNewFileNames(items, null);
            // With EnableAtRepetition on and the taken name gone, p1 and p2 are numbered 0 and 1.
            // q clashes with nothing, so its number is left empty and the name keeps only the
            // hyphen.
            Assert.Equal(new[] { "20200101-100000-0.jpg", "20200101-100000-1.jpg", "20210101-000000-.jpg" }, items.Select(i => i.NewFileName));
        }
    }
}
