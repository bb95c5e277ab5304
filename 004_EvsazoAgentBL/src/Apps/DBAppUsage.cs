using System;
using System.Windows.Forms;
using System.Data.SQLite;
using java.util;
using Newtonsoft.Json;
using valrerel.common.windows;
using log4net;

namespace Evsazo.Agent.BL.Apps
{
    /// <summary>
    /// Holds file and table names for an app-usage store; the constructor opens no connection.
    /// </summary>
    public class DBAppUsage
    {
        private SQLiteConnection m_dbConnection;


        private static DBAppUsage _instance;

        public static DBAppUsage Instance => _instance ?? (_instance = new DBAppUsage());

        /// <summary>
        /// A bare file name resolves against the process working directory, not a fixed data
        /// folder.
        /// </summary>
        private String SQLITE_FILE = "evsazo_app.sqlite";

        private String TABLE_NAME = "app_usage";

        private String PACKAGE_ID = "package_id";
        private String PACKAGE_NAME = "package_name";
        private String PACKAGE_LABEL = "package_label";
        private String USAGE_DATE = "usage_date";
        private String USAGE_TIME = "usage_time";
        private String USAGE_COUNT = "usage_count";

        public DBAppUsage()
            : this(System.IO.Path.Combine(Environment.GetEnvironmentVariable("ALLUSERSPROFILE") ?? "", OEM.GetProduct()))
        {
        }

        /// <summary>
        /// Opens (and creates) the store in the given folder: one row per package and day.
        /// </summary>
        public DBAppUsage(String folder)
        {
            System.IO.Directory.CreateDirectory(folder);
            var path = System.IO.Path.Combine(folder, SQLITE_FILE);
            m_dbConnection = new SQLiteConnection("Data Source=" + path + ";Version=3;");
            m_dbConnection.Open();
            using (var command = new SQLiteCommand("create table if not exists " + TABLE_NAME + " (" +
                                                   PACKAGE_ID + " varchar(20)," + PACKAGE_NAME + " varchar(20)," +
                                                   PACKAGE_LABEL + " varchar(20)," + USAGE_DATE + " int," +
                                                   USAGE_TIME + " int," + USAGE_COUNT + " int, primary key (" +
                                                   PACKAGE_ID + "," + USAGE_DATE + "))", m_dbConnection))
            {
                command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Adds a use of a package on the day of usageDate: usageTime (ms) and usageCount are added to the day's row.
        /// </summary>
        public void AddUsage(String packageId, String packageName, String packageLabel, DateTime usageDate, long usageTime, int usageCount)
        {
            using (var command = new SQLiteCommand("insert into " + TABLE_NAME + " (" + PACKAGE_ID + "," + PACKAGE_NAME + "," +
                                                   PACKAGE_LABEL + "," + USAGE_DATE + "," + USAGE_TIME + "," + USAGE_COUNT +
                                                   ") values (@PackageId,@PackageName,@PackageLabel,@UsageDate,@UsageTime,@UsageCount)" +
                                                   " on conflict(" + PACKAGE_ID + "," + USAGE_DATE + ") do update set " +
                                                   USAGE_TIME + " = " + USAGE_TIME + " + excluded." + USAGE_TIME + ", " +
                                                   USAGE_COUNT + " = " + USAGE_COUNT + " + excluded." + USAGE_COUNT + ", " +
                                                   PACKAGE_NAME + " = excluded." + PACKAGE_NAME + ", " +
                                                   PACKAGE_LABEL + " = excluded." + PACKAGE_LABEL, m_dbConnection))
            {
                command.Parameters.AddWithValue("@PackageId", packageId);
                command.Parameters.AddWithValue("@PackageName", packageName);
                command.Parameters.AddWithValue("@PackageLabel", packageLabel);
                command.Parameters.AddWithValue("@UsageDate", ToDay(usageDate));
                command.Parameters.AddWithValue("@UsageTime", usageTime);
                command.Parameters.AddWithValue("@UsageCount", usageCount);
                command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// The usage of each package summed over the days from..to (both included), as the server's
        /// AppUsageDataItem list.
        /// </summary>
        public java.util.ArrayList GetUsage(DateTime from, DateTime to)
        {
            var list = new java.util.ArrayList();
            using (var command = new SQLiteCommand("select " + PACKAGE_ID + ", max(" + PACKAGE_NAME + "), max(" + PACKAGE_LABEL +
                                                   "), sum(" + USAGE_TIME + "), sum(" + USAGE_COUNT + ") from " + TABLE_NAME +
                                                   " where " + USAGE_DATE + " between @From and @To group by " + PACKAGE_ID +
                                                   " order by " + PACKAGE_ID, m_dbConnection))
            {
                command.Parameters.AddWithValue("@From", ToDay(from));
                command.Parameters.AddWithValue("@To", ToDay(to));
                using (var reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        var packageMetaData = new com.evsazo.entities.PackageMetaData(reader.GetString(0),
                            reader.IsDBNull(1) ? null : reader.GetString(1), new java.lang.Integer(0), "",
                            reader.IsDBNull(2) ? null : reader.GetString(2));
                        list.add(new com.evsazo.entities.AppUsageDataItem((int)reader.GetInt64(4), reader.GetInt64(3), packageMetaData));
                    }
                }
            }
            return list;
        }

        /// <summary>
        /// Drops the days before the given one (already sent).
        /// </summary>
        public int RemoveUsageBefore(DateTime day)
        {
            using (var command = new SQLiteCommand("delete from " + TABLE_NAME + " where " + USAGE_DATE + " < @Day", m_dbConnection))
            {
                command.Parameters.AddWithValue("@Day", ToDay(day));
                return command.ExecuteNonQuery();
            }
        }

        private static int ToDay(DateTime date)
        {
            return date.Year * 10000 + date.Month * 100 + date.Day;
        }
    }
}
