namespace DataLibrary
{
    /// <summary>
    /// チャプタデータ
    /// </summary>
    public class ChapterData
    {
        /// <summary>チャプタ名</summary>
        public string Name { get; set; }

        /// <summary>ファイルのパス</summary>
        public string FilePath { get; set; }

        /// <summary>ファイルサイズ（バイト）</summary>
        public long FileSize { get; set; }

        /// <summary>イベントチャプタかどうか</summary>
        public bool Event { get; set; }
    }
}
