/*
 * Pairs a configuration key with a value of any type as a JsonObject, built empty or from both
 * parts.
 */
using NamedPipeWrapper.Json;

namespace Evsazo.Agent.BL.UserProxy
{
    public class UserProxySetConfigMetaData : JsonObject
    {
        private string _key;
        private object _value;

        public string Key
        {
			get { return _key; }
			set { _key = value; }
        }

		public object Value
		{
			get { return _value; }
			set { _value = value; }
		}

		public UserProxySetConfigMetaData()
        {
        }

        public UserProxySetConfigMetaData(string key, object value)
        {
			_key = key;
			_value = value;
        }

        public override string ToString()
        {
            // Both Key and Value must be non-null here, or ToString throws a
            // NullReferenceException.
            return string.Format("key: {0};\t value: {1}", Key.ToString(), Value.ToString());
        }
    }
}
