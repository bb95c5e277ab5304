using System;

namespace valrerel.common.windows.SharedPreferences
{
    /// <summary>
    /// The key and value that were written.
    /// </summary>
    public class AfterPrefChangedEventArgs : EventArgs
    {
        public AfterPrefChangedEventArgs(string key, object value)
        {
            Key = key;
            Value = value;
        }

        public string Key { get; private set; }
        public object Value { get; private set; }
    }
}
