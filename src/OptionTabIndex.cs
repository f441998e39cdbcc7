/*
 * Indexes for the option form tabs: settings, format, file move and divide.
 */
using System.Windows.Forms;
using Microsoft.Win32;
using System.Xml.Serialization;
using System.ComponentModel.Design;
using Rexifer.Utility;

namespace Rexifer
{
  /// <summary>
  /// OptionForm形式不定
  /// </summary>
  public enum OptionTabIndex
  {
    Settings,
    Format,
    FileMove,
    Divide
  }
}
