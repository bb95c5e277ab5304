/*
 * Keeps preferences as text key/value rows in one SQLite table, with the key column as primary
 * key. The constructor creates the file and table. Reads use read-only connections without the
 * base semaphore, while writes go through the base class. put raises PrefChanged only when a write
 * affected rows and the value differs, and list values are kept as JSON text.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.SQLite;
using System.IO;
using System.Xml;
using Newtonsoft.Json;

namespace valrerel.common.windows.SharedPreferences
{
    public class SharedPrefrencesAdapterDotNetSql : DotNetSqliteDBBase, ISharedPreferencesAdapterDotNetSql
    {

        public static string TABLE_NAME_PREFS = "shared_prefrences";

        string PREF_KEY = "pref_key";
        string PREF_VALUE = "pref_value";

        public delegate void SqlitePrefChangedEventHandler(object sender, string key, string val);

        public event SqlitePrefChangedEventHandler PrefChanged;

        /// <summary>
        /// Leaves the path unset, so createDBFile must be called before any query.
        /// </summary>
        public SharedPrefrencesAdapterDotNetSql()
        {
        }

        public SharedPrefrencesAdapterDotNetSql(string filePath, string _tableName)
        {
            // Must run before the create statement, because it sets the path the connection string
            // reads. It also sets tableName from getTableName, which the next line replaces with
            // the argument.
            createDBFile(filePath);
            this.tableName = _tableName;
            string query = $"create table if not exists {tableName} ({PREF_KEY} varchar(100),{PREF_VALUE} TEXT,primary key ({PREF_KEY}))";
            ExecuteNonQuery(query);
        }

        public string get(string sKey, string sDefault = null)
        {
            string query = $"select {PREF_VALUE} from {tableName} where {PREF_KEY}=@key";
            using (SQLiteConnection connection = new SQLiteConnection(ConnectionStringReadOnly))
            {
                return doCommand(sDefault, query, connection, sKey);
            }
        }

        public bool getBoolean(string key, bool defaultVal)
        {

            return Convert.ToBoolean(get(key, defaultVal.ToString()));
        }

        string doCommand(string sDefault, string selectQuery, SQLiteConnection connection, string sKey)
        {

            using (SQLiteCommand command = new SQLiteCommand(selectQuery, connection))
            {
                command.Parameters.AddWithValue("@key", sKey);

                return doRead(sDefault, command);
            }



        }

        /// <summary>
        /// The primary key allows at most one row, so the first row's value is the answer; with no
        /// row, sDefault comes back. The caller's using block disposes the connection opened here.
        /// </summary>
        string doRead(string sDefault, SQLiteCommand command)
        {
            command.Connection.Open();
            using (var reader = command.ExecuteReader())
            {
                while (reader.Read())
                {
                    return reader[PREF_VALUE].ToString();
                }

                //default
                return sDefault;

            }
        }

        public void put(string sKey, string sValue)
        {
            // Reads the old value before writing, so the change check below can compare old and
            // new.
            var currentValue = get(sKey);
            string query = $"insert or replace into {tableName} ({PREF_KEY},{PREF_VALUE}) values (@key,@value)";
            // A null value is stored as an empty string, so a later get returns "" rather than the
            // default.
            var result = ExecuteNonQuery(query, new[] { new SQLiteParameter("@key", sKey), new SQLiteParameter("@value", sValue ?? "") });
            if (result > 0)
            {
                // Example: with the key absent, put(k, null) gives a currentValue and an sValue
                // that are both null, so no event fires even though an empty row was written.
                // put(k, "a") on a missing key fires, because null differs from "a".
                if (currentValue != sValue)
                {
                    OnPrefChanged(sKey, sValue);
                }
            }
        }

        public void ImportFromXml(string xmlPath)
        {
            try
            {
                // With FileShare.None, the import fails if the file is already open elsewhere, and
                // that failure is logged.
                using (FileStream fileStream = new FileStream(xmlPath,
                    FileMode.Open,
                    FileAccess.Read,
                    FileShare.None))
                {
                    XmlDocument xmlDoc = new XmlDocument();
                    // With no resolver, the document loads without fetching external entities or
                    // DTDs.
                    xmlDoc.XmlResolver = null;
                    xmlDoc.Load(fileStream);

                    XmlNodeList nodes = xmlDoc.SelectNodes("/general/property");


                    foreach (XmlNode node in nodes)
                    {
                        // A property missing either attribute throws here. The catch below then
                        // ends the import, and keys already put stay written, because each put is
                        // its own statement.
                        string key = node.Attributes["key"].Value;
                        string val = node.Attributes["value"].Value;
                        if (!string.IsNullOrEmpty(key))
                        {
                            put(key, val);
                        }
                    }


                }
            }
            catch (Exception e)
            {
                log.Error(e);
            }
        }

        public string getAllAsString()
        {
            var result = "";

            foreach (var data in getAll())
            {
                // Each row pads the key and the value to 50 characters, left aligned, with two
                // spaces between them.
                result += $"{data.Key,-50}  {data.Value,-50}\n";
            }


            return result;
        }



        public void dumpAll()
        {


            foreach (var data in getAll())
            {
                log.Debug($"{data.Key,-50}  {data.Value,-50}");
            }
        }

        public int getInt(string sKey, int sDefault = 0)
        {

            return Convert.ToInt32(get(sKey, sDefault.ToString()));

        }

        public List<KeyValuePair<string, string>> getAll()
        {
            log.Debug("dumping all..");
            var lst = new List<KeyValuePair<string, string>>();

            // No order by is used, so rows come back in whatever order SQLite returns them.
            string query = $"select * from {tableName}";
            using (SQLiteConnection connection = new SQLiteConnection(ConnectionStringReadOnly))
            {
                using (SQLiteCommand command = new SQLiteCommand(query, connection))
                {
                    command.Connection.Open();
                    using (var reader = command.ExecuteReader())
                    {

                        while (reader.Read())
                        {


                            var pref_key = reader[PREF_KEY].ToString();
                            var pref_value = reader[PREF_VALUE].ToString();

                            lst.Add(new KeyValuePair<string, string>(pref_key, pref_value));
                        }



                    }
                }
            }


            return lst;

        }

        /// <summary>
        /// Deletes the row without raising PrefChanged.
        /// </summary>
        public void remove(string id)
        {
            remove(id, tableName, PREF_KEY);
        }

        public void putStrings(string key, List<string> sValue)
        {
            string jsonstring = JsonConvert.SerializeObject(sValue);
            put(key, jsonstring);
        }

        /// <summary>
        /// A missing key gives null, and text that is not a JSON string array makes JsonConvert
        /// throw.
        /// </summary>
        public List<string> getStrings(string key)
        {
            var json = get(key);
            if (json != null)
            {
                return JsonConvert.DeserializeObject<List<string>>(json);
            }

            return null;
        }

        public override string getTableName() => TABLE_NAME_PREFS;

        protected virtual void OnPrefChanged(string key, string val)
        {
            PrefChanged?.Invoke(this, key, val);
        }

        private static readonly log4net.ILog log = log4net.LogManager.GetLogger(typeof(SharedPrefrencesAdapterDotNetSql));
    }
}
