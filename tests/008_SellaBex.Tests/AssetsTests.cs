using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using log4net;
using log4net.Config;
using valrerel.common.windows.LanguageManager;
using valrerel.common.windows.Translation;
using Xunit;

namespace SellaBex.Tests
{
    /// <summary>
    /// What ships with the program: embedded images and icon, language files, log config.
    /// </summary>
    public class AssetsTests
    {
        private static readonly string BaseDir = AppDomain.CurrentDomain.BaseDirectory;

        [Fact]
        public void EmbeddedImagesAndWizardIconLoad()
        {
            Assert.Equal(new Size(512, 512), Properties.Resources.wizard_done_512.Size);
            Assert.Equal(new Size(1920, 1080), Properties.Resources.lock_bg.Size);

            var wizardResources = new System.Resources.ResourceManager("SellaBex.FormAeroWizard", typeof(Properties.Resources).Assembly);
            var icon = Assert.IsType<Icon>(wizardResources.GetObject("$this.Icon"));
            Assert.Equal(32, icon.Width);
        }

        [Fact]
        public void ShippedLanguageLoadsAsProgramSetLanguageDoes()
        {
            var langpath = Path.Combine(BaseDir, "languages");
            TranslationManager.Instance.InitXmlLangFile();
            TranslationManager.Instance.AddAndroidLangFile(Path.Combine(langpath, "en", "strings.xml"));
            TranslationManager.Instance.AddAndroidLangFile(Path.Combine(langpath, "en", "ostrings.xml"));
            LanguageConfig.Instance.InitXmlLangConfigFile(Path.Combine(langpath, "langconf.xml"), "en");

            Assert.Equal("English", LanguageConfig.Instance.LanguagesList["en"]);
            Assert.False(LanguageConfig.Instance.RightToLeft);
            // Keys the wizard asks for, one from each file.
            Assert.Equal("Next", TranslationManager.Instance.Translate("next"));
            Assert.Equal("Evsazo Wizard", TranslationManager.Instance.Translate("evsazo_app_name"));
            Assert.NotEqual("registration_failed", TranslationManager.Instance.Translate("registration_failed"));
        }

        [Fact]
        public void LogConfigWritesTheRollingLogUnderAllUsersProfile()
        {
            var dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            var saved = Environment.GetEnvironmentVariable("ALLUSERSPROFILE");
            Environment.SetEnvironmentVariable("ALLUSERSPROFILE", dir);
            try
            {
                var repository = LogManager.CreateRepository(Path.GetRandomFileName());
                XmlConfigurator.Configure(repository, new FileInfo(Path.Combine(BaseDir, "logconf.xml")));
                LogManager.GetLogger(repository.Name, "test").Info("hello from the test");
                repository.Shutdown();

                var log = File.ReadAllText(Path.Combine(dir, "Evsazo", "SellaBex.log"));
                Assert.Contains("INFO  ", log);
                Assert.Contains("hello from the test", log);
            }
            finally
            {
                Environment.SetEnvironmentVariable("ALLUSERSPROFILE", saved);
                if (Directory.Exists(dir))
                {
                    Directory.Delete(dir, true);
                }
            }
        }
    }
}
