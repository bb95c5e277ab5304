/*
 * Holds a lazily created single instance with a database file name and a table name as instance
 * fields. The constructor does nothing, so creating the instance touches no file.
 */
using System;
using System.Windows.Forms;
using System.Data.SQLite;
using java.util;
using Newtonsoft.Json;
using valrerel.common.windows;
using log4net;

namespace Evsazo.Agent.BL.Apps
{
    public class DBAppUsage
    {
        private SQLiteConnection m_dbConnection;


        private static DBAppUsage _instance;

        public static DBAppUsage Instance => _instance ?? (_instance = new DBAppUsage());

        private String SQLITE_FILE = "evsazo_app.sqlite";

        private String TABLE_NAME = "app_usage";

        public DBAppUsage()
        {
        }
    }
}
