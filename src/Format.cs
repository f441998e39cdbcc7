/*
 * Defines which date and time to use and the value types a format field takes.
 */
using System;
using Rexifer.Utility;


namespace Rexifer
{
  public enum UseDateTime
  {
    Nothing,
    LastWrite,
    Start
  }

  public enum FormatType
  {
    String,
    UInt16,
    UInt32,
    Double,
    DateTime,
  }
}
