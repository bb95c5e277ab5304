using System;
using System.Runtime.InteropServices;
using System.IO;
using Evsazo.Agent.BL.Services;
using Xunit;

namespace Evsazo.Agent.BL.Tests
{
    /// <summary>
    /// ChocolateyManager against a choco.exe stand-in at the manager's fixed Windows path, made relative to a
    /// temporary current folder: File.Exists sees a file of that literal name, and Mono needs it executable
    /// and then starts "C:/ProgramData/..." (backslashes turned into slashes). The stand-in is a script
    /// printing its arguments.
    /// </summary>
    public class ChocolateyTests : IDisposable
    {
        [DllImport("libc", SetLastError = true)]
        private static extern int chmod(string path, uint mode);

        private const string ChocoPath = @"C:\ProgramData\chocolatey\bin\choco.exe";
        private readonly string dir = Path.Combine(Path.GetTempPath(), "choco-" + Guid.NewGuid().ToString("N"));
        private readonly string previousDir = Environment.CurrentDirectory;

        public ChocolateyTests()
        {
            Directory.CreateDirectory(dir);
            Environment.CurrentDirectory = dir;
            string script = ChocoPath.Replace('\\', '/');
            Directory.CreateDirectory(Path.GetDirectoryName(script));
            foreach (var path in new[] { ChocoPath, script })
            {
                File.WriteAllText(path, "#!/bin/sh\necho \"args: $*\"\n[ \"$2\" = \"broken\" ] && exit 3\nexit 0\n");
                Assert.Equal(0, chmod(path, 0x1ED)); // 0755
            }
        }

        public void Dispose()
        {
            Environment.CurrentDirectory = previousDir;
            Directory.Delete(dir, true);
        }

        [Fact]
        public void UpgradeCommandLineAndResult()
        {
            var result = ChocolateyManager.Instance.InstallOrUpdatePackage("git", "2.40.0", "https://repo.example/\"x", "--params \"/NoShell\"", true, 120000);

            Assert.True(result.Item1 == 0, result.Item2);
            Assert.Equal("args: upgrade git -y --version=2.40.0 --source=https://repo.example/x --params /NoShell --force --no-progress --accept-license",
                result.Item2.Trim());
        }

        [Fact]
        public void FailedUpgradeAndBadNames()
        {
            Assert.Equal(3, ChocolateyManager.Instance.InstallOrUpdatePackage("broken", timeoutMs: 120000).Item1);

            var refused = ChocolateyManager.Instance.InstallOrUpdatePackage("git & calc");
            Assert.Equal(-1, refused.Item1);
            Assert.Contains("invalid characters", refused.Item2);
        }
    }
}
