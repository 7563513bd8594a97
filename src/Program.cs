/*
 * Validates the command line, reads the card folder into trip and chapter data, and shows the
 * backup dialog modally with that data and the backup folder. ReadCard treats each immediate
 * subfolder of the card folder as a trip, and every file below it, at any depth, as one of that
 * trip's chapters.
 */
using DataLibrary;
using DataLibrary.Db.Types;
using SportsDriveRecorder.Dialogs;
using SportsDriveRecorder.Util;
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace SportsDriveRecorder
{
    /// <summary>
    /// カードを読み込み、バックアップダイアログを開く
    /// </summary>
    public static class Program
    {
        /// <summary>
        /// エントリポイント
        /// </summary>
        /// <param name="args">カード（フォルダまたはその中のファイル）、バックアップ先フォルダ、[端末種別]</param>
        [STAThread]
        public static int Main(string[] args)
        {
            // Default when there is no third argument. TryParse also overwrites it, so it is used
            // only after validation passes.
            TerminalType terminalType = TerminalType.OTHER;
            // Returns exit code 1 for fewer than two or more than three arguments, a terminal type
            // that does not parse (names match case-sensitively), a card path that is neither a
            // folder nor a file, or a missing backup folder.
            if (args.Length < 2 || args.Length > 3
                || (args.Length == 3 && !Enum.TryParse(args[2], out terminalType))
                || !(Directory.Exists(args[0]) || File.Exists(args[0])) || !Directory.Exists(args[1]))
            {
                Console.Error.WriteLine("usage: SportsDriveRecorder.exe <card> <backup folder> [terminal type: {0}]", string.Join("|", Enum.GetNames(typeof(TerminalType))));
                return 1;
            }

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            using (BackupDialog dialog = new BackupDialog())
            {
                dialog.CardData = ReadCard(args[0], terminalType);
                dialog.PathBackup = args[1];
                dialog.ShowDialog();
            }
            return 0;
        }

        /// <summary>
        /// カードのフォルダから、サブフォルダごとのトリップとその下のファイルごとのチャプタを読み込む
        /// </summary>
        /// <param name="openSourcePath">カードのフォルダ、またはその中のファイル</param>
        /// <param name="terminalType">全トリップの端末種別</param>
        public static CardData ReadCard(string openSourcePath, TerminalType terminalType)
        {
            CardData cardData = new CardData { OpenSourcePath = openSourcePath };
            // チャプタのパスは DoWork と同じフォルダ文字列から作る
            FileUtil.GetFileName(openSourcePath, out var dirPath, out var fileName);
            foreach (string tripPath in Directory.GetDirectories(dirPath).OrderBy(path => path, StringComparer.Ordinal))
            {
                TripData trip = new TripData { Name = Path.GetFileName(tripPath), TerminalType = terminalType };
                // Chapters are sorted ordinally by file name alone, so files from subfolders such
                // as EVENT interleave with the rest, e.g. EVENT/C001.MP4 comes before C002.MP4.
                foreach (string filePath in Directory.GetFiles(tripPath, "*", SearchOption.AllDirectories).OrderBy(Path.GetFileName, StringComparer.Ordinal))
                {
                    // A file is an event chapter when its immediate parent folder is named exactly
                    // EVENT.
                    trip.ChapterList.Add(new ChapterData
                    {
                        Name = Path.GetFileName(filePath),
                        FilePath = filePath,
                        FileSize = new FileInfo(filePath).Length,
                        Event = Path.GetFileName(Path.GetDirectoryName(filePath)) == "EVENT",
                    });
                }
                cardData.TripList.Add(trip);
            }
            return cardData;
        }
    }
}
