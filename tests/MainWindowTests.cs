/*
 * These tests drive the main window and the format bar on a UI thread given by
 * TestFiles.OnUiThread. They find controls by their designer names and pump messages until a
 * condition holds, since listing and renaming finish later. Settings.Current is static and shared,
 * so the constructor replaces it before each test, and all classes of the "Rexifer" collection run
 * one after another rather than in parallel. Tests that check saved values close the window, read
 * settings.xml back with Settings.Load and delete that file before asserting, so no later test
 * starts from it.
 */
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Rexifer.Tests
{
    /// <summary>The main window joining the tree, list, format bar and rename panel.</summary>
    [Collection("Rexifer")]
    public class MainWindowTests
    {
        /// <summary>
        /// xUnit makes a new instance for each test, so each test gets its own empty start folder.
        /// </summary>
        private readonly string dir = TestFiles.NewFolder();

        public MainWindowTests()
        {
            Settings.Current = new Settings();
            // FrmMain opens this folder at start, so its list shows just the files a test writes
            // here.
            Settings.Current.LastDirectoryPath = dir;
            Settings.Current.UpdateCheckOnStartup = false;
        }

        /// <summary>
        /// Controls.Find with true also searches nested containers. A name that matches nothing
        /// makes [0] throw, and a control of another type makes the cast throw, so a renamed or
        /// retyped control fails the test here.
        /// </summary>
        private static T find<T>(Control form, string name) where T : Control
        {
            return (T)form.Controls.Find(name, true)[0];
        }

        /// <summary>Two JPEGs in the start folder, renamed without the file list, result message or sound.</summary>
        private void twoJpegsRenamedWithoutDialogs()
        {
            // The second argument is the shooting date in Exif form. 2021:05:06 07:08:09 becomes
            // the name 20210506-070809-0.jpg under the first format.
            TestFiles.Jpeg(Path.Combine(dir, "a.jpg"), "2021:05:06 07:08:09");
            TestFiles.Jpeg(Path.Combine(dir, "b.jpg"), "2022:01:02 03:04:05");
            // With these three turned off, the rename runs straight through, with no window
            // waiting for an answer on the UI thread.
            Settings.Current.RenameSettings.ShowFileList = false;
            Settings.Current.RenameSettings.ShowResult = false;
            Settings.Current.RenameSettings.PlaySound = false;
        }

        [Fact]
        public void RenameButtonRenamesTheCheckedFilesOfTheStartFolder()
        {
            TestFiles.OnUiThread(() =>
            {
                twoJpegsRenamedWithoutDialogs();

                // MessageBoxAnswer answers each message box with OK and records its text, which
                // the test reads from Texts.
                using (var answer = new MessageBoxAnswer(DialogResult.OK))
                using (var main = new FrmMain())
                {
                    main.Show();
                    var list = find<ExplorerListView>(main, "lvExplorer");
                    var panel = find<OptionRenameSetting>(main, "optRename");
                    // The list fills after Show returns, so the test pumps until both files are
                    // listed before it renames.
                    TestFiles.Pump(() => list.ItemCount == 2);

                    // No item is checked yet, so the panel refuses with one message and renames
                    // nothing.
                    panel.RenameExecute();
                    TestFiles.Pump(() => answer.Texts.Count == 1);
                    Assert.Equal("リネームするファイル、フォルダにチェックを付けてください。", answer.Texts[0]);

                    foreach (ListViewItem item in list.Items) item.Checked = true;
                    panel.RenameExecute();
                    // Wait until the list shows a new name, because the rename and the refresh of
                    // the list end after RenameExecute returns.
                    TestFiles.Pump(() => list.Items.Cast<ListViewItem>().Any(i => i.Text == "20210506-070809-0.jpg"));
                    Assert.Equal(new[] { "20210506-070809-0.jpg", "20220102-030405-0.jpg" }, TestFiles.Names(dir));
                }
            });
        }

        [Fact]
        public void FormatBarGivesTheEntryOfTheChosenNameWhenAnEarlierEntryHasNoName()
        {
            TestFiles.OnUiThread(() =>
            {
                // The first entry has an empty name. If the bar skipped it when it listed names,
                // index 1 of the combo box would be "B" while FormatList[1] is "A". The test
                // checks that choosing "B" gives the "B" entry itself.
                Settings.Current.FormatList = new[] { new RenameFormat("", "<y4>"), new RenameFormat("A", "<m2>"), new RenameFormat("B", "<d2>") };
                using (var bar = new ToolStripFormat())
                {
                    bar.LoadSettings();
                    var names = bar.Items.OfType<ToolStripComboBox>().Single();
                    names.SelectedIndex = names.Items.IndexOf("B");
                    Assert.Equal(new RenameFormat("B", "<d2>"), bar.GetCurrentFormat());
                }
            });
        }

        [Fact]
        public void ToolMenuUndoGivesTheRenamedFilesTheirOldNamesBack()
        {
            TestFiles.OnUiThread(() =>
            {
                twoJpegsRenamedWithoutDialogs();
                // The undo file lies next to the executable and may be left from an earlier run.
                // Deleting it first makes the wait below end only when this rename writes it.
                string undo = FileControl.GetExecutableFilePath(Properties.Resources.UndoInfoFileName);
                File.Delete(undo);

                using (var main = new FrmMain())
                using (var answer = new Timer { Interval = 50 })
                {
                    main.Show();
                    var list = find<ExplorerListView>(main, "lvExplorer");
                    TestFiles.Pump(() => list.ItemCount == 2);
                    foreach (ListViewItem item in list.Items) item.Checked = true;
                    find<OptionRenameSetting>(main, "optRename").RenameExecute();
                    TestFiles.Pump(() => File.Exists(undo));

                    // The undo dialog lists what can go back; its 実行 button (btnUndo) is pressed once the list is made.
                    answer.Tick += (s, e) =>
                    {
                        Form form = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f is FrmUndo);
                        // Pressing 実行 before the status says items can be undone would act on a
                        // list that is not yet made.
                        if (form != null && find<StatusBar>(form, "sb").Status.Contains("戻すことが可能"))
                            find<ToolStrip>(form, "ts").Items["btnUndo"].PerformClick();
                    };
                    answer.Start();
                    TestFiles.MenuItem(main.MainMenuStrip, "直前のリネームを戻す(&U)").PerformClick();
                    TestFiles.Pump(() => File.Exists(Path.Combine(dir, "a.jpg")) && File.Exists(Path.Combine(dir, "b.jpg")));
                    Assert.Equal(new[] { "a.jpg", "b.jpg" }, TestFiles.Names(dir));
                    // After a successful undo the undo file is gone.
                    Assert.False(File.Exists(undo));
                }
            });
        }

        [Fact]
        public void StartAndExitKeepTheFilterSplitter()
        {
            TestFiles.OnUiThread(() =>
            {
                Settings.Current.FilterSpritterDistance = 300;
                using (var main = new FrmMain())
                {
                    main.Show();
                    // A status text shows that the window has finished starting up, so closing now
                    // saves settings from a fully loaded window.
                    TestFiles.Pump(() => find<StatusBar>(main, "sb").Status != string.Empty);
                    main.Close();
                }

                Settings.Load();
                // Settings.Load has already read the file, so deleting it before the assertion
                // keeps it away from later tests even if the assertion fails.
                File.Delete(FileControl.GetExecutableFilePath("settings.xml"));
                Assert.Equal(300, Settings.Current.FilterSpritterDistance);
            });
        }

        [Fact]
        public void ClosingSavesTheWindowAndTheNextStartLoadsIt()
        {
            TestFiles.OnUiThread(() =>
            {
                using (var main = new FrmMain())
                {
                    main.Show();
                    // Each of these three values is changed after Show, so only a save on close
                    // can bring them back after Settings.Load.
                    main.Size = new Size(900, 700);
                    find<SplitContainer>(main, "scRename").SplitterDistance = 650;
                    find<ExplorerListView>(main, "lvExplorer").Columns[0].Width = 123;
                    main.Close();
                }

                Settings.Load();
                File.Delete(FileControl.GetExecutableFilePath("settings.xml"));
                Assert.Equal(900, Settings.Current.MainFormPotition.Width);
                Assert.Equal(650, Settings.Current.RenameSpritterDistance);
                Assert.Equal(123, Settings.Current.MainColumnsWidth[0]);
                // The start folder set in the constructor is kept as the last folder, and with no
                // format chosen on the bar the last format is the first entry.
                Assert.Equal(dir, Settings.Current.LastDirectoryPath);
                Assert.Equal(Settings.Current.FormatList[0], Settings.Current.LastFormat);
            });
        }
    }
}
