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

        [Fact]
        public void AppUsageSummedOverDateRange()
        {
            var db = new DBAppUsage(dir);
            db.AddUsage("com.editor", "editor.exe", "Editor", new DateTime(2024, 3, 1, 9, 0, 0), 60000, 1);
            db.AddUsage("com.editor", "editor.exe", "Editor", new DateTime(2024, 3, 1, 17, 0, 0), 30000, 2);
            db.AddUsage("com.editor", "editor.exe", "Editor", new DateTime(2024, 3, 31, 8, 0, 0), 10000, 1);
            db.AddUsage("com.editor", "editor.exe", "Editor", new DateTime(2024, 4, 1, 8, 0, 0), 99000, 9);
            db.AddUsage("com.game", "game.exe", "Game", new DateTime(2024, 2, 29, 8, 0, 0), 5000, 1);

            var usage = db.GetUsage(new DateTime(2024, 3, 1), new DateTime(2024, 3, 31));

            Assert.Equal(1, usage.size());
            var item = (AppUsageDataItem)usage.get(0);
            Assert.Equal("com.editor", item.getPackageMetaData().getPackageID());
            Assert.Equal(100000L, item.getTimeUsage());
            Assert.Equal(4, item.getNumberOfUsages());
        }
    }
}
