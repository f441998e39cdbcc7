/*
 * Describes what a filter condition is applied to and what is saved about it. CompareData is the
 * serializable record of one condition: it keeps names, the DataTagId, the compare and format
 * kinds, and the entered bounds as both text and objects. The live CompareTarget and Compare
 * objects are marked XmlIgnore and must be rebuilt after loading. Each CompareTarget subclass
 * fixes a display label, the DataTagId to read, and a DataFormat. That format's Compares list
 * decides which conditions can be chosen, and its SelectData, when set, offers preset values. The
 * runtime type of those presets must match the type being checked, because the Compare classes
 * reject mismatched types.
 */
using System.Xml.Serialization;

namespace Rexifer
{
    /// <summary>
    /// 比較データ
    /// </summary>
    public class CompareData
    {
        /// <summary>
        /// 識別名
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// ハンドルID
        /// </summary>
        public DataTagId ID { get; set; }
        /// <summary>
        /// 比較名
        /// </summary>
        public string CompareName { get; set; }
        /// <summary>
        /// 比較の種類
        /// </summary>
        public CompareType CompareType { get; set; }
        /// <summary>
        /// フォーマットの種類
        /// </summary>
        public FormatType FormatType { get; set; }

        /// <summary>
        /// 値1（文字列）
        /// </summary>
        public string ValueText1 { get; set; }
        /// <summary>
        /// 値1（オブジェクト）
        /// </summary>
        public object Value1 { get; set; }

        /// <summary>
        /// 値2（文字列）
        /// </summary>
        public string ValueText2 { get; set; }
        /// <summary>
        /// 値2（オブジェクト）
        /// </summary>
        public object Value2 { get; set; }

        /// <summary>
        /// 移動先
        /// </summary>
        public string MoveDirectoryPath { get; set; }

        /// <summary>
        /// 比較ターゲット
        /// </summary>
        [XmlIgnore]
        public CompareTarget Target { get; set; }

        /// <summary>
        /// 比較
        /// </summary>
        [XmlIgnore]
        public Compare Compare { get; set; }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public CompareData()
        {
            // Only the move path gets a default, so it starts as an empty string while the other
            // string properties start as null.
            MoveDirectoryPath = string.Empty;
        }
    }

    /// <summary>
    /// 比較ターゲット
    /// </summary>
    public class CompareTarget
    {
        /// <summary>
        /// 名前
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// ハンドルID
        /// </summary>
        public DataTagId ID { get; set; }
        /// <summary>
        /// 判定に使用する値の形式
        /// </summary>
        [XmlIgnore]
        public DataFormat Format { get; set; }

        /// <summary>
        /// コピー
        /// </summary>
        /// <param name="ct">コピー先</param>
        public void CopyTo(CompareTarget ct)
        {
            // Copies only the label and tag ID. Format is not copied, so ct keeps the format and
            // compare list that its own constructor created.
            ct.Name = Name;
            ct.ID = ID;
        }

        /// <summary>
        /// 文字列に変換する
        /// </summary>
        /// <returns>文字列</returns>
        public override string ToString()
        {
            // The label is what appears when targets are shown as text.
            return Name;
        }
    }

    /// <summary>
    /// メーカー名
    /// </summary>
    public class ExifMaker : CompareTarget
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ExifMaker()
        {
            // The maker label maps to the Maker tag and is compared as a string, which offers the
            // equal, not-equal, include and exclude conditions through DataString.
            Name = "メーカー名";
            // Every target subclass follows this pattern of setting Name, ID and Format in its
            // constructor, so each new instance owns fresh Format and Compare objects.
            ID = DataTagId.Maker;

            // 選択データ
            Format = new DataString();
        }
    }

    /// <summary>
    /// モデル名
    /// </summary>
    public class ExifModel : CompareTarget
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ExifModel()
        {
            // This uses the same string format as the maker target, read from the Model tag.
            Name = "モデル名";
            ID = DataTagId.Model;

            // 選択データ
            Format = new DataString();
        }
    }

    /// <summary>
    /// F値
    /// </summary>
    public class ExifFNumberl : CompareTarget
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ExifFNumberl()
        {
            // F-number values are compared as doubles, so bounds entered for it must be boxed
            // doubles for the ordering conditions to pass their type check.
            Name = "F値";
            // Both F-number and maximum aperture read doubles, so the same bound values work for
            // either target.
            ID = DataTagId.FNumber;

            // 選択データ
            Format = new DataDouble();
        }
    }

    /// <summary>
    /// ISO感度
    /// </summary>
    public class ExifISO : CompareTarget
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ExifISO()
        {
            // ISO speed uses the UInt16 format. Its bounds must be ushort values, since a boxed
            // int bound would fail the type check and make every ordering test return false.
            Name = "ISO感度";
            ID = DataTagId.ISO;

            // 選択データ
            Format = new DataUInt16();
        }
    }

    /// <summary>
    /// 露光時間
    /// </summary>
    public class ExifExposureTime : CompareTarget
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ExifExposureTime()
        {
            // Exposure times are preset as doubles in seconds, ordered from shortest to longest.
            // Each label maps to its quotient: for example, "1/250" gives 0.004 and "1/60" gives
            // about 0.0167.
            Name = "露光時間";
            // Dividing 1.0 rather than 1 keeps the division in floating point, whereas 1 / 8000 on
            // integers would be zero.
            ID = DataTagId.ExposureTime;

            // 選択データ
            Format = new DataDouble()
            {
                SelectData = new SelectData[]
                {
                    new SelectData("1/8000", (double)1.0 / 8000),
                    new SelectData("1/6000", (double)1.0 / 6000),
                    new SelectData("1/4000", (double)1.0 / 4000),
                    new SelectData("1/3000", (double)1.0 / 3000),
                    new SelectData("1/2000", (double)1.0 / 2000),
                    new SelectData("1/1500", (double)1.0 / 1500),
                    new SelectData("1/1000", (double)1.0 / 1000),
                    new SelectData("1/750",  (double)1.0 / 750),
                    new SelectData("1/500",  (double)1.0 / 500),
                    new SelectData("1/350",  (double)1.0 / 350),
                    new SelectData("1/250",  (double)1.0 / 250),
                    new SelectData("1/180",  (double)1.0 / 180),
                    new SelectData("1/125",  (double)1.0 / 125),
                    new SelectData("1/90",   (double)1.0 / 90),
                    new SelectData("1/60",   (double)1.0 / 60),
                    new SelectData("1/45",   (double)1.0 / 45),
                    new SelectData("1/30",   (double)1.0 / 30),
                    new SelectData("1/20",   (double)1.0 / 20),
                    new SelectData("1/15",   (double)1.0 / 15),
                    new SelectData("1/10",   (double)1.0 / 10),
                    new SelectData("1/8",    (double)1.0 / 8),
                    new SelectData("1/6",    (double)1.0 / 6),
                    new SelectData("1/4",    (double)1.0 / 4),
                    new SelectData("1/3",    (double)1.0 / 3),
                    new SelectData("0.5",    0.5),
                    new SelectData("0.7",    0.7),
                    new SelectData("1",      1.0),
                    new SelectData("1.5",    1.5),
                    new SelectData("2",      2.0),
                    new SelectData("3",      3.0),
                    new SelectData("4",      4.0),
                    new SelectData("6",      6.0),
                    new SelectData("8",      8.0),
                    new SelectData("10",     10.0),
                    new SelectData("15",     15.0),
                    new SelectData("20",     20.0),
                    new SelectData("30",     30.0),
                }
            };
        }
    }

    /// <summary>
    /// 撮影日時
    /// </summary>
    public class ExifOriginalDateTime : CompareTarget
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ExifOriginalDateTime()
        {
            // Shooting date and time uses DataDateTime, so bounds must be boxed DateTime values to
            // compare.
            Name = "撮影日時";
            ID = DataTagId.OriginalDateTime;

            // 選択データ
            Format = new DataDateTime();
        }
    }

    /// <summary>
    /// 露出補正値
    /// </summary>
    public class ExifExposureBiasValue : CompareTarget
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ExifExposureBiasValue()
        {
            // Exposure bias is compared as a double with no presets.
            Name = "露出補正値";
            ID = DataTagId.ExposureBiasValue;

            // 選択データ
            Format = new DataDouble();
        }
    }

    /// <summary>
    /// 解放F値
    /// </summary>
    public class ExifMaxApertureValue : CompareTarget
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ExifMaxApertureValue()
        {
            // Maximum aperture uses the same double format without presets.
            Name = "解放F値";
            ID = DataTagId.MaxApertureValue;

            // 選択データ
            Format = new DataDouble();
        }
    }

    /// <summary>
    /// フラッシュ
    /// </summary>
    public class ExifFlash : CompareTarget
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ExifFlash()
        {
            // Flash presets pair each label with a ushort code. The explicit casts keep the boxed
            // values as ushort so they match the UInt16 format; an uncast literal would box as int
            // and never equal a ushort value under Equal.
            Name = "フラッシュ";
            ID = DataTagId.Flash;

            // 選択データ
            Format = new DataUInt16()
            {
                SelectData = new SelectData[] {
                    new SelectData("発光せず", (ushort)0),
                    new SelectData("発光", (ushort)1),
                    new SelectData("発光(リターン未検出)", (ushort)5),
                    new SelectData("発光(リターン検出)", (ushort)7),
                    new SelectData("強制発光", (ushort)9),
                    new SelectData("強制発光(リターン未検出)", (ushort)13),
                    new SelectData("強制発光(リターン検出)", (ushort)15),
                    new SelectData("発光禁止", (ushort)16),
                    new SelectData("発光せず(AUTO)", (ushort)24),
                    new SelectData("発光(AUTO)", (ushort)25),
                    new SelectData("発光(AUTO､リターン未検出)", (ushort)29),
                    new SelectData("発光(AUTO､リターン検出)", (ushort)31),
                    new SelectData("フラッシュ機能無し", (ushort)32),
                    new SelectData("発光(赤目軽減)", (ushort)65),
                    new SelectData("発光(赤目軽減､リターン未検出)", (ushort)69),
                    new SelectData("発光(赤目軽減､リターン検出)", (ushort)71),
                    new SelectData("強制発光(赤目軽減)", (ushort)73),
                    new SelectData("強制発光(赤目軽減､リターン未検出)", (ushort)77),
                    new SelectData("強制発光(赤目軽減､リターン検出)", (ushort)79),
                    new SelectData("発光(AUTO､赤目軽減)", (ushort)89),
                    new SelectData("発光(AUTO､リターン未検出､赤目軽減)", (ushort)93),
                    new SelectData("発光(AUTO､リターン検出､赤目軽減)", (ushort)95),
                }
            };
        }
    }

    /// <summary>
    /// 焦点距離
    /// </summary>
    public class ExifFocalLength : CompareTarget
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ExifFocalLength()
        {
            // Focal length is compared as a double without presets.
            Name = "焦点距離";
            ID = DataTagId.FocalLength;

            // 選択データ
            Format = new DataDouble();
        }
    }

    /// <summary>
    /// 画像の幅
    /// </summary>
    public class ExifImageWidth : CompareTarget
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ExifImageWidth()
        {
            // Width uses the UInt32 format, so bounds must be boxed uint values.
            Name = "画像の幅";
            ID = DataTagId.ImageWidth;

            // 選択データ
            Format = new DataUInt32();
        }
    }

    /// <summary>
    /// 画像の高さ
    /// </summary>
    public class ExifImageHeight : CompareTarget
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ExifImageHeight()
        {
            // Height mirrors width: it uses the UInt32 format with uint bounds.
            Name = "画像の高さ";
            ID = DataTagId.ImageHeight;

            // 選択データ
            Format = new DataUInt32();
        }
    }

    /// <summary>
    /// ファイル名
    /// </summary>
    public class FileName : CompareTarget
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public FileName()
        {
            // The file name target reads the FileName tag and uses the string conditions, so
            // substring tests such as Include apply to names.
            Name = "ファイル名";
            ID = DataTagId.FileName;

            // 選択データ
            Format = new DataString();
        }
    }

    /// <summary>
    /// ファイルサイズ(KB)
    /// </summary>
    public class FileSize : CompareTarget
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public FileSize()
        {
            // The label states kilobytes, so bounds entered here are in KB and compared as uint
            // values.
            Name = "ファイルサイズ (KB)";
            // The ID selects which read value is tested and the Format fixes its expected type, so
            // the two must change together.
            ID = DataTagId.FileSize;

            // 選択データ
            Format = new DataUInt32();
        }
    }

    /// <summary>
    /// ファイル拡張子
    /// </summary>
    public class FileExtention : CompareTarget
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public FileExtention()
        {
            // Extensions are compared as strings, so Equal needs the exact text, including case.
            Name = "ファイル拡張子";
            ID = DataTagId.Extention;

            // 選択データ
            Format = new DataString();
        }
    }
}
