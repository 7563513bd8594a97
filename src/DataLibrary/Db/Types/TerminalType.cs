namespace DataLibrary.Db.Types
{
    /// <summary>
    /// 端末種別
    /// </summary>
    public enum TerminalType
    {
        /// <summary>ALP_D 以外の端末</summary>
        OTHER,

        /// <summary>ALP_D 端末</summary>
        ALP_D,
    }
}
