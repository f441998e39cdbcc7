/*
 * One test opens the options dialog on its divide tab with two maker rules that share a
 * destination folder, and works the grid through its own buttons. Moving the first rule down must
 * swap the rows and enable Apply. Then, with the destination box emptied, a change must be refused
 * with a message box, which MessageBoxAnswer answers, and the row must keep its folder.
 */
using System.Windows.Forms;
using Xunit;

namespace Rexifer.Tests
{
    /// <summary>The options dialog's divide tab, through FrmOption's own load and save.</summary>
    [Collection("Rexifer")]
    public class OptionDivideTests
    {
        [Fact]
        public void MovingARuleDownEnablesApplyAndAChangeWithoutAFolderIsRefused()
        {
            TestFiles.OnUiThread(() =>
            {
                string canon = TestFiles.NewFolder();
                Settings.Current = new Settings();
                Settings.Current.DivideSettings = new[] {
                    new CompareData { Name = "メーカー", ID = DataTagId.Maker, CompareType = CompareType.Equal, CompareName = "等しい", Value1 = "Canon", ValueText1 = "Canon", MoveDirectoryPath = canon },
                    new CompareData { Name = "メーカー", ID = DataTagId.Maker, CompareType = CompareType.Equal, CompareName = "等しい", Value1 = "NIKON", ValueText1 = "NIKON", MoveDirectoryPath = canon } };
                using (var answer = new MessageBoxAnswer(DialogResult.OK))
                using (var option = new FrmOption(OptionTabIndex.Divide))
                {
                    option.Show();
                    var grid = (DataGridView)option.Controls.Find("dgvCompare", true)[0];
                    // The down button acts on the selected row, so row 0 (Canon) is selected
                    // first.
                    grid.Rows[0].Selected = true;
                    ((Button)option.Controls.Find("btnCompareDown", true)[0]).PerformClick();
                    // After moving it, Canon is the second row.
                    Assert.Equal("Canon", grid.Rows[1].Cells["比較値"].Value);
                    Assert.True(option.Controls.Find("btnApply", true)[0].Enabled);

                    // Emptying the destination box makes the change below one that has no folder.
                    option.Controls.Find("tbMoveDirectory", true)[0].Text = string.Empty;
                    ((Button)option.Controls.Find("btnCompareChange", true)[0]).PerformClick();
                    TestFiles.Pump(() => answer.Texts.Count == 1);
                    // The refused change leaves the row's destination as it was.
                    Assert.Equal(canon, grid.Rows[1].Cells["移動先"].Value);
                }
            });
        }
    }
}
