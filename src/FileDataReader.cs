/*
 * Wraps a read-only BinaryReader over a file, with helpers that read fixed-size fields and throw
 * InvalidDataException when the file ends early. Integers are read little-endian unless the caller
 * passes bigendian, so a caller parsing a big-endian block must pass the flag on every call. Seek
 * and Position move and report the same underlying stream that the read helpers consume.
 */
using System;
using System.IO;
using System.Text;

/// <summary>
/// ファイル入力ストリーム
/// </summary>
public class FileDataReader : IDisposable
{
    // データリーダー
    private BinaryReader _reader = null;

    /// <summary>
    /// データリーダー
    /// </summary>
    public BinaryReader BinaryReader { get { return _reader; } }

    /// <summary>
    /// 入力ストリーム
    /// </summary>
    public Stream BaseStream { get { return _reader.BaseStream; } }

    /// <summary>
    /// 現在の位置
    /// </summary>
    public long Position { get { return _reader.BaseStream.Position; } }

    /// <summary>
    /// ストリームの長さ
    /// </summary>
    public long Length { get { return _reader.BaseStream.Length; } }

    /// <summary>
    /// コンストラクタ
    /// </summary>
    /// <param name="fullPath">ファイルパス</param>
    public FileDataReader(string fullPath)
    {
        // FileMode.Open throws if the file does not exist. The stream is owned by the reader and
        // is closed with it by Dispose.
        _reader = new BinaryReader(new FileStream(fullPath, FileMode.Open, FileAccess.Read));
    }

    /// <summary>
    /// デストラクタ
    /// </summary>
    ~FileDataReader()
    {
    }

    /// <summary>
    /// 破棄
    /// </summary>
    public void Dispose()
    {
        _reader.Dispose();
    }

    /// <summary>
    /// 指定位置にシーク
    /// </summary>
    /// <param name="offset">オフセット</param>
    /// <param name="origin">シーク位置</param>
    public void Seek(long offset, SeekOrigin origin)
    {
        _reader.BaseStream.Seek(offset, origin);
    }

    /// <summary>
    /// バイト列を取得
    /// </summary>
    /// <returns>バイト列</returns>
    public byte ReadByte()
    {
        return _reader.ReadByte();
    }

    /// <summary>
    /// バイト列を取得
    /// </summary>
    /// <param name="size">取得するバイト数</param>
    /// <returns>バイト列</returns>
    public byte[] ReadBytes(int size)
    {
        byte[] data = _reader.ReadBytes(size);
        // BinaryReader.ReadBytes returns a shorter array at end of stream instead of throwing, so
        // this check turns a truncated field into InvalidDataException.
        if (data.Length < size)
        {
            throw new InvalidDataException();
        }

        return data;
    }

    /// <summary>
    /// AsciiString文字列を取得
    /// </summary>
    /// <param name="size">取得するバイト数</param>
    /// <returns>文字列</returns>
    public string ReadAsciiString(int size)
    {
        byte[] data = _reader.ReadBytes(size);
        if (data.Length < size)
        {
            throw new InvalidDataException();
        }

        // Encoding.ASCII replaces any byte above 0x7F with a question mark.
        return Encoding.ASCII.GetString(data);
    }

    /// <summary>
    /// AsciiString文字列を取得
    /// </summary>
    /// <returns>文字列</returns>
    public string ReadAsciiString()
    {
        string str = string.Empty;
        char c;
        do
        {
            // Reads up to and including the terminating zero byte, which is consumed but not
            // returned. If the stream ends first, ReadByte throws EndOfStreamException. Bytes are
            // cast straight to char, so 0xE9 becomes 'é' here rather than '?' as in the sized
            // overload.
            c = (char)_reader.ReadByte();
            if (c != 0)
            {
                str += c;
            }

        } while (c != 0);

        return str;
    }

    /// <summary>
    /// Hex文字列を取得
    /// </summary>
    /// <param name="size">取得するバイト数</param>
    /// <returns>文字列</returns>
    public string ReadHexString(int size)
    {
        byte[] data = _reader.ReadBytes(size);
        if (data.Length < size)
        {
            throw new InvalidDataException();
        }

        // Two bytes 0xAB 0x01 format as "AB-01" and then become "ab01".
        return BitConverter.ToString(data).Replace("-", "").ToLower();
    }

    /// <summary>
    /// 符号なし2バイト整数を取得
    /// </summary>
    /// <param name="bigendian">BigEndianフラグ</param>
    /// <returns>整数</returns>
    public ushort ReadUInt16(bool bigendian = false)
    {
        byte[] data = _reader.ReadBytes(2);
        if (data.Length < 2)
        {
            throw new InvalidDataException();
        }

        if (bigendian)
        {
            // BitConverter uses host byte order, so this reversal assumes a little-endian host.
            // Big-endian bytes 01 02 become 02 01 and read as 258.
            Array.Reverse(data); // Big→Little変換
        }

        return BitConverter.ToUInt16(data, 0);
    }

    /// <summary>
    /// 符号なし4バイト整数を取得
    /// </summary>
    /// <param name="bigendian">BigEndianフラグ</param>
    /// <returns>数値</returns>
    public UInt32 ReadUInt32(bool bigendian = false)
    {
        byte[] data = _reader.ReadBytes(4);
        if (data.Length < 4)
        {
            throw new InvalidDataException();
        }

        if (bigendian)
        {
            Array.Reverse(data); // Big→Little変換
        }

        return BitConverter.ToUInt32(data, 0);
    }

    /// <summary>
    /// 符号なし8バイト整数を取得
    /// </summary>
    /// <param name="bigendian">BigEndianフラグ</param>
    /// <returns>整数</returns>
    public ulong ReadUInt64(bool bigendian = false)
    {
        ulong val;
        if (bigendian)
        {
            // In big-endian order the first four bytes are the high word, so 00 00 00 01 followed
            // by 00 00 00 02 yields 0x0000000100000002.
            val = (ulong)ReadUInt32(bigendian) << 32;
            val |= ReadUInt32(bigendian);
        }
        else
        {
            // In little-endian order the first word is the low half, mirroring the branch above.
            val = ReadUInt32(bigendian);
            val |= (ulong)ReadUInt32(bigendian) << 32;
        }
        return val;
    }
}
