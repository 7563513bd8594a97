using System.Collections.Generic;

namespace DataLibrary
{
    /// <summary>
    /// カードデータ
    /// </summary>
    public class CardData
    {
        /// <summary>開いたカードのパス（フォルダ、またはその中のファイル）</summary>
        public string OpenSourcePath { get; set; }

        /// <summary>トリップの一覧</summary>
        public List<TripData> TripList { get; } = new List<TripData>();
    }
}
