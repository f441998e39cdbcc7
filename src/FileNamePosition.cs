/*
 * Picks a position within a file name: all of it, the head or the tail.
 */
using System.Windows.Forms;
using Rexifer.Utility;

namespace Rexifer
{
  /// <summary>
  /// ファイル名の中の位置
  /// </summary>
  public enum FileNamePosition
  {
    All,
    Head,
    Tail
  }
}
