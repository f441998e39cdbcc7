using System;
using System.Windows.Forms;


namespace Rexifer
{
  /// <summary>フォーム引数 予約</summary>
  public enum OwnerWindow { Main, FileList, Option, Undo, Progress, };

  /// <summary>起動ディレクトリ指定</summary>
  public enum StartupDirectory {
    /// <summary>最後に開いたディレクトリ</summary>
    Last,
    /// <summary>指定したディレクトリ</summary>
    Specification
  }

  /// <summary>起動フォーマット指定</summary>
  public enum StartupFormat
  {
    /// <summary>最後に选択したフォーマット</summary>
    Last,
    /// <summary>指定したフォーマット</summary>
    Select,
    /// <summary>指定しない</summary>
    None
  }

  /// <summary>
  /// 更新確認モード
  /// </summary>
  public enum UpdateCheckMode
  {
    /// <summary>
    /// スタートアップ
    /// </summary>
    Startup,
    /// <summary>
    /// ユーザー
    /// </summary>
    User
  }
}
