using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.ServiceModel;
using System.Text.RegularExpressions;
using Evsazo.Agent.BL.Inventory;
using java.util;
using log4net;
using WcfIpcLib.Server;

namespace Evsazo.Agent.BL.CliProxy
{
    /// <summary>
    /// The CLI contract's side in the agent: each call goes to the config manager, the REST client
    /// or the managers of ManagerWindows.
    /// </summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Multiple)]
    public class CliProxyServiceContract : MultiClientsServerService<object>, ICliProxyServiceContract
    {
        private static readonly ILog log = LogManager.GetLogger(typeof(CliProxyServiceContract));

        public void Ping()
        {
        }

        public override string ClientRegistration(string connectionName, string username, string password)
        {
            return base.ClientRegistration(connectionName);
        }

        /// <summary>
        /// The CLI has no callback channel.
        /// </summary>
        public override object GetClientCallback(string connectionName)
        {
            return null;
        }

        public object GetProp(string key, object def, string type)
        {
            return GetProp(ConfigManagerWindows.Instance, key, def, type);
        }

        public void SetProp(string key, object val, string type)
        {
            SetProp(ConfigManagerWindows.Instance, key, val, type);
        }

        public List<KeyValuePair<string, string>> GetAll()
        {
            return ConfigManagerWindows.Instance.GetAll();
        }

        public void Register(bool sendSmaller, bool force)
        {
            Register(ManagerWindows.Instance.restClientBase, sendSmaller, force);
        }

        public void Location(string[] indexes)
        {
            if (indexes == null || indexes.Length < 2)
            {
                throw new FaultException("location needs latitude and longitude");
            }
            ManagerWindows.Instance.restClientBase.sendLocation(
                double.Parse(indexes[0], CultureInfo.InvariantCulture),
                double.Parse(indexes[1], CultureInfo.InvariantCulture));
        }

        public void WindowsUpdatesOnlineCheck()
        {
            HashMap[] updates = WindowsUpdatesOnlineList.WindowsUpdatesOnlineCheck();
            log.InfoFormat("{0} updates missing", updates.Length);
            foreach (var update in updates)
            {
                log.Info(update);
            }
        }

        /// <summary>
        /// The active power scheme as powercfg names it ("Balanced"), or its GUID when unnamed.
        /// </summary>
        public string GetCurrentPowerPlan()
        {
            var startInfo = new ProcessStartInfo("powercfg", "/getactivescheme")
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
                CreateNoWindow = true
            };
            using (var process = Process.Start(startInfo))
            {
                string output = process.StandardOutput.ReadToEnd();
                process.WaitForExit();
                string plan = ParsePowerPlan(output);
                log.Info("current power plan: " + plan);
                return plan;
            }
        }

        internal static string ParsePowerPlan(string powercfgOutput)
        {
            var match = Regex.Match(powercfgOutput ?? "", @"([0-9a-fA-F]{8}-[0-9a-fA-F\-]{27})\s*(?:\((.*)\))?");
            if (!match.Success)
            {
                return null;
            }
            return match.Groups[2].Success && match.Groups[2].Value.Length > 0 ? match.Groups[2].Value : match.Groups[1].Value;
        }

        public void HandleTriggerManagerReady()
        {
            Services.ScheduleTriggerManager.Instance.handleTriggerManagerReady();
        }

        public void Command(string command, string[] args)
        {
            string message = command;
            if (args != null && args.Length > 0)
            {
                message += ":" + string.Join(",", args);
            }
            ManagerWindows.Instance.onGCMMessage(message);
        }

        /// <summary>
        /// Reads a setting in the given type; def may come as text from the command line.
        /// </summary>
        internal static object GetProp(ConfigManagerWindows config, string key, object def, string type)
        {
            switch ((type ?? "").ToLowerInvariant())
            {
                case "int":
                case "integer":
                    return config.getInt(key, ToInt(def));
                case "long":
                    return config.getLong(key, ToLong(def));
                case "bool":
                case "boolean":
                    return config.getBoolean(key, ToBool(def));
                case "float":
                    return config.getFloat(key, (float)ToDouble(def));
                case "double":
                    return config.getDouble(key, ToDouble(def));
                default:
                    return config.getString(key, def?.ToString());
            }
        }

        internal static void SetProp(ConfigManagerWindows config, string key, object val, string type)
        {
            switch ((type ?? "").ToLowerInvariant())
            {
                case "int":
                case "integer":
                    config.putInt(key, ToInt(val));
                    break;
                case "long":
                    config.putLong(key, ToLong(val));
                    break;
                case "bool":
                case "boolean":
                    config.putBoolean(key, ToBool(val));
                    break;
                case "float":
                case "double":
                    config.putFloat(key, (float)ToDouble(val));
                    break;
                default:
                    config.putString(key, val?.ToString());
                    break;
            }
        }

        /// <summary>
        /// register(sendSmaller, force); a result other than 200 becomes a RegisterException fault.
        /// </summary>
        internal static void Register(com.evsazo.agent.commons.RestClientBase restClient, bool sendSmaller, bool force)
        {
            HashMap res = restClient.register(sendSmaller, force);
            if (res == null)
            {
                return;
            }
            int retcode = ((java.lang.Integer)res.get("retcode")).intValue();
            if (retcode == 200)
            {
                return;
            }
            string message = (string)res.get("message") ?? ("register failed: " + retcode);
            var reason = UserProxy.UserProxyWcfIpc.RegisterExceptionReason.GeneralError;
            if (retcode == 401)
            {
                reason = UserProxy.UserProxyWcfIpc.RegisterExceptionReason.AuthFail;
            }
            else if (res.get("exception") is java.net.MalformedURLException || res.get("exception") is UriFormatException)
            {
                reason = UserProxy.UserProxyWcfIpc.RegisterExceptionReason.InvalidUrl;
            }
            throw new FaultException<UserProxy.UserProxyWcfIpc.RegisterException>(
                new UserProxy.UserProxyWcfIpc.RegisterException { Message = message, RegisterExceptionReason = reason },
                new FaultReason(message));
        }

        private static int ToInt(object o) => o == null || o.ToString() == "" ? 0 : Convert.ToInt32(o, CultureInfo.InvariantCulture);
        private static long ToLong(object o) => o == null || o.ToString() == "" ? 0 : Convert.ToInt64(o, CultureInfo.InvariantCulture);
        private static double ToDouble(object o) => o == null || o.ToString() == "" ? 0 : Convert.ToDouble(o, CultureInfo.InvariantCulture);
        private static bool ToBool(object o) => o != null && o.ToString() != "" && (o is bool b ? b : bool.Parse(o.ToString()));
    }
}
