using System;
using System.Collections.Generic;
using System.IO;
using valrerel.common.windows.SharedPreferences;
using Xunit;
using Scope = valrerel.common.windows.SharedPreferences.SharedPreferencesAdapterDotNet.PrefKeyScope;

namespace valrerel.common.windows.Tests
{
    /// <summary>
    /// The two-file store under a directory name of its own in the common and the user
    /// application-data folders, removed afterwards.
    /// </summary>
    public class SharedPreferencesTests : IDisposable
    {
        private readonly string dirName = "valrerel-tests-" + Path.GetRandomFileName();
        private readonly string xmlPath = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".xml");

        public void Dispose()
        {
            foreach (var folder in new[] { Environment.SpecialFolder.CommonApplicationData, Environment.SpecialFolder.ApplicationData })
            {
                var dir = Path.Combine(Environment.GetFolderPath(folder), dirName);
                if (Directory.Exists(dir))
                {
                    Directory.Delete(dir, true);
                }
            }
            File.Delete(xmlPath);
        }

        private SharedPreferencesAdapterDotNet Open()
        {
            var prefs = new SharedPreferencesAdapterDotNet();
            prefs.init("config", dirName);
            return prefs;
        }

        [Fact]
        public void PutAndGetInBothStores()
        {
            var prefs = Open();
            prefs.put("server", "common-value");
            prefs.put("server", "user-value", Scope.User);

            Assert.Equal("common-value", prefs.get("server", null));
            Assert.Equal("user-value", prefs.get("server", null, Scope.User));
            Assert.Equal("dflt", prefs.get("missing", "dflt", Scope.User));
            Assert.True(File.Exists(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), dirName, "config.dat")));
            Assert.True(File.Exists(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), dirName, "config.dat")));

            prefs.removeKey("server");
            Assert.Null(prefs.get("server", null));
        }

        [Fact]
        public void TypedValues()
        {
            var prefs = Open();
            prefs.putInt("count", 42);
            prefs.putBoolean("enabled", true);
            prefs.putLong("big", 1L << 40);
            prefs.putFloat("ratio", 1.5f);
            prefs.putStrings("tags", new List<string> { "a", "b,c" });

            Assert.Equal(42, prefs.getInt("count", 0));
            Assert.True(prefs.getBoolean("enabled", false));
            Assert.Equal(1L << 40, prefs.getLong("big", 0));
            Assert.Equal(1.5f, prefs.getFloat("ratio", 0));
            Assert.Equal(new List<string> { "a", "b,c" }, prefs.getStrings("tags"));
            Assert.Equal(7, prefs.getInt("absent", 7));
            Assert.Null(prefs.getStrings("absent"));
        }

        [Fact]
        public void FloatReadsBackUnderACommaDecimalCulture()
        {
            var prefs = Open();
            var culture = System.Threading.Thread.CurrentThread.CurrentCulture;
            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
            try
            {
                prefs.putFloat("ratio", 1.5f);
                Assert.Equal(1.5f, prefs.getFloat("ratio", 0));
                Assert.Equal(0.75f, prefs.getFloat("absent", 0.75f));
            }
            finally
            {
                System.Threading.Thread.CurrentThread.CurrentCulture = culture;
            }
        }

        [Fact]
        public void BeforePrefChangeCanVetoAWrite()
        {
            var prefs = Open();
            var written = new List<string>();
            prefs.BeforePrefChange += (sender, e) => !e.Key.Equals("password", StringComparison.OrdinalIgnoreCase);
            prefs.AfterPrefChanged += (sender, e) => written.Add(e.Key + "=" + e.Value);

            prefs.put("Password", "secret");
            prefs.put("name", "value");

            Assert.Null(prefs.get("Password", null));
            Assert.Equal("value", prefs.get("name", null));
            Assert.Equal(new[] { "name=value" }, written);
        }

        [Fact]
        public void ImportFromXmlOnlyIfNotExist()
        {
            File.WriteAllText(xmlPath, "<general><property key=\"a\" value=\"1\"/><property key=\"b\" value=\"2\"/></general>");
            var first = Open();
            first.ImportFromXml(xmlPath, true);
            Assert.Equal("1", first.get("a", null));
            Assert.Equal("2", first.get("b", null));

            // The store file exists now: with onlyIfNotExsit the import is skipped, without it the
            // values are overwritten.
            File.WriteAllText(xmlPath, "<general><property key=\"a\" value=\"10\"/></general>");
            var second = Open();
            second.ImportFromXml(xmlPath, true);
            Assert.Equal("1", second.get("a", null));
            second.ImportFromXml(xmlPath, false);
            Assert.Equal("10", second.get("a", null));
            Assert.Equal("2", second.get("b", null));
        }
    }
}
