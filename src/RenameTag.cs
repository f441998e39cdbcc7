/*
 * Turns naming-rule tags into text fragments for a photo's new file name, reading values from an
 * Exif item and from Settings.Current.RenameSettings. Initialize resets the static flags, the
 * sequence counter and the start time, and stores the BackgroundWorker; it must run before a batch
 * of GetTagValue calls. GetTagValue routes each tag to a helper for its kind of value. Tags whose
 * result changes from run to run set HasVariableTag, and repetition tags also set HasRepetitionTag
 * and emit a "<RN>" placeholder. SetRepetitionNumber later replaces a given placeholder across all
 * items, using hash tables and File.Exists to keep the resulting paths apart.
 */
using System;
using System.ComponentModel;
using System.Collections;
using System.IO;

namespace Rexifer
{
	internal class RenameTag
	{
		#region プロパティ
			
		/// <summary>
		/// Holds the value returned by the previous getTagValue call. The "\\" separator reads it
		/// to put "NoData" in front of itself when the tag before it produced an empty string.
		/// </summary>
		private static string _prevTagValue = string.Empty;

		/// <summary>
		/// リネームの進捗表示に使用するBackgroundWorker
		/// </summary>
		private static BackgroundWorker _bgwSetNewName { get; set; }

		/// <summary>
		/// 通し番号
		/// </summary>
		private static int _seqNumber = 0;

		/// <summary>
		/// 処理開始日時プロパティ
		/// </summary>
		private static DateTime _startDateTime;

		/// <summary>
		/// 命名規則に可変変数タグがあり、リネーム作業を簡易的に終了することが可能かどうかを格納するプロパティ
		/// </summary>
		public static bool HasVariableTag { get; private set; }

		/// <summary>
		/// 命名規則に重複タグがあるかどうかを格納するプロパティ
		/// </summary>
		public static bool HasRepetitionTag { get; private set; }
	
		#endregion

		#region メソッド
		
		/// <summary>
		/// RenameTag クラスの初期化
		/// </summary>
		public static void Initialize(BackgroundWorker bgw)
		{
			// These flags are only ever set to true while tags are evaluated, so they are cleared
			// here or they would carry over from the previous batch.
			HasVariableTag = false;
			HasRepetitionTag = false;
			_prevTagValue = string.Empty;
			// 初期化
			_seqNumber = Settings.Current.RenameSettings.SequentialNumberStart;

			// The time is taken once per batch, so every "N" tag and every UseDateTime.Start
			// fallback gives the same time for all files in the batch.
			_startDateTime = DateTime.Now;

			// May be null; SetRepetitionNumber checks for null before reading CancellationPending.
			_bgwSetNewName = bgw;

		}

		/// <summary>
		/// 命名規則のタグから文字列を取得する
		/// </summary>
		/// <param name="tag">command データグリッドに登録してある命名規則の文字列</param>
		/// <returns>置き換え文字の入った命名規則</returns>
		public static string GetTagValue( string tag, Exif eItem )
		{
			return getTagValue( tag, eItem );
		}

		private static string getTagValue( string tag, Exif eItem )
		{
			// Unlisted tags and the MD tags fall through with this empty value; the MD tags only
			// set the item's destination directory.
			string tagValue = string.Empty;

			switch ( tag ) 
			{
					#region --- 日時情報 ---

				// 撮影日時
				case "y4":
				case "y2":
				case "m2":
				case "m1":
				case "d2":
				case "d1":
				case "H2":
				case "H1":
				case "M2":
				case "M1":
				case "S2":
				case "S1":
				case "F1":
				case "F2":
				case "F3":
				case "a1":
				case "a2":
				case "a3":
				case "a4":
					// 更新日時
				case "Wy4":
				case "Wy2":
				case "Wm2":
				case "Wm1":
				case "Wd2":
				case "Wd1":
				case "WH2":
				case "WH1":
				case "WM2":
				case "WM1":
				case "WS2":
				case "WS1":
				case "WF1":
				case "WF2":
				case "WF3":
				case "Wa1":
				case "Wa2":
				case "Wa3":
				case "Wa4":
					// 現在日時
				case "Ny4":
				case "Ny2":
				case "Nm2":
				case "Nm1":
				case "Nd2":
				case "Nd1":
				case "NH2":
				case "NH1":
				case "NM2":
				case "NM1":
				case "NS2":
				case "NS1":
				case "NF1":
				case "NF2":
				case "NF3":
				case "Na1":
				case "Na2":
				case "Na3":
				case "Na4":

					// Two-character tags read the capture time, a leading W reads the last write
					// time and a leading N reads the batch start time.
					tagValue = getDateTimeTagValue( tag, eItem );

					break;

					#endregion
					#region --- 整数 ---

				// 整数
				case "FL35":
				case "IW":
				case "IWC":
				case "IW4":
				case "IH":
				case "IHC":
				case "IH4":
				case "SB":
				case "SBC":
				case "SK":
				case "SKC":
				case "ISO":
				case "ISO3":
				case "ISO4":

					tagValue = getIntTagValue( tag, eItem );

					break;

					#endregion
					#region --- 浮動小数点 ---

				// 浮動小数点
				case "FV":
				case "FVD":
				case "MFV":
				case "MFVD":
				case "FL":
				case "FLD":
				case "TV":
				case "TVD":
				case "EV":
				case "EVD":

					tagValue = getDoubleTagValue( tag, eItem );

					break;

					#endregion
					#region --- 特定機能 ---

				// フラッシュ
				case "FLAS":
				case "FLAD":

					tagValue = getFlashTagValue( tag, eItem );

					break;

				// ホワイトバランス
				case "WBE":
				case "WBS":
				case "WBJ":
				case "WBK":

					tagValue = getWhiteBalanceTagValue( tag, eItem );

					break;

				// 露出モード
				case "EPE":
				case "EPS":
				case "EPJ":

					tagValue = getExposureProgramTagValue( tag, eItem );

					break;

					#endregion
					#region --- メーカー ---

				// メーカ
				case "MAK":

					// Maker and Model may be null; the check after the switch turns null into an
					// empty string.
					tagValue = eItem.Maker;

					break;

				// 機種
				case "MOD":

					tagValue = eItem.Model;

					break;

					#endregion
					#region --- GPS ---

				// GPS 緯度
				case "GLA":
				// "GLA" and "GLO" give the whole degree, minute and second string; a fourth letter
				// picks a single part.
				case "GLO":
				case "GLAR":
				case "GLAH":
				case "GLAM":
				case "GLAS":

				// GPS 経度
				case "GLOR":
				case "GLOH":
				case "GLOM":
				case "GLOS":

					tagValue = getGPSTagValue( tag, eItem );

					break;

					#endregion
					#region --- ファイル情報 ---

				// 元のファイル名
				case "FN":

					// Keeps FileNameLength characters from the head or the tail. For "IMG_1234"
					// and a length of 4, Head gives "IMG_" and Tail gives Substring(4, 4) =
					// "1234". Names no longer than the limit, or any other position setting, keep
					// the whole name.
					int fileNameLength = Settings.Current.RenameSettings.FileNameLength;
					tagValue = Path.GetFileNameWithoutExtension( eItem.FilePath );

					if ( Settings.Current.RenameSettings.FileNamePosition == FileNamePosition.Head )
					{
						if ( fileNameLength < tagValue.Length )
						{
                            tagValue = tagValue.Substring( 0, fileNameLength );
						}

					}else if( Settings.Current.RenameSettings.FileNamePosition == FileNamePosition.Tail ){

						if ( fileNameLength < tagValue.Length )
						{
							tagValue = tagValue.Substring( tagValue.Length - Settings.Current.RenameSettings.FileNameLength , fileNameLength );
						}

					}

					break;

				// 通し番号
				case "SN":

					// With a digit setting of 3 and a counter of 7, the format is "{0:D3}" and the
					// result is "007". The counter then advances by SequentialNumberAdd, so each
					// SN tag use, including a second SN in the same rule, takes a new number.
					tagValue = string.Format( "{0:D" + Settings.Current.RenameSettings.SequentialNumberDigit + "}" , _seqNumber );
					_seqNumber += Settings.Current.RenameSettings.SequentialNumberAdd;

					HasVariableTag = true;

					break;

				// 重複番号
				case "RN":
				case "RO":
				case "O1":
				case "O2":

					// All four repetition tags write the same placeholder, so the real number is
					// only known once SetRepetitionNumber has compared every name in the batch.
					tagValue = "<RN>" ;
					HasVariableTag = true;
					HasRepetitionTag = true;

					break;

				// 移動先ディレクトリ
				case "MD1":
				case "MD2":
				case "MD3":
				case "MD4":
				case "MD5":
				case "MD6":
				case "MD7":
				case "MD8":
				case "MD9":

					// The directory is set only while the item has none yet, so the first MD tag
					// in a rule that resolves to a folder takes effect. The tag itself adds no
					// text to the name.
					if ( Settings.Current.MoveType == FileMoveType.Format
						&& Settings.Current.MoveDirectoryTags != null
						&& string.IsNullOrEmpty( eItem.NewFileDirectory ))
					{
						setMoveDirectory( tag, eItem );
					}

					break;

					#endregion
					#region --- その他 ---

				// 区切り
				case "\\":

					// An empty preceding tag value would leave a bare separator, so "NoData" fills
					// the folder level, giving "NoData\\".
					if ( _prevTagValue == string.Empty )
					{
						tagValue = "NoData";
					}
				
					tagValue += "\\" ;
				
					break;

					#endregion
			}

			// Maker or Model can be null. Normalizing here keeps callers and _prevTagValue from
			// ever seeing null.
			if ( tagValue == null )
			{
				tagValue = string.Empty;
			}
			
			_prevTagValue = tagValue;

			return tagValue;
		}
		
		/// <summary>
		/// The tag is split into source, field and form: two characters mean field and form with
		/// source 'O', three characters mean source, field and form. Any other length returns an
		/// empty string.
		/// </summary>
		private static string getDateTimeTagValue( string tag, Exif eItem )
		{
			string tagValue = string.Empty;
			DateTime dt;
			bool dayCnv = false;
			char flag = 'O';
			char item = '\0'; // year month day hour min sec fraction weekday
			char form = '\0';

			if ( tag.Length == 2 )
			{
				item = tag[0];
				form = tag[1];
			}
			else if ( tag.Length == 3 )
			{
				flag = tag[0];
				item = tag[1];
				form = tag[2];

			}
			else
			{
				return string.Empty;
			}

			switch ( flag ) 
			{
				case 'O': // オリジナル(撮影日時) 

					// Ticks of 0 means no capture date was read. The fallback follows UseDateTime,
					// and the last branch keeps the zero value, so y4 then gives "0001" and the
					// shift and date-change steps are skipped.
					if ( eItem.OriginalDataTime.Ticks > 0 )
					{
						dt = eItem.OriginalDataTime;
					}
					else
					{
						if ( Settings.Current.RenameSettings.UseDateTime == UseDateTime.LastWrite )
						{
							dt = eItem.FileInfo.LastWriteTime;
						}
						else if ( Settings.Current.RenameSettings.UseDateTime == UseDateTime.Start )
						{
							dt = _startDateTime;
							// The start time differs on each run, so names built from it count as
							// variable.
							HasVariableTag = true;
						}
						else
						{
							dt = eItem.OriginalDataTime;  // Use default value
						}

					}
					
					break;

				case 'W': // 最終更新日時

					dt = eItem.FileInfo.LastWriteTime;
					break;

				case 'N': // 実行時

					dt = _startDateTime;
					HasVariableTag = true;
					break;

				default:

					return string.Empty;
			}

			// 時差設定
			// An empty capture date (a camera whose clock was never set) stays the minimum value,
			// which has no earlier time to shift to.
			if ( Settings.Current.RenameSettings.TimeDifferenceEnable && dt.Ticks > 0 ) 
			{
                // Only the time-of-day part of the parsed setting is used, so "09:00" shifts by
                // nine hours. DateTime.Parse throws if TimeDifference cannot be parsed, and
                // nothing in this method catches it.
                TimeSpan diffValue = DateTime.Parse( Settings.Current.RenameSettings.TimeDifference ).TimeOfDay;
				
				if ( Settings.Current.RenameSettings.TimeDifferenceMode == TimeDifferenceMode.Addition )
				{
					dt += diffValue;
				}
				else
				{
					dt -= diffValue;
				}

			}

			// 年月日計算モード設定
			if ( Settings.Current.RenameSettings.DateChangeEnable && dt.Ticks > 0 )
			{ 
				// Times before the change time count as the previous day. With a change time of
				// 04:30 (270 minutes), a photo at 02:15 (135 minutes) moves back one day, and its
				// H tag then shows 26, because dayCnv adds 24 to the hour.
				int dtimeMin = ( dt.Hour * 60 ) + dt.Minute;
				int chgTime = ( Settings.Current.RenameSettings.DateChangeHour * 60 ) + Settings.Current.RenameSettings.DateChangeMinute;
				
				if ( dtimeMin < chgTime )
				{
					dayCnv = true;
					dt = dt.AddDays( -1 );
				}

			}

			switch ( item ) 
			{
				case 'y':

                    // The year is always padded to four digits first, so form '2' can take the
                    // last two characters.
                    tagValue = dt.Year.ToString( "0000" );

                    if ( form == '2' )
                    {
                        tagValue = tagValue.Substring( 2, 2 );
                    }
                    
					break;

				case 'm':

					// The form digit becomes the padding width: m2 for March gives "03", and m1
					// gives "3".
					tagValue = string.Format( "{0:D" + form + "}" , dt.Month );
					break;

				case 'd':

					tagValue = string.Format( "{0:D" + form + "}" , dt.Day );
					break;

				case 'H':

					int hour = dt.Hour;
					if ( dayCnv )
					{ 
						hour += 24;
					}

					tagValue = string.Format( "{0:D" + form + "}" , hour );
					break;

				case 'M':

					tagValue = string.Format( "{0:D" + form + "}" , dt.Minute );
					break;

				case 'S':

					tagValue = string.Format( "{0:D" + form + "}" , dt.Second );
					break;

				case 'F':

					// "FFF" drops trailing zeros and gives nothing when the fraction is zero,
					// while "ff" and "fff" always give two or three digits. For 120 ms, F1 gives
					// "12", F2 gives "12" and F3 gives "120".
					switch ( form )
					{ 
						case '1':

							tagValue = dt.ToString( "FFF" );
							break;
									
						case '2':
							
							tagValue = dt.ToString( "ff" );
							break;

						case '3':
						
							tagValue = dt.ToString( "fff" );
							break;

					}

					break;

				case 'a':
					// 曜日
					if ( form == '1' || form == '2' )
					{
						switch ( dt.DayOfWeek )
						{
							case DayOfWeek.Sunday:    tagValue = "日"; break;
							case DayOfWeek.Monday:    tagValue = "月"; break;
							case DayOfWeek.Tuesday:   tagValue = "火"; break;
							case DayOfWeek.Wednesday: tagValue = "水"; break;
							case DayOfWeek.Thursday:  tagValue = "木"; break;
							case DayOfWeek.Friday:    tagValue = "金"; break;
							case DayOfWeek.Saturday:  tagValue = "土"; break;
						}
						if ( form == '1' )
                        {
							tagValue += "曜日";
						}
					}
					else if ( form == '3' || form == '4' )
					{
						switch ( dt.DayOfWeek )
						{
							case DayOfWeek.Sunday:    tagValue = "Sunday"; break;
							case DayOfWeek.Monday:    tagValue = "Monday"; break;
							case DayOfWeek.Tuesday:   tagValue = "Tuesday"; break;
							case DayOfWeek.Wednesday: tagValue = "Wednesday"; break;
							case DayOfWeek.Thursday:  tagValue = "Thursday"; break;
							case DayOfWeek.Friday:    tagValue = "Friday"; break;
							case DayOfWeek.Saturday:  tagValue = "Saturday"; break;
						}
						if ( form == '4' )
						{
                            tagValue = tagValue.Substring(0, 3);
						}
					}

					break;
			}

			return tagValue;
		}

		/// <summary>
		/// The first character picks the source and the second the field; the third or fourth
		/// character is the formatting suffix. For "ISO" the suffix is 'O', which falls to plain
		/// output.
		/// </summary>
		private static string getIntTagValue( string tag, Exif eItem )
		{
			string tagValue = string.Empty;
			// Stays null when the Exif item has no value or the letters match nothing, and the
			// method then returns an empty string.
			long? tagValueInt = null;
			char item = 'O';
			char formChar = '\0';
			char comma = '\0';
			char form = '\0';

			if ( tag.Length == 2 )
			{
				item = tag[0];
				formChar = tag[1];
			}
			else if ( tag.Length == 3 )
			{
				item = tag[0];
				formChar = tag[1];
				comma = tag[2];
			}
			else if ( tag.Length == 4 )
			{
				item = tag[0];
				formChar = tag[1];
				// As in getDoubleTagValue, the suffix is the last character ("ISO3" gives '3').
				comma = tag[3];
				form = tag[3];
			}
			else
			{
				return string.Empty;
			}

			switch ( item ) 
			{
				case 'F':
					switch ( formChar )
					{
						case 'L': tagValueInt = eItem.FocalLengthIn35mmFilm;
							break;
					}
						break;

				case 'I':
					switch ( formChar )
					{
						case 'W': tagValueInt = eItem.ImageWidth;
							break;

						case 'H': tagValueInt = eItem.ImageHeight;
							break;

						case 'S': tagValueInt = eItem.ISO;
							break;
					}
					break;

				case 'S':

					switch ( formChar )
					{
						// SB and SK read the file size from disk in bytes or kilobytes through
						// FileControl.
						case 'B': tagValueInt = FileControl.GetFileLength( eItem.FilePath, FileLengthUnit.Byte );
							break;

						case 'K': tagValueInt = FileControl.GetFileLength( eItem.FilePath, FileLengthUnit.KByte );
							break;

					}
					break;
						
				default:
					return string.Empty;
			}

			if ( tagValueInt == null )
			{
				return string.Empty;
			}

			// Only image size, ISO and file size use the suffix, so FL35 is printed plainly. 'C'
			// adds group separators (4000 gives "4,000"), and '3' or '4' pads with zeros.
			if ( item == 'I' || item == 'S' )
			{ 

				switch ( comma )
				{
					case 'C': tagValue = string.Format("{0:N0}" , tagValueInt );
						break;
					case '3':
					// The width is the suffix itself: "IW4" and "ISO4" give four digits, "ISO3" three.
					case '4': tagValue = string.Format( "{0:D" + comma + "}" , tagValueInt );
						break;
					default: tagValue = tagValueInt.ToString(); 
						break;
				}
			}
			else
			{
				tagValue = tagValueInt.ToString();
			}

			return tagValue;
		}

		/// <summary>
		/// MFV and MFVD are split the same way as the two-letter tags, so item 'M' selects
		/// MaxApertureValue, and a trailing 'D' is the only suffix that changes the output.
		/// </summary>
		private static string getDoubleTagValue( string tag, Exif eItem )
		{
			string tagValue = string.Empty;
			double? tagValueDbl = 0;
			char item = 'O';
			char formChar = '\0';
			char comma = '\0';

			if ( tag.Length == 2 )
			{
				item = tag[0];
				formChar = tag[1];
			}
			else if ( tag.Length == 3 )
			{
				item = tag[0];
				formChar = tag[1];
				comma = tag[2];
			}
			else if ( tag.Length == 4 )
			{
				item = tag[0];
				formChar = tag[1];
				comma = tag[3];
			}
			else
			{
				return string.Empty;
			}

			switch ( item ) 
			{
				case 'F':
				{
					switch ( formChar )
					{
						case 'V': tagValueDbl = eItem.FNumber;
							break;

						case 'L': tagValueDbl = eItem.FocalLength;
							break;
					}
					break;
				}
				case 'M':
				{ 
					tagValueDbl = eItem.MaxApertureValue;
					break;
				}
				case 'T':
				{
					// Exposures over one second are shown in seconds and shorter ones as the
					// denominator: 0.004 s gives 1/0.004 = 250. A negative exposure time falls
					// back to ShutterSpeedValue.
					if ( eItem.ExposureTime >= 0 )
					{
						if ( eItem.ExposureTime > 1 )
						{
							tagValueDbl = eItem.ExposureTime;
						}
						else
						{
							tagValueDbl = 1.0 / eItem.ExposureTime;
						}
					}
					else
					{
						tagValueDbl = eItem.ShutterSpeedValue;
					}
					break;
				}
				case 'E':
				{
					tagValueDbl = eItem.ExposureBiasValue;
					break;
				}
			}

			if ( tagValueDbl == null )
			{
				return string.Empty;
			}

			// Always one decimal. The D suffix removes ".0", so 250.0 becomes "250" and 5.6 stays
			// "5.6".
			tagValue = string.Format( "{0:F1}" , tagValueDbl );

			if ( comma == 'D' )
			{
				tagValue = tagValue.Replace( ".0" , string.Empty );
			}

			// Marks long exposures as seconds, so 2 s gives "2.0s", or "2s" with TVD.
			if ( item == 'T' && eItem.ExposureTime > 1 )
			{
				tagValue += "s";
			}

			return tagValue;
		}

		/// <summary>
		/// Only four-character tags are accepted. The last letter D maps the EXIF Flash code to a
		/// Japanese description, with "不明" for unlisted codes. S looks only at bit 0, the
		/// flash-fired bit, so 25 gives "発光" and 24 or 16 gives "発光せず".
		/// </summary>
		private static string getFlashTagValue( string tag, Exif eItem )
		{
			string tagValue = string.Empty;
			char cmd = '\0';

			if ( tag.Length == 4 )
			{
				cmd = tag[3];
			}
			else
			{
				return string.Empty;
			}

			if ( eItem.Flash == null )
			{ 
				return tagValue;
			}

			if ( cmd == 'D' )
			{ 

				switch ( eItem.Flash )
				{
					case 0 : tagValue = "発光せず"; break;
					case 1 : tagValue = "発光"; break;
					case 5 : tagValue = "発光(リターン未検出)"; break;
					case 7 : tagValue = "発光(リターン検出)"; break;
					case 9 : tagValue = "強制発光"; break;
					case 13 : tagValue = "強制発光(リターン未検出)"; break;
					case 15 : tagValue = "強制発光(リターン検出)"; break;
					case 16 : tagValue = "発光禁止"; break;
					case 24 : tagValue = "発光せず(AUTO)"; break;
					case 25 : tagValue = "発光(AUTO)"; break;
					case 29 : tagValue = "発光(AUTO､リターン未検出)"; break;
					case 31 : tagValue = "発光(AUTO､リターン検出)"; break;
					case 32 : tagValue = "フラッシュ機能無し"; break;
					case 65 : tagValue = "発光(赤目軽減)"; break;
					case 69 : tagValue = "発光(赤目軽減､リターン未検出)"; break;
					case 71 : tagValue = "発光(赤目軽減､リターン検出)"; break;
					case 73 : tagValue = "強制発光(赤目軽減)"; break;
					case 77 : tagValue = "強制発光(赤目軽減､リターン未検出)"; break;
					case 79 : tagValue = "強制発光(赤目軽減､リターン検出)"; break;
					case 89 : tagValue = "発光(AUTO､赤目軽減)"; break;
					case 93 : tagValue = "発光(AUTO､リターン未検出､赤目軽減)"; break;
					case 95 : tagValue = "発光(AUTO､リターン検出､赤目軽減)"; break;
					default : tagValue = "不明"; break;
				}

			}
			else if ( cmd == 'S' )
			{

				if ( ( eItem.Flash & 1 ) != 0 )
				{
					tagValue = "発光";
				}
				else
				{
					tagValue = "発光せず";
				}

			}

			return tagValue;
		}

		private static string getWhiteBalanceTagValue( string tag, Exif eItem )
		{
			string tagValue = string.Empty;
			char cmd = '\0';

			if ( tag.Length == 3 )
			{
				cmd = tag[2];
			}
			else
			{
				return string.Empty;
			}
			
			if ( eItem.WhiteBalance == null )
            {
				return string.Empty;
            }

			if ( cmd == 'S' )
			{ 

				// S gives a one-letter code, J katakana, E English and K kanji. Values other than
				// 0 and 1 give an empty string in each style.
				switch ( eItem.WhiteBalance )
				{
					case 0 : tagValue = "A"; break;
					case 1 : tagValue = "M"; break;
				}

			}
			else if ( cmd == 'J' )
			{

				switch( eItem.WhiteBalance )
				{
					case 0 : tagValue = "オート"; break;
					case 1 : tagValue = "マニュアル"; break;
				}
			
			}
			else if ( cmd == 'E' )
			{

				switch( eItem.WhiteBalance )
				{
					case 0 : tagValue = "Auto"; break;
					case 1 : tagValue = "Manual"; break;
				}
			
			}
			else if ( cmd == 'K' )
			{

				switch( eItem.WhiteBalance )
				{
					case 0 : tagValue = "自動"; break;
					case 1 : tagValue = "手動"; break;
				}
		
			}

			return tagValue;
		}
		
		private static string getExposureProgramTagValue( string tag, Exif eItem )
		{
			string tagValue = string.Empty;
			char cmd = '\0';

			if ( tag.Length == 3 )
			{
				cmd = tag[2];
			}
			else
			{
				return string.Empty;
			}
			
			if ( eItem.ExposureProgram == null )
            {
				return string.Empty;
            }

			if ( cmd == 'S' )
			{ 

				// S gives a short mode code, J Japanese and E English. Any value outside 1 to 8,
				// including 0, gives the "not defined" text of that style.
				switch ( eItem.ExposureProgram )
				{
					case 1: tagValue = "M"; break;
					case 2: tagValue = "P"; break;
					case 3: tagValue = "A"; break;
					case 4: tagValue = "S"; break;
					case 5: tagValue = "C"; break;
					case 6: tagValue = "Action"; break;
					case 7: tagValue = "Portrait"; break;
					case 8: tagValue = "Landscape"; break;
					default: tagValue = "NotDefined"; break;
				}

			}
			else if ( cmd == 'J' )
			{

				switch ( eItem.ExposureProgram )
				{
					case 1: tagValue = "マニュアル"; break;
					case 2: tagValue = "プログラムオート"; break;
					case 3: tagValue = "絞り優先"; break;
					case 4: tagValue = "シャッター優先"; break;
					case 5: tagValue = "深度優先"; break;
					case 6: tagValue = "スポーツ"; break;
					case 7: tagValue = "人物"; break;
					case 8: tagValue = "風景"; break;
					default: tagValue = "未定義"; break;
				}
			
			}
			else if ( cmd == 'E' )
			{

				switch ( eItem.ExposureProgram )
				{
					case 1: tagValue = "Manual"; break;
					case 2: tagValue = "Normal"; break;
					case 3: tagValue = "Aperture Priority"; break;
					case 4: tagValue = "Shutter Priority"; break;
					case 5: tagValue = "Creative Program"; break;
					case 6: tagValue = "Action Program"; break;
					case 7: tagValue = "Portrait Mode"; break;
					case 8: tagValue = "Landscape Mode"; break;
					default: tagValue = "Not Defined"; break;
				}
			
			}

			return tagValue;
		}
		
		private static string getGPSTagValue( string tag, Exif eItem )
		{
			string tagValue = string.Empty;

			// Location Type
			double[] location = null;
			string locationRef = string.Empty;

			// Format
			char locationType = tag[2];
			// The third character picks the coordinate: 'A' in GLA and GLAx means latitude, and
			// anything else (the 'O' in GLO and GLOx) means longitude.
			if ( locationType == 'A' )
			{
				location = eItem.GPSLatitude;
				locationRef = eItem.GPSLatitudeRef;

			}else{

				location = eItem.GPSLongitude;
				locationRef = eItem.GPSLongitudeRef;
			}

			// Return value
			if ( location == null )
			{ 
				return string.Empty;
			}
				
			if ( tag.Length == 3 )
			{
				// Seconds are cut to one decimal, not rounded. [35, 39, 29.157] with "N" gives
				// 291.57 → 291 → 29.1, so the result is "35ﾟ39'29.1”N". Degrees and minutes are
				// rounded to whole numbers by the "0" format.
				double sec = Math.Floor(location[2] * 10) / 10; 
				tagValue = location[0].ToString("0") + "ﾟ" + location[1].ToString("0") + "'" + sec.ToString("0.0") + "”" + locationRef ;
			}
			else
			{

				// R, H, M and S pick the reference, degrees, minutes or truncated seconds. Any
				// other fourth letter leaves the value empty.
				switch ( tag[3] )
				{
					case 'R': 
							tagValue = locationRef;
							break;
					case 'H': 
							tagValue = location[0].ToString("0");
							break;
					case 'M':
							tagValue = location[1].ToString("0"); 
							break;
					case 'S':
							double sec = Math.Floor(location[2] * 10) / 10; 
							tagValue = sec.ToString("0.0"); 
						break;
				}
			}
			
			return tagValue;
		}

		/// <summary>
		/// 任意の名前に設定した移動先フォルダのフォルダパスを設定する
		/// </summary>
		private static void setMoveDirectory( string tag, Exif eItem )
		{
			if( tag.Length != 3 ) return;

			// The digit after "MD" maps to a zero-based index, so MD3 reads MoveDirectoryTags[2];
			// the range check keeps the index within 0 to 8.
			int num = int.Parse( tag[2].ToString() ) -1;

			if ( num < 0 || 8 < num )
			{
				return;
			}

			string newDir = string.Empty;
			string folder = Settings.Current.MoveDirectoryTags[num];

			if ( ! string.IsNullOrEmpty( folder ))
			{
				try{ 
                    // GetFullPath resolves a relative folder against the current directory. A path
                    // it rejects is logged and replaced by an empty string.
                    newDir = System.IO.Path.GetFullPath( folder );
				}catch( Exception ex ){
					newDir = string.Empty;
					Logger.AddMessage( "移動先タグ：<MD" + ( num + 1 ) + "> 移動先: " + folder + "【指定されたフォルダが正しくありません】" );
					Debugger.Add( ex.Message );
				}
			}
				
			// An empty result leaves NewFileDirectory empty, so a later MD tag in the same rule
			// can still set it.
			eItem.NewFileDirectory = newDir;
			
		}

		/// <summary>
		/// <param name="tag">重複タグ{[RN][RO][O1][O2]}</param>
		/// </summary>
		public static void SetRepetitionNumber( string tag , Exif[] eItems )
		{
			// hashFileName maps each lowercased target path to the item that claimed it.
			// hashFileNameChange records unnumbered names that have already been split into
			// numbered ones. Lowercasing makes names that differ only in case count as the same.
			Hashtable hashFileName = new Hashtable();
			Hashtable hashFileNameChange = new Hashtable();
			// With a digit setting of 2, a start of 1, an insert string "_" and no add string,
			// "photo<RN>.jpg" first becomes "photo_01.jpg".
			string form = "{0:D" + Settings.Current.RenameSettings.RepetitionNumberDigit + "}";
			string insString = Settings.Current.RenameSettings.RepetitionNumberInsertString;
			if ( ! Settings.Current.RenameSettings.RepetitionNumberInsert )
			{
				insString = string.Empty;
			}
			string addString = Settings.Current.RenameSettings.RepetitionNumberAddString;
			if ( ! Settings.Current.RenameSettings.RepetitionNumberAdd )
			{
				addString = string.Empty;
			}

			Debugger.Add( "Repetition number setting" );

			for( int i = 0; i < eItems.Length; i++ )
			{ 
				// 中断処理
				if( _bgwSetNewName != null )
				{ 
					// A cancel returns at once. Items already handled keep their new names, and
					// the rest are left unchanged.
					if (_bgwSetNewName.CancellationPending)
					{
						return ;
					}
				}
				
				Exif exif = eItems[i];

				try{

					// Each item starts again from RepetitionNumberStart and climbs until a free
					// name is found, so numbers count within one base name, not across the batch.
					int repNumber = Settings.Current.RenameSettings.RepetitionNumberStart;
					
					string newFileNameTagged = exif.NewFileFullName;
					string currentFileNameLower = exif.FileInfo.FullName.ToLower() ;

					string newFileName = string.Empty;
					string newFileNameLower = string.Empty;
				
					// 再帰的に増やさない場合
					if ( ! Settings.Current.RenameSettings.EnableAtRepetition )
					{
						// In this mode every name gets a number, even without a collision. The
						// post-increment makes the first candidate use the start value.
						newFileName = newFileNameTagged.Replace( tag , insString + string.Format( form , repNumber++ ) + addString );
						newFileNameLower = newFileName.ToLower();

						// A candidate is taken if an earlier item claimed it or a file exists
						// there. A match with the file's own current path ends the search, because
						// renaming a file to itself is not a collision.
						while ( hashFileName.Contains( newFileNameLower ) || File.Exists( newFileName ))
						{
							// 同じ名前（変更しない場合）→抜ける
							if ( newFileNameLower == currentFileNameLower )
							{
								break;
							}

							// 中断処理
							if( _bgwSetNewName != null && _bgwSetNewName.CancellationPending )
							{ 
								return ;
							}

							newFileName = newFileNameTagged.Replace( tag , insString + string.Format( form , repNumber++ ) + addString );
							newFileNameLower = newFileName.ToLower() ;
						}

						exif.NewFileName = Path.GetFileName( newFileName );
						exif.NewFileDirectory = Path.GetDirectoryName( newFileName );
					
						hashFileName.Add ( newFileNameLower , exif );

					}
					else
					{
						// リネーム後のファイル名を決定
						newFileName= newFileNameTagged.Replace( tag , string.Empty );
						// In this mode the placeholder is first simply removed, and a number is
						// added only when that name collides.
						newFileNameLower = newFileName.ToLower();

						// リネーム後ファイル名が現在のファイル名とは異なっているが
						// 同じ名前のファイルが存在する時のみ判定
						if ( hashFileNameChange.Contains( newFileNameLower ) 
							|| ( File.Exists( newFileName ) 
							&& newFileNameLower != currentFileNameLower ))
						{
							// Reached when this base name was already split by an earlier pair, or
							// when another file on disk has the name. The item then takes the next
							// free number from the start value.
							newFileName = newFileNameTagged.Replace( tag , insString + string.Format( form , repNumber++ ) + addString );
							newFileNameLower = newFileName.ToLower();

							while ( hashFileName.Contains( newFileNameLower ) || File.Exists( newFileName ))
							{
								// 同じ名前（変更しない場合）→抜ける
								if ( newFileNameLower == currentFileNameLower )
								{
									break;
								}

								newFileName = newFileNameTagged.Replace( tag , insString + string.Format( form , repNumber++ ) + addString );
								newFileNameLower = newFileName.ToLower();
							}

							exif.NewFileName = Path.GetFileName( newFileName );
							exif.NewFileDirectory = Path.GetDirectoryName( newFileName );
						
							hashFileName.Add ( newFileNameLower , exif );

						}
						// 先読みしてみて、そのファイル名がハッシュにあったら
						else if ( hashFileName.Contains ( newFileNameLower ))
						{
							// An earlier item holds the unnumbered name, so both items are
							// renumbered: the earlier one gets the first free number and this one
							// the next. With "_", one digit and a start of 1, a.jpg becomes
							// a_1.jpg and a_2.jpg. A third a.jpg then takes the first branch and
							// walks past both names to a_3.jpg.
							string[] newstrarray = new string[ 2 ] { string.Empty , string.Empty };
							Exif exifcur = (Exif)hashFileName[ newFileNameLower ];
							Exif[] epair = new Exif[ 2 ] { exifcur , exif } ;
							int loop = 0;

							// 二つのファイルに対して比較
							while( loop < 2 )
							{
								// repNumber increases on every try, and a candidate is accepted
								// when it is the item's own current path or is neither claimed nor
								// present on disk.
								string bfoldername = newFileNameTagged.Replace( tag , insString + string.Format( form , repNumber++ ) + addString );
								string bfoldernameLower = bfoldername.ToLower();
								string checkfoldernameLower = epair[ loop ].FileInfo.FullName.ToLower();


								// 候補になってるフォルダと同じ名前（過去の重複番号で決まった名前と同じ）だったら、フォルダ名を仮決定
								if ( checkfoldernameLower == bfoldernameLower ||
									( ( ! hashFileName.Contains( bfoldernameLower ) ) && ( ! ( File.Exists( bfoldername ) ) ) ) )
								{
									// フォルダ名を仮決定
									newstrarray[ loop ] = bfoldername;
									loop++;
								}

							}

							// Cannot already be present, because a name in hashFileNameChange
							// sends the item to the first branch instead.
							hashFileNameChange.Add( newFileNameLower , exif );

							exifcur.NewFileName = Path.GetFileName( newstrarray[ 0 ] );
							exifcur.NewFileDirectory = Path.GetDirectoryName( newstrarray[ 0 ] );
							// The earlier item's status was set on its own pass; here it is marked
							// Same when its numbered name equals its current path.
							if ( exifcur.NewFileFullName.ToLower() == exifcur.FileInfo.FullName.ToLower() )
							{
								exifcur.FileStatus = NewFileStatus.Same;
							}
					
							exif.NewFileName = Path.GetFileName( newstrarray[ 1 ] );
							exif.NewFileDirectory = Path.GetDirectoryName( newstrarray[ 1 ] );

							// The unnumbered key is swapped for the two numbered paths, so later
							// candidates see both as taken.
							hashFileName.Remove( newFileNameLower );
							hashFileName.Add ( newstrarray[ 0 ].ToLower() , exifcur );
							hashFileName.Add ( newstrarray[ 1 ].ToLower() , exif );

						}
						else
						{
							exif.NewFileName = Path.GetFileName( newFileName );
							exif.NewFileDirectory = Path.GetDirectoryName( newFileName );
						
							hashFileName.Add ( newFileNameLower , exif );

						}
					}

					// Compared case-insensitively, so a rename that only changes letter case
					// counts as Same.
					if ( exif.NewFileFullName.ToLower() != exif.FileInfo.FullName.ToLower() )
					{
						exif.FileStatus = NewFileStatus.Ready;
					}
					else
					{
						exif.FileStatus = NewFileStatus.Same;
					}
				
				}
                catch (PathTooLongException)
				{
					// Path errors mark only this item; the loop goes on with the next item.
					exif.FileStatus = NewFileStatus.ToLong;
				}
				catch( Exception ex )
				{ 
					// Any other failure is logged and the item is marked Error, so one bad item
					// does not stop the batch.
					Debugger.Add( ex.ToString() );
					exif.FileStatus = NewFileStatus.Error;
				}

			}

			Debugger.Add( "Repetition number setting completed" );

		}
		#endregion
	}
}
