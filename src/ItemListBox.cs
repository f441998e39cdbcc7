using System;
using System.IO;
using System.Windows.Forms;

namespace Rexifer
{
  /// <summary>
  /// All equals Directory | File, so a test with HasFlag on either one passes.
  /// </summary>
  [FlagsAttribute]
  public enum ItemListTarget
  {
    Directory = 1,
    File = 2,
    All = 3,
  }

  /// <summary>
  /// Successの場合       ... 指定したディレクトリに移動出来た
  /// NotFoundの場合      ... 指定したディレクトリに移動出来なかった
  /// DriveNotFoundの場合 ... 指定したドライブが存在しない
  /// PathFaildの場合     ... ドライブレターではじまっていない
  /// NotParentの場合     ... 親ディレクトリが存在しない
  /// </summary>
  public enum MoveDirectoryResult
  {
    /// <summary>
    /// オブジェクトが選択されていない場合
    /// </summary>
    NotSelected = -5,

    /// <summary>
    /// 親ディレクトリが存在しない場合
    /// </summary>
    NotParent,

    /// <summary>
    /// 指定したドライブが存在しない場合
    /// </summary>
    DriveNotFound,

    /// <summary>
    /// ドライブレターで始まっていない場合
    /// </summary>
    PathFaild,

    /// <summary>
    /// オブジェクトが見つからなかった場合
    /// </summary>
    NotFound,

    /// <summary>
    ///  移動に成功した場合
    /// </summary>
    Success
  }
}
