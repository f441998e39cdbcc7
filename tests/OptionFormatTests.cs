/*
 * These tests work the options dialog's Format tab as a user would: they edit the grid, choose a
 * start format and press OK. OK checks every pattern and shows a message box that MessageBoxAnswer
 * answers with OK and records. While a pattern is bad, OK leaves DialogResult at None and saves
 * nothing. A good OK writes Settings.Current and settings.xml, which each test deletes at its end.
 * The start format is tracked by its entry, so deleting rows above it keeps it and deleting the
 * entry itself clears it.
 */
using System.Windows.Forms;
using Xunit;

namespace Rexifer.Tests
{
    /// <summary>The options dialog's Format tab, through FrmOption's own load, check and save.</summary>
    [Collection("Rexifer")]
    public class OptionFormatTests
    {
        [Fact]
        public void FormatTabAddsAnEntryRefusesABadPatternAndSavesTheStartFormat()
        {
            TestFiles.OnUiThread(() =>
            {
                Settings.Current = new Settings();
                using (var answer = new MessageBoxAnswer(DialogResult.OK))
                using (var option = new FrmOption(OptionTabIndex.Format))
                {
                    option.Show();
                    var grid = (DataGridView)option.Controls.Find("dgvFormat", true)[0];
                    var ok = (Button)option.Controls.Find("btnOk", true)[0];
                    // Three rows: two default entries and the grid's empty row for new entries,
                    // since one added entry later makes FormatList three long.
                    Assert.Equal(3, grid.Rows.Count);

                    // The added row lands at index 2. The message below names it フォーマット3, so
                    // message numbers count rows from 1.
                    grid.Rows.Add("日付のみ", "<y4>-<m2>-<d2");
                    // The pattern is also set through the cell, as a user edit is, so the change
                    // enables Apply.
                    grid.Rows[2].Cells[1].Value = "<y4>-<m2>-<d2";
                    Assert.True(option.Controls.Find("btnApply", true)[0].Enabled);
                    ((RadioButton)option.Controls.Find("rbStartupSelect", true)[0]).Checked = true;
                    ((ComboBox)option.Controls.Find("cbSelectFormat", true)[0]).SelectedIndex = 2;
                    option.Controls.Find("tbNoExifFormat", true)[0].Text = "<Wy4>_<RN>";

                    // The pattern has three '<' and two '>', so OK refuses and the dialog stays
                    // open.
                    ok.PerformClick();
                    Assert.Equal(DialogResult.None, option.DialogResult);
                    Assert.Contains("フォーマット3 (日付のみ)：フォーマットの< と >の数が正しくありません。", answer.Texts[0]);

                    grid.Rows[2].Cells[1].Value = "<y4>-<m2>-<d2>";
                    // With the pattern balanced, OK closes the dialog and saves every setting made
                    // above.
                    ok.PerformClick();
                    Assert.Equal(DialogResult.OK, option.DialogResult);
                }

                Assert.Equal(3, Settings.Current.FormatList.Length);
                Assert.Equal(StartupFormat.Select, Settings.Current.StartupFormat);
                Assert.Equal(new RenameFormat("日付のみ", "<y4>-<m2>-<d2>"), Settings.Current.SelectFormat);
                Assert.Equal("<Wy4>_<RN>", Settings.Current.NoExifFileFormat);
                System.IO.File.Delete(FileControl.GetExecutableFilePath("settings.xml"));
            });
        }

        [Fact]
        public void StartFormatStaysOnItsEntryWhenARowAboveIsDeletedAndIsClearedWithIt()
        {
            TestFiles.OnUiThread(() =>
            {
                Settings.Current = new Settings();
                // The second default entry is kept to compare with after rows are deleted.
                RenameFormat second = Settings.Current.FormatList[1];
                using (var answer = new MessageBoxAnswer(DialogResult.OK))
                using (var option = new FrmOption(OptionTabIndex.Format))
                {
                    option.Show();
                    var grid = (DataGridView)option.Controls.Find("dgvFormat", true)[0];
                    var ok = (Button)option.Controls.Find("btnOk", true)[0];
                    ((RadioButton)option.Controls.Find("rbStartupSelect", true)[0]).Checked = true;
                    ((ComboBox)option.Controls.Find("cbSelectFormat", true)[0]).SelectedIndex = 1;

                    // Deleting row 0 moves the chosen entry from index 1 to index 0. OK must still
                    // save that same entry rather than whatever is now at index 1.
                    deleteFirstRow(grid);
                    ok.PerformClick();
                    Assert.Equal(second, Settings.Current.SelectFormat);

                    // This deletes the chosen entry itself, so no start format is left and OK
                    // refuses with a message.
                    deleteFirstRow(grid);
                    ok.PerformClick();
                    Assert.Contains("起動時のフォーマットが選択されていません。", answer.Texts[0]);
                }
                System.IO.File.Delete(FileControl.GetExecutableFilePath("settings.xml"));
            });
        }

        /// <summary>Selects the first row and presses Delete, as the user deletes a row.</summary>
        private static void deleteFirstRow(DataGridView grid)
        {
            // ProcessDeleteKey is non-public, so it is called through reflection with Keys.Delete,
            // as a key press would call it. It deletes the selected rows, which is why the current
            // cell and the selection are set first. If the method were not found, GetMethod would
            // return null and Invoke would throw.
            grid.CurrentCell = grid.Rows[0].Cells[0];
            grid.Rows[0].Selected = true;
            typeof(DataGridView).GetMethod("ProcessDeleteKey", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                .Invoke(grid, new object[] { Keys.Delete });
        }
    }
}
