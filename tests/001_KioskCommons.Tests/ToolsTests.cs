using System;
using System.IO;
using System.IO.Compression;
using com.valrerel.kiosk.commons.tools;
using Xunit;

namespace KioskCommons.Tests
{
    public class ToolsTests : IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), "kc-tests-" + Guid.NewGuid().ToString("N"));

        public ToolsTests()
        {
            Directory.CreateDirectory(dir);
        }

        public void Dispose()
        {
            Directory.Delete(dir, true);
        }

        [Fact]
        public void ZipCreateThenUnZipGivesBackFilesAndEmptyFolders()
        {
            string data = Path.Combine(dir, "data");
            Directory.CreateDirectory(Path.Combine(data, "sub"));
            Directory.CreateDirectory(Path.Combine(data, "empty"));
            File.WriteAllText(Path.Combine(data, "a.txt"), "alpha");
            File.WriteAllText(Path.Combine(data, "sub", "b.txt"), "beta");
            string zip = Path.Combine(dir, "out.zip");
            java.util.ArrayList inputs = new java.util.ArrayList();
            inputs.add(data);

            ZipTools.ZipCreate(zip, inputs);
            string target = Path.Combine(dir, "restored");
            ZipTools.UnZip(zip, target);

            Assert.Equal("alpha", File.ReadAllText(Path.Combine(target, "data", "a.txt")));
            Assert.Equal("beta", File.ReadAllText(Path.Combine(target, "data", "sub", "b.txt")));
            Assert.True(Directory.Exists(Path.Combine(target, "data", "empty")));
        }

        [Fact]
        public void UnZipRefusesAnEntryThatLandsOutsideTheFolder()
        {
            string zip = Path.Combine(dir, "evil.zip");
            using (ZipArchive archive = ZipFile.Open(zip, ZipArchiveMode.Create))
            {
                using (StreamWriter w = new StreamWriter(archive.CreateEntry("../escaped.txt").Open()))
                {
                    w.Write("x");
                }
            }
            string target = Path.Combine(dir, "out");

            java.io.IOException e = Assert.Throws<java.io.IOException>(() => ZipTools.UnZip(zip, target));
            Assert.Contains("outside of the target folder", e.getMessage());
            Assert.False(File.Exists(Path.Combine(dir, "escaped.txt")));
        }

        [Fact]
        public void VersionCompareOrdersVersionsSegmentBySegment()
        {
            Assert.Equal(0, VersionTools.versionCompare("1.0", "1"));
            Assert.Equal(2, VersionTools.versionCompare("1.2", "1.10"));
            Assert.Equal(1, VersionTools.versionCompare("2.0", "1.9.9"));
            Assert.Equal(1, VersionTools.versionCompare("1.2b", "1.2a"));
            Assert.Equal(1, VersionTools.versionCompare("1.2B", "1.2a"));
            Assert.Equal(-1, VersionTools.versionCompare("a", "01"));
        }
    }
}
