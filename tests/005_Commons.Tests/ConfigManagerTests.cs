using com.evsazo.agent.commons;
using com.evsazo.agent.commons.mock;
using Xunit;

namespace Commons.Tests
{
    public class ConfigManagerTests : AgentFixture
    {
        [Fact]
        public void PreferencesPersistAndReloadThroughTheCommonApi()
        {
            ConfigManagerCommon prefs = Config;
            prefs.putString("profile_name", "lab-7");
            prefs.putInt("read_timeout", 1500);
            prefs.putBoolean("force_wss", true);
            prefs.remove("missing");

            ConfigManagerCommon reloaded = new MockConfigManager("t");
            Assert.Equal("lab-7", reloaded.getString("profile_name", null));
            Assert.Equal(1500, reloaded.getInt("read_timeout", 0));
            Assert.True(reloaded.getBoolean("force_wss", false));
            Assert.Equal("dflt", reloaded.getString("never_set", "dflt"));
            Assert.Contains("\"profile_name\": \"lab-7\"", System.IO.File.ReadAllText("tprefs.json").Replace("\r", ""));
        }

        [Fact]
        public void WsBaseFollowsTheRestBaseOrTheForcedScheme()
        {
            Assert.Equal("ws://127.0.0.1:" + Server.Port + "/", Config.getWsBase(null));
            Config.putBoolean("force_wss", true);
            Assert.Equal("wss://host:443/ws", Config.getWsBase("ws://host:8080/ws"));
        }

        [Fact]
        public void PasswordIsStablePerDeviceId()
        {
            string password = Config.getPassword();
            Assert.Equal(password, new MockConfigManager("t").getPassword());
            Assert.Matches("^[0-9a-f]{8}$", password);
            Assert.NotEqual(password, new MockConfigManager("u").getPassword());
            Assert.Matches("^[0-9]{6}$", Config.getNumericPassword(6));
        }
    }
}
