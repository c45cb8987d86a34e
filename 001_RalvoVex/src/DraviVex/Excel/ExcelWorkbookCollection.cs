using Renravia.Excel;
using DraviVex;

namespace DraviVex.Excel
{
    /// <summary>
    /// Thin wrapper over a late-bound COM collection; every member resolves at run time, so a
    /// misspelt member or wrong argument shape fails only when called.
    /// </summary>
    internal class ExcelWorkbookCollection : IExcelWorkbookCollection
    {
        private dynamic bag { get; }

        /// <summary>
        /// The argument is stored as given and never checked for null; a null only fails on first
        /// use.
        /// </summary>
        public ExcelWorkbookCollection(dynamic workbookCollection)
        {
            this.bag = workbookCollection;
        }

        /// <summary>
        /// The index is passed through unchanged, so it follows the COM collection's numbering
        /// rather than zero-based .NET indexing.
        /// </summary>
        public IExcelWorkbook this[int index] => new AhoraExcelWorkbook(this.bag[index]);

        /// <summary>
        /// 新規 WorkBook を追加します。
        /// </summary>
        /// <returns>追加された WorkBook</returns>
        public IExcelWorkbook Add() => new AhoraExcelWorkbook(this.bag.Add());

        /// <summary>
        /// WorkBook を開きます。
        /// </summary>
        /// <param name="fileName">開くファイルの名前。</param>
        /// <param name="updateLinks">リンクがある場合にそれを更新するかどうか。UpdateLinks パラメーターを省略したのではなく、ユーザーによって決められた場合は 0 になります。updateLinks パラメーターを省略し、ブックから呼び出されたマクロが外部参照 (リンク) を含んでいる場合、ダイアログ ボックスがユーザーにリンクの更新方法に関する指示を求めます。このパラメーターを省略し、Excel から呼び出されたマクロが外部参照を含んでいる場合 (そしてその場合モードが自動)、自動的にリンクを更新するかどうかを決めるのはユーザーがあらかじめ設定したことによります。この値に 0 を使ってリンクを更新しないで開いても、後に UpdateLink メソッドでリンクを更新できます。xlExternalName は 4 の値を取り、DDE リンク情報はそれがブックに保存される方法と同様に Microsoft Excel バージョン 5.0 で読み込まれます。ただしユーザーに情報を求める応答はしません。
        /// 0
        /// リンクを更新しない
        /// 
        /// 1
        /// 外部参照 (リンク) を更新する
        /// 
        /// 2
        /// OLE リンクを更新する
        /// 
        /// 3
        /// DDE リンクを更新する
        /// 
        /// 4
        /// 外部名を使ったリンクを更新する
        /// 
        /// </param>
        /// <param name="readOnly">読み取り専用として開くかどうかを表す値。xlAlert を指定し、CheckInVisible の値が true の場合、ユーザーは読み取り専用として開くか尋ねられます。</param>
        /// <returns>開かれた WorkBook</returns>
        public IExcelWorkbook Open
        (
           string fileName,
           Valor? updateLinks = default,
           bool readOnly = false
        )
            => new AhoraExcelWorkbook(this.bag.Open(fileName, updateLinks is null ? null : updateLinks.ToObject(), readOnly));
    }
}
