/*
 * Thin helpers over System.IO for joining paths, checking a name against the platform's invalid
 * file-name characters, and splitting a path into folder and file name.
 */
using System.IO;

namespace SportsDriveRecorder.Util
{
    /// <summary>
    /// ファイル名・パスのユーティリティ
    /// </summary>
    public static class FileUtil
    {
        /// <summary>
        /// パスの結合
        /// </summary>
        public static string CombinePath(string path1, string path2)
        {
            return Path.Combine(path1, path2);
        }

        /// <summary>
        /// ファイル名に使用できない文字が含まれていなければ true
        /// </summary>
        public static bool CheckInvalidFileName(string name)
        {
            // Returns true when no invalid character occurs, so an empty name passes.
            return name.IndexOfAny(Path.GetInvalidFileNameChars()) < 0;
        }

        /// <summary>
        /// パスをフォルダとファイル名に分ける（フォルダのときファイル名は ""、フォルダは末尾の区切り文字なし）
        /// </summary>
        public static void GetFileName(string path, out string dirPath, out string fileName)
        {
            // The path is made absolute first. An existing folder given as cards/ then has its
            // trailing separator trimmed.
            path = Path.GetFullPath(path);
            if (Directory.Exists(path))
            {
                dirPath = path.TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);
                fileName = "";
            }
            else
            {
                // Anything that is not an existing folder, including a missing path, is split as a
                // file path.
                dirPath = Path.GetDirectoryName(path);
                fileName = Path.GetFileName(path);
            }
        }
    }
}
