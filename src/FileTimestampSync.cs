/*
 * Bit flags choosing which file timestamps to sync; 3 means creation plus last write.
 */
using System;
using System.Security.AccessControl;


namespace Rexifer
{
  [Flags]
  public enum FileTimestampSync
  {
    None = 0,
    CreationTime = 1 << 0,
    LastWriteTime = 1 << 1,
    LastAccessTime = 1 << 2,
  }
}
