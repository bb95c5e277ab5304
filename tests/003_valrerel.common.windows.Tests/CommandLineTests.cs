using System.Collections.Generic;
using System.IO;
using valrerel.common.windows.ManagedObjects;
using Xunit;

namespace valrerel.common.windows.Tests
{
    public class CommandLineTests
    {
        [Fact]
        public void PrefsCommandLine_SetsKeyWithTypeAndValueSplitAtFirstEquals()
        {
            var result = CmdHostRunner.Run("prefs pref_key=server_uri pref_type=string pref_value=http://h/?a=b");
            Assert.Equal("set|server_uri|http://h/?a=b|System.String", result.output);
        }

        [Fact]
        public void PrefsCommandLine_GetprefTakesTheRestOfTheLine()
        {
            var result = CmdHostRunner.Run("prefs getpref some key");
            Assert.Equal("get|some key", result.output);
        }

        [Fact]
        public void PrefsImportFromXmlCommandLine_ReadsPathAndFlag()
        {
            Assert.Equal("True|/tmp/prefs.xml|True", CmdHostRunner.Run("importprefs -importprefs=/tmp/prefs.xml /onlyifnotexsit").output);
            Assert.Equal("False||False", CmdHostRunner.Run("importprefs").output);
        }

        [Fact]
        public void PasswordCommandLineOptions_ReadsPasswordSwitches()
        {
            Assert.Equal("new pw|old|True", CmdHostRunner.Run("password \"--password=new pw\" --currentpwd=old -s").output);
        }

        [Fact]
        public void SetPasswordByCommandLine_CreatesThenRefusesWrongCurrentThenChanges()
        {
            // The switch needs an administrator (root under Mono); otherwise it shows a message box.
            if (!ElevatedPrivileges.IsElevated)
            {
                return;
            }
            var home = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;
            try
            {
                var environment = new Dictionary<string, string> { { "HOME", home }, { "MONO_REGISTRY_PATH", Path.Combine(home, "registry") } };
                Assert.Equal(0, CmdHostRunner.Run("setpassword --password=first -s", environment).exitCode);
                Assert.Equal(71, CmdHostRunner.Run("setpassword --password=second --currentpass=wrong -s", environment).exitCode);
                Assert.Equal(0, CmdHostRunner.Run("setpassword --password=second --currentpass=first -s", environment).exitCode);
                Assert.Equal(71, CmdHostRunner.Run("setpassword --password=third --currentpass=first -s", environment).exitCode);
            }
            finally
            {
                Directory.Delete(home, true);
            }
        }

        [Fact]
        public void OEM_ReadsTheEntryAssemblysAttributes()
        {
            Assert.Equal("Sample Product|Sample Company|Copyright Sample 2026|sampleprod", CmdHostRunner.Run("oem").output);
        }
    }
}
