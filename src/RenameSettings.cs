namespace Rexifer
{
	/// <summary>
	/// リネーム設定
	/// </summary>
	public class RenameSettings
	{
		/// <summary>
		/// サブディレクトリを含める
		/// </summary>
		public bool IncludeSubDirectory = true;
		
		/// <summary>
		/// リネーム実行前にファイルリストを表示する
		/// </summary>
		public bool ShowFileList = true;

		/// <summary>
		/// 画像をプレビュー
		/// </summary>
		public bool ShowPreview = false;

		/// <summary>
		/// リネーム完了後に完了を通知するメッセージを表示する
		/// </summary>
		public bool ShowResult = true;

		/// <summary>
		/// リネーム完了後に完了音を鳴らす
		/// </summary>
		public bool PlaySound = true;

		/// <summary>
		/// 拡張子
		/// </summary>
		public ChangeExtention Extention = ChangeExtention.Default;

		/// <summary>
		/// [リネーム設定] 読み取り専用属性
		/// </summary>
		public ChangeAttribute AttributeReadOnly = ChangeAttribute.Default;

		/// <summary>
		/// [リネーム設定] 非表示属性
		/// </summary>
		public ChangeAttribute AttributeHidden = ChangeAttribute.Default;

		/// <summary>
		/// [リネーム設定] アーカイブ属性
		/// </summary>
		public ChangeAttribute AttributeArchive = ChangeAttribute.Default;

		/// <summary>
		/// [リネーム設定] 内容のインデックスをサービスを許可
		/// </summary>
		public ChangeAttribute AttributeIndex = ChangeAttribute.Default;

		/// <summary>
		/// [リネーム設定] ファイルのタイムスタンプ同期
		/// </summary>
		public FileTimestampSync FileTimestampSync = FileTimestampSync.None;



		/// <summary>
		/// [高度な設定] 置換対象
		/// </summary>
		public bool EnableAtRepetition = false;



		/// <summary>
		/// [高度な設定] 成功時の置換文字追加
		/// </summary>
		public bool RepetitionNumberInsert = false;

		/// <summary>
		/// [高度な設定] 書式文字列
		/// </summary>
		public string RepetitionNumberInsertString = "-";



		/// <summary>
		/// [高度な設定] 置換文字を後ろに追加
		/// </summary>
		public bool RepetitionNumberAdd = false;

		/// <summary>
		/// [高度な設定] 書式文字列
		/// </summary>
		public string RepetitionNumberAddString = "-";

		/// <summary>
		/// [高度な設定] 桁数を揃える
		/// </summary>
		public int RepetitionNumberDigit = 1;

		/// <summary>
		/// [高度な設定] 開始番号
		/// </summary>
		public int RepetitionNumberStart = 0;



		/// <summary>
		/// [高度な設定] 桁数を揃える
		/// </summary>
		public int SequentialNumberDigit = 1;

		/// <summary>
		/// [高度な設定] 開始番号
		/// </summary>
		public int SequentialNumberStart = 0;

		/// <summary>
		/// [高度な設定] 増分値
		/// </summary>
		public int SequentialNumberAdd = 1;



		/// <summary>
		/// [高度な設定] ファイル名の使用位置
		/// </summary>
		public FileNamePosition FileNamePosition = FileNamePosition.All;

		/// <summary>
		/// [高度な設定] 文字数
		/// </summary>
		public int FileNameLength = 0;



		/// <summary>
		/// [高度な設定] 日付・時刻変更
		/// </summary>
		public bool DateChangeEnable = false;

		/// <summary>
		/// [高度な設定] 変更時間
		/// </summary>
		public int DateChangeHour = 0;

		/// <summary>
		/// [高度な設定] 変更時間 (分)
		/// </summary>
		public int DateChangeMinute = 0;

		/// <summary>
		/// [高度な設定] 代替の日付・時刻
		/// </summary>
		public UseDateTime UseDateTime = UseDateTime.Nothing;



		/// <summary>
		/// [高度な設定] 撮影時刻とのずれを補正
		/// </summary>
		public bool TimeDifferenceEnable = false;

		/// <summary>
		/// [高度な設定] 時間加減算設定
		/// </summary>
		public TimeDifferenceMode TimeDifferenceMode = TimeDifferenceMode.Addition;

		/// <summary>
		/// [高度な設定] 時刻のずれ
		/// </summary>
		public string TimeDifference = "00:00:00";



	}
}
