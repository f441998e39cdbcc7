using System.Windows.Forms;
using Rexifer.Utility;


namespace Rexifer
{
  /// <summary>
  /// プログレスの表示状態を指定するための列挙型。
  /// visiblePanelに入力する。
  /// </summary>
  public enum StatusBarStatus
  {
    /// <summary>
    /// ファイルリストをstatusStripに表示
    /// </summary>
    ListView,
    /// <summary>
    /// リネーム完了をstatusStripに表示
    /// </summary>
    RenameComplete
  }
}
