/*
 * Presents two preference stores behind one API. One is a machine-wide store under the common
 * application data folder, and the other is a per-user store under the user's application data
 * folder; each is a SQLite file named after filename with ".dat" appended. init must run before
 * any other call, because it builds both stores and subscribes to their events. Reads and writes
 * pick a store by PrefKeyScope, with Common as the default, and typed helpers turn values to and
 * from text. Changes from either store are relayed as DataChanged and PrefChanged, and put adds a
 * veto step before writing and a notice after it.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace valrerel.common.windows.SharedPreferences
{
    public class SharedPreferencesAdapterDotNet
    {

        public delegate void SqliteDataChangedEventHandler(object sender,
            ISharedPreferencesAdapterDotNetSql sharedPreferencesAdapterDotNetSql);

        public delegate void SqlitePrefChangedEventHandler(object sender,
            ISharedPreferencesAdapterDotNetSql sharedPreferencesAdapterDotNetSql, string key, string val);

        protected string configFilePathCommon = "";
        protected string configFilePathUser = "";
        /// <summary>
        /// These flags record whether each file existed before init built the stores; ImportFromXml
        /// reads the common flag.
        /// </summary>
        protected bool isNewConfigFileCommon;
        protected bool isNewConfigFileUser;
        protected SharedPrefrencesAdapterDotNetSql sharedPreferencesAdapterDotNetSqlCommon = null;
        protected SharedPrefrencesAdapterDotNetSql sharedPreferencesAdapterDotNetSqlUser = null;

        public event SqliteDataChangedEventHandler DataChanged;

        public event SqlitePrefChangedEventHandler PrefChanged;

        public void init(string filename, string dirName)
        {
            string location = Path.GetDirectoryName(GetType().Assembly.Location);

            var applicationDataPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);

            var commonApplicationDataPath = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
            // Example: filename "prefs" and dirName "tool" give a common path of the common data
            // folder, then tool, then prefs.dat once the extension is added below.
            configFilePathCommon = Path.Combine(commonApplicationDataPath, dirName, filename);
            configFilePathUser = Path.Combine(applicationDataPath, dirName, filename);

            configFilePathCommon = $"{configFilePathCommon}.dat";
            configFilePathUser = $"{configFilePathUser}.dat";

            // These checks must come before the stores are built, because the store constructor
            // creates the file.
            if (!File.Exists(configFilePathCommon))
            {
                isNewConfigFileCommon = true;
            }
            if (!File.Exists(configFilePathUser))
            {
                isNewConfigFileUser = true;
            }

            sharedPreferencesAdapterDotNetSqlCommon =
                new SharedPrefrencesAdapterDotNetSql(configFilePathCommon,
                    SharedPrefrencesAdapterDotNetSql.TABLE_NAME_PREFS);
            sharedPreferencesAdapterDotNetSqlUser =
                new SharedPrefrencesAdapterDotNetSql(configFilePathUser,
                    SharedPrefrencesAdapterDotNetSql.TABLE_NAME_PREFS);


            // Both stores feed the same handlers, which pass the sending store along so listeners
            // can tell the two apart.
            sharedPreferencesAdapterDotNetSqlCommon.DataChanged += SharedPreferencesOnDataChanged;
            sharedPreferencesAdapterDotNetSqlUser.DataChanged += SharedPreferencesOnDataChanged;

            sharedPreferencesAdapterDotNetSqlCommon.PrefChanged += SharedPreferencesAdapterDotNetSqlCommonOnPrefChanged;
            sharedPreferencesAdapterDotNetSqlUser.PrefChanged += SharedPreferencesAdapterDotNetSqlCommonOnPrefChanged;


            // Watcher failures are logged and do not stop init. The stores still work, but
            // DataChanged stays silent for that file.
            try
            {
                sharedPreferencesAdapterDotNetSqlCommon.StartFileWatcher();
            }
            catch (Exception e)
            {
                log.Error("Failed to start FileWatcher for sharedPreferencesAdapterDotNetSqlCommon", e);
            }


            try
            {
                sharedPreferencesAdapterDotNetSqlUser.StartFileWatcher();
            }
            catch (Exception e)
            {
                log.Error("Failed to start FileWatcher for sharedPreferencesAdapterDotNetSqlUser", e);
            }
        }

        /// <summary>
        /// Handles PrefChanged from both stores. The sender is the store itself, which passes the
        /// type check.
        /// </summary>
        private void SharedPreferencesAdapterDotNetSqlCommonOnPrefChanged(object sender, string key, string val)
        {
            if (sender is ISharedPreferencesAdapterDotNetSql)
            {

                OnPrefChanged((ISharedPreferencesAdapterDotNetSql)sender, key, val);
            }
        }


        private void SharedPreferencesOnDataChanged(object sender)
        {
            if (sender is ISharedPreferencesAdapterDotNetSql sharedpreference)
            {
                OnDataChanged(sharedpreference);
            }
        }

        /// <summary>
        /// Imports into the common store only. With onlyIfNotExsit true, it runs only when the
        /// common file did not exist at init, so later runs keep the values already saved.
        /// </summary>
        public void ImportFromXml(string xmlPath, bool onlyIfNotExsit)
        {
            if (isNewConfigFileCommon || !onlyIfNotExsit)
            {
                sharedPreferencesAdapterDotNetSqlCommon.ImportFromXml(xmlPath);
            }
        }

        public object get(string key, object defaultVal, PrefKeyScope prefKeyScope = PrefKeyScope.Common)
        {
            // The default goes to the store as text, so a non-string default relies on its
            // ToString form. The stored or default text comes back as a string inside an object.
            var def = defaultVal?.ToString();
            if (prefKeyScope == PrefKeyScope.Common)
            {
                return sharedPreferencesAdapterDotNetSqlCommon.get(key, def);
            }
            else
            {
                return sharedPreferencesAdapterDotNetSqlUser.get(key, def);
            }
        }

        public void put(string key, string Val, PrefKeyScope prefKeyScope = PrefKeyScope.Common)
        {
            // A BeforePrefChange handler returning false cancels the write, and no
            // AfterPrefChanged follows. With several handlers attached, only the last one's result
            // counts, as for any multicast delegate with a return value.
            var beforePrefChange = OnBeforePrefChanged(new BeforePrefChangeEventArgs(key, Val));

            if (!beforePrefChange)
            {
                return;
            }
            var isPrefChanged = false;

            // Store errors are logged and swallowed, so callers cannot tell a failed write from a
            // successful one.
            try
            {
                if (prefKeyScope == PrefKeyScope.Common)
                {
                    sharedPreferencesAdapterDotNetSqlCommon.put(key, Val);
                    isPrefChanged = true;
                }
                else
                {
                    sharedPreferencesAdapterDotNetSqlUser.put(key, Val);
                    isPrefChanged = true;
                }
            }
            catch (Exception e)
            {
                log.Error("key=" + key + "; val=" + Val, e);
            }
            finally
            {
                // AfterPrefChanged fires after any write that did not throw, even when the value
                // was unchanged. The store's PrefChanged, by contrast, fires only when the value
                // differs.
                if (isPrefChanged)
                {
                    OnAfterPrefChanged(new AfterPrefChangedEventArgs(key, Val));
                }
            }
        }
        public string getString(string key, string defVal)
        {
            return get(key, defVal)?.ToString();
        }

        public void putString(string key, string Val, PrefKeyScope prefKeyScope = PrefKeyScope.Common)
        {
            put(key, Val, prefKeyScope);
        }

        /// <summary>
        /// Like the other typed getters, this reads only the common store. The default bool becomes
        /// "True" or "False", which Convert.ToBoolean reads back.
        /// </summary>
        public bool getBoolean(string str, bool b)
        {
            return Convert.ToBoolean(get(str, b));
        }

        /// <summary>
        /// Writes to the common store through put, so the Before and After events apply.
        /// </summary>
        public void putBoolean(string str, bool b)
        {
            putString(str, b.ToString());
        }

        /// <summary>
        /// Throws FormatException when the stored text is not an integer.
        /// </summary>
        public int getInt(string str, int i)
        {
            return Convert.ToInt32(get(str, i));
        }

        public void putInt(string str, int i)
        {
            putString(str, i.ToString(CultureInfo.InvariantCulture));
        }

        public void putLong(string str, long l)
        {
            putString(str, l.ToString(CultureInfo.InvariantCulture));
        }

        public long getLong(string str, long l)
        {
            return Convert.ToInt64(get(str, l));
        }

        public void putFloat(string str, float l)
        {
            putString(str, l.ToString(CultureInfo.InvariantCulture));
        }

        public float getFloat(string str, float l)
        {
            // Read and written with invariant culture, including the default text.
            return (float)(Convert.ToDouble(get(str, l.ToString(CultureInfo.InvariantCulture)), CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// The default is passed as invariant text, so it parses the same way stored values do.
        /// </summary>
        public double getDouble(string str, double l)
        {
            return Convert.ToDouble(get(str, l.ToString(CultureInfo.InvariantCulture)), CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Stores the list as JSON text. Unlike put, it raises no BeforePrefChange or
        /// AfterPrefChanged, and errors are logged and swallowed.
        /// </summary>
        public void putStrings(string key, List<string> Val, PrefKeyScope prefKeyScope = PrefKeyScope.Common)
        {
            var isPrefChanged = false;

            try
            {
                if (prefKeyScope == PrefKeyScope.Common)
                {
                    sharedPreferencesAdapterDotNetSqlCommon.putStrings(key, Val);
                    isPrefChanged = true;
                }
                else
                {
                    sharedPreferencesAdapterDotNetSqlUser.putStrings(key, Val);
                    isPrefChanged = true;
                }
            }
            catch (Exception e)
            {


                log.Error(e);
            }
            finally
            {
            }
        }

        /// <summary>
        /// Returns null when the key is absent.
        /// </summary>
        public List<string> getStrings(string key, PrefKeyScope prefKeyScope = PrefKeyScope.Common)
        {
            if (prefKeyScope == PrefKeyScope.Common)
            {
                return sharedPreferencesAdapterDotNetSqlCommon.getStrings(key);
            }
            else
            {
                return sharedPreferencesAdapterDotNetSqlUser.getStrings(key);
            }
        }

        public string getAllAsString()
        {
            // Common rows come first, then user rows, with no separator beyond each row's own line
            // break.
            return sharedPreferencesAdapterDotNetSqlCommon.getAllAsString() + sharedPreferencesAdapterDotNetSqlUser.getAllAsString();
        }

        /// <summary>
        /// Raises none of the change events.
        /// </summary>
        public void removeKey(string key, PrefKeyScope prefKeyScope = PrefKeyScope.Common)
        {
            if (prefKeyScope == PrefKeyScope.Common)
            {
                sharedPreferencesAdapterDotNetSqlCommon.remove(key);
            }
            else
            {
                sharedPreferencesAdapterDotNetSqlUser.remove(key);
            }
        }

        public void DumpAll()
        {
            sharedPreferencesAdapterDotNetSqlCommon.dumpAll();
            sharedPreferencesAdapterDotNetSqlUser.dumpAll();
        }

        public List<KeyValuePair<string, string>> GetAll()
        {
            // Returns the common store's rows only.
            return this.sharedPreferencesAdapterDotNetSqlCommon.getAll();
        }

        public delegate bool BeforePrefChangeHandler(object sender, BeforePrefChangeEventArgs beforePrefChangeEventArgs);

        protected virtual bool OnBeforePrefChanged(BeforePrefChangeEventArgs beforeprefchangeeventargs)
        {
            // With no handlers attached, every write goes ahead.
            return BeforePrefChange == null || BeforePrefChange(this, beforeprefchangeeventargs);
        }

        public event BeforePrefChangeHandler BeforePrefChange;

        public delegate void AfterPrefChangedHandler(object sender, AfterPrefChangedEventArgs afterPrefChangedEventArgs);

        protected virtual void OnAfterPrefChanged(AfterPrefChangedEventArgs afterprefchangedeventargs)
        {
            if (AfterPrefChanged != null)
            {
                AfterPrefChanged(this, afterprefchangedeventargs);
            }
        }

        public event AfterPrefChangedHandler AfterPrefChanged;


        /// <summary>
        /// Any value other than Common selects the user store.
        /// </summary>
        public enum PrefKeyScope
        {
            Common, User
        }

        protected virtual void OnDataChanged(ISharedPreferencesAdapterDotNetSql sharedpreferencesadapterdotnetsql)
        {
            DataChanged?.Invoke(this, sharedpreferencesadapterdotnetsql);
        }

        protected virtual void OnPrefChanged(ISharedPreferencesAdapterDotNetSql sharedpreferencesadapterdotnetsql, string key, string val)
        {
            PrefChanged?.Invoke(this, sharedpreferencesadapterdotnetsql, key, val);
        }

        private static readonly log4net.ILog log = log4net.LogManager.GetLogger(typeof(SharedPreferencesAdapterDotNet));
    }
}
