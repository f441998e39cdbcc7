/*
 * Bit flags for file type filters; Image and Exif alias Jpeg, and All covers the low four bits.
 */
using System;


namespace Rexifer
{
  [Flags]
  public enum FilterExtention
  {
    None = 0,
    Jpeg = 1,
    Image = Jpeg,
    Exif = Jpeg,
    Movie = 2,
    Audio = 4,
    All = 0x0F,

    //未使用の属性
    Hidden = 0x00010000,
  }
}
