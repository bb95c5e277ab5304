using System.Collections.Generic;

namespace valrerel.common.windows.SharedPreferences
{
    /// <summary>
    /// One settings store (a key/value table in one SQLite file), as handed to change listeners.
    /// </summary>
    public interface ISharedPreferencesAdapterDotNetSql
    {
        string get(string sKey, string sDefault = null);
        void put(string sKey, string sValue);
        bool getBoolean(string key, bool defaultVal);
        int getInt(string sKey, int sDefault = 0);
        List<string> getStrings(string key);
        void putStrings(string key, List<string> sValue);
        void remove(string id);
        List<KeyValuePair<string, string>> getAll();
        string getAllAsString();
    }
}
