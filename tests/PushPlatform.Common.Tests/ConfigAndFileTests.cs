/*
 * Tests the config and file helpers inside a fresh folder under the system temp path, which
 * Dispose deletes after each test. The config test checks that reading a missing key gives an
 * empty string and creates the file, and that the last Set of a key wins. The file test writes
 * text and streams, copies whole trees, merges into an existing folder, and checks that folders
 * are created and deleted.
 */
namespace PushPlatform.Common.Tests
{
    using System;
    using System.IO;
    using PushPlatform.Common.Util;
    using Xunit;

    public class ConfigAndFileTests : IDisposable
    {
        /// <summary>
        /// The "N" format gives 32 hex digits with no dashes, so each test instance gets its own
        /// folder.
        /// </summary>
        private readonly string root = Path.Combine(Path.GetTempPath(), "pushtest-" + Guid.NewGuid().ToString("N"));

        public void Dispose()
        {
            FileUtil.DeleteDirectory(root);
        }

        [Fact]
        public void ConfigReadsWhatWasSetLast()
        {
            var config = new ConfigUtil(Path.Combine(root, "conf", "app.xml"));
            Assert.Equal("", config.Read("hospital"));
            // Only Read has touched the config by now, so reading alone must create the file and
            // its missing conf folder.
            Assert.True(FileUtil.Exists(Path.Combine(root, "conf", "app.xml")));
            config.Set("hospital", "North");
            config.Set("hospital", "South");
            // SetHos writes to the same store that Read looks up.
            config.SetHos("center", "7");
            Assert.Equal("South", config.Read("hospital"));
            Assert.Equal("7", config.Read("center"));
            Assert.Equal("", config.Read("missing"));
        }

        [Fact]
        public void FilesAreWrittenReadCopiedAndDeleted()
        {
            string src = Path.Combine(root, "src");
            FileUtil.WriteFile(Path.Combine(src, "a.txt"), "甲");
            FileUtil.WriteFile(Path.Combine(src, "sub", "b.txt"), new MemoryStream(new byte[] { 65, 66 }));
            Assert.Equal("甲", FileUtil.ReadFile(Path.Combine(src, "a.txt")));

            string copy = Path.Combine(root, "copy");
            FileUtil.CopyDirectory(src, copy);
            Assert.Equal("AB", FileUtil.ReadFile(Path.Combine(copy, "sub", "b.txt")));
            // Copying into a folder beneath the source is refused with this exact message, so the
            // assertion breaks if the text changes.
            Assert.Equal("父目录不能拷贝到子目录！", Assert.Throws<Exception>(() => FileUtil.CopyDirectory(src, Path.Combine(src, "inner"))).Message);

            string merged = Path.Combine(root, "merged");
            FileUtil.WriteFile(Path.Combine(merged, "a.txt"), "kept");
            // Merging keeps a file already at the destination: a.txt stays "kept" while sub/b.txt
            // is added.
            FileUtil.CopyFolderTo(src, merged);
            Assert.Equal("kept", FileUtil.ReadFile(Path.Combine(merged, "a.txt")));
            Assert.Equal("AB", FileUtil.ReadFile(Path.Combine(merged, "sub", "b.txt")));

            // With true, the missing folder is reported absent yet created, so the next call finds
            // it.
            Assert.False(FileUtil.ExistsPath(Path.Combine(root, "made"), true));
            Assert.True(FileUtil.ExistsPath(Path.Combine(root, "made")));
            FileUtil.DeleteDirectory(copy);
            Assert.False(Directory.Exists(copy));
        }
    }
}
