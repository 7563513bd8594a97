using DataLibrary.Db.Types;
using System.Collections.Generic;

namespace DataLibrary
{
    /// <summary>
    /// トリップデータ
    /// </summary>
    public class TripData
    {
        /// <summary>トリップ名</summary>
        public string Name { get; set; }

        /// <summary>端末種別</summary>
        public TerminalType TerminalType { get; set; }

        /// <summary>チャプタの一覧</summary>
        public List<ChapterData> ChapterList { get; } = new List<ChapterData>();
    }
}
