/*
 * Turns a rename format made of literal text and <tag> parts into a new file name and target
 * folder for each item, and also checks format strings for errors before they are used.
 * SetNewFileNames fills NewFileName, NewFileExtention and NewFileDirectory on every item,
 * reporting progress and stopping early through an optional BackgroundWorker. It then marks each
 * item's status, either through RenameTag for <RN> formats or through checkRepetition. The worker
 * is kept in a field so that checkRepetition can see the same cancel request. Two formats are
 * equal when both their name and format text match.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.ComponentModel;

namespace Rexifer
{
    /// <summary>
    /// RenameFormatの情報を取得/設定する際に使用するクラス
    /// </summary>
    public class RenameFormat
    {
        /// <summary>
        /// The worker passed to the last SetNewFileNames call. It may be null, and every use checks
        /// for that first.
        /// </summary>
        private BackgroundWorker bgwSetNewName { get; set; }

        /// <summary>
        /// フォーマットの名前(タグリストに表示されるフォーマット名)
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// フォーマット
        /// </summary>
        public string Format { get; set; }

        public RenameFormat()
        {
        }

        public RenameFormat(string name, string format)
        {
            this.Name = name;
            this.Format = format;
        }

        /// <summary>
        /// 新しいファイル名、新しいディレクトリ名を生成し
        /// RenameInfoへ格納する
        /// </summary>
        /// <param name="eItems">RenameInfo情報の入った配列</param>
        /// <returns>0:正常, それ以外エラー(未使用)</returns>
        public int SetNewFileNames(Exif[] eItems, BackgroundWorker bgw)
        {
            // Shared across all items: it keeps the folder that later files' sub-paths are
            // measured from.
            string baseDir = string.Empty;

            this.bgwSetNewName = bgw;

            // ファイル枚数分ループ
            for (int i = 0; i < eItems.Length; i++)
            {
                // バックグラウンド動作の停止要求が来ているかどうか
                if (this.bgwSetNewName!=null)
                {
                    if (this.bgwSetNewName.CancellationPending)
                    {
                        break;
                    }
                    // The report carries no UserState; with 4 items the percents are 25, 50, 75
                    // and 100. With an empty array the loop never runs, so nothing is divided by
                    // zero.
                    this.bgwSetNewName.ReportProgress((int)(((double)(i + 1) / (double)eItems.Length) * 100));
                }

                Exif eInfo = eItems[i];
                StringBuilder newFileName = new StringBuilder();

                // フォーマットを一時保存
                string tmpFormat = string.Empty;
                // Items whose Exif could not be read use the separate format in
                // Settings.Current.NoExifFileFormat.
                if (eInfo.Status == ExifStatus.OK) //Exifが取得できる場合
                {
                    tmpFormat = this.Format; // this.Formatをそのまま利用
                }
                else // Exifが取得できない場合
                {
                    tmpFormat = Settings.Current.NoExifFileFormat;
                }

                // ファイル名作成
                int start = tmpFormat.IndexOf('<');
                int end = tmpFormat.IndexOf('>');
                // Text before the first '<' is copied as is, and each <...> is replaced by
                // RenameTag.GetTagValue. For "IMG_<TAG>x": "IMG_" is copied, then the value of
                // TAG, and the remaining "x" is appended after the loop. A '>' that comes before
                // the next '<' stops the loop, and the rest is then copied literally.
                while (start >= 0 && end > 0 && start <= end)
                {
                    if (start == 0)
                    {
                        string tagName = tmpFormat.Substring(start + 1, end - start - 1);
                        newFileName.Append(RenameTag.GetTagValue(tagName, eInfo));
                        tmpFormat = tmpFormat.Remove(start, end - start + 1);
                        start = tmpFormat.IndexOf('<');
                        end = tmpFormat.IndexOf('>');
                    }
                    else
                    {
                        newFileName.Append(tmpFormat.Substring(0, start));
                        tmpFormat = tmpFormat.Remove(0, start);
                        start = tmpFormat.IndexOf('<');
                        end = tmpFormat.IndexOf('>');
                    }
                }
                newFileName.Append(tmpFormat);

                // 新しい拡張子を設定
                switch (Settings.Current.RenameSettings.Extention)
                {
                    case ChangeExtention.Lower:
                        eInfo.NewFileExtention = eInfo.NewFileExtention.ToLower();
                        break;
                    case ChangeExtention.Upper:
                        eInfo.NewFileExtention = eInfo.NewFileExtention.ToUpper();
                        break;
                    default:
                        eInfo.NewFileExtention = eInfo.FileInfo.Extension;
                        break;
                }
                eInfo.NewFileName = newFileName.ToString() + eInfo.NewFileExtention;

                // 移動先ディレクトリの作成
                if (!Settings.Current.MoveAfterRename)
                {
                    eInfo.NewFileDirectory = eInfo.FileInfo.DirectoryName;
                }
                else
                {
                    // 特定の拡張子ごとにディレクトリを指定する場合
                    if (Settings.Current.MoveType == FileMoveType.Extention)
                    {
                        FilterExtention ext = ExtentionFilter.GetFilterExtention(eInfo.FileInfo.Extension);
                        string name = string.Empty;
                        string newPath = string.Empty;
                        switch (ext)
                        {
                            case FilterExtention.Jpeg:
                                name = "Exif形式ファイル";
                                newPath = Settings.Current.MoveDirectoryPathExif;
                                break;
                            case FilterExtention.Movie:
                                name = "動画ファイル";
                                newPath = Settings.Current.MoveDirectoryPathMovie;
                                break;
                            case FilterExtention.Audio:
                                name = "音声ファイル";
                                newPath = Settings.Current.MoveDirectoryPathAudio;
                                break;
                            default:
                                name = "その他ファイル";
                                newPath = Settings.Current.MoveDirectoryPathOther;
                                break;
                        }
                        try
                        {
                            // A path that GetFullPath rejects leaves the target empty, which sends
                            // the file back to its own folder below, and logs the bad setting.
                            eInfo.NewFileDirectory = System.IO.Path.GetFullPath(newPath);
                        }
                        catch (Exception ex)
                        {
                            eInfo.NewFileDirectory = string.Empty;
                            Logger.AddMessage("移動先フォルダ: " + name + " 移動先: " + newPath + " 【指定されたフォルダが正しくありません】");
                            Debugger.Add(ex.Message);
                        }
                    }
                    // バラバラになったファイルを移動先で同一フォルダに格納する場合は
                    // baseDir以下のディレクトリを作らない(移動先直下に作成)
                    if (Settings.Current.DirectoryPreservation)
                    {
                        // baseDir is reset whenever a file's folder is neither baseDir nor below it
                        // (a sibling such as C:\ab is not below C:\a). Files from the same tree then
                        // keep their sub-path below the target, while an unrelated folder starts a new base.
                        if (string.IsNullOrEmpty(baseDir) || !(eInfo.FileInfo.DirectoryName + System.IO.Path.DirectorySeparatorChar).StartsWith(baseDir + System.IO.Path.DirectorySeparatorChar))
                        {
                            baseDir = eInfo.FileInfo.DirectoryName;
                        }
                        // Example: the first file is in C:\p\a, so baseDir becomes C:\p\a and
                        // subDir is empty. A later file in C:\p\a\b gives subDir "\b" and is
                        // placed in target\b.
                        string subDir = eInfo.FileInfo.DirectoryName.Replace(baseDir, string.Empty);
                        eInfo.NewFileDirectory = eInfo.NewFileDirectory + subDir;
                    }
                }

                // ファイルの移動先ディレクトリが指定されていなかった場合
                if (string.IsNullOrEmpty(eInfo.NewFileDirectory))
                {
                    eInfo.NewFileDirectory = eInfo.FileInfo.DirectoryName;
                }
            }

            // 連番作成が含まれていた場合は一番最後に連番を追加するために図る
            if (RenameTag.HasRepetitionTag)
            {
                RenameTag.SetRepetitionNumber("<RN>", eItems);
            }
            else
            {
                // 同名ファイルが、格納されたディレクトリ内で重複しているかチェック
                this.checkRepetition(eItems);
            }

            return 0;
        }

        /// <summary>
        /// 新しく生成されたファイル名(フルパス)が他と重複していないか確認し
        /// 重複していた場合はNewFileStatusにRepetetionをセットする
        /// </summary>
        /// <param name="eItems">RenameInfo情報の入った配列</param>
        private void checkRepetition(Exif[] eItems)
        {
            // 処理速度を高めるためHashtableを使用する
            System.Collections.Hashtable checkFile = new System.Collections.Hashtable();
            Debugger.Add("Repetition check");
            // ファイル枚数分ループ
            for (int i = 0; i < eItems.Length; i++)
            {
                // バックグラウンド動作の停止要求が来ているかどうか
                if (this.bgwSetNewName != null)
                {
                    if (this.bgwSetNewName.CancellationPending)
                    {
                        return;
                    }
                }

                Exif eInfo = eItems[i];
                try
                {
                    // The directory part of NewFileName can come from the format, so the full path
                    // is split again with Path to get the real file name and folder.
                    string fullName = eInfo.NewFileDirectory + @"\" + eInfo.NewFileName;
                    // Paths are compared in lower case, so two names that differ only in letter
                    // case count as the same file.
                    string lowerFullName = fullName.ToLower();
                    string lowerOrgName = eInfo.FileInfo.FullName.ToLower();
                    
                    // DirectoryNameがフォーマットにより変化する部分なので、再取得する
                    eInfo.NewFileName = System.IO.Path.GetFileName(fullName);
                    eInfo.NewFileDirectory = System.IO.Path.GetDirectoryName(fullName);

                    // A path counts as a clash if an earlier item in this pass already claimed it,
                    // or if a file already exists there that is not the item's own file.
                    if (checkFile.ContainsKey(lowerFullName) || (System.IO.File.Exists(fullName) && lowerFullName != lowerOrgName))
                    {
                        eInfo.FileStatus = NewFileStatus.Repetition;
                    }
                    else if (lowerFullName != lowerOrgName)
                    {
                        eInfo.FileStatus = NewFileStatus.Ready;
                        // Only Ready items are added to the table, so a Same item does not block
                        // another item here. That other item still clashes through File.Exists,
                        // because the unchanged file exists on disk.
                        checkFile.Add(lowerFullName, eItems);
                    }
                    else
                    {
                        eInfo.FileStatus = NewFileStatus.Same;
                    }
                }
                catch (System.IO.PathTooLongException)
                {
                    // Path.GetFileName or GetDirectoryName throws this for a path that is too
                    // long; the item is then marked ToLong instead of stopping the loop.
                    eInfo.FileStatus = NewFileStatus.ToLong;
                }
                catch (Exception ex)
                {
                    eInfo.FileStatus = NewFileStatus.Error;
                    Debugger.Add(ex.ToString());
                }
            }
            Debugger.Add("Repetition check completed");
        }

        /// <summary>
        /// フォーマットのエラーチェック
        /// </summary>
        /// <param name="format">調べるフォーマット</param>
        /// <returns>エラー文字列(空文字ならエラー無し)</returns>
        public static string Check(string format)
        {
            string result = string.Empty;
            StringBuilder err = new StringBuilder();
            bool errFormatNest = false;
            bool errFormatChars = false;
            bool errFormatSep = false;
            bool errWrongSep = false;
            bool errFormatMove = false;
            bool errOthers = false;

            // フォーマットが空白かどうかチェック
            if (string.IsNullOrEmpty(format))
            {
                return "フォーマットが入力されていません。";
            }

            // <>の数をチェック
            string[] tmp1 = format.Split(new char[] { '<' });
            string[] tmp2 = format.Split(new char[] { '>' });
            // Only the counts are compared: "a<b>c" splits into 2 parts on each bracket, while
            // "a<b" gives 2 parts against 1 and is flagged. The order of the brackets is not
            // checked here.
            if (tmp1.Length != tmp2.Length)
            {
                errFormatNest = true;
            }

            // 間違ったパターンがないかどうかチェック
            int ix = format.IndexOf("<<");
            if (ix != -1)
            {
                errOthers = true;
            }
            ix = format.IndexOf(">>");
            if (ix != -1)
            {
                errOthers = true;
            }
            // Flags a format whose "<MD" tag starts at index 0 and is five characters long, and
            // which is followed at once by the <\> separator tag.
            if (format.IndexOf("<MD") == 0 && format.IndexOf("<\\>") == 5)
            {
                errFormatMove = true;
            }
            if (format.IndexOf("<\\><\\>") != -1)
            {
                errFormatSep = true;
            }
            if (format.StartsWith("<\\>") || format.EndsWith("<\\>"))
            {
                errWrongSep = true;
            }
            string tmp3 = format;
            // Separator tags and the bracket characters are removed first, so only the literal
            // text and the tag names are tested for invalid file-name characters.
            tmp3 = tmp3.Replace("<\\>", string.Empty);
            tmp3 = tmp3.Replace("<", string.Empty);
            tmp3 = tmp3.Replace(">", string.Empty);
            if (FileControl.HasInvalidChars(tmp3))
            {
                errFormatChars = true;
            }

            tmp3 = format;
            int start = tmp3.IndexOf('<');
            int end = tmp3.IndexOf('>');
            // The same scan as in SetNewFileNames, except that it only looks for a '<' inside a
            // tag, as in "<a<b>". Finding one marks the format as invalid and stops the scan.
            while (start >= 0 && end > 0 && start <= end)
            {
                if (start == 0)
                {
                    string tagName = tmp3.Substring(start + 1, end - start - 1);
                    ix = tagName.IndexOf('<');
                    if (ix >-1)
                    {
                        errOthers = true;
                        break;
                    }
                    tmp3 = tmp3.Remove(start, end - start + 1);
                    start = tmp3.IndexOf('<');
                    end = tmp3.IndexOf('>');
                }
                else
                {
                    tmp3 = tmp3.Remove(0, start);
                    start = tmp3.IndexOf('<');
                    end = tmp3.IndexOf('>');
                }
            }

            if (errFormatNest)
            {
                err.Append("フォーマットの< と >の数が正しくありません。\n");
            }
            if (errOthers)
            {
                err.Append("フォーマットが正しくありません。\n");
            }
            if (errFormatChars)
            {
                err.Append("フォーマットに使用できない文字が含まれています。\n");
            }
            if (errFormatMove)
            {
                err.Append("移動先ディレクトリとセパレータを連続して使用することはできません。\n");
            }
            if (errFormatSep)
            {
                err.Append("セパレータを連続して使用することはできません。\n");
            }
            if (errWrongSep)
            {
                err.Append("セパレータを先頭と末尾に使用することはできません。\n");
            }

            result = err.ToString();
            err.Length = 0;
            return result;
        }

        /// <summary>
        /// Equalsをオーバーライド
        /// </summary>
        /// <param name="obj">object</param>
        /// <returns>bool</returns>
        public override bool Equals(System.Object obj)
        {
            if (!(obj is RenameFormat))
            {
                return false;
            }
            RenameFormat info = (RenameFormat)obj;

            // Equal when both Name and Format match. Otherwise it falls back to reference
            // equality, because base is object.
            if (info.Format == this.Format && info.Name == this.Name)
            {
                return true;
            }

            return base.Equals(obj);
        }

        /// <summary>
        /// GetHashCodeをオーバーライド
        /// </summary>
        /// <returns>int</returns>
        public override int GetHashCode()
        {
            // Built from Name and Format, as Equals compares them.
            return (this.Name + "\n" + this.Format).GetHashCode();
        }


    }
}
