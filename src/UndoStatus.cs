namespace Rexifer
{
    /// <summary>
    /// Undoの可否を判別する列挙型。
    /// OK以外は Undo できない。
    /// </summary>
    public enum UndoStatus
    {
        /// <summary>
        /// このファイルは普通に Undo できます。
        /// </summary>
        OK,

        /// <summary>
        /// ファイルが見つからない場合は Undo できません。
        /// </summary>
        NewFileNotFound,

        /// <summary>
        /// 復元したいファイルが既に存在している場合は Undo できません。
        /// たったこれだけの理由で Undo 出来ないのが，不満なところです・・・
        /// </summary>
        OriginalFileExists,
        /// <summary>
        /// 復元したいファイルのディレクトリがない場合は Undo できません。
        /// </summary>
        OriginalFileDirectoryNotFound,

        /// <summary>
        /// Divide以降が現在非対応につき。
        /// </summary>
        PathInvalid
    }
}
