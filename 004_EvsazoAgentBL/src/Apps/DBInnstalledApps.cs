/*
 * Keeps a local SQLite table of scanned packages, one row per package id, with two integer flags.
 * add_remove is 1 when the package was in the latest scan and 0 when it was not. sent_to_server is
 * 0 while a change waits to be reported and 1 afterwards. The UpdateInstalledAppsList overloads
 * fold a fresh scan into these flags, GetUnsentAppsData returns the rows to report, and
 * UpdateAsSentToServer marks them reported. All methods share the one connection opened by the
 * constructor of the lazily created Instance. The update, report and mark-sent steps must run in
 * that order for a removal to be reported once and then deleted.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Data.SQLite;
using java.util;
using Newtonsoft.Json;
using valrerel.common.windows;
using log4net;
using System.Collections.Generic;

namespace Evsazo.Agent.BL.Apps
{
    public class DBInnstalledApps
    {
        /// <summary>
        /// Every failure below is logged here with an empty message and the exception.
        /// </summary>
        private static readonly ILog log = LogManager.GetLogger(typeof(DBInnstalledApps));
        /// <summary>
        /// Opened once in the constructor and used by every query and command in this class.
        /// </summary>
        private SQLiteConnection m_dbConnection;
        
        private static DBInnstalledApps _instance;
        /// <summary>
        /// The first read runs the constructor, so the database file and table are created on first
        /// use of Instance.
        /// </summary>
        public static DBInnstalledApps Instance => _instance ?? (_instance = new DBInnstalledApps());

        /// <summary>
        /// Set by the constructor from the all-users profile folder and the product name.
        /// </summary>
        private String SQLITE_FILE = "";

        /// <summary>
        /// These column names build every SQL statement below. The table is created with them only
        /// when it does not already exist, so renaming one leaves an existing database file without
        /// the renamed column.
        /// </summary>
        private String PACKAGE_ID = "package_id";
        private String TABLE_NAME = "installed_apps";
        private String PACKAGE_NAME = "package_name";
        private String PACKAGE_VERSION = "package_version";
        private String PACKAGE_VERSION_NAME = "package_version_name";
        private String ICON_HASH = "icon_hash";
        private String PACKAGE_LABEL = "package_label";
        /// <summary>
        /// 1 when the package was in the most recent scan, 0 when it was missing from it.
        /// </summary>
        private String ADD_REMOVE = "add_remove";
        /// <summary>
        /// 0 while the row's current state still has to be reported, 1 once UpdateAsSentToServer
        /// has marked it.
        /// </summary>
        private String SENT_TO_SERVER = "sent_to_server";

        public DBInnstalledApps()
        {
            // With the variable set to C:\ProgramData and product P, the path is
            // C:\ProgramData\P\P_app.sqlite. An unset variable formats as empty and gives
            // \P\P_app.sqlite on the current drive.
            SQLITE_FILE = String.Format(@"{0}\{1}\{2}_app.sqlite",Environment.GetEnvironmentVariable("ALLUSERSPROFILE"), OEM.GetProduct(), OEM.GetProduct());
            // The folder is created before the file so the file can be written into it;
            // CreateDirectory does nothing for a folder that already exists.
            if (!File.Exists(SQLITE_FILE))
            {
                var directoryName = Path.GetDirectoryName(SQLITE_FILE);
                if (directoryName != null) Directory.CreateDirectory(directoryName);
                SQLiteConnection.CreateFile(SQLITE_FILE);
            }

            m_dbConnection = new SQLiteConnection("Data Source=" + SQLITE_FILE + ";Version=3;");
            m_dbConnection.Open();
            // The primary key on package_id is what lets the later insert or replace overwrite a
            // package's row instead of adding a second one. SQLite does not enforce the varchar
            // lengths, so longer values are stored whole.
            string createTableString = "create table if not exists " + TABLE_NAME + " (" +
                                       PACKAGE_ID + " varchar(20)," +
                                       PACKAGE_NAME + " varchar(20)," +
                                       PACKAGE_VERSION + "  int," +
                                       PACKAGE_VERSION_NAME + " varchar(20)," +
                                       ICON_HASH + "  varchar(20)," +
                                       PACKAGE_LABEL + " varchar(20)," +
                                       ADD_REMOVE + " int," +
                                       SENT_TO_SERVER + " int, primary key (" + PACKAGE_ID +"))";

            SQLiteCommand command = new SQLiteCommand(createTableString, m_dbConnection);
            command.ExecuteNonQuery();
        }

        /// <summary>
        /// Ids of rows that are both present in the latest scan and already reported.
        /// </summary>
        public List<String> GetInstalledAndSentAppIdList()
        {
            SQLiteDataReader result = new SQLiteCommand(
                "select " + PACKAGE_ID + " from " + TABLE_NAME +" where " + SENT_TO_SERVER + "=1" + " and " + ADD_REMOVE +
                " =1", m_dbConnection).ExecuteReader();
            var stringsList = new List<String>();
            while (result.Read())
            {
                stringsList.Add(result[PACKAGE_ID].ToString());
            }
            return stringsList;
        }

        /// <summary>
        /// Runs four steps in order: delete reported removals, mark every row absent, mark or
        /// rewrite each scanned package as present, then mark rows that are still absent as unsent.
        /// Example with (add_remove, sent) rows A(1,1), B(0,1), C(1,1) and a scan of unchanged A
        /// plus new D: B is deleted, and A and C drop to 0. A returns to (1,1), D is inserted as
        /// (1,0), and C becomes (0,0). GetUnsentAppsData then returns D and C.
        /// </summary>
        public void UpdateInstalledAppsList(List<com.evsazo.entities.PackageMetaData> packagesMetaDataList)
        {
            try
            {
                object scalarObject = null;
                // Removals already reported (absent and sent since the last scan) are dropped first,
                // so the reset below does not make them unsent again.
                new SQLiteCommand("delete from " + TABLE_NAME + " where " + ADD_REMOVE + " = 0 and " + SENT_TO_SERVER + " = 1", m_dbConnection).ExecuteNonQuery();
                SQLiteCommand command = new SQLiteCommand("update " + TABLE_NAME + " set  " + ADD_REMOVE + "= 0", m_dbConnection);
                command.ExecuteNonQuery();
                // With a null list every row is left marked absent and the final unsent step is
                // skipped, so the sent flags stay as they were.
                if (packagesMetaDataList != null)
                {
                    foreach (var packageMetaData in packagesMetaDataList)
                    {
                        try
                        {
                            // Reset for each package so that a lookup which throws counts as no
                            // match and falls through to the insert.
                            scalarObject = null;
                            try
                            {
                                // ExecuteScalar returns the first column of the first row, or null
                                // when no row matches, so non-null means the package is known with
                                // the same name, version and label.
                                SQLiteCommand scalarCommand = new SQLiteCommand("select * from " + TABLE_NAME + " where " + PACKAGE_ID + " is @PackageId and " + PACKAGE_NAME + " is @PackageName and " + PACKAGE_VERSION + " is @PackageVersion and " + PACKAGE_VERSION_NAME + " is @PackageVersionName and " + PACKAGE_LABEL + " is @PackageLabel", m_dbConnection);
                                // SQL IS treats two NULLs as equal, unlike =, so a package with
                                // null fields can still match its stored row.
                                scalarCommand.Parameters.AddWithValue("@PackageId", packageMetaData.getPackageID());
                                scalarCommand.Parameters.AddWithValue("@PackageName", packageMetaData.getPackageName());
                                scalarCommand.Parameters.AddWithValue("@PackageVersion", packageMetaData.getPackageVersion());
                                scalarCommand.Parameters.AddWithValue("@PackageVersionName", packageMetaData.getPackageVersionName());
                                scalarCommand.Parameters.AddWithValue("@PackageLabel", packageMetaData.getPackageLabel());
                                scalarObject = scalarCommand.ExecuteScalar();
                            }
                            catch (Exception e)
                            {
                                // A failed lookup is only logged; the package is then written as
                                // new and unsent.
                                log.Error("", e);
                            }

                            if (scalarObject != null)
                            {
                                // Unchanged packages keep their sent flag; only presence is
                                // restored.
                                SQLiteCommand updateCommand = new SQLiteCommand("update " + TABLE_NAME + " set " + ADD_REMOVE + "= 1 where " + PACKAGE_ID + " is @PackageId", m_dbConnection);
                                updateCommand.Parameters.AddWithValue("@PackageId", packageMetaData.getPackageID());
                                updateCommand.ExecuteNonQuery();
                                continue;
                            }

                            // New or changed packages are written present and unsent (1,0) so
                            // the next GetUnsentAppsData picks them up.
                            SQLiteCommand insertCommand = new SQLiteCommand("insert or replace into " + TABLE_NAME + "(" + PACKAGE_ID + "," + PACKAGE_NAME + "," + PACKAGE_VERSION + "," + PACKAGE_VERSION_NAME + "," + ICON_HASH + "," + PACKAGE_LABEL + "," + ADD_REMOVE + "," + SENT_TO_SERVER + ") values ( @PackageId,@PackageName,@PackageVersion,@PackageVersionName,@IconHash,@PackageLabel,1,0)", m_dbConnection);
                            // Icon hash is not part of the lookup above, so a package whose icon
                            // alone changed counts as unchanged and keeps its stored hash.
                            insertCommand.Parameters.AddWithValue("@PackageId", packageMetaData.getPackageID());
                            insertCommand.Parameters.AddWithValue("@PackageName", packageMetaData.getPackageName());
                            insertCommand.Parameters.AddWithValue("@PackageVersion", packageMetaData.getPackageVersion());
                            insertCommand.Parameters.AddWithValue("@PackageVersionName", packageMetaData.getPackageVersionName());
                            insertCommand.Parameters.AddWithValue("@IconHash", packageMetaData.getIconHash());
                            insertCommand.Parameters.AddWithValue("@PackageLabel", packageMetaData.getPackageLabel());
                            insertCommand.ExecuteNonQuery();
                        }
                        catch (Exception e)
                        {
                            // Only this package is skipped. Its existing row, if any, stays marked
                            // absent, so the final step marks it unsent as if it had been removed.
                            log.Error("", e);
                        }
                    }

                    // Packages that vanished in this scan become unsent so the removal itself gets
                    // reported once.
                    command = new SQLiteCommand("update " + TABLE_NAME + " set " + SENT_TO_SERVER + " = 0" + " where " + ADD_REMOVE + " = 0", m_dbConnection);
                    command.ExecuteNonQuery();
                }
            }
            catch (Exception e)
            {
                // The steps run as separate statements with no transaction, so an error here
                // leaves the steps that already ran in effect.
                log.Error("", e);
            }
        }

        /// <summary>
        /// Runs the same four steps as the list overload, but binds versions as text and has no
        /// per-item catch. The first failing item ends the loop and skips the final unsent step, so
        /// the unprocessed rows stay marked absent with their sent flags unchanged.
        /// </summary>
        public void UpdateInstalledAppsList(com.evsazo.entities.InstalledAppsData installedAppsData)
        {
            try
            {
                new SQLiteCommand("delete from " + TABLE_NAME + " where " + ADD_REMOVE + " = 0 and " + SENT_TO_SERVER + " = 1", m_dbConnection).ExecuteNonQuery();
                SQLiteCommand command = new SQLiteCommand("update " + TABLE_NAME + " set  " + ADD_REMOVE + "= 0",m_dbConnection);
                command.ExecuteNonQuery();
                // A null argument throws here, after the reset has already marked every row
                // absent; the catch below only logs it.
                var idiList = installedAppsData.getInstalledAppDataItems();
                if (idiList != null)
                {
                    for (var i = 0; i < idiList.size(); i ++)
                    {
                        // An item of another type becomes null through as, and the next line then
                        // throws into the outer catch.
                        var idi = idiList.get(i) as com.evsazo.entities.InstalledAppDataItem;
                        var pId = idi.getPackageMetaData().getPackageID();
                        var selectCommand = new SQLiteCommand("select * from " + TABLE_NAME + " where " + PACKAGE_ID + " is @PackageId and " + PACKAGE_NAME + " is @PackageName and " + PACKAGE_VERSION + " is @PackageVersion and " + PACKAGE_VERSION_NAME + " is @PackageVersionName and " + PACKAGE_LABEL + " is @PackageLabel", m_dbConnection);
                        selectCommand.Parameters.AddWithValue("@PackageId", pId);
                        selectCommand.Parameters.AddWithValue("@PackageName", idi.getPackageMetaData().getPackageName());
                        // The version is compared as its text form, or NULL when it is missing,
                        // which matches how the insert below stores it.
                        selectCommand.Parameters.AddWithValue("@PackageVersion", idi.getPackageMetaData().getPackageVersion()?.ToString());
                        selectCommand.Parameters.AddWithValue("@PackageVersionName", idi.getPackageMetaData().getPackageVersionName());
                        selectCommand.Parameters.AddWithValue("@PackageLabel", idi.getPackageMetaData().getPackageLabel());
                        // ExecuteScalar gives null when no row matches, so non-null means the
                        // package is known with the same name, version and label; a changed one is
                        // rewritten unsent below.
                        if (selectCommand.ExecuteScalar() != null)
                        {
                            SQLiteCommand updateCommand = new SQLiteCommand("update " + TABLE_NAME + " set " + ADD_REMOVE + "= 1 where " + PACKAGE_ID + " is @PackageId", m_dbConnection);
                            updateCommand.Parameters.AddWithValue("@PackageId", pId);
                            updateCommand.ExecuteNonQuery();
                            continue;
                        }

                        var pName = idi.getPackageMetaData().getPackageName();
                        var pVer = idi.getPackageMetaData().getPackageVersion();
                        var pVerN = idi.getPackageMetaData().getPackageVersionName();
                        var iccHash = idi.getPackageMetaData().getIconHash();
                        var pLbl = idi.getPackageMetaData().getPackageLabel();
                        var insertCommand =
                            new SQLiteCommand(
                                "insert or replace into " + TABLE_NAME + "(" + PACKAGE_ID + "," + PACKAGE_NAME + "," +
                                PACKAGE_VERSION + "," + PACKAGE_VERSION_NAME + "," + ICON_HASH + "," + PACKAGE_LABEL +
                                "," + ADD_REMOVE + "," + SENT_TO_SERVER +
                                ") values ( @PackageId , @PackageName , @PackageVersion , @PackageVersionName , @IconHash , @PackageLabel ,1,0)", m_dbConnection);
                        insertCommand.Parameters.AddWithValue("@PackageId", pId);
                        insertCommand.Parameters.AddWithValue("@PackageName", pName);
                        insertCommand.Parameters.AddWithValue("@PackageVersion", pVer == null ? null : pVer.ToString());
                        insertCommand.Parameters.AddWithValue("@PackageVersionName", pVerN);
                        insertCommand.Parameters.AddWithValue("@IconHash", iccHash);
                        insertCommand.Parameters.AddWithValue("@PackageLabel", pLbl);
                        insertCommand.ExecuteNonQuery();
                    }

                    command = new SQLiteCommand("update " + TABLE_NAME + " set " + SENT_TO_SERVER + " = 0" + " where " + ADD_REMOVE + " = 0", m_dbConnection);
                    command.ExecuteNonQuery();
                }
            }
            catch (Exception e)
            {
                log.Error("", e);
            }
        }

        /// <summary>
        /// Sets sent_to_server to 1 for each item's package id, one statement per item. A null data
        /// object or a null item list throws before the per-item catch.
        /// </summary>
        public void UpdateAsSentToServer(com.evsazo.entities.InstalledAppsData installedAppsData)
        {
            var idiList = installedAppsData.getInstalledAppDataItems();
            for (var i = 0; i < idiList.size(); i ++)
            {
                try
                {
                    var idi = idiList.get(i) as com.evsazo.entities.InstalledAppDataItem;
                    // Doubling single quotes keeps the id inside the SQL string literal, so a'b
                    // becomes 'a''b'. A missing package id throws, and only that item is skipped.
                    var pId = idi.getPackageMetaData().getPackageID().Replace("'", "''");
                    var updateCommand =
                        new SQLiteCommand("update " + TABLE_NAME + " set " + SENT_TO_SERVER + "= 1 where " + PACKAGE_ID +
                                          " is '" + pId + "'", m_dbConnection);
                    updateCommand.ExecuteNonQuery();
                }
                catch (Exception e)
                {
                    log.Error("", e);
                }
            }
        }

        /// <summary>
        /// Rows with sent_to_server 0 include both new or changed packages and packages missing
        /// from the last scan. If the reader helper fails on a row, the returned object holds a
        /// null item list.
        /// </summary>
        public com.evsazo.entities.InstalledAppsData GetUnsentAppsData(bool withIcons)
        {
            var reader =
                new SQLiteCommand("select * from " + TABLE_NAME + " where " + SENT_TO_SERVER + " = 0",
                    m_dbConnection).ExecuteReader();

            var idiList = GetInstalledAppDataItemsFromReader(reader, withIcons);

            var iad = new com.evsazo.entities.InstalledAppsData();
            iad.setInstalledAppDataItems(idiList);
            return iad;
        }

        /// <summary>
        /// Returns package names, not ids, so two rows that share a name give two entries.
        /// </summary>
        public List<String> GetMissingIconGetAppList()
        {
            SQLiteDataReader result = new SQLiteCommand(
                "select " + PACKAGE_NAME + " from " + TABLE_NAME + " where "+ ICON_HASH + " is " + "\"\"", m_dbConnection).ExecuteReader();
            var packageNameList = new List<String>();
            while (result.Read())
            {
                packageNameList.Add(result[PACKAGE_NAME].ToString());
            }
            return packageNameList;
        }

        /// <summary>
        /// Reads every row whatever its flags, including packages absent from the last scan.
        /// </summary>
        public com.evsazo.entities.InstalledAppsData GetAllAppsData(bool withIcons)
        {
            var reader = new SQLiteCommand("select * from " + TABLE_NAME, m_dbConnection).ExecuteReader();
            var idiList = GetInstalledAppDataItemsFromReader(reader, withIcons);
            var iad = new com.evsazo.entities.InstalledAppsData();
            iad.setInstalledAppDataItems(idiList);
            return iad;
        }

        /// <summary>
        /// Converts rows to Java list items; a bad version becomes 0, and any other bad row makes
        /// the whole result null.
        /// </summary>
        private java.util.List GetInstalledAppDataItemsFromReader(SQLiteDataReader reader, bool withIcons)
        {
            try
            {
                var list = new java.util.ArrayList();
                while (reader.Read())
                {
                    try
                    {
                        var idi = new com.evsazo.entities.InstalledAppDataItem();
                        var packageName = reader[PACKAGE_NAME].ToString();
                        var packageID = reader[PACKAGE_ID].ToString();
                        // An empty or non-numeric stored version becomes 0.
                        int pVerValue = 0;
                        int.TryParse(reader[PACKAGE_VERSION].ToString(), out pVerValue);
                        var pVer = new java.lang.Integer(pVerValue);
                        // Without icons the item carries an empty icon hash instead of the stored
                        // one.
                        string iccHash = "";
                        if (withIcons)
                        {
                            iccHash = reader[ICON_HASH].ToString();
                        }

                        var pLbl = reader[PACKAGE_LABEL].ToString();
                        idi.setPackageMetaData(new com.evsazo.entities.PackageMetaData(packageID, packageName, pVer, iccHash, pLbl));
                        list.add(idi);
                    }
                    catch (Exception)
                    {
                        // One bad row discards all rows read so far and stops reading.
                        return null;
                    }
                }

                return list;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// As in the reader helper, a bad version becomes 0; bad rows are only logged and
        /// skipped.
        /// </summary>
        public List<com.evsazo.entities.PackageMetaData> GetInstalledAndSentAppsList()
        {
            // EvsazoAppsManager compares this list against a fresh scan. Unlike the reader helper,
            // this method always reads the icon hash.
            var packageMetaDataList = new List<com.evsazo.entities.PackageMetaData>();
            SQLiteDataReader result = new SQLiteCommand(
                "select * from " + TABLE_NAME + " where "+ SENT_TO_SERVER + "=1" + " and " + ADD_REMOVE + " =1",
                m_dbConnection).ExecuteReader();
            while (result.Read())
            {
                try
                {
                    int pVer = 0;
                    int.TryParse(result[PACKAGE_VERSION].ToString(), out pVer);
                    packageMetaDataList.Add(new com.evsazo.entities.PackageMetaData(result[PACKAGE_ID].ToString(), result[PACKAGE_NAME].ToString(), new java.lang.Integer(pVer), result[ICON_HASH].ToString(), result[PACKAGE_LABEL].ToString()));
                }
                catch (Exception e)
                {
                    log.Error("", e);
                }
            }

            return packageMetaDataList;
        }
        }
}
