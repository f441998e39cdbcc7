/*
 * Holds one rename's old and new path and works out, at each read, whether renaming back is
 * possible.
 */
using System.IO;

namespace Rexifer
{
	public class UndoItem
	{
		public string OriginalFilePath { get; set; }
		public string NewFilePath { get; set; }
		public UndoStatus Status
		{
			get
			{
				if (string.IsNullOrEmpty(OriginalFilePath) || string.IsNullOrEmpty(NewFilePath))
				{
					return UndoStatus.PathInvalid;
				}
				else
				{
					try
					{
						// The checks run in order and the first that fails decides the result, so
						// a missing new file is reported even when the original directory is also
						// gone.
						if (!File.Exists(NewFilePath))
						{
							return UndoStatus.NewFileNotFound;
						}
						if (!Directory.Exists(Path.GetDirectoryName(OriginalFilePath)))
						{
							return UndoStatus.OriginalFileDirectoryNotFound;
						}
						if (File.Exists(OriginalFilePath))
						{
							return UndoStatus.OriginalFileExists;
						}
						return UndoStatus.OK;
					}
					catch
					{
						// Exceptions from invalid path characters end here and count as an invalid
						// path.
						return UndoStatus.PathInvalid;
					}
				}
			}
		}
	}
}
