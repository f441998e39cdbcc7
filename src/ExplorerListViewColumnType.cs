/*
 * Lists the columns the file list view can show, from names and paths to Exif and undo status.
 */
using System.Windows.Forms;
using Rexifer.Utility;

namespace Rexifer
{
  /// <summary>
  /// ファイルリスト表示用カラムの種類
  /// </summary>
  public enum ExplorerListViewColumnType
  {
    FileName,
    FullPath,
    NewFileName,
    DirectoryName,
    TypeName,
    FileLength,
    LastWriteTime,
    ExifStatus,
    FileAttr,
    UndoStatus
  }
}
