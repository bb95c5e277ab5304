using System.Collections.Generic;

namespace Evsazo.Agent.BL
{
    /// <summary>
    /// Settings keys of the Windows agent with their defaults (Key, Value).
    /// </summary>
    public static class ConfigManagerConsts
    {
        /// <summary>
        /// Log level as LogTools.SetLogLevel reads it (Android priorities: 2 verbose .. 7 assert).
        /// </summary>
        public static readonly KeyValuePair<string, int> LOG_LEVEL = new KeyValuePair<string, int>("log_level", 4);
        public static readonly KeyValuePair<string, int> LS_LOGLEVEL = new KeyValuePair<string, int>("ls_loglevel", 3);
        public static readonly KeyValuePair<string, bool> WIZARD_PENDING = new KeyValuePair<string, bool>("wizard_pending", true);
        public static readonly KeyValuePair<string, string> PROFILE_NAME = new KeyValuePair<string, string>("profile_name", "");
        public static readonly KeyValuePair<string, bool> PROFILE_NAME_BY_PCNAME = new KeyValuePair<string, bool>("profile_name_by_pcname", true);
        public static readonly KeyValuePair<string, bool> IS_LOCKED = new KeyValuePair<string, bool>("is_locked", false);
        public static readonly KeyValuePair<string, bool> LOCK_USERS = new KeyValuePair<string, bool>("lock_users", false);
        public static readonly KeyValuePair<string, string> EMAIL = new KeyValuePair<string, string>("email", "");
        public static readonly KeyValuePair<string, string> SERVER_URI_TAIL = new KeyValuePair<string, string>("server_uri_tail", "/rest/");
        public static readonly KeyValuePair<string, bool> PREFRENCE_LOG_FORM = new KeyValuePair<string, bool>("prefrence_log_form", false);
    }
}
