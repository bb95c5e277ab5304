using System;

namespace valrerel.common.windows.SharedPreferences
{
    /// <summary>
    /// The key and value about to be written; a BeforePrefChange handler may veto the write.
    /// </summary>
    public class BeforePrefChangeEventArgs : EventArgs
    {
        public BeforePrefChangeEventArgs(string key, object value)
        {
            Key = key;
            Value = value;
        }

        public string Key { get; private set; }
        public object Value { get; private set; }
    }
}
