/*
 * Chooses how files are moved: not at all, by extension, by format, or divided.
 */
using System.Drawing.Design;
using System.Windows.Forms.Design;
using Rexifer.Utility;
using System.Xml.Serialization;

namespace Rexifer
{
  /// <summary>
  /// ファイル移動の種類
  /// </summary>
  public enum FileMoveType
  {
    None,
    Extention,
    Format,
    Divide
  }
}
