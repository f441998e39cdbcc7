/*
 * Defines the tag identifiers used to ask for values from parsed Exif data, the result codes of an
 * Exif read, and plain structs for item location and item info entries. Most tag values are the
 * standard 16-bit Exif tag numbers. Values from 0xf0000 upward are pseudo tags for file
 * attributes, and they cannot clash with any 16-bit tag.
 */
using System;
using System.Collections.Generic;
using Rexifer.Utility;


namespace Rexifer
{
  /// <summary>
  /// Exifファイル情報構造体に保存されているタグの要求に使われる enum を定義。
  /// </summary>
  public enum DataTagId
  {
    ImageWidth = 0x0100,
    ImageHeight = 0x0101,
    Maker = 0x010f,
    Model = 0x0110,
    ExposureProgram = 0x8822,
    FNumber = 0x829d,
    ISO = 0x8827,
    ExposureTime = 0x829a,
    ExifVersion = 0x9000,
    ShutterSpeedValue = 0x9201,
    ApertureValue = 0x9202,
    OriginalDateTime = 0x9003,
    ExposureBiasValue = 0x9204,
    MaxApertureValue = 0x9205,
    LightSource = 0x9208,
    Flash = 0x9209,
    FocalLength = 0x920a,
    SubsecTime = 0x9290,
    SubsecTimeOriginal = 0x9291,
    SubsecTimeDigitized = 0x9292,
    ExifImageWidth = 0xa002,
    ExifImageHeight = 0xa003,
    WhiteBalance = 0xa403,
    FocalLengthIn35mmFilm = 0xa405,
    /// <summary>
    /// These two tags hold pointers to the Exif and GPS sub-directories, not picture values.
    /// </summary>
    ExifIFDPointer = 0x8769,
    GPSInfoIFDPointer = 0x8825,
    /// <summary>
    /// GPS tag numbers are small because they are numbered within the GPS directory. They still
    /// clash with no other member here.
    /// </summary>
    GPSLatitudeRef = 0x0001,
    GPSLatitude = 0x0002,
    GPSLongitudeRef = 0x0003,
    GPSLongitude = 0x0004,

    // 疑似ファイル属性タグ ここから
    FileName = 0xf0000,
    FileSize = 0xf0001,
    Extention = 0xf0002,
    // 疑似ファイル属性タグ ここまで
  }

  /// <summary>
  /// Exif情報の読み取り結果
  /// </summary>
  public enum ExifStatus
  {
    /// <summary>
    /// Values count up from -5, so NotFound is -5 and OK is 0, and every failure code is negative.
    /// </summary>
    NotFound = -5,
    CantOpen,
    InvalidLength,
    InvalidFormat,
    NoExif,
    OK
  }

  /// <summary>
  /// All fields are public. In a default struct the extents list is null, so code filling an entry
  /// must create the list first.
  /// </summary>
  struct ILocItem
  {
    public uint ID;
    public byte constructionMethod;
    public ushort dataReferenceIndex;
    public ulong baseOffset;
    public List<ILocItemExtent> extents;
  }

  struct ILocItemExtent
  {
    public ulong Index;
    public ulong Offset;
    public ulong Length;
  }

  struct InfeItem
  {
    public uint ID;
    public ushort ProtectionIndex;
    public string ItemType;
    public string ItemName;
  }

}
