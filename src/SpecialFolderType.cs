using Rexifer.Utility;

namespace Rexifer
{
  /// <summary>
  /// スペシャルフォルダを示す値が定義されている。
  /// </summary>
  public enum SpecialFolderType
  {
    /// <summary>
    /// None is 0 and marks a folder that is not special.
    /// </summary>
    None,
    /// <summary>
    /// コンパネフォルダを示す値
    /// </summary>
    MyComputerControlPanel,
    /// <summary>
    /// インターネットを示す値
    /// </summary>
    Internet,
    /// <summary>
    /// ゴミ箱フォルダを示す値
    /// </summary>
    RecycleBin,
    MyComputer,
    /// <summary>
    /// ネットワークドライブを一通り示す値
    /// </summary>
    Network,
    /// <summary>
    /// 共有ドキュメントフォルダを示す値
    /// </summary>
    SharedDocuments,
    /// <summary>
    /// マイドキュメントフォルダを示す値
    /// </summary>
    MyDocuments,
    /// <summary>
    /// These members take their values from their order after MyDocuments, so inserting a member
    /// shifts them.
    /// </summary>
    DesktopControlPanel,
    CurrentUserProfile,

  }
}
