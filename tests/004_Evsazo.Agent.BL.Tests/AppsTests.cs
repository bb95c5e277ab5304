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

        private static InstalledAppsData Scan(params string[] packageIds)
        {
            var items = new java.util.ArrayList();
            foreach (var id in packageIds)
                items.add(new InstalledAppDataItem(false, new PackageMetaData(id, id + ".exe", new java.lang.Integer(1002003), "", id.ToUpperInvariant())));
            var data = new InstalledAppsData();
            data.setInstalledAppDataItems(items);
            return data;
        }

        private static string[] Ids(InstalledAppsData data)
        {
            var items = data.getInstalledAppDataItems();
            return Enumerable.Range(0, items.size()).Select(i => ((InstalledAppDataItem)items.get(i)).getPackageMetaData().getPackageID()).OrderBy(s => s).ToArray();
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

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void ReportedRemovalIsNotReportedAgain(bool asList)
        {
            var db = new DBInnstalledApps();
            Action<InstalledAppsData> update = data =>
            {
                if (asList) db.UpdateInstalledAppsList(Enumerable.Range(0, data.getInstalledAppDataItems().size()).Select(i => ((InstalledAppDataItem)data.getInstalledAppDataItems().get(i)).getPackageMetaData()).ToList());
                else db.UpdateInstalledAppsList(data);
            };
            update(Scan("notepad", "paint"));
            db.UpdateAsSentToServer(db.GetUnsentAppsData(false));
            update(Scan("notepad"));
            db.UpdateAsSentToServer(db.GetUnsentAppsData(false));

            update(Scan("notepad"));
            Assert.Empty(Ids(db.GetUnsentAppsData(false)));
        }
    }
}
