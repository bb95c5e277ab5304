using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.ServiceModel;
using System.Text;
using System.Threading.Tasks;
using Evsazo.Agent.BL.CliProxy;
using Evsazo.Agent.BL.Policies;
using Evsazo.Agent.BL.UserProxy.UserProxyWcfIpc.ResponseObjects;
using java.util;
using log4net;
using WcfIpcLib.Server;

namespace Evsazo.Agent.BL.UserProxy.UserProxyWcfIpc
{
    /// <summary>
    /// The service's side of the user-proxy contract: the session processes (SellaBex --service, --user,
    /// the kiosk, the lock windows) register by name and call into the agent; the agent calls them back
    /// through GetClientCallback(name).
    /// </summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Multiple)]
    public class UserProxyServiceContract : MultiClientsServerService<IUserProxyCallback>, IUserProxyServiceContract
    {
        private static readonly ILog log = LogManager.GetLogger(typeof(UserProxyServiceContract));

        /// <summary>
        /// Raised with the connection name after a proxy registered.
        /// </summary>
        public event EventHandler<string> ClientConnected;

        public void Ping()
        {
        }

        public override IUserProxyCallback GetClientCallback(string connectionName)
        {
            var context = GetOperationContext(connectionName);
            if (context != null)
            {
                return context.GetCallbackChannel<IUserProxyCallback>();
            }

            return null;
        }

        public override string ClientRegistration(string connectionName, string username, string password)
        {
            string token = base.ClientRegistration(connectionName);
            log.InfoFormat("user proxy \"{0}\" connected", connectionName);
            try
            {
                ClientConnected?.Invoke(this, connectionName);
            }
            catch (Exception e)
            {
                log.Error("ClientConnected", e);
            }
            return token;
        }

        List<string> IUserProxyServiceContract.GetClients()
        {
            return base.GetClients();
        }

        public void SendMessageToClient(string connectionNum)
        {
            log.Debug("SendMessageToClient " + connectionNum);
        }

        /// <summary>
        /// Starts the file in the service's context and gives its exit code.
        /// </summary>
        public Task<int> RunProcess(string filename)
        {
            return Task.Run(() =>
            {
                using (var process = Process.Start(filename))
                {
                    process.WaitForExit();
                    return process.ExitCode;
                }
            });
        }

        public object GetProp(string key, object def, string type = "")
        {
            return CliProxyServiceContract.GetProp(ConfigManagerWindows.Instance, key, def, type);
        }

        public void SetProp(string key, object def, string type = "")
        {
            CliProxyServiceContract.SetProp(ConfigManagerWindows.Instance, key, def, type);
        }

        public void PutStrings(string key, List<string> values)
        {
            ConfigManagerWindows.Instance.putStrings(key, values);
        }

        public void Register(bool sendSmaller = false, bool force = true)
        {
            CliProxyServiceContract.Register(ManagerWindows.Instance.restClientBase, sendSmaller, force);
        }

        public void StopLock()
        {
            ManagerWindows.Instance.doUnlock();
        }

        /// <summary>
        /// A forced registration sent with the user's credentials instead of the device token; the
        /// server's reply carries the new token, which the REST client stores.
        /// </summary>
        public UserProxyResetAuthTokenResponse ResetAuthToken(string username, string pw)
        {
            var response = new UserProxyResetAuthTokenResponse();
            try
            {
                var headers = new HashMap();
                headers.put("Authorization", "Basic " + Convert.ToBase64String(Encoding.UTF8.GetBytes(username + ":" + pw)));
                var props = new HashMap();
                props.put("headers", headers);

                HashMap res = ManagerWindows.Instance.restClientBase.register(false, true, false, null, props);
                int retcode = res == null ? 500 : ((java.lang.Integer)res.get("retcode")).intValue();
                response.Result = retcode == 200 ? "ok" : "error";
                response.Message = res == null ? "registration skipped" : (string)res.get("message");
            }
            catch (Exception e)
            {
                log.Error("ResetAuthToken", e);
                response.Result = "error";
                response.Message = e.Message;
            }
            return response;
        }

        public void StopKiosk()
        {
            WindowsPolicyCommandHandler.Instance.StopKiosk();
        }

        /// <summary>
        /// A command text from a proxy runs as a push message would.
        /// </summary>
        public void CustomCommand(object command)
        {
            if (command is string message)
            {
                ManagerWindows.Instance.onGCMMessage(message);
            }
            else
            {
                log.Warn("CustomCommand ignored: " + command);
            }
        }
    }
}
