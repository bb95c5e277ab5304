using System;
using System.Collections.Generic;

namespace SmartRecoveryNet.V11
{
    /// <summary>
    /// One row of the engine's recovery point list (getinfo): its guid and name, and whether it is
    /// the baseline (root), the point the system runs on (curr) and locked.
    /// </summary>
    public class RecoveryPoint
    {
        public string guid;
        public string name;
        public bool isroot;
        public bool iscurr;
        public bool islock;

        public RecoveryPoint(Dictionary<string, object> info)
        {
            guid = Get(info, "guid")?.ToString();
            name = Get(info, "name")?.ToString();
            isroot = Convert.ToBoolean(Get(info, "isroot") ?? false);
            iscurr = Convert.ToBoolean(Get(info, "iscurr") ?? false);
            islock = Convert.ToBoolean(Get(info, "islock") ?? false);
        }

        private static object Get(Dictionary<string, object> info, string key)
        {
            object value;
            return info.TryGetValue(key, out value) ? value : null;
        }
    }
}
