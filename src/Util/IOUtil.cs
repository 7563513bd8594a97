/*
 * Wrappers over System.IO that copy a file with overwrite, delete a file only when it exists, and
 * read a drive's free space.
 */
using System.IO;

namespace SportsDriveRecorder.Util
{
    /// <summary>
    /// ファイル入出力のユーティリティ
    /// </summary>
    public static class IOUtil
    {
        /// <summary>
        /// ファイルのコピー（上書き）
        /// </summary>
        public static void CopyFile(string srcFilePath, string dstFilePath)
        {
            File.Copy(srcFilePath, dstFilePath, true);
        }

        /// <summary>
        /// ファイルが存在すれば削除
        /// </summary>
        public static void DeleteFile(string filePath)
        {
            if (File.Exists(filePath))
            {
                File.Delete(filePath);
            }
        }

        /// <summary>
        /// パスのあるドライブの空き容量（バイト）。取得できないときは -1
        /// </summary>
        public static long GetFreeDriveSpace(string path)
        {
            try
            {
                // Any exception from DriveInfo, such as for a path it rejects, yields -1 instead
                // of propagating, so callers must treat -1 as unknown.
                return new DriveInfo(path).AvailableFreeSpace;
            }
            catch
            {
                return -1;
            }
        }
    }
}
