using Xunit;

namespace SellaBex.Tests
{
    /// <summary>
    /// The switches as the service, the lock manager and the wizard's relaunch pass them.
    /// </summary>
    public class CommandLineOptionsTests
    {
        private static CommandLineOptions Parse(params string[] args)
        {
            var options = new CommandLineOptions();
            options.ParseCommandLine(args);
            return options;
        }

        [Fact]
        public void ServiceSpellingsSelectTheirModes()
        {
            Assert.True(Parse("SellaBex.exe", "--service").Service);
            Assert.True(Parse("SellaBex.exe", "--user").User);
            var kiosk = Parse("SellaBex.exe", "-kiosk");
            Assert.True(kiosk.Kiosk);
            Assert.False(kiosk.Service || kiosk.User || kiosk.Lock || kiosk.Wizard);
        }

        [Fact]
        public void LockAsTheLockManagerStartsIt()
        {
            var winlogon = Parse("SellaBex.exe", "--lock", "--lockdesktop=winlogon", "--lockmessage=");
            Assert.True(winlogon.Lock);
            Assert.Equal("winlogon", winlogon.LockDesktop);
            Assert.Equal("", winlogon.LockMessage);

            // A lock started by hand: the message and desktop stay empty, never null.
            var plain = Parse("SellaBex.exe", "--lock");
            Assert.Equal("", plain.LockMessage);
            Assert.Equal("", plain.LockDesktop);

            Assert.Equal("Device is locked now", Parse("SellaBex.exe", "--lock", "--lockmessage=Device is locked now").LockMessage);
        }

        [Fact]
        public void WizardRelaunchedElevated()
        {
            // Program relaunches with every argument quoted and --fromrunas added.
            var options = Parse("/opt/app/SellaBex.exe", "--wizard", "--password=cur", "--fromrunas");
            Assert.True(options.Wizard);
            Assert.True(options.FromRunAs);
            Assert.False(options.FromSetup);
            Assert.Equal("cur", options.Password);
            Assert.Equal(new[] { "/opt/app/SellaBex.exe" }, options.Extras);
        }

        [Fact]
        public void OtherParsersSwitchesAreLeftAndAMissingValueKeepsWhatWasRead()
        {
            var prefs = Parse("SellaBex.exe", "pref_key=group", "pref_value=a");
            Assert.Equal(new[] { "SellaBex.exe", "pref_key=group", "pref_value=a" }, prefs.Extras);

            var broken = Parse("SellaBex.exe", "--fixpush", "--pushhost");
            Assert.True(broken.FixPush);
            Assert.Null(broken.PushHost);
        }
    }
}
