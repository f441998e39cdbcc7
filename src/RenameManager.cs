/*
 * Defines rename results, where negative values mark failures and zero marks success, and the
 * delegate that starts a rename run over an array of Exif items.
 */
using System;
using System.Windows.Forms;
using Rexifer.Utility;


namespace Rexifer
{
  /// <summary> リネーム結果とそれに伴う状態をまとめた Enum </summary>
  public enum RenameStatus
  {
    /// <summary>失敗ファイルを表示します</summary>
    Failed = -2,

    /// <summary>重複したファイル名を生成する場合のエラー</summary>
    Repetition = -1,

    /// <summary>成功待ち</summary>
    Success = 0,
  }

  public delegate void RenameSequensStart(Exif[] exifItems);
}
