/*
 * Saves and loads a rename run's undo record as XML in a fixed file via XmlSerializer. Load
 * returns null when the file is absent or unreadable, and Delete and Save silently ignore
 * failures.
 */
using System.IO;
using System.Xml.Serialization;
using Rexifer.Properties;

namespace Rexifer
{
	public class UndoInfomation
	{
		/// <summary>
		/// リネーム処理を行った日時
		/// </summary>
		public string RenameDateTime { get; set; }
		/// <summary>
		/// 複写を有効にしていたかどうかを示す値を取得、設定する
		/// </summary>
		public bool MakeCopy { get; set; }
		/// <summary>
		/// Serialized as an XML array of UndoItem; UndoItem's computed Status has no setter, so
		/// XmlSerializer does not write it.
		/// </summary>
		public UndoItem[] UndoItemList { get; set; }
		public static UndoInfomation Load()
		{
			string path = FileControl.GetExecutableFilePath(Resources.UndoInfoFileName);
			if (File.Exists(path))
			{
				try
				{
					XmlSerializer xmlSer = new XmlSerializer(typeof(UndoInfomation));
					using (FileStream fs = new FileStream(path, FileMode.Open, FileAccess.Read))
					{
						UndoInfomation obj = (UndoInfomation)xmlSer.Deserialize(fs);
						fs.Close();
						return obj;
					}
				}
				catch
				{
					// Any read or deserialization error is treated the same as a missing file.
					return null;
				}
			}
			return null;
		}
		public static void Delete()
		{
			string path = FileControl.GetExecutableFilePath(Resources.UndoInfoFileName);
			if (File.Exists(path))
			{
				try
				{
					File.Delete(path);
				}
				catch
				{
				}
			}
		}
		public void Save()
		{
			string path = FileControl.GetExecutableFilePath(Resources.UndoInfoFileName);
			try
			{
				XmlSerializer xmlSer = new XmlSerializer(typeof(UndoInfomation));
				// FileMode.Create replaces any earlier undo file, so only the latest run can be
				// undone.
				using (FileStream fs = new FileStream(path, FileMode.Create, FileAccess.Write))
				{
					xmlSer.Serialize(fs, this);
					fs.Close();
				}
			}
			catch
			{
			}
		}
	}
}
