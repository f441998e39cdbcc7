/*
 * Selects whether file sizes are shown in bytes or in kilobytes.
 */
using System;
using System.Windows.Forms;
using Microsoft.Win32;
using Rexifer.Utility;
using System.Xml.Serialization;

namespace Rexifer
{
  /// <summary>
  /// ファイルサイズの表示単位
  /// </summary>
  public enum FileLengthUnit
  {
    Byte,
    KByte
  }
}
