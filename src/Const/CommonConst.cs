namespace SportsDriveRecorder.Const
{
    /// <summary>
    /// 共通定数
    /// </summary>
    public static class CommonConst
    {
        /// <summary>VREC ファイル名（大文字）</summary>
        public const string FILE_NAME_VREC = "VREC.DAT";

        /// <summary>PRCT ファイル名（大文字）</summary>
        public const string FILE_NAME_PRCT = "PRCT.DAT";
    }
}
