using System;
using System.IO;
using valrerel.common.windows.Password;
using Xunit;

namespace valrerel.common.windows.Tests
{
    /// <summary>
    /// The registry store under Mono's registry emulation, moved to a temp dir.
    /// </summary>
    public class PassWordToolsTests : IDisposable
    {
        private readonly string registryDir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());

        public PassWordToolsTests()
        {
            Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", registryDir);
        }

        public void Dispose()
        {
            if (Directory.Exists(registryDir))
            {
                Directory.Delete(registryDir, true);
            }
        }

        [Fact]
        public void CreateCheckAndChange()
        {
            var tools = new PassWordTools();
            tools.Init(@"SOFTWARE\valrerel-tests\" + Path.GetRandomFileName(), "uscpwd", "UninstallPasswd");

            var none = Assert.Throws<PassWordToolsException>(() => tools.checkPassword("secret"));
            Assert.Equal(-2, (int)none.RetValue);

            tools.createPassword("secret");
            tools.checkPassword("secret");
            var wrong = Assert.Throws<PassWordToolsException>(() => tools.checkPassword("Secret"));
            Assert.Equal(-3, (int)wrong.RetValue);

            Assert.Throws<PassWordToolsException>(() => tools.setPassword("bad", "other"));
            tools.checkPassword("secret");
            tools.setPassword("secret", "other");
            tools.checkPassword("other");
            Assert.Equal(USCPWd.RET_VALUES.InvalidPassword, Assert.Throws<PassWordToolsException>(() => tools.checkPassword("secret")).RetValue);
        }

        [Fact]
        public void BlankPasswordIsRefused()
        {
            var tools = new PassWordTools();
            tools.Init(@"SOFTWARE\valrerel-tests\" + Path.GetRandomFileName(), "uscpwd", "UninstallPasswd");
            Assert.Equal(USCPWd.RET_VALUES.PasswordBlank, Assert.Throws<PassWordToolsException>(() => tools.createPassword("")).RetValue);
        }
    }
}
