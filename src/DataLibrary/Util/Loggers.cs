/*
 * Writes lines tagged with a level and prefixed by the local time to standard error. Warn takes a
 * message, and Debug takes the full text of an exception, including its stack trace.
 */
using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;

namespace DataLibrary.Util
{
    /// <summary>
    /// ログ出力（標準エラー出力へ書き出す）
    /// </summary>
    public class Loggers
    {
        /// <summary>
        /// 警告ログの出力
        /// </summary>
        public void Warn(string message)
        {
            this.Write("WARN", message);
        }

        /// <summary>
        /// デバッグログの出力（例外とスタックトレース）
        /// </summary>
        public void Debug(Exception ex)
        {
            this.Write("DEBUG", ex.ToString());
        }

        /// <summary>
        /// 呼び出し元のメソッド名の取得
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetMethodName()
        {
            // Frame 1 is the caller. NoInlining keeps this method as its own frame, so index 1
            // does not skip past the caller.
            return new StackFrame(1).GetMethod().Name;
        }

        private void Write(string level, string message)
        {
            Console.Error.WriteLine("{0:yyyy/MM/dd HH:mm:ss.fff} [{1}] {2}", DateTime.Now, level, message);
        }
    }
}
