using System;
using System.IO;
using System.Linq;
using com.evsazo.entities;
using Evsazo.Agent.BL.Apps;
using Xunit;

namespace Evsazo.Agent.BL.Tests
{
    public class AppsTests : IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), "apps-" + Guid.NewGuid().ToString("N"));
        private readonly string allUsersProfile = Environment.GetEnvironmentVariable("ALLUSERSPROFILE");

        public AppsTests()
        {
            Directory.CreateDirectory(dir);
            // the apps DB lives under %ALLUSERSPROFILE%
            Environment.SetEnvironmentVariable("ALLUSERSPROFILE", Path.Combine(dir, "all"));
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("ALLUSERSPROFILE", allUsersProfile);
            Directory.Delete(dir, true);
        }

        private static InstalledAppsData Scan(params string[] packageIds) => Scan(1002003, packageIds);

        private static InstalledAppsData Scan(int version, params string[] packageIds)
        {
            var items = new java.util.ArrayList();
            foreach (var id in packageIds)
                items.add(new InstalledAppDataItem(false, new PackageMetaData(id, id + ".exe", new java.lang.Integer(version), "", id.ToUpperInvariant())));
            var data = new InstalledAppsData();
            data.setInstalledAppDataItems(items);
            return data;
        }

        private static string[] Ids(InstalledAppsData data)
        {
            var items = data.getInstalledAppDataItems();
            return Enumerable.Range(0, items.size()).Select(i => ((InstalledAppDataItem)items.get(i)).getPackageMetaData().getPackageID()).OrderBy(s => s).ToArray();
        }

        private static void Update(DBInnstalledApps db, bool asList, InstalledAppsData data)
        {
            var items = data.getInstalledAppDataItems();
            if (asList) db.UpdateInstalledAppsList(Enumerable.Range(0, items.size()).Select(i => ((InstalledAppDataItem)items.get(i)).getPackageMetaData()).ToList());
            else db.UpdateInstalledAppsList(data);
        }

        [Fact]
        public void InstalledAppsStoredAndTheirChangesReadBack()
        {
            var db = new DBInnstalledApps();

            db.UpdateInstalledAppsList(Scan("notepad", "paint"));
            var unsent = db.GetUnsentAppsData(false);
            Assert.Equal(new[] { "notepad", "paint" }, Ids(unsent));
            db.UpdateAsSentToServer(unsent);
            Assert.Empty(Ids(db.GetUnsentAppsData(false)));

            // paint removed, calc installed: both are unsent changes, notepad stays reported
            db.UpdateInstalledAppsList(Scan("notepad", "calc"));
            Assert.Equal(new[] { "calc", "paint" }, Ids(db.GetUnsentAppsData(false)));
            Assert.Equal(new[] { "notepad" }, db.GetInstalledAndSentAppIdList().ToArray());
        }

        [Fact]
        public void StoredAppWithoutVersionIsStillListed()
        {
            var db = new DBInnstalledApps();
            var data = Scan("notepad");
            data.getInstalledAppDataItems().add(new InstalledAppDataItem(false, new PackageMetaData("tool", "tool.exe", null, "", "TOOL")));
            db.UpdateInstalledAppsList(data);
            Assert.Equal(new[] { "notepad", "tool" }, Ids(db.GetUnsentAppsData(false)));
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void ReportedRemovalIsNotReportedAgain(bool asList)
        {
            var db = new DBInnstalledApps();
            Update(db, asList, Scan("notepad", "paint"));
            db.UpdateAsSentToServer(db.GetUnsentAppsData(false));
            Update(db, asList, Scan("notepad"));
            db.UpdateAsSentToServer(db.GetUnsentAppsData(false));

            Update(db, asList, Scan("notepad"));
            Assert.Empty(Ids(db.GetUnsentAppsData(false)));
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void UpgradedPackageIsReportedOnceWithItsNewVersion(bool asList)
        {
            var db = new DBInnstalledApps();
            Update(db, asList, Scan("notepad"));
            db.UpdateAsSentToServer(db.GetUnsentAppsData(false));

            var upgraded = Scan(1003000, "notepad");
            Update(db, asList, upgraded);
            var unsent = db.GetUnsentAppsData(false);
            Assert.Equal(new[] { "notepad" }, Ids(unsent));
            Assert.Equal(1003000, ((InstalledAppDataItem)unsent.getInstalledAppDataItems().get(0)).getPackageMetaData().getPackageVersion().intValue());

            db.UpdateAsSentToServer(unsent);
            Update(db, asList, upgraded);
            Assert.Empty(Ids(db.GetUnsentAppsData(false)));
        }
    }
}
