using System;
using System.Net.NetworkInformation;
using com.evsazo.agent.commons;
using com.evsazo.entities;
using Evsazo.Agent.BL.UserProxy.UserProxyWcfIpc;
using java.util;
using log4net;

namespace Evsazo.Agent.BL
{
    /// <summary>
    /// The REST client of the Windows agent: RestClientBase with the Windows hooks (device data, network
    /// check, Base64, the replies' account prefs and messages).
    /// </summary>
    public class RestClientWindows : RestClientBase
    {
        private static readonly ILog log = LogManager.GetLogger(typeof(RestClientWindows));

        private static RestClientWindows instance;
        private static readonly object instanceLock = new object();

        public static RestClientWindows Instance
        {
            get
            {
                if (instance == null)
                {
                    lock (instanceLock)
                    {
                        if (instance == null)
                        {
                            instance = new RestClientWindows();
                        }
                    }
                }
                return instance;
            }
        }

        protected RestClientWindows()
        {
        }

        /// <summary>
        /// A JSON reply's data may carry "accountPrefs" and "zeroTouch" maps and the reply a message
        /// for the user. After a registration the pending tasks (commands, policies) are checked.
        /// </summary>
        protected override bool doWhenManagersAreReady(bool isFromRegister, ResponseMetaData rmd)
        {
            HashMap data = rmd.getData();
            if (data != null)
            {
                if (data.get("accountPrefs") is HashMap accountPrefs)
                {
                    handleAccountPrefs(accountPrefs);
                }
                if (data.get("zeroTouch") is HashMap zeroTouch)
                {
                    handleZeroTouch(zeroTouch);
                }
            }
            if (!string.IsNullOrEmpty(rmd.getMessage()))
            {
                showUserMessage(rmd.getMessage());
            }
            if (isFromRegister)
            {
                managerBase.onCheckPendingTasksEvent.notifyObservers();
            }
            return true;
        }

        /// <summary>
        /// "push:" replies carry a push message: it goes the way pushes go.
        /// </summary>
        protected override void handlePushResponse(string messagePart)
        {
            managerBase.onGCMMessage(messagePart);
        }

        protected override void setOSSpecificData(Device d)
        {
            d.setLocked(java.lang.Boolean.valueOf(configManagerCommon.getBoolean(ConfigManagerConsts.IS_LOCKED.Key, ConfigManagerConsts.IS_LOCKED.Value)));
            string label = configManagerCommon.getString(ConfigManagerConsts.PROFILE_NAME.Key, ConfigManagerConsts.PROFILE_NAME.Value);
            if (string.IsNullOrEmpty(label) && configManagerCommon.getBoolean(ConfigManagerConsts.PROFILE_NAME_BY_PCNAME.Key, ConfigManagerConsts.PROFILE_NAME_BY_PCNAME.Value))
            {
                label = Environment.MachineName;
            }
            if (!string.IsNullOrEmpty(label))
            {
                d.setLabel(label);
            }
        }

        /// <summary>
        /// A PC has no location sensor: its location is sent only when given (sendLocation).
        /// </summary>
        protected override void setLocation(Device d)
        {
        }

        protected override string getDeviceType()
        {
            return "windows";
        }

        protected override string printJson(string str1, string str2)
        {
            log.Debug(str2);
            return str2;
        }

        protected override void checkNetwork()
        {
            if (managerBase != null && !managerBase.networkAvailable())
            {
                throw new java.io.IOException("network is not available");
            }
        }

        protected override string encodeBase64ToString(byte[] barr)
        {
            return Convert.ToBase64String(barr);
        }

        public override void notifyBadAuthToken(string message)
        {
            log.Warn("bad auth token: " + message);
            showUserMessage(message);
        }

        /// <summary>
        /// Account preferences from the server are stored as they come (boolean, int, long or text).
        /// </summary>
        protected override void handleAccountPrefs(HashMap hm)
        {
            Iterator keys = hm.keySet().iterator();
            while (keys.hasNext())
            {
                string key = (string)keys.next();
                object value = hm.get(key);
                if (value is java.lang.Boolean b)
                {
                    configManagerCommon.putBoolean(key, b.booleanValue());
                }
                else if (value is bool boolValue)
                {
                    configManagerCommon.putBoolean(key, boolValue);
                }
                else if (value is java.lang.Integer || value is int)
                {
                    configManagerCommon.putInt(key, Convert.ToInt32(value is java.lang.Integer i ? i.intValue() : value));
                }
                else if (value is java.lang.Long || value is long)
                {
                    configManagerCommon.putLong(key, Convert.ToInt64(value is java.lang.Long l ? l.longValue() : value));
                }
                else if (value != null)
                {
                    configManagerCommon.putString(key, value.ToString());
                }
            }
        }

        /// <summary>
        /// The message goes to the signed-in user's proxy, which shows it.
        /// </summary>
        protected override void showUserMessage(string str)
        {
            try
            {
                UserProxyWcfIpcServerManager.Instance.GetActiveUserClientCallback()?.ActionRequired(str);
            }
            catch (Exception e)
            {
                log.Error("showUserMessage", e);
            }
        }

        /// <summary>
        /// Zero-touch enrolment is an Android provisioning: a PC only logs it.
        /// </summary>
        protected override void handleZeroTouch(HashMap hm)
        {
            log.Info("zero touch data ignored on Windows: " + hm);
        }
    }
}
