using System.Windows.Forms;

namespace Rexifer
{
  /// <summary>
  /// The values run from -3 to 2, so the unusable states Error, Repetition and ToLong are all
  /// negative and None is 0.
  /// </summary>
  public enum NewFileStatus
  {
    /// <summary>
    /// 指定された情報はファイル名として不完全な fileList.NewFileName は使用できません。
    /// </summary>
    Error = -3,

    /// <summary>
    /// 重複したファイル名を生成する fileList.NewFileName は使用できません。
    /// </summary>
    Repetition,

    /// <summary>
    /// ファイル名の長さがパス長の値より大きい fileList.NewFileName は使用できません。
    /// </summary>
    ToLong,

    /// <summary>
    ///  fileList.NewFileName に何も設定されていない状態です。
    /// </summary>
    None,

    /// <summary>
    /// 変更後と変更前のファイル名が同じです。
    /// </summary>
    Same,

    /// <summary>
    /// 指定されたファイル名は、リネーム処理に使用することができます。
    /// </summary>
    Ready


  }
}
