using com.evsazo.agent.commons;
using com.evsazo.entities;
using com.valrerel.kiosk.commons.entities.policies;
using java.util;
using log4net;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Management;
using Evsazo.Agent.BL.DotNet.CommonTools;
using Evsazo.Agent.BL.Network;
using Evsazo.Agent.BL.Services;
using Evsazo.Agent.Commons;
using com.evsazo.agent.commons.tools;
using Newtonsoft.Json;
using valrerel.common.windows;
using valrerel.common.windows.SharedPreferences;
using valrerel.common.windows.Password;
using valrerel.common.windows.Tools;

namespace Evsazo.Agent.BL
{
    /// <summary>
    /// Agent settings store backed by SharedPreferencesAdapterDotNet, reached through the Instance
    /// singleton. Every getter and setter requires init to have run first, because
    /// prefrencesAdapterDotNet stays null until then.
    /// </summary>
    public class ConfigManagerWindows : ConfigManagerCommon , IConfigManager
    {
        private static readonly ILog log = LogManager.GetLogger(typeof(ConfigManagerWindows));
        protected static ConfigManagerWindows instance;
        private bool _isInit;
        protected bool IsInit { get => _isInit;
            set => _isInit = value;
        }
        public SharedPreferencesAdapterDotNet prefrencesAdapterDotNet;
        private readonly object configManagerLock = new object();

        protected ConfigManagerWindows()
        {

        }

        public static ConfigManagerWindows Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new ConfigManagerWindows();
                }

                return instance;
            }
            set => instance = value;
        }

        /// <summary>
        /// Both handlers are attached only after the adapter's own init, so nothing fires while the
        /// file is loading. Calling init again builds a new adapter and drops the old one along
        /// with its subscriptions.
        /// </summary>
        public void init(string filename)
        {

            this.prefrencesAdapterDotNet = new SharedPreferencesAdapterDotNet();
            this.prefrencesAdapterDotNet.init(filename, OEM.GetProduct());
            this.prefrencesAdapterDotNet.BeforePrefChange += this.PrefrencesAdapterDotNetOnBeforePrefChange;
            this.prefrencesAdapterDotNet.DataChanged += this.PrefrencesAdapterDotNetOnDataChanged;

            IsInit = true;
        }

        /// <summary>
        /// Starts at -1 so the first DataChanged always applies the stored level, whatever that
        /// level is.
        /// </summary>
        int prevLogLevel = -1;

        /// <summary>
        /// Runs on every preference change, not only changes to the log level. The level is re-read
        /// each time and passed to LogTools only when it differs from the last applied value.
        /// </summary>
        private void PrefrencesAdapterDotNetOnDataChanged(object sender, ISharedPreferencesAdapterDotNetSql sharedpreferencesadapterdotnetsql)
        {
            try
            {
                int logLevel = sharedpreferencesadapterdotnetsql.getInt(
                    ConfigManagerConsts.LOG_LEVEL.Key,
                    ConfigManagerConsts.LOG_LEVEL.Value
                );

                if (prevLogLevel != logLevel)
                {
                    LogTools.SetLogLevel((uint)logLevel);

                    prevLogLevel= logLevel;
                }
            }
            catch (Exception e)
            {
                log.Error("", e);
            }
        }

        /// <summary>
        /// The password key is compared case-insensitively and is handed to PassWordTools, together
        /// with a fixed registry location, instead of being treated like the other keys. The
        /// handler returns false for that key and true for every other key.
        /// </summary>
        private bool PrefrencesAdapterDotNetOnBeforePrefChange(object sender, BeforePrefChangeEventArgs beforePrefChangeEventArgs)
        {

            if (beforePrefChangeEventArgs.Key.Equals("password", StringComparison.OrdinalIgnoreCase))
            {
                try
                {
                    PassWordTools.Instance.Init(@"SOFTWARE\rdx\wsrvis", "uscpwd", "UninstallPasswd");
                    PassWordTools.Instance.createPassword(beforePrefChangeEventArgs.Value.ToString());
                }
                catch (Exception e)
                {
                    log.Error("Failed to set password!", e);
                }

                // Any failure in creating the password is only logged, and false is still
                // returned.
                return false;
            }
            return true;
        }

        public object get(string key, object defaultVal)
        {
            return prefrencesAdapterDotNet.get(key, defaultVal);
        }

        public override void putString(string key, string Val)
        {
            prefrencesAdapterDotNet.put(key, Val);
        }
        /// <summary>
        /// Sensitive values go through the same put as plain strings; nothing extra is done here.
        /// </summary>
        public override void putSecuredString(string key, string val)
        {
            prefrencesAdapterDotNet.put(key, val);
        }
        public override string getSecuredString(string key, string def)
        {
            // Returns null when the stored value, or the default itself, is null.
            return this.get(key, def)?.ToString();
        }

        public List<string> getStrings(string key)
        {
            return prefrencesAdapterDotNet.getStrings(key);
        }

        public virtual void putStrings(string key, List<string> values)
        {
            prefrencesAdapterDotNet.putStrings(key, values);
        }
        public override bool getBoolean(string str, bool b)
        {
            return prefrencesAdapterDotNet.getBoolean(str, b);
        }

        public override int getInt(string str, int i)
        {
            return prefrencesAdapterDotNet.getInt(str, i);
        }

        public override void putInt(string str, int i)
        {
            prefrencesAdapterDotNet.putInt(str, i);
        }

        public override void putLong(string str, long l)
        {
            prefrencesAdapterDotNet.putLong(str, l);
        }

        public override long getLong(string str, long l)
        {
            return prefrencesAdapterDotNet.getLong(str, l);
        }

        public override double getDouble(string str, double d)
        {
            return prefrencesAdapterDotNet.getDouble(str, d);
        }

        /// <summary>
        /// The argument is ignored; this dumps every preference plus the pending workflow
        /// commands.
        /// </summary>
        public override void printPrefs(string str)
        {
            prefrencesAdapterDotNet.DumpAll();
            WorkflowCommandHandler.Instance.printPending();
        }

        public override string getString(string key, string defVal)
        {
            return this.get(key, defVal)?.ToString();
        }

        public override void putBoolean(string str, bool b)
        {
            prefrencesAdapterDotNet.putBoolean(str, b);
        }

        public void putFloat(string str, float l)
        {
            prefrencesAdapterDotNet.putFloat(str, l);
        }
        public float getFloat(string str, float l)
        {
            return prefrencesAdapterDotNet.getFloat(str, l);
        }

        /// <summary>
        /// Picks server A or B at random, roughly half the time each, so load spreads across the
        /// two. When the chosen address is empty the other one is used. When both are empty the
        /// result is an empty string.
        /// </summary>
        public override string getBaseUri()
        {
            string preferAUri = getString("server_uri_A", "https://mdm-server.example/rest/");

            string preferBUri = getString("server_uri_B", "https://mdm-server.example/rest/");

            int flip = new java.util.Random().nextInt(2);

            string uri = "";
            if (flip == 0)
            {
                uri = preferAUri;
                if (org.apache.commons.lang.StringUtils.isEmpty(preferAUri))
                {
                    uri = preferBUri;
                }
            }
            else
            {
                uri = preferBUri;
                if (org.apache.commons.lang.StringUtils.isEmpty(preferBUri))
                {
                    uri = preferAUri;
                }
            }
            return uri;
        }

        /// <summary>
        /// A missing serial, a placeholder serial beginning with "To be filled by O.E.M", and any
        /// WMI error all produce an empty string, which makes getID fall back to its other sources.
        /// </summary>
        public string getIdByBiosSerial()
        {
            try
            {
                var searcher = new ManagementObjectSearcher("SELECT * FROM Win32_BIOS");
                string biosSerial = (string)searcher.Get().Cast<ManagementBaseObject>().First()["SerialNumber"];

                if (biosSerial.StartsWith("To be filled by O.E.M", StringComparison.OrdinalIgnoreCase))
                {
                    return "";
                }
                return biosSerial;
            } catch (Exception e)
            {
                log.Error("", e);
                return "";
            }
        }

        /// <summary>
        /// Lookup order: the BIOS serial, only when serial_id is true; then the stored id; then the
        /// MAC with its colons removed, for example "00:1A:2B:3C:4D:5E" becomes "001A2B3C4D5E". The
        /// result is written back on every call, so the first id found stays fixed even if the
        /// serial or the MAC changes later.
        /// </summary>
        public override string getID()
        {
            string id = "";
            try
            {
                if (getBoolean("serial_id", false))
                {
                    id = getIdByBiosSerial();
                }
                if (string.IsNullOrEmpty(id))
                {
                    id = getString("id", "");
                    if (string.IsNullOrEmpty(id))
                    {
                        id = NetworkTools.getMac().Replace(":", "");
                    }
                }
                putString("id", id);
                return id;
            }
            catch (Exception e)
            {
                log.Error("Failed to set the id!", e);
                return id;
            }
        }

        public override string getVersion()
        {
            return getVersionInt().ToString();
        }

        public string getVersionString()
        {
            return getString("version_string", "");
        }
        /// <summary>
        /// An empty or unparsable version_string gives 0 instead of an exception.
        /// </summary>
        public int getVersionInt()
        {
            try
            {
                return VersionStringTools.CVersionStringToInt(getVersionString());
            }
            catch (Exception e)
            {
                log.Error("", e);
                return 0;
            }
        }
        public override string getEmailAccount()
        {
            return getString(ConfigManagerConsts.EMAIL.Key, ConfigManagerConsts.EMAIL.Value);
        }


        public override string getGroup_tag()
        {
            return getString("group", "");
        }

        public override string getImei()
        {
            log.Debug("getImei");
            return null;
        }

        /// <summary>
        /// Returns null when no tags are stored, which callers can tell apart from an empty list.
        /// Each stored string becomes one DeviceTag.
        /// </summary>
        public override List getTags()
        {
            List<string> tagsStr = getStrings("tags");
            if (tagsStr == null) return null;
            List tags = new ArrayList();
            foreach (string tagStr in tagsStr)
            {
                DeviceTag tag = new DeviceTag(tagStr);
                tags.add(tag);
            }
            return tags;
        }

        public void putTags(List<string> tags)
        {
            putStrings("tags", tags);
        }


        public string getAllPrefsAsString()
        {
            return prefrencesAdapterDotNet.getAllAsString();
        }

        public List<KeyValuePair<string, string>> GetAll()
        {
            return prefrencesAdapterDotNet.GetAll();
        }

        /// <summary>
        /// Null elements are dropped; every other element is stored through its ToString.
        /// </summary>
        public override void putStringSet(string str, Set s)
        {
            List<string> stringsList = new List<string>();
            foreach (object value in s.toArray())
            {
                if (value != null)
                {
                    stringsList.Add(value.ToString());
                }
            }
            putStrings(str, stringsList);
        }

        /// <summary>
        /// Returns the caller's default s only when the key is absent, and null on any error.
        /// Duplicate stored strings collapse into a single set element.
        /// </summary>
        public override Set getStringSet(string str, Set s)
        {
            try
            {
                Set setRet = new HashSet();
                List<string> strings = getStrings(str);
                if (strings == null) return s;
                foreach (string sre in strings)
                {
                    setRet.add(sre);
                }
                return setRet;

            }
            catch (Exception e)
            {
                log.Error("", e);
                return null;
            }

        }

        protected override int getVersionCodeInt()
        {
            return 0;
        }

        public override string getProfileImage()
        {
            return "";
        }

        public override void remove(string str)
        {
            prefrencesAdapterDotNet.removeKey(str);
        }

        public override bool didUserConsentDataCollect()
        {
            return true;
        }

        /// <summary>
        /// The local argument is not used. An empty stored policy gives null.
        /// </summary>
        public Policy getPolicy(string local)
        {
            string strPolicy = getString("policy", "");
            if (string.IsNullOrEmpty(strPolicy))
            {
                return null;
            }

            Policy policy = (Policy)JsonTools.get().StrToObj(strPolicy, new Policy().getClass());
            return policy;
        }
        /// <summary>
        /// Only the first policy in the list is kept. An empty list stores an empty string, so
        /// getPolicy returns null afterwards.
        /// </summary>
        public void savePolicies(List list)
        {
            string stringPolicies = "";
            if (list.size() > 0)
            {
                Policy policy = (Policy)list.get(0);
                stringPolicies = JsonTools.get().ObjToString(policy);
            }

            putString("policy", stringPolicies);
        }

        public string getTempDownloadDir()
        {
            return Path.GetTempPath();
        }
    }

}
