namespace Rexifer
{
  /// <summary>
  /// Default and Specification choose which set of extension spellings is used, not a letter case.
  /// </summary>
  public enum ChangeExtention
  {
    /// <summary>
    /// 拡張子を小文字に変換する
    /// </summary>
    Lower,
    /// <summary>
    /// 拡張子を大文字に変換する
    /// </summary>
    Upper,
    /// <summary>
    /// 拡張子を標準で定められたものに変換する
    /// </summary>
    Default,
    /// <summary>
    /// 拡張子をこのアプリで定められたものに変換する
    /// </summary>
    Specification
  }
}
