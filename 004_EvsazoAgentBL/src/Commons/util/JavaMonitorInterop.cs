using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;

namespace Evsazo.Agent.Commons.util
{
    /// <summary>
    /// Reads the loosely typed values of the monitor config (Java boxes, collections and maps from the
    /// server's JSON, or plain .NET values) as .NET values, with a fallback for whatever cannot be read.
    /// </summary>
    public static class JavaMonitorInterop
    {
        public static bool AsBool(object value, bool fallback)
        {
            if (value == null) return fallback;
            if (value is bool b) return b;
            if (value is java.lang.Boolean jb) return jb.booleanValue();
            string s = value.ToString().Trim();
            if (bool.TryParse(s, out bool parsed)) return parsed;
            if (long.TryParse(s, NumberStyles.Integer, CultureInfo.InvariantCulture, out long n)) return n != 0;
            return fallback;
        }

        public static long AsLong(object value, long fallback)
        {
            if (value == null) return fallback;
            try
            {
                if (value is java.lang.Number jn) return jn.longValue();
                if (value is IConvertible && !(value is string) && !(value is bool)) return Convert.ToInt64(value, CultureInfo.InvariantCulture);
                string s = value.ToString().Trim();
                if (long.TryParse(s, NumberStyles.Integer, CultureInfo.InvariantCulture, out long l)) return l;
                if (double.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out double d) && !double.IsNaN(d) && !double.IsInfinity(d))
                    return (long)Math.Round(d);
            }
            catch (Exception)
            {
            }
            return fallback;
        }

        public static int AsInt(object value, int fallback)
        {
            long l = AsLong(value, long.MinValue);
            if (l == long.MinValue || l < int.MinValue || l > int.MaxValue) return fallback;
            return (int)l;
        }

        /// <summary>
        /// A Java collection, a .NET enumerable or a single value as a list of strings (nulls skipped);
        /// null gives an empty list.
        /// </summary>
        public static List<string> JavaCollectionToStringList(object value)
        {
            var ret = new List<string>();
            if (value == null) return ret;
            if (value is string s)
            {
                ret.Add(s);
                return ret;
            }
            if (value is java.util.Collection collection)
            {
                java.util.Iterator it = collection.iterator();
                while (it.hasNext())
                {
                    object item = it.next();
                    if (item != null) ret.Add(item.ToString());
                }
                return ret;
            }
            if (value is IEnumerable enumerable)
            {
                foreach (object item in enumerable)
                {
                    if (item != null) ret.Add(item.ToString());
                }
                return ret;
            }
            ret.Add(value.ToString());
            return ret;
        }

        /// <summary>
        /// A Java map as a dictionary keyed by the keys' text; null gives null.
        /// </summary>
        public static Dictionary<string, object> JavaMapToDict(java.util.Map map)
        {
            if (map == null) return null;
            var ret = new Dictionary<string, object>();
            java.util.Iterator it = map.entrySet().iterator();
            while (it.hasNext())
            {
                var entry = (java.util.Map.Entry)it.next();
                if (entry.getKey() == null) continue;
                ret[entry.getKey().ToString()] = entry.getValue();
            }
            return ret;
        }
    }
}
