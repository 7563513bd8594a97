/*
 * Tests the path and free-space helpers, card reading and the argument check in Main against the
 * fixture's card. ReadCard is given the VREC.DAT path inside the card and is expected to list trip
 * folders and their chapters in name order, with EVENT chapters merged in and flagged.
 */
using DataLibrary;
using DataLibrary.Db.Types;
using SportsDriveRecorder.Util;
using System.IO;
using System.Linq;
using Xunit;

namespace SportsDriveRecorder.Tests
{
    public class CardTests : CardFixture
    {
        [Fact]
        public void GetFileName_SplitsFolderOrFile()
        {
            // Both the bare folder and the folder with a trailing slash must split into that
            // folder and an empty file name.
            foreach (string path in new[] { this.Card, this.Card + "/" })
            {
                FileUtil.GetFileName(path, out var dirPath, out var fileName);
                Assert.Equal((this.Card, ""), (dirPath, fileName));
            }

            FileUtil.GetFileName(Path.Combine(this.Card, "VREC.DAT"), out var dir, out var name);
            Assert.Equal((this.Card, "VREC.DAT"), (dir, name));
        }

        [Fact]
        public void GetFreeDriveSpace_UnreadablePath_IsNegative()
        {
            // An empty path is expected to give -1 rather than throw.
            Assert.Equal(-1, IOUtil.GetFreeDriveSpace(""));
        }

        [Fact]
        public void ReadCard_TripsAndChaptersInNameOrder()
        {
            CardData cardData = Program.ReadCard(Path.Combine(this.Card, "VREC.DAT"), TerminalType.ALP_D);

            Assert.Equal(new[] { "T001", "T002" }, cardData.TripList.Select(trip => trip.Name));
            Assert.All(cardData.TripList, trip => Assert.Equal(TerminalType.ALP_D, trip.TerminalType));
            // T001 holds C002.MP4 directly and C001.MP4 under EVENT; the expected order C001, C002
            // means chapters sort by name across both folders, and only the EVENT one has Event
            // set.
            ChapterData[] chapters = cardData.TripList[0].ChapterList.ToArray();
            Assert.Equal(new[] { "C001.MP4", "C002.MP4" }, chapters.Select(chapter => chapter.Name));
            Assert.Equal(new[] { true, false }, chapters.Select(chapter => chapter.Event));
            Assert.Equal(Path.Combine(this.Card, "T001", "EVENT", "C001.MP4"), chapters[0].FilePath);
            // FileSize must equal the real byte count the fixture wrote, 1 MB here.
            Assert.Equal(MB, chapters[0].FileSize);
        }

        [Fact]
        public void Main_WrongArguments_ExitNonZero()
        {
            // Main must return 1 both for a lone card path and for three arguments whose third is
            // XX.
            Assert.Equal(1, Program.Main(new[] { this.Card }));
            Assert.Equal(1, Program.Main(new[] { this.Card, this.Backup, "XX" }));
        }
    }
}
