/*
 * Holds every user setting in one instance, reached through the static Current that the rest of
 * the program reads and writes. Load deserializes settings.xml from the executable's folder with
 * XmlSerializer, copies values from RecentDirectory and MoveDirectoryTag into their plural fields,
 * and builds a Compare object for each CompareData entry. Any failure, or a missing file, leaves
 * Current as a fresh instance with the field defaults. Save writes the current instance back to
 * the same file, replacing it, and reports errors in a message box instead of throwing.
 */
using System;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;
using System.IO;

namespace Rexifer
{
	/// <summary>
	/// アプリケーション設定
	/// </summary>
	public class Settings
	{
		/// <summary>
		/// 現在の状態
		/// </summary>
		public static Settings Current;


		/// <summary>
		/// メインウィンドウ位置
		/// </summary>
		public FormPotision MainFormPotition = new FormPotision();

		/// <summary>
		/// ファイルリストウィンドウ位置
		/// </summary>
		public FormPotision FileListFormPotition = new FormPotision();

		/// <summary>
		/// 元に戻すウィンドウ位置
		/// </summary>
		public FormPotision UndoFormPotition = new FormPotision();

		/// <summary>
		/// エクスプローラとフィルタパネル間のスプリッタ距離
		/// </summary>
		public int ExplorerSpritterDistance = 155;

		/// <summary>
		/// フィルタパネルとリネームパネル間のスプリッタ距離
		/// </summary>
		public int FilterSpritterDistance = 340;

		/// <summary>
		/// リネームパネルとその他のスプリッタ距離
		/// </summary>
		public int RenameSpritterDistance = 600;

		/// <summary>
		/// ファイルリストカラム幅 (メインフォーム)
		/// </summary>
		public int[] MainColumnsWidth = new int[] { 
			200, 70, 50, 130, 70 };

		/// <summary>
		/// ファイルリストカラム幅 (ファイルリスト)
		/// </summary>
		public int[] FileListColumnsWidth = new int[] { 
			300, 150, 70, 50, 130, 70 };

		/// <summary>
		/// ファイルリストカラム幅 (元に戻すウィンドウ)
		/// </summary>
		public int[] UndoColumnsWidth = new int[] { 
			300,300,200 };


		/// <summary>
		/// フィルタパネルを表示しない
		/// </summary>
		public bool HideFilter = false;

		/// <summary>
		/// 起動時にアップデートを確認する
		/// </summary>
		public bool UpdateCheckOnStartup = true;

		/// <summary>
		/// 起動時チェック済みのファイルを表示する
		/// </summary>
		public bool ShowChecked = false;

		/// <summary>
		/// Logging機能の有効化
		/// </summary>
		public bool Logging = true;

		/// <summary>
		/// デバッグを有効化
		/// </summary>
		public bool Debugging = false;

		/// <summary>
		/// ファイルリストの表示
		/// </summary>
		public bool FileListShowConfirm = true;

		/// <summary>
		/// ファイルリストの表示 (新しいファイル名)
		/// </summary>
		public bool FileListShowNewFileName = true;

		/// <summary>
		/// ファイルリストの表示 (フルパス)
		/// </summary>
		public bool FileListShowFullPath = true;

		/// <summary>
		/// ファイルリストの表示 (チェック)
		/// </summary>
		public bool FileListShowChecked = true;


		/// <summary>
		/// リネーム後にフォルダ分けを実行する (フォルダ移動機能を有効化)
		/// </summary>
		public bool MoveAfterRename = false;

		/// <summary>
		/// 階層構造を保持する
		/// </summary>
		public bool DirectoryPreservation = false;

		/// <summary>
		/// 移動ではなくコピーを実行する
		/// </summary>
		public bool MakeCopy = false;

		/// <summary>
		/// リネーム後ファイルの移動先区分け指定
		/// </summary>
		public FileMoveType MoveType = FileMoveType.Extention;

		/// <summary>
		/// リネーム後ファイルの移動先区分けに使用するタグ
		/// </summary>
		public string[] MoveDirectoryTags = null;

		/// <summary>
		/// Exif形式ファイルを移動する先のフォルダパス
		/// </summary>
		public string MoveDirectoryPathExif = string.Empty;

		/// <summary>
		/// 動画形式ファイルを移動する先のフォルダパス
		/// </summary>
		public string MoveDirectoryPathMovie = string.Empty;

		/// <summary>
		/// 音声形式ファイルを移動する先のフォルダパス
		/// </summary>
		public string MoveDirectoryPathAudio = string.Empty;

		/// <summary>
		/// その他形式ファイルを移動する先のフォルダパス
		/// </summary>
		public string MoveDirectoryPathOther = string.Empty;


		/// <summary>
		/// フォルダリスト部分で使うフォルダ分け設定
		/// </summary>
		public CompareData[] DivideSettings = null;

		/// <summary>
		/// XmlIgnore keeps this field out of settings.xml, so it is null after every Load; only
		/// DivideSettings is stored.
		/// </summary>
		[NonSerialized]
		/// <summary>
		/// フォルダリスト部分で使うフォルダ分け設定
		/// </summary>
		[System.Xml.Serialization.XmlIgnore]
		public Compare[] Compares = null;


		/// <summary>
		/// アプリケーション起動時の表示フォルダ種類
		/// </summary>
		public StartupDirectory StartupDirectory = StartupDirectory.Last;

		/// <summary>
		/// アプリケーション起動時の表示フォルダパス
		/// </summary>
		public string StartupDirectoryPath = string.Empty;

		/// <summary>
		/// 前回終了時のフォルダパス
		/// </summary>
		public string LastDirectoryPath = string.Empty;

		/// <summary>
		/// フォルダの履歴
		/// </summary>
		public string[] RecentDirectories = null;

		/// <summary>
		/// 起動時に履歴のフォルダを展開する
		/// </summary>
		public bool ExpandDirectoriesOnStartup = true;


		/// <summary>
		/// リネームクリア時に展開するフォルダのパス一覧
		/// </summary>
		public string[] ExpandedDirectories = null;


		/// <summary>
		/// アプリケーション起動時のリネーム変換の種類
		/// </summary>
		public StartupFormat StartupFormat = StartupFormat.Last;

		/// <summary>
		/// 基本リネーム変換の一覧
		/// </summary>
		public RenameFormat[] FormatList = new RenameFormat[]{
			new RenameFormat("撮影日時", "<y4><m2><d2>-<H2><M2><S2>-<RN>"),
			new RenameFormat("撮影日時でフォルダ分け", "<y4><m2><d2><\\><y4><m2><d2>-<H2><M2><S2>-<RN>")
		};


		/// <summary>
		/// Exif画像ファイルにてExif情報を探索する
		/// </summary>
		public bool ExifSearch = true;

		/// <summary>
		/// Exif情報を探索するサイズ
		/// </summary>
		public int ExifSearchSize = 512;

		/// <summary>
		/// Exif画像ファイルでない場合にリネームを実行
		/// </summary>
		public bool RenameNoExifFile = true;

		/// <summary>
		/// Exif画像ファイルでない場合のリネーム変換
		/// </summary>
		public string NoExifFileFormat = "<Wy4><Wm2><Wd2>-<WH2><WM2><WS2>-<RN>";


		/// <summary>
		/// ファイルリストのフィルタ拡張子
		/// </summary>
		public FilterExtention FilterExtention = FilterExtention.Jpeg;

		/// <summary>
		/// リネーム設定
		/// </summary>
		public RenameSettings RenameSettings = new RenameSettings();




		/// <summary>
		/// 起動時に選択されたリネーム変換
		/// </summary>
		public RenameFormat SelectFormat;

		/// <summary>
		/// 前回終了時に使用していたリネーム変換
		/// </summary>
		public RenameFormat LastFormat;

		/// <summary>
		/// 履歴リスト
		/// </summary>
		public string[] RecentDirectory = null;

		/// <summary>
		/// 移動先区分け時の記号
		/// </summary>
		public string[] MoveDirectoryTag = null;





		/// <summary>
		/// 設定を読み込む
		/// </summary>
		/// <returns>読み込んだSettingsオブジェクト。失敗時は初期設定</returns>
		public static Settings Load()
		{
			// Save resolves the same name the same way, so both methods read and write one file.
			string loadFile = FileControl.GetExecutableFilePath("settings.xml");
			if (File.Exists(loadFile))
			{
				try
				{
					using (FileStream fs = new FileStream(loadFile, FileMode.Open, FileAccess.Read))
					{
						XmlSerializer serializers = new XmlSerializer(typeof(Settings));
						XmlReaderSettings readerSettings = new XmlReaderSettings();
						// DTDs are rejected and no resolver is set, so a file containing a DOCTYPE
						// throws and falls into the catch below instead of loading outside
						// content.
						readerSettings.DtdProcessing = DtdProcessing.Prohibit;
						readerSettings.XmlResolver = null;
						// Deserialize replaces Current with a new instance; fields absent from the
						// XML keep the defaults from their initializers.
						Current = (Settings)serializers.Deserialize(XmlReader.Create(fs, readerSettings));
						fs.Close();

						//旧設定ファイル読み込み
						parseInterchangeableSettings(Current);

						//クラスに整形し直す
						loadCompareData(Current.DivideSettings);
					}

				}
				catch(Exception ex)
				{
					// Any failure while reading, parsing, copying old fields or building
					// comparisons ends here. The user is told, and defaults replace the partly
					// loaded instance.
					MessageBoxC.Show(OwnerWindow.Main, "設定ファイルが読み込めませんでした。\n初期設定で起動します。", "Rexifer", MessageBoxButtons.OK, MessageBoxIcon.None);
					Debugger.Add(ex.ToString());
					Current = new Settings();
				}

				
			}
			else
			{
				// A missing file is not treated as an error; defaults are used without a message.
				Current = new Settings();
			}

			// Every branch assigns Current, so the returned instance is never null.
			return Current;
		}


		/// <summary>
		/// 設定を保存
		/// </summary>
		public void Save()
		{
			string saveFile = FileControl.GetExecutableFilePath("settings.xml");
			try
			{
				// FileMode.Create truncates any existing file, so the whole instance is written
				// each time, with no merge with what was on disk.
				using (FileStream fs = new FileStream(saveFile, FileMode.Create, FileAccess.Write))
				{
					XmlSerializer serializers = new XmlSerializer(typeof(Settings));
					serializers.Serialize(fs, this);
				}
			}
			catch(UnauthorizedAccessException uae)
			{
				// Access denial gets its own message; all other errors share the general one.
				// Neither is rethrown, so callers continue after a failed save.
				MessageBoxC.Show(OwnerWindow.Main, "設定の保存に失敗しました。\r\n(アクセス権限が無い可能性があります)", "Rexifer", MessageBoxButtons.OK, MessageBoxIcon.None);
				Debugger.Add(uae.ToString());
			}
			catch(Exception ex)
			{
				MessageBoxC.Show(OwnerWindow.Main, "設定の保存に失敗しました。", "Rexifer", MessageBoxButtons.OK, MessageBoxIcon.None);
				Debugger.Add(ex.ToString());
			}
		}




		/// <summary>
		/// 旧設定フォーマットからの移行
		/// </summary>
		/// <param name="set">Setting</param>
		private static void parseInterchangeableSettings(Settings set)
		{
			// Values are copied only when the plural field is empty, so a file that has both keeps
			// the plural field. The singular field is then cleared, leaving the value in one place
			// only.
			if (set.RecentDirectory != null && set.RecentDirectories == null)
			{
				set.RecentDirectories = set.RecentDirectory;
				set.RecentDirectory = null;
			}

			if (set.MoveDirectoryTag != null && set.MoveDirectoryTags == null)
			{
				set.MoveDirectoryTags = set.MoveDirectoryTag;
				set.MoveDirectoryTag = null;
			}
		}


		/// <summary>
		/// CompareData配列からCompareを生成する
		/// </summary>
		/// <param name="divideSettings">CompareData配列</param>
		private static void loadCompareData(CompareData[] divideSettings)
		{
			if (divideSettings == null)
			{
				// With no stored DivideSettings, there is nothing to build.
				return;
			}

			for (int a = 0; a < divideSettings.Length; a++)
			{
				// Each CompareType maps to the class of the same name, with Value1 and Value2
				// copied over, and the new object is stored on the entry itself. A type not listed
				// here leaves that entry's Compare unchanged.
				switch (divideSettings[a].CompareType)
				{
					case CompareType.Equal:
						Equal equal = new Equal();
						equal.Value1 = divideSettings[a].Value1;
						equal.Value2 = divideSettings[a].Value2;
						divideSettings[a].Compare = equal;
						break;

					case CompareType.NotEqual:
						NotEqual notEqual = new NotEqual();
						notEqual.Value1 = divideSettings[a].Value1;
						notEqual.Value2 = divideSettings[a].Value2;
						divideSettings[a].Compare = notEqual;
						break;

					case CompareType.Greater:
						Greater greater = new Greater();
						greater.Value1 = divideSettings[a].Value1;
						greater.Value2 = divideSettings[a].Value2;
						divideSettings[a].Compare = greater;
						break;

					case CompareType.GreaterEqual:
						GreaterEqual greaterEqual = new GreaterEqual();
						greaterEqual.Value1 = divideSettings[a].Value1;
						greaterEqual.Value2 = divideSettings[a].Value2;
						divideSettings[a].Compare = greaterEqual;
						break;

					case CompareType.Less:
						Less less = new Less();
						less.Value1 = divideSettings[a].Value1;
						less.Value2 = divideSettings[a].Value2;
						divideSettings[a].Compare = less;
						break;

					case CompareType.LessEqual:
						LessEqual lessEqual = new LessEqual();
						lessEqual.Value1 = divideSettings[a].Value1;
						lessEqual.Value2 = divideSettings[a].Value2;
						divideSettings[a].Compare = lessEqual;
						break;

					case CompareType.InRange:
						InRange inRange = new InRange();
						inRange.Value1 = divideSettings[a].Value1;
						inRange.Value2 = divideSettings[a].Value2;
						divideSettings[a].Compare = inRange;
						break;

					case CompareType.OutRange:
						OutRange outRange = new OutRange();
						outRange.Value1 = divideSettings[a].Value1;
						outRange.Value2 = divideSettings[a].Value2;
						divideSettings[a].Compare = outRange;
						break;

					case CompareType.Include:
						Include include = new Include();
						include.Value1 = divideSettings[a].Value1;
						include.Value2 = divideSettings[a].Value2;
						divideSettings[a].Compare = include;
						break;

					case CompareType.Exclude:
						Exclude exclude = new Exclude();
						exclude.Value1 = divideSettings[a].Value1;
						exclude.Value2 = divideSettings[a].Value2;
						divideSettings[a].Compare = exclude;
						break;
				}
			}
		}

	}


	/// <summary>
	/// サブフォルダーの仕分け設定
	/// </summary>
	public class DivideSettings
	{
		/// <summary>
		/// Wraps a CompareData array. Settings.DivideSettings is a plain CompareData[] field with
		/// the same name, not an instance of this class.
		/// </summary>
		public CompareData[] CompareDataList;
	}
}
