/*
 * Builds a throwaway card layout and an empty backup folder under a unique temp root for each test
 * instance, then deletes the whole tree on disposal. xUnit creates a new test class instance per
 * test, so every test starts from fresh files. Parallel test execution is turned off for the
 * assembly.
 */
using System;
using System.IO;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SportsDriveRecorder.Tests
{
    /// <summary>
    /// 手作りのカード（2 トリップ、EVENT フォルダ、VREC.DAT、PRCT.DAT）と空のバックアップ先を一時フォルダに作る
    /// </summary>
    public abstract class CardFixture : IDisposable
    {
        protected const long MB = 1024 * 1024;

        /// <summary>
        /// A random name gives each fixture instance its own root, so one test's card and backup
        /// never collide with another's.
        /// </summary>
        private readonly string root = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());

        protected string Card => Path.Combine(this.root, "card");

        protected string Backup => Path.Combine(this.root, "backup");

        protected CardFixture()
        {
            // The chapter under EVENT is named C001, so it sorts before C002, which sits directly
            // in the trip folder.
            this.Write("T001/C002.MP4", 2 * MB);
            this.Write("T001/EVENT/C001.MP4", 1 * MB);
            this.Write("T002/C003.MP4", 4 * MB);
            this.Write("VREC.DAT", 1 * MB);
            this.Write("PRCT.DAT", 2 * MB);
            Directory.CreateDirectory(this.Backup);
        }

        protected void Write(string name, long size)
        {
            string path = Path.Combine(this.Card, name);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            byte[] data = new byte[size];
            // The bytes come from a generator seeded with the name's hash; only the sizes are
            // exact.
            new Random(name.GetHashCode()).NextBytes(data);
            File.WriteAllBytes(path, data);
        }

        public void Dispose()
        {
            // Recursive delete removes the card and backup together.
            Directory.Delete(this.root, true);
        }
    }
}
