/*
 * Reads photo metadata (maker, model, exposure values, capture time, image size and GPS) from one
 * image file while the object is being constructed, and can then choose a destination folder from
 * those values. The constructor calls searchTiffHeader, which checks the leading bytes for JPEG,
 * bare TIFF, X3F, RAF or a box-based container (walked by parseHEIF), and collects every TIFF
 * header offset it finds in _tiffHeaderAddresses. Each offset is passed to getTiffExif, which
 * reads the byte order and walks the IFDs through getTiffIFD; wanted entries are decoded by
 * setExifData and stored by setData. When no TIFF data is found, an XMP CreateDate or the shell's
 * media-created column can still supply the capture time. With a status of OK and divide-moving
 * enabled, compareData matches the stored values against the configured rules.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.IO;
using System.Text.RegularExpressions;
using System.Runtime.InteropServices;

namespace Rexifer
{
	/// <summary>
	/// All parsing state (found header offsets, visited IFD offsets, the GPS flag and the last
	/// F-number) is kept in instance fields that only the constructor's run fills, so each instance
	/// serves a single file.
	/// </summary>
	public class Exif
	{
		/// <summary>
		/// Exif 情報の読み込み状態
		/// </summary>
		public ExifStatus Status { get; set; }

		/// <summary>
		/// 親画面
		/// </summary>
		public Object Parent { get; set; }

		/// <summary>
		/// 画像のフルパス
		/// </summary>
		public string FilePath { get; set; }

		/// <summary>
		/// ファイルの更新状態
		/// </summary>
		public NewFileStatus FileStatus { get; set; }

		/// <summary>
		/// 新ファイルフルパス（文字列）
		/// </summary>
		public string NewFileFullName
		{
			get
			{
				// String concatenation treats a null directory as empty, so with no directory set
				// the result starts with a backslash; with "D:\Out" and "a.jpg" it gives
				// "D:\Out\a.jpg".
				return NewFileDirectory + "\\" + NewFileName;
			}
		}

		/// <summary>
		/// 新ディレクトリ
		/// </summary>
		public string NewFileDirectory { get; set; }

		/// <summary>
		/// 新ファイル名
		/// </summary>
		public string NewFileName { get; set; }

		/// <summary>
		/// 新ファイル拡張子
		/// </summary>
		public string NewFileExtention { get; set; }

		/// <summary>
		/// ファイル情報(プロパティなどから読み込んだファイル名やフルパスなど) 
		/// </summary>
		public FileInfo FileInfo { get; set; }

		/// <summary>
		/// 実際の形式
		/// </summary>
		private string _ftyp;

		/// <summary>
		/// HEIF の Exif アイテム情報
		/// </summary>
		private InfeItem _infeExif;

		/// <summary>
		/// Exif バージョン
		/// </summary>
		public string ExifVersion { get; set; }

		/// <summary>
		/// メーカー
		/// </summary>
		public string Maker { get; set; }

		/// <summary>
		/// モデル
		/// </summary>
		public string Model { get; set; }

		/// <summary>
		/// 露出プログラム
		/// </summary>
		public ushort? ExposureProgram { get; set; }

		/// <summary>
		/// F値
		/// </summary>
		public double? FNumber {get; set; }

		/// <summary>
		/// ISO感度
		/// </summary>
		public ushort? ISO { get; set; }

		/// <summary>
		/// 露出時間
		/// </summary>
		public double? ExposureTime { get; set; }

		/// <summary>
		/// シャッター速度
		/// </summary>
		public double? ShutterSpeedValue { get; set; }

		/// <summary>
		/// 撮影日時
		/// </summary>
		public DateTime OriginalDataTime { get; set; }

		/// <summary>
		/// サブ秒番号
		/// </summary>
		public double? SubsecTimeOriginal { get; set; }

		/// <summary>
		/// 露出補正
		/// </summary>
		public double? ExposureBiasValue { get; set; }

		/// <summary>
		/// 最大絞り値
		/// </summary>
		public double? MaxApertureValue { get; set; }

		/// <summary>
		/// 光源
		/// </summary>
		public ushort? LightSource { get; set; }

		/// <summary>
		/// フラッシュ
		/// </summary>
		public ushort? Flash { get; set; }

		/// <summary>
		/// 焦点距離(mm)
		/// </summary>
		public double? FocalLength { get; set; }

		/// <summary>
		/// 35mm換算
		/// </summary>
		public ushort? FocalLengthIn35mmFilm { get; set; }

		/// <summary>
		/// 実質時の画像の幅
		/// </summary>
		public uint? ImageWidth { get; set; }

		/// <summary>
		/// 実質時の画像の高さ
		/// </summary>
		public uint? ImageHeight { get; set; }

		/// <summary>
		/// ホワイトバランス
		/// </summary>
		public ushort? WhiteBalance { get; set; }

		/// <summary>
		/// GPS緯度の参照
		/// </summary>
		public string GPSLatitudeRef { get; set; }

		/// <summary>
		/// GPS緯度
		/// </summary>
		public double[] GPSLatitude { get; set; }

		/// <summary>
		/// GPS経度の参照
		/// </summary>
		public string GPSLongitudeRef { get; set; }

		/// <summary>
		/// GPS経度
		/// </summary>
		public double[] GPSLongitude { get; set; }

		#region 他のフォーマット対応で増加したフィールド

		/// <summary>
		/// TIFF ヘッダーがあるアドレス
		/// </summary>
		private List<Int64> _tiffHeaderAddresses = new List<Int64>();

		/// <summary>
		/// HEIF の Exif に XMP が含まれているか
		/// </summary>
		private bool _hasXMP = false;

		/// <summary>
		/// 解析できる Exif情報が含まれないがプロパティには情報がある場合
		/// プロパティから情報を取得したか
		/// </summary>
		private bool _hasDetails = false;

		/// <summary>
		/// データ型ごとの 1 要素のバイト数
		/// </summary>
		private int[] _dataFormatSize = new int[] { 1, 1, 2, 4, 8, 1, 1, 2, 4, 8, 4, 8 };

		/// <summary>
		/// GPS IFD があるか
		/// </summary>
		private bool _hasGPSInfoIFD = false;

		/// <summary>
		/// 読み込み済みの IFD の位置
		/// </summary>
		private List<Int64> _ifdAddresses = new List<Int64>();

		/// <summary>
		/// HEIF の「形式によるサイズ」を示すフィールド
		/// </summary>
		private const int _boxSizeOn32bit = 4;

		/// <summary>
		/// ApertureValue 計算用に保持する F値
		/// </summary>
		private double _rawFNumber { get; set; }

		#endregion

		/// <summary>
		/// Exif読み込みクラス
		/// </summary>
		/// <param name="fullPath">フルパス</param>
		public Exif(string fullPath)
		{
			this.FilePath = fullPath;
			this.FileInfo = new FileInfo(fullPath);
			// Starts as the current extension, so a rename keeps it unless something changes it
			// later.
			this.NewFileExtention = this.FileInfo.Extension; // 初期化
			this.FileStatus = NewFileStatus.None;

			// ファイルが存在しないなら終了
			if (! File.Exists(fullPath))
			{
				// A missing file opens no reader, so every metadata property keeps its default
				// value.
				this.Status = ExifStatus.NotFound;
				return;
			}

            // One reader serves both the header search and every header parse; the using block
            // closes it before the folder matching below runs.
            using (FileDataReader reader = new FileDataReader(fullPath))
            {
                // 先頭位置 or Exif 開始位置と判断できる場所を抽出する
                reader.Seek(0, SeekOrigin.Begin);
                // Exif データを探して見つかったアドレスに格納する
                searchTiffHeader(reader);

                // Tiff ヘッダのコレクションを回し Exif情報があるか調べる
                foreach (Int64 address in _tiffHeaderAddresses)
                {
                    // All offsets are parsed into the same instance, so a later header can
                    // overwrite values from an earlier one, except the capture time, which setData
                    // keeps once set; IFDs at an already visited position are skipped.
                    getTiffExif(reader, address);
                }
            }

			// 情報があるなら移動動作をする
			if (this.Status == ExifStatus.OK)
			{
				// ファイルを移動する設定があるなら処理する
				if (Settings.Current.MoveAfterRename && Settings.Current.MoveType == FileMoveType.Divide)
				{
					// compareData leaves NewFileDirectory null when no rule matches.
					this.compareData();
				}
			}
		}

		#region Exif探索関連メソッド

		/// <summary>
		/// 形式に合わせて「Tiff ヘッダー」を探し存在する位置をフィールドに格納する
		/// </summary>
		/// <param name="reader">ファイルリーダー</param>
		/// <returns>OK = true; Error = false;</returns>
		private bool searchTiffHeader(FileDataReader reader)
		{
			byte[] buffers;
			bool isJpeg = false; // JPEG 形式か
			// isSearch forces a byte scan for FF E1 even when the ExifSearch setting is off;
			// isContinue records that the scan has already placed the reader just after that
			// marker.
			bool isSearch = false; // Exif 位置を探すか (フォーマット走査で失敗している場合など）
			bool isContinue = false; // 先頭にジャンプする必要があるか

			try
			{
				// フォーマット判定
				buffers = reader.ReadBytes(4);

				// JPEG の場合
				if (buffers[0] == 0xFF && buffers[1] == 0xD8)
				{
					// buffers keeps the first four bytes, and the marker walk further down starts
					// from them.
					isJpeg = true;
				}
				// TIFFの場合
				else if (buffers[0] == 0x49 && buffers[1] == 0x49) // II: Intel byte order, LSB first
				{
					// A bare TIFF file starts with its own header, so offset 0 is recorded and no
					// scanning is needed.
					this._tiffHeaderAddresses.Add(0);
					return true;
				}
				else if (buffers[0] == 0x4d && buffers[1] == 0x4d) // MM: Motorola byte order, MSB first
				{
					// Same as the Intel case: the header is at offset 0.
					this._tiffHeaderAddresses.Add(0);
					return true;
				}
				// X3F形式か
				else if (buffers[0] == 0x46 && buffers[1] == 0x4F && buffers[2] == 0x56 && buffers[3] == 0x62) // FOVb
				{
					// X3F ヘッダ--------------------
					buffers = reader.ReadBytes(4);
					// BitConverter reads the version in machine byte order; the value then selects
					// a fixed offset for the "SECi" check below.
					uint ver = BitConverter.ToUInt32(buffers, 0);
					int offset = -1;
					// Two version values map to 232 and one to 264; any other value above 131072
					// is rejected with NoExif, and anything at or below it uses 40.
					if (ver == 131074 || ver == 131073)
					{
						offset = 232;
					}
					else if (ver == 131075)
					{
						offset = 264;
					}
					else if (131072 < ver)
					{
						Debugger.Add("Unsupported X3F format version " + ver);
						this.Status = ExifStatus.NoExif;
						return false;
					}
					else
					{
						offset = 40;
					}

					// The offset plus the bytes read after it must fit in the file; the thrown
					// InvalidDataException becomes InvalidLength in the catch below.
					if (reader.Length < (offset + 8))
					{
						throw new System.IO.InvalidDataException();
					}

					// X3F ヘッダ-------------------- END
					reader.Seek(offset, SeekOrigin.Begin);
					buffers = reader.ReadBytes(4);
					// Without "SECi" at that offset neither flag is set, so the ExifSearch setting
					// alone decides whether a scan happens.
					if (buffers[0] == 0x53 && buffers[1] == 0x45 && buffers[2] == 0x43 && buffers[3] == 0x69) // SECi
					{
						if (reader.Length < (reader.Position + 24))
						{
							throw new System.IO.InvalidDataException();
						}
						// Skips 24 bytes past the tag; if the next bytes start with FF D8 they are
						// walked as an embedded JPEG, otherwise the byte scan is requested.
						reader.Seek(24, SeekOrigin.Current);
						buffers = reader.ReadBytes(4);
						if (buffers[0] == 0xFF && buffers[1] == 0xD8)
						{
							isJpeg = true; // JPEG として処理する
						}
						else
						{
							isSearch = true; // Exif を探す合図を入れる
						}
					}
				}
				// FUJIFILM RAF の場合
				else if (buffers[0] == 0x46 && buffers[1] == 0x55 && buffers[2] == 0x4A && buffers[3] == 0x49) // FUJI
				{
					// Exif を探す
					isSearch = true;
				}
				// HEIF/AVIF の場合
				else
				{
					// ボックスサイズ読み込み
					this.parseHEIF(reader, 0);
					// A recorded header offset or an XMP capture time ends the search with
					// success; the reader position is not needed afterwards.
					if (0 < this._tiffHeaderAddresses.Count || _hasXMP) // Exif がある
					{
						return true; // こっちはファイルに触れないので return
					}

					// Last resort for unrecognised formats: a parsed shell column value sets the
					// capture time and Status OK without recording any offset, so the
					// constructor's parse loop then does nothing.
					this._hasDetails = getDetails();
					if (this._hasDetails)
					{
						return true; // プロパティから日時を取得できた
					}
				}

				// -----------------------------------
				if (!isJpeg)
				{
					if (isSearch || Settings.Current.ExifSearch)
					{
						reader.Seek(0, SeekOrigin.Begin);
						// 指定サイズ分を走査して場所を探す
						buffers = reader.ReadBytes(Settings.Current.ExifSearchSize);
						// Scans the first ExifSearchSize bytes for FF E1; a pair at index 100
						// moves the reader to 102 and the header offset becomes 102 + 2 + 6 = 110.
						// With no pair found, isContinue stays false and the marker check below
						// decides.
						for (int i = 0; i + 1 < buffers.Length; i++)
						{
							if (buffers[i] == 0xFF && buffers[i + 1] == 0xE1)
							{
								reader.Seek(i + 2, SeekOrigin.Begin);
								isContinue = true;
								break;
							}
						}
					}
					else
					{
						// Unrecognised format with searching disabled and not requested gives
						// NoExif.
						this.Status = ExifStatus.NoExif;
						return false;
					}
				}

				// -----------------------------------
				if (!isContinue && (buffers[2] != 0xFF || buffers[3] != 0xE1))
				{
					// FF E1以外を見つけたら移動して探す
					while (buffers[0] == 0xFF && buffers[1] != 0xE1)
					{
						// Walks JPEG segments by their big-endian lengths. From FF D8 FF E0 with
						// the reader at 4, a length of 0x0010 skips 14 bytes to offset 20; FF E1
						// read there ends the loop and the header offset becomes 22 + 2 + 6 = 30.
						// The loop also ends on any pair not starting with FF.
						UInt16 size = reader.ReadUInt16(true); // Big Endian として読み込む
						reader.Seek(size - 2, SeekOrigin.Current);
						buffers = reader.ReadBytes(2);
					}

					// Reaching a non-marker pair, or a marker other than FF E1, means no Exif
					// segment was found.
					if (buffers[0] != 0xFF || buffers[1] != 0xE1)
					{
						this.Status = ExifStatus.NoExif;
						return false;
					}
				}
				// Skips the two-byte segment length and the six-byte Exif identifier that come
				// before the TIFF header; with FF E1 in bytes 2 and 3 and the reader at 4, the
				// header is at 12.
				this._tiffHeaderAddresses.Add(reader.Position + 2 + 6);
				return true;
			}
			catch (InvalidDataException e)
			{
				// A length check failed while inside an X3F header.
				this.Status = ExifStatus.InvalidLength;
				Debugger.Add(e.ToString());
				return false;
			}
			catch (Exception e)
			{
				// Any other read failure is reported as CantOpen and logged.
				this.Status = ExifStatus.CantOpen;
				Debugger.Add(e.ToString());
				return false;
			}
		}

		/// <summary>
		/// HEIF ファイルを解析する
		/// </summary>
		/// <param name="reader"></param>
		/// <returns></returns>
		private bool parseHEIF(FileDataReader reader, Int64 startAddress)
		{
			// Walks sibling boxes from startAddress: each pass reads a box header, handles known
			// types, then seeks to the box end held in address. Container types start a nested
			// walk right after their header.
			reader.Seek(startAddress, SeekOrigin.Begin);
			while (reader.Position < reader.Length)
			{
				long address = reader.Position;
				int offsetByBoxSize = _boxSizeOn32bit;
				long boxSize = reader.ReadUInt32(true);
				// A size of 0 stops the walk with false.
				if (boxSize < 1) return false; // エラー

				// A size field of 1 means a 64-bit size follows as two big-endian halves; high 0
				// and low 0x20 give 32. offsetByBoxSize then becomes 8 for the XMP length below.
				if (boxSize == 1) // 64bit box_sizeを使用する
				{
					long highBoxSize = reader.ReadUInt32(true);
					long lowBoxSize = reader.ReadUInt32(true);

					boxSize = (highBoxSize << 32) | lowBoxSize;
					offsetByBoxSize = 8;
					address += 8;
				}

				address += boxSize;
				// A box whose computed end is negative, or at or past the end of the file, stops
				// the walk with false.
				if (address < 0 || reader.Length <= address) return false; // エラー

				string boxType = reader.ReadAsciiString(4);

				switch (boxType)
				{
					case "ftyp":
						// Keeps the four bytes that follow the box type.
						this._ftyp = reader.ReadAsciiString(4);
						break;
					case "moov":
					case "udta":
					case "free":
						// These types are entered directly after their header; the nested walk
						// starts at the current position.
						this.parseHEIF(reader, reader.Position);
						break;
					case "meta":
						// meta carries a four-byte version and flags field that must be read
						// before its child boxes begin.
						uint temp = reader.ReadUInt32(true);
						byte ver = (byte)(temp >> 24);
						uint flags = temp & 0x00FFFFFF;
						this.parseHEIF(reader, reader.Position);
						break;
					case "CNTH": // サムネ
						this.parseHEIF(reader, reader.Position);
						break;
					case "CNDA": // サムネ
						// The box content goes to searchTiffHeader at the current position, which
						// checks it for an embedded JPEG; returning true ends this level of the
						// walk.
						this.searchTiffHeader(reader);
						return true;
					case "iinf":
						// iinf is followed by an entry count that is 2 bytes wide for version 0
						// and 4 bytes otherwise; the entries are then walked as child boxes.
						uint len = reader.ReadUInt32(true);
						byte version = (byte)(len >> 24);
						uint flags2 = len & 0x00FFFFFF;
						int offset = (0 < version ? 4 : 2);

						uint entryCount;
						if (offset == 2)
						{
							entryCount = reader.ReadUInt16(true);
						}
						else
						{
							entryCount = reader.ReadUInt32(true);
						}

						this.parseHEIF(reader, reader.Position);
						break;
					case "infe": // item
						// Versions 0 and 1 carry a 16-bit ID and three null-terminated strings;
						// version 2 uses a 16-bit ID and later versions a 32-bit one, each
						// followed by a four-character item type. An item typed "Exif" has its ID
						// kept for the iloc box.
						uint len3 = reader.ReadUInt32(true);
						byte version3 = (byte)(len3 >> 24);
						uint flags3 = len3 & 0x00FFFFFF;
						uint itemId;

						switch (version3)
						{
							case 0:
							case 1:
								{
									itemId = reader.ReadUInt16(true);
									ushort itemProtectionIndex = reader.ReadUInt16(true);
									string itemName = reader.ReadAsciiString();
									string contentType = reader.ReadAsciiString();
									string contentEncoding = reader.ReadAsciiString();
								}
								break;
							default:
								{
									if (version3 == 2)
									{
										itemId = reader.ReadUInt16(true);
									}
									else
									{
										itemId = reader.ReadUInt32(true);
									}
									ushort itemProtectionIndex = reader.ReadUInt16(true);
									string itemType = reader.ReadAsciiString(4);
									string itemName = reader.ReadAsciiString();

									if (itemType == "Exif")
									{
										this._infeExif.ID = (uint)itemId;
										this._infeExif.ProtectionIndex = itemProtectionIndex;
										this._infeExif.ItemType = itemType;
										this._infeExif.ItemName = itemName;
									}
								}
								break;
						}

						break;
					case "iloc":
						// The 16-bit field holds four nibbles: widths of offset, length and base
						// offset, plus index from version 2. For example, 0x4400 gives 4-byte
						// offsets and lengths with no base offset or index. Only widths 4 and 8
						// are read; any other width leaves the value 0 and reads no bytes.
						uint ver_flags = reader.ReadUInt32(true);
						byte locVer = (byte)(ver_flags >> 24);
						uint locFlags = ver_flags & 0x00FFFFFF;

						UInt16 lengthFieldSize = reader.ReadUInt16(true);
						int offsetSize = (lengthFieldSize >> 12) & 0xF;
						int lengthSize = (lengthFieldSize >> 8) & 0xF;
						int baseOffsetSize = (lengthFieldSize >> 4) & 0xF;
						int indexSize = 0;
						if (1 < locVer) indexSize = lengthFieldSize & 0xF;

						uint itemCount = 0;
						if (locVer < 2)
						{
							itemCount = reader.ReadUInt16(true);
						}
						else
						{
							itemCount = reader.ReadUInt32(true);
						}
						// More than 1024 items ends the walk with false.
						if (1024 < itemCount) return false; // 件数が多すぎる場合はエラー

						List<ILocItem> locItems = new List<ILocItem>();
						for (int i = 0; i < itemCount; i++)
						{
							ILocItem itemItem = new ILocItem();

							uint locItemId = 0;
							if (locVer < 2)
							{
								locItemId = reader.ReadUInt16(true);
							}
							else
							{
								locItemId = reader.ReadUInt32(true);
							}
							itemItem.ID = locItemId;

							if (0 < locVer)
							{
								lengthFieldSize = reader.ReadUInt16(true);
								// From version 1, each item has a construction method in the low
								// nibble of a 16-bit field.
								itemItem.constructionMethod = (byte)(lengthFieldSize & 0xF);
							}
							itemItem.dataReferenceIndex = reader.ReadUInt16(true);
							ulong baseOffset = 0;
							if (baseOffsetSize == 4)
							{
								baseOffset = reader.ReadUInt32(true);
							}
							else if (baseOffsetSize == 8)
							{
								baseOffset = reader.ReadUInt64(true);
							}
							itemItem.baseOffset = baseOffset;

							UInt16 extentCount = reader.ReadUInt16(true);
							// More than 32 extents in one item ends the walk with false.
							if (32 < extentCount) return false; // extentCount が 32 を超える場合はエラー
							itemItem.extents = new List<ILocItemExtent>();
							for (int j = 0; j < extentCount; j++)
							{
								ILocItemExtent extentItem = new ILocItemExtent();
								if (0 < locVer && 0 < indexSize)
								{
									ulong extentIndex = 0;
									if (indexSize == 4)
									{
										extentIndex = reader.ReadUInt32(true);
									}
									else if (indexSize == 8)
									{
										extentIndex = reader.ReadUInt64(true);
									}
									extentItem.Index = extentIndex;
								}

								ulong extentOffset = 0;
								if (offsetSize == 4)
								{
									extentOffset = reader.ReadUInt32(true);
								}
								else if (offsetSize == 8)
								{
									extentOffset = reader.ReadUInt64(true);
								}
								extentItem.Offset = extentOffset;

								ulong extentLength = 0;
								if (lengthSize == 4)
								{
									extentLength = reader.ReadUInt32(true);
								}
								else if (lengthSize == 8)
								{
									extentLength = reader.ReadUInt64(true);
								}
								extentItem.Length = extentLength;

								itemItem.extents.Add(extentItem);
							}

							locItems.Add(itemItem);
						}

						foreach (var item in locItems)
						{
							// Check Exif ID
							if (item.ID == this._infeExif.ID) // Exif
							{
								foreach (var ext in item.extents)
								{
									if (0 < ext.Length)
									{
										reader.Seek((long)(item.baseOffset + ext.Offset), SeekOrigin.Begin);

										// Base plus extent offset, plus 10 bytes for a 4-byte
										// size, "Exif" and two zero bytes; an extent at 5000 gives
										// 5010. Each offset is recorded once.
										long tiffAddr = reader.Position + 4 /* size */ + 4 /* Exif */ + 2 /* 00 00 */;
										if (this._tiffHeaderAddresses.IndexOf(tiffAddr) < 0)
										{
											this._tiffHeaderAddresses.Add(reader.Position + 4 + 4 + 2); // ファイル上の Exif 開始の位置が MM or II からなので
										}
									}
								}
							}
						}

						// Returns right after iloc, so later boxes at this level are not visited.
						return true;

					case "uuid":
						// The 16 bytes become lower-case hex without hyphens and are compared with
						// two known IDs: one is walked as nested boxes, the other read as XMP
						// text.
						string uuid = reader.ReadHexString(16).Replace("-", "").ToLower();
						if (uuid == "85c0b687820f11e08111f4ce462b6a48") // Canon
						{
							this.parseHEIF(reader, reader.Position);
						}
						else if (uuid == "be7acfcb97a942e89c71999491e3afac") // XMP
						{
							// Text length is the box size minus the size-field width minus 18; a
							// 32-bit box of 1000 bytes reads 978 characters.
							string xmp = reader.ReadAsciiString((int)(boxSize - offsetByBoxSize - 18)); // RDF の開始は uuid + バージョンの 18バイト分が必要
							this._hasXMP = this.parseXMP(xmp);
						}
						break;

					case "CMT1":
					case "CMT2":
					case "CMT3":
					case "CMT4":
						// TIFF data is taken to start right after the box type; each position is
						// recorded once.
						if (this._tiffHeaderAddresses.IndexOf(reader.Position) < 0)
						{
							this._tiffHeaderAddresses.Add(reader.Position);
						}
						break;
					case "idat":
					default:
						break;
				}

                // Jumps to the box end computed above, however many bytes the case read.
                reader.Seek(address, SeekOrigin.Begin);
			}
			return true;
		}

		/// <summary>
		/// XMP を分解し中に含まれる CreateDate を抽出する
		/// </summary>
		/// <param name="xmp"></param>
		/// <returns></returns>
		private bool parseXMP(string xmp)
		{
			// Lazily captures the quoted attribute value after xmp:CreateDate=, ignoring case, and
			// parses it with DateTime.TryParse in the current culture.
			Regex reg = new Regex("xmp:CreateDate=\"(.*?)\"", RegexOptions.IgnoreCase);
			Match match = reg.Match(xmp);
			if (match.Success)
			{
				DateTime dt;
				if (DateTime.TryParse(match.Groups[1].Value, out dt))
				{
					// Once this is set, setData's OriginalDateTime case keeps it, because Ticks is
					// already above 0.
					this.OriginalDataTime = dt;
					return true;
				}
			}
			return false;
		}

		#endregion

		#region Tiff ヘッダ以下 Exif取得処理

		/// <summary>
		/// EXIFデータを読み込む
		/// </summary>
		/// <param name="reader">ファイルリーダー</param>
		/// <param name="startAddr">ストリーム開始位置</param>
		/// <returns>0=正常終了, -1;エラー</returns>
		private int getTiffExif(FileDataReader reader, Int64 startAddr)
		{
			try
			{
				// endian変換したオブジェクト用のデータ
				uint uTmpData = 0;
				byte[] bytes = new byte[1];
				byte[] bTmpVal = new byte[1];

				// Tiff ヘッダのあるそれぞれの開始位置を先頭にして IFD以下を取得する
				reader.Seek(startAddr, SeekOrigin.Begin);

				// バイトオーダー取得
				ByteOrder order = this.getByteOrder(reader.ReadBytes(2));
				// Unknown byte order returns -1 before anything else is read.
				if (order == ByteOrder.Unknown)
				{
					return -1;
				}

				// 2バイト（0x002A）をスキップする
				reader.Seek(2, SeekOrigin.Current);

				// 第 0 IFD へのオフセットを取得
				uTmpData = reader.ReadUInt32(order == ByteOrder.MM);

				// 取得した IFD へのオフセットに移動する
				reader.Seek(startAddr + uTmpData, SeekOrigin.Begin);

				// 探索
				this.getTiffIFD(reader, startAddr, order, IFD.First);
				return 0;
			}
			catch (Exception e)
			{
				Debugger.Add(e.Message);
				return -1;
			}
		}

		/// <summary>
		/// IFD以下の値を取得する
		/// </summary>
		/// <param name="reader">ファイルリーダー</param>
		/// <returns>0=正常終了, -1;エラー</returns>
		private int getTiffIFD(FileDataReader reader, Int64 startAddr, ByteOrder order, IFD ifd)
		{
			try
			{
				// 読み込み済みの IFD は再度読み込まない
				if (0 <= this._ifdAddresses.IndexOf(reader.Position))
				{
					return 0;
				}
				this._ifdAddresses.Add(reader.Position);

				// 指定バイトオーダーで指定位置の数値から取得する
				UInt16 UsEntryCnt = reader.ReadUInt16(order == ByteOrder.MM);

				int i = 0;
				while (i < UsEntryCnt)
				{
					// Exif情報から対象データのIDを取得する
					DataTagId tagId = (DataTagId)reader.ReadUInt16(order == ByteOrder.MM);

					// 取得するキー値でない場合、移動してスキップ
					if (ifd != IFD.GPS && ! this.isGetTagId(tagId))
					{
						// 残りをスキップ
						reader.Seek(8 + 2, SeekOrigin.Current);
					}
					// 取得するキー値でない場合、移動してスキップ
					else if (ifd == IFD.GPS && ! this.isGetGPSTagId(tagId))
					{
						// 残りをスキップ
						reader.Seek(8 + 2, SeekOrigin.Current);
					}
					else
					{
						// データ型
						DataFormat format = (DataFormat)reader.ReadUInt16(order == ByteOrder.MM);

						// データ数
						uint count = reader.ReadUInt32(order == ByteOrder.MM);

						// データバイト数
						if (0 < format && _dataFormatSize.Length > ((int)format - 1) && count >= 1)
						{
							// Only formats 1–12 with a count of at least 1 are sized. The byte
							// length is the element size times the count: UnsignedRational (5)
							// with count 3 gives 8 × 3 = 24.
							ulong totalByteLength = (ulong)_dataFormatSize[(int)format - 1] * count;
							if ((ulong)reader.Length < totalByteLength)
							{
								// ファイルサイズを超えるデータは読み込まない
								reader.Seek(4, SeekOrigin.Current);
								i++;
								continue;
							}
							uint dataByteLength = (uint)totalByteLength;

							// データが入る領域のバイト数
							Int64 savePos = reader.Position;
							byte[] bytes;

							// Up to four bytes are stored inline in the value field; longer data
							// lies at startAddr plus the offset, so an ASCII count of 20 with
							// offset 200 and a header at 30 is read from 230.
							if (dataByteLength <= 4)
							{
								bytes = reader.ReadBytes((int)dataByteLength);
							}
							else
							{
								// 次に取り出す「値」は「オフセット」なので指定の Exif ブロック開始位置を起点に指定
								uint nextStartOffset = reader.ReadUInt32(order == ByteOrder.MM);
								reader.Seek(startAddr + nextStartOffset, SeekOrigin.Begin);
								bytes = reader.ReadBytes((int)dataByteLength);
							}

							// Returns to just past the value field, which is the next entry,
							// whichever way the data was read.
							reader.Seek(savePos, SeekOrigin.Begin);
							reader.Seek(4, SeekOrigin.Current);

							// タグの値で分岐
							if (tagId == DataTagId.ExifIFDPointer)
							{
								// Pointer values are converted from big-endian when needed; the
								// position is saved, the sub-IFD is walked, and the position is
								// restored so this loop can continue.
								uint nextSubIfdPointer = 0;
								if (order == ByteOrder.MM) bytes = this.convertBytesEndian(bytes);
								nextSubIfdPointer = BitConverter.ToUInt32(bytes, 0);
								savePos = reader.Position;
								reader.Seek(startAddr + nextSubIfdPointer, SeekOrigin.Begin);
								this.getTiffIFD(reader, startAddr, order, IFD.Exif);
								reader.Seek(savePos, SeekOrigin.Begin);
							}
							else if (tagId == DataTagId.GPSInfoIFDPointer)
							{
								uint nextSubIfdPointer = 0;
								if (order == ByteOrder.MM) bytes = this.convertBytesEndian(bytes);
								nextSubIfdPointer = BitConverter.ToUInt32(bytes, 0);
								// Set before the GPS walk, because setExifData and setData store
								// GPS values only when this flag is true.
								this._hasGPSInfoIFD = true;
								savePos = reader.Position;
								reader.Seek(startAddr + nextSubIfdPointer, SeekOrigin.Begin);
								this.getTiffIFD(reader, startAddr, order, IFD.GPS);
								reader.Seek(savePos, SeekOrigin.Begin);
							}
							else
							{
								// 取得した情報をプロパティに格納する
								this.setExifData(bytes, tagId, order, format, count);
							}
						}
						else
						{
							// 型が不明なデータは値 (4バイト) を読み飛ばし、次のエントリへ進む
							reader.Seek(4, SeekOrigin.Current);
						}
					}
					i++;
				}
			}
			catch (Exception e)
			{
				Debugger.Add(e.Message);
			}

			// Exceptions are logged and end this IFD's walk; values already stored remain, and
			// callers always receive 0.
			return 0;
		}

		/// <summary>
		/// ファイルの内部ではなくプロパティの情報から取得する
		/// </summary>
		/// <returns></returns>
		private bool getDetails()
		{
			// A negative column index means the column is unavailable, and no lookup is made.
			if (Utility.OS.DetailsColumnMediaCreated < 0)
			{
				return false;
			}

			string detailsData = ShellAPI.GetDetailsOf(this.FilePath, Utility.OS.DetailsColumnMediaCreated);
			if (! string.IsNullOrEmpty(detailsData))
			{
				DateTime dt;

				// Parses the column text in the current culture; success sets the capture time and
				// Status OK.
				if (DateTime.TryParse(detailsData, out dt))
				{
					this.OriginalDataTime = dt;

					this.Status = ExifStatus.OK;
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Exif の値を変換してプロパティに格納する
		/// </summary>
		/// <param name="bytes"></param>
		/// <param name="tagId"></param>
		/// <param name="order"></param>
		/// <param name="format"></param>
		/// <param name="count"></param>
		/// <returns></returns>
		private int setExifData(byte[] bytes, DataTagId tagId, ByteOrder order, DataFormat format, uint count)
		{
			object result = null;

			switch (format)
			{
				case DataFormat.AsciiString:
					{
						// Trailing NULs are trimmed first, then ideographic spaces (U+3000), then
						// ASCII spaces.
						string data = Encoding.ASCII.GetString(bytes);
						// 末尾の NULL 文字や空白を削除する
						if (!string.IsNullOrEmpty(data))
						{
							// NULL 文字を削除
							data = data.TrimEnd('\0');
							// 全角スペースの場合は消す
							data = data.TrimEnd((char)(0x3000));
							data = data.TrimEnd((char)(0x0020));

							if (tagId == DataTagId.Maker || tagId == DataTagId.Model)
							{
								// ファイル名で認められない文字が含まれているか
								if (FileControl.HasInvalidChars(data))
								{
									// Maker and Model that contain characters invalid in file
									// names are escaped, so the stored strings can differ from the
									// raw tag text.
									data = FileControl.EscapeFileName(data);
								}
							}
						}
						result = data;
					}
					break;
				case DataFormat.UnsignedShort:
					{
						ushort data = 0;

						// もし MSBFirst 順のバイトなら反転する
						if (order == ByteOrder.MM) bytes = this.convertBytesEndian(bytes);
						// Reads the first two bytes after any reversal: big-endian 00 64 becomes
						// 64 00, which reads as 100 on a little-endian platform.
						data = BitConverter.ToUInt16(bytes, 0);

						switch (tagId)
						{
							case DataTagId.FocalLengthIn35mmFilm:
								// A 35mm focal length of 0 produces no result, so the property
								// stays null.
								if (data != 0) result = data; // データが0なら 0mmラベルが入ってしまいますので。
								break;
							case DataTagId.ExposureTime:
								if (data != 0) result = (double)data;
								break;
							default:
								result = data;
								break;
						}
					}
					break;
				case DataFormat.UnsignedLong:
					{
						uint data = 0;

						// もし MSBFirst 順のバイトなら反転する
						if (order == ByteOrder.MM) bytes = this.convertBytesEndian(bytes);
						data = BitConverter.ToUInt32(bytes, 0);
						result = data;
					}
					break;
				case DataFormat.UnsignedRational:
					{
						double uTmpOrg = 0;
						double uTmpNew = 0;
						double data = 0;

						// Each rational needs 8 bytes; shorter data returns without storing
						// anything.
						if (bytes.Length < (count * 2 * 4))
						{
							return 0;
						}

						// もし MSBFirst 順のバイトなら反転する
						if (order == ByteOrder.MM)
						{
							// Each 4-byte numerator and denominator is swapped in place, so
							// numerator still comes before denominator.
							bytes = this.convertBytesEndian(bytes);
						}

						int[] ints = new int[count * 2 * 4]; // ints[0]:分子, ints[1]:分母,
						IntPtr pbuf = Marshal.AllocHGlobal(((int)count * 2 * 4));
						try
						{
							// The bytes pass through an unmanaged buffer into ints: ints[2k] is
							// the numerator and ints[2k+1] the denominator of the k-th rational.
							Marshal.Copy(bytes, 0, pbuf, (int)count * 2 * 4);
							Marshal.Copy(pbuf, ints, 0, (int)count * 2);
						}
						finally
						{
							Marshal.FreeHGlobal(pbuf);
						}

						uint val1 = (uint)ints[0];
						uint val2 = (uint)ints[1];

						switch (tagId)
						{
							case DataTagId.ExposureTime:
								// Keeps precision for fractions below one second: 1/250 gives 250,
								// then 1/250 = 0.004; 2/1 gives 2.
								if (val2 > val1)
								{
									data = (val2 * 1.0 / (val1 * 1.0));
									data = 1 / data;
								}
								else
								{
									data = (val1 * 1.0 / (val2 * 1.0));
								}
								result = data;
								break;
							case DataTagId.MaxApertureValue:
								{
									// APEX aperture converted to an F-number: 3/1 gives sqrt(2)^3
									// ≈ 2.83.
									uTmpOrg = (val1 * 1.0 / (val2 * 1.0));
									double uTmpNew2 = Math.Pow(Math.Sqrt(2.0), uTmpOrg);
									result = uTmpNew2;
								}
								break;
							case DataTagId.FocalLength:
								uTmpOrg = (val1 * 1.0 / (val2 * 1.0));
								result = uTmpOrg;
								break;
							case DataTagId.FNumber:
								uTmpOrg = (val1 * 1.0 / (val2 * 1.0));
								// Kept so that a later ApertureValue entry can use it; this works
								// only when FNumber comes before ApertureValue in the IFD.
								_rawFNumber = uTmpOrg; // ApertureValue を計算するために保持する
								result = uTmpOrg;
								break;
							case DataTagId.ApertureValue:
								if (_rawFNumber > 0)
								{
									// log2 of the kept F-number: F4 gives 2.
									uTmpNew = Math.Log(_rawFNumber, 2);
									result = uTmpNew;
								}
								break;
							case DataTagId.GPSLatitude:
							case DataTagId.GPSLongitude:
								// Latitude and longitude are decoded only after a GPS pointer has
								// been followed.
								if (!_hasGPSInfoIFD)
								{
									break;
								}
								// Uses three rationals, so count 3 is expected. Fractions carry
								// down: 35.5°, 0, 0 gives 35° 30' 0"; a minute value of 12.25 adds
								// 15 seconds.
								double degree = ((uint)ints[0] * 1.0 / ((uint)ints[1] * 1.0));
								double minute = ((uint)ints[2] * 1.0 / ((uint)ints[3] * 1.0));
								double second = ((uint)ints[4] * 1.0 / ((uint)ints[5] * 1.0));

								if ((degree % 1.0) > 0)
								{
									minute = minute + (60 * (degree % 1.0));
								}
								degree = Math.Floor(degree);

								if ((minute % 1.0) > 0)
								{
									second = second + (60 * (minute % 1.0));
								}
								minute = Math.Floor(minute);

								double[] gps = { degree, minute, second };
								result = gps;
								break;
						}
					}
					break;
				case DataFormat.SignedRational:
					{

						// もし MSBFirst 順のバイトなら反転する
						if (bytes.Length < (count * 2 * 4))
						{
							return 0;
						}
						if (order == ByteOrder.MM)
						{
							bytes = this.convertBytesEndian(bytes);
						}

						// Same layout as the unsigned case, but the values are read as signed.
						int[] ints = new int[count * 2 * 4]; // ints[0]:分子, ints[1]:分母,
						IntPtr pbuf = Marshal.AllocHGlobal(((int)count * 2 * 4));
						try
						{
							Marshal.Copy(bytes, 0, pbuf, (int)count * 2 * 4);
							Marshal.Copy(pbuf, ints, 0, (int)count * 2);
						}
						finally
						{
							Marshal.FreeHGlobal(pbuf);
						}

						if (ints.Length < 2) return 0;
						int val1 = ints[0];
						int val2 = ints[1];

						switch (tagId)
						{
							case DataTagId.ShutterSpeedValue:
								// APEX shutter value: 8/1 gives 2^8 = 256, the denominator of a
								// 1/256 s exposure.
								double uTmpOrg = Math.Pow(2, (val1 * 1.0 / (val2 * 1.0)));
								result = uTmpOrg;
								break;
							case DataTagId.ExposureBiasValue:
								// Signed ratio, so -2/3 gives about -0.667.
								double sTmpOrg = (val1 * 1.0 / (val2 * 1.0));
								result = sTmpOrg;
								break;
						}
					}
					break;
				case DataFormat.Undefined:
					// Undefined data such as ExifVersion is decoded as ASCII and trimmed in the
					// same way as strings.
					result = Encoding.ASCII.GetString(bytes);
					// 末尾の NULL 文字や空白を削除する
					if (!string.IsNullOrEmpty((string)result))
					{
						// NULL 文字を削除
						result = ((string)result).TrimEnd('\0');
						// 全角スペースの場合は消す
						result = ((string)result).TrimEnd((char)(0x3000));
						result = ((string)result).TrimEnd((char)(0x0020));
					}
					break;
			}

			// A null result, from an unhandled tag or format or a zero focal length, leaves the
			// properties unchanged.
			if (result != null)
			{
				this.setData(tagId, result);
			}
			return 0;
		}

		/// <summary>
		/// Exifから取得した情報をプロパティに格納する
		/// </summary>
		/// <param name="tagId"></param>
		/// <param name="data"></param>
		/// <returns></returns>
		private int setData(DataTagId tagId, object data)
		{
			switch (tagId)
			{
				case DataTagId.Maker:
					this.Maker = (string)data;
					break;
				case DataTagId.Model:
					this.Model = (string)data;
					break;
				case DataTagId.ExposureProgram:
					this.ExposureProgram = Convert.ToUInt16(data);
					break;
				case DataTagId.FNumber:
					this.FNumber = (double)data;
					break;
				case DataTagId.ISO:
					this.ISO = Convert.ToUInt16(data);
					break;
				case DataTagId.ExposureTime:
					this.ExposureTime = (double)data;
					break;
				case DataTagId.ExifVersion:
					this.ExifVersion = (string)data;
					break;
				case DataTagId.ShutterSpeedValue:
					this.ShutterSpeedValue = (double)data;
					break;
				case DataTagId.OriginalDateTime:
					// The capture time is set once: an earlier value from XMP, the shell column or
					// a previous header wins.
					if (this.OriginalDataTime.Ticks > 0) break;

					// Exif の日時形式で解析する
					DateTime date;
					// Three exact formats are tried with the current culture (null provider); if
					// none matches, the time stays at its default.
					if (DateTime.TryParseExact((string)data, "yyyy:MM:dd HH:mm:ss", null, DateTimeStyles.None, out date))
					{
						OriginalDataTime = date;
					}
					else if (DateTime.TryParseExact((string)data, "yyyy-MM-dd HH:mm:ss", null, DateTimeStyles.None, out date))
					{
						OriginalDataTime = date;
					}
					else if (DateTime.TryParseExact((string)data, "yyyy:MM:dd HH:mm:ss.FFF", null, DateTimeStyles.None, out date))
					{
						OriginalDataTime = date;
					}

					// Sub-seconds that arrived before the date are added here; ones that arrive
					// later are added by the SubsecTimeOriginal case.
					if (this.SubsecTimeOriginal != null)
					{
						this.OriginalDataTime = this.OriginalDataTime.AddMilliseconds(((double)this.SubsecTimeOriginal) * 1000);
					}
					break;
				case DataTagId.ExposureBiasValue:
					this.ExposureBiasValue = (double)data;
					break;
				case DataTagId.MaxApertureValue:
					this.MaxApertureValue = (double)data;
					break;
				case DataTagId.LightSource:
					this.LightSource = Convert.ToUInt16(data);
					break;
				case DataTagId.Flash:
					this.Flash = Convert.ToUInt16(data);
					break;
				case DataTagId.SubsecTimeOriginal:
					double uTmp = 0;
					// The digits are read as a fraction: "123" becomes 0.123, which adds 123 ms. A
					// parse failure leaves uTmp at 0.
					if ((Double.TryParse("0." + (string)data, NumberStyles.Float, CultureInfo.InvariantCulture, out uTmp)))
					{
						this.SubsecTimeOriginal = uTmp;
					}

					// 日時が取得済みならミリ秒を加算する
					if (new DateTime(0).Ticks < this.OriginalDataTime.Ticks)
					{
						this.OriginalDataTime = this.OriginalDataTime.AddMilliseconds(uTmp * 1000);
					}
					break;
				case DataTagId.FocalLength:
					this.FocalLength = (double)data;
					break;
				case DataTagId.FocalLengthIn35mmFilm:
					this.FocalLengthIn35mmFilm = Convert.ToUInt16(data);
					break;
				case DataTagId.ImageWidth:
				case DataTagId.ExifImageWidth:
					// Exif の画像幅は double型で入ってくる場合がある
					uint dtTmp;
					// Parses the value's text, so both ushort and uint tag values convert
					// directly.
					if (uint.TryParse(data.ToString(), out dtTmp))
					{
						this.ImageWidth = dtTmp;
					}
					else
					{
						// double型の場合は uint に直したときに小数点以下を削除できない・・・
						this.ImageWidth = Convert.ToUInt16(dtTmp);
					}
					break;
				case DataTagId.ImageHeight:
				case DataTagId.ExifImageHeight:
					uint dtTmp2;
					if (uint.TryParse(data.ToString(), out dtTmp2))
					{
						this.ImageHeight = dtTmp2;
					}
					else
					{
						// double型の場合は uint に直したときに小数点以下を削除できない・・・
						this.ImageHeight = Convert.ToUInt16(dtTmp2);
					}
					break;
				case DataTagId.WhiteBalance:
					this.WhiteBalance = Convert.ToUInt16(data);
					break;
				case DataTagId.GPSLatitudeRef:
					// GPS values are stored only after the GPS pointer was followed.
					if (_hasGPSInfoIFD) this.GPSLatitudeRef = (string)data;
					break;
				case DataTagId.GPSLatitude:
					if (_hasGPSInfoIFD) this.GPSLatitude = (double[])data;
					break;
				case DataTagId.GPSLongitudeRef:
					if (_hasGPSInfoIFD) this.GPSLongitudeRef = (string)data;
					break;
				case DataTagId.GPSLongitude:
					if (_hasGPSInfoIFD) this.GPSLongitude = (double[])data;
					break;
			}
			return 0;
		}

		/// <summary>
		/// 比較データ
		/// </summary>
		private void compareData()
		{
			// Rules are tried in configured order. A rule whose value is null is skipped, and the
			// first successful comparison sets the directory and stops the loop.
			foreach (CompareData c in Settings.Current.DivideSettings)
			{
				object data = this.getDataFromTagId(c.ID);

				if (data == null) continue;
				if (NewFileDirectory == null && c.Compare.TryCompare(data))
				{
					string path = c.MoveDirectoryPath;
					try
					{
						// Normalised with Path.GetFullPath; an invalid path becomes an empty
						// string, is logged, and still ends the search.
						this.NewFileDirectory = Path.GetFullPath(path);
					}
					catch (Exception e)
					{
						this.NewFileDirectory = string.Empty;
						Logger.AddMessage("振り分け条件: " + c.Name + " 移動先：" + path + " 【指定されたフォルダが正しくありません】");
						Debugger.Add(e.Message);
					}
					break;
				}
			}
		}

		/// <summary>
		/// タグ ID に対応するデータを取得する
		/// </summary>
		/// <param name="id"></param>
		/// <returns></returns>
		private object getDataFromTagId(DataTagId id)
		{
			// Returns the stored value boxed, or null when unset. ApertureValue maps to FNumber,
			// file-level IDs come from FileInfo, and unmatched IDs give null.
			object data = null;
			switch (id)
			{
				case DataTagId.Maker:
					data = this.Maker;
					break;
				case DataTagId.Model:
					data = this.Model;
					break;
				case DataTagId.ISO:
					data = this.ISO;
					break;
				case DataTagId.ExposureTime:
					data = this.ExposureTime;
					break;
				case DataTagId.ExifVersion:
					data = this.ExifVersion;
					break;
				case DataTagId.ShutterSpeedValue:
					data = this.ShutterSpeedValue;
					break;
				case DataTagId.FNumber:
					data = this.FNumber;
					break;
				case DataTagId.ApertureValue:
					data = this.FNumber;
					break;
				case DataTagId.OriginalDateTime:
					data = this.OriginalDataTime;
					break;
				case DataTagId.ExposureBiasValue:
					data = this.ExposureBiasValue;
					break;
				case DataTagId.MaxApertureValue:
					data = this.MaxApertureValue;
					break;
				case DataTagId.Flash:
					data = this.Flash;
					break;
				case DataTagId.FocalLength:
					data = this.FocalLength;
					break;
				case DataTagId.ImageWidth:
					data = this.ImageWidth;
					break;
				case DataTagId.ImageHeight:
					data = this.ImageHeight;
					break;
				case DataTagId.GPSLatitudeRef:
					data = this.GPSLatitudeRef;
					break;
				case DataTagId.GPSLatitude:
					data = this.GPSLatitude;
					break;
				case DataTagId.GPSLongitudeRef:
					data = this.GPSLongitudeRef;
					break;
				case DataTagId.GPSLongitude:
					data = this.GPSLongitude;
					break;
				case DataTagId.FileName:
					data = this.FileInfo.Name;
					break;
				case DataTagId.FileSize:
					// Size in kilobytes from FileControl, cast to uint.
					uint length = (uint)FileControl.GetFileLength(this.FileInfo, FileLengthUnit.KByte);
					data = length;
					break;
				case DataTagId.Extention:
					data = this.FileInfo.Extension;
					break;
			}
			return data;
		}

		#endregion

		#region ユーティリティ

		/// <summary>
		/// バイトオーダーを取得
		/// </summary>
		/// <param name="bytes"></param>
		/// <returns></returns>
		private ByteOrder getByteOrder(byte[] bytes)
		{
			// Reads the first two bytes of the array given.
			ByteOrder order;
			// "MM" or "II"
			if (bytes[0] == 0x4D && bytes[1] == 0x4D)
			{
				order = ByteOrder.MM;
			}
			else if (bytes[0] == 0x49 && bytes[1] == 0x49)
			{
				order = ByteOrder.II;
			}
			else
			{
				order = ByteOrder.Unknown;
			}
			return order;
		}

		/// <summary>
		/// Exifからカメラのメーカーやレンズの焦点距離などを読み込む
		/// </summary>
		/// <param name="tagId"></param>
		/// <returns></returns>
		private bool isGetTagId(DataTagId tagId)
		{
			// Tags outside this list are skipped unread. Both pointer tags are listed so that the
			// Exif and GPS sub-IFDs get walked.
			bool isGet = false;
			switch (tagId)
			{
				case DataTagId.ImageWidth:
				case DataTagId.ImageHeight:
				case DataTagId.Maker:
				case DataTagId.Model:
				case DataTagId.ExposureTime:
				case DataTagId.FNumber:
				case DataTagId.ExifIFDPointer: // <- これで第 0 IFD から Exif IFD に移動できる
				case DataTagId.ExposureProgram:
				case DataTagId.GPSInfoIFDPointer: // GPSデータがあるか
				case DataTagId.ISO:
				case DataTagId.ExifVersion:
				case DataTagId.OriginalDateTime:
				case DataTagId.ShutterSpeedValue:
				case DataTagId.ExposureBiasValue:
				case DataTagId.MaxApertureValue:
				case DataTagId.LightSource:
				case DataTagId.Flash:
				case DataTagId.FocalLength:
				case DataTagId.SubsecTimeOriginal:
				case DataTagId.ExifImageWidth:
				case DataTagId.ExifImageHeight:
				case DataTagId.WhiteBalance:
				case DataTagId.FocalLengthIn35mmFilm:
					isGet = true;
					break;
				default:
					break;
			}
			return isGet;
		}

		/// <summary>
		/// Exifから GPS情報を読み込むかどうか
		/// </summary>
		/// <param name="tagId"></param>
		/// <returns></returns>
		private bool isGetGPSTagId(DataTagId tagId)
		{
			// Only these four tags are read inside the GPS IFD.
			bool isGet = false;
			switch (tagId)
			{
				case DataTagId.GPSLatitudeRef:
				case DataTagId.GPSLatitude:
				case DataTagId.GPSLongitudeRef:
				case DataTagId.GPSLongitude:
					isGet = true;
					break;
				default:
					break;
			}
			return isGet;
		}

		/// <summary>
		/// エンディアンを変換する
		/// </summary>
		/// <param name="byteArray"></param>
		/// <returns></returns>
		private byte[] convertBytesEndian(byte[] byteArray)
		{
			// Never modifies the input. Arrays of up to 4 bytes, or lengths not divisible by 4,
			// are fully reversed (00 64 becomes 64 00). Other arrays are reversed 4 bytes at a
			// time: 00 00 00 01 00 00 00 FA becomes 01 00 00 00 FA 00 00 00.
			List<byte> bytes = new List<byte>(byteArray);
			// MSB first だけど 1→2→3→4 の順序で求めたい
			// Reverse できるのは 1→2→3→4バイトの場合だけなのでそれ以外は例外
			if (byteArray.Length <= 4 || byteArray.Length % 4 != 0)
			{
				byte[] ret = new byte[byteArray.Length];
				byteArray.CopyTo(ret, 0);
				Array.Reverse(ret);
				return ret;
			}
			else
			{
				// リストに変換して 4バイトずつを反転させる
				for (int i = 0; i < byteArray.Length; i += 4)
				{
					bytes.Reverse(i, 4);
				}
				return bytes.ToArray();
			}
		}
		#endregion

		#region 列挙型など
		/// <summary>
		/// バイトオーダー取得用列挙型
		/// </summary>
		enum ByteOrder
		{
			/// <summary>
			/// Motorola順 
			/// </summary>
			MM,

			/// <summary>
			/// Intel順
			/// </summary>
			II,

			/// <summary>
			/// 不明
			/// </summary>
			Unknown
		}

		/// <summary>
		/// Exif各項目の型
		/// </summary>
		enum DataFormat
		{
			/// <summary>
			/// 符号なし Byte
			/// </summary>
			UnsignedByte = 0x0001,

			/// <summary>
			/// ASCII String
			/// </summary>
			AsciiString,

			/// <summary>
			/// 符号なし Short
			/// </summary>
			UnsignedShort,

			/// <summary>
			/// 符号なし Long
			/// </summary>
			UnsignedLong,

			/// <summary>
			/// 符号なし Rational
			/// </summary>
			UnsignedRational,

			/// <summary>
			/// 符号付き Byte
			/// </summary>
			SignedByte,

			/// <summary>
			/// 任意形式
			/// </summary>
			Undefined,

			/// <summary>
			/// 符号付き Short
			/// </summary>
			SignedShort,

			/// <summary>
			/// 符号付き Long
			/// </summary>
			SignedLong,

			/// <summary>
			/// 符号付き Rational
			/// </summary>
			SignedRational,

			/// <summary>
			/// 単精度浮動小数点
			/// </summary>
			SingleFloat,

			/// <summary>
			/// 倍精度浮動小数点
			/// </summary>
			DoubleFloat
		}

		/// <summary>
		/// IFD の種類
		/// </summary>
		enum IFD
		{
			/// <summary>
			/// IFDの最初
			/// </summary>
			First,
			/// <summary>
			/// Exif
			/// </summary>
			Exif,
			/// <summary>
			/// GPS
			/// </summary>
			GPS
		}
		#endregion
	}
}
