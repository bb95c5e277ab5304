using System;
using System.Collections.Generic;
using System.ServiceModel;
using Evsazo.Agent.BL;
using Evsazo.Agent.BL.UserProxy.UserProxyWcfIpc;
using Evsazo.Agent.Commons;
using log4net;
using WcfIpcLib.Client;

namespace SellaBex
{
    /// <summary>
    /// The settings as the wizard, --id and the pref switches see them. Reads come from the shared
    /// store; writes, registration and commands go through the agent over the user-proxy IPC, so
    /// the agent that owns the store applies them and reacts to them. A write the agent can't take
    /// (the agent is not running) is made in the store itself.
    /// </summary>
    public class ConfigManagerUserProxy : ConfigManagerWindows
    {
        private static readonly ILog log = LogManager.GetLogger(typeof(ConfigManagerUserProxy));

        private static ConfigManagerUserProxy userProxyInstance;

        public new static ConfigManagerUserProxy Instance
        {
            get
            {
                if (userProxyInstance == null)
                {
                    userProxyInstance = new ConfigManagerUserProxy();
                }
                return userProxyInstance;
            }
            set => userProxyInstance = value;
        }

        private readonly object agentLock = new object();
        private WcfIpcClient<IUserProxyServiceContract> agentClient;

        protected ConfigManagerUserProxy()
        {
            AppDomain.CurrentDomain.ProcessExit += (s, e) => DropAgent();
        }

        public override void putString(string key, string Val)
        {
            if (!SetPropThroughAgent(key, Val, "string"))
            {
                base.putString(key, Val);
            }
        }

        public override void putBoolean(string str, bool b)
        {
            if (!SetPropThroughAgent(str, b, "boolean"))
            {
                base.putBoolean(str, b);
            }
        }

        public override void putInt(string str, int i)
        {
            if (!SetPropThroughAgent(str, i, "int"))
            {
                base.putInt(str, i);
            }
        }

        public override void putLong(string str, long l)
        {
            if (!SetPropThroughAgent(str, l, "long"))
            {
                base.putLong(str, l);
            }
        }

        public override void putStrings(string key, List<string> values)
        {
            try
            {
                Agent().PutStrings(key, values);
                return;
            }
            catch (AgentServiceException e)
            {
                log.Warn($"{key}: {e.Message}; written to the store");
            }
            base.putStrings(key, values);
        }

        /// <summary>
        /// Both server addresses (A and B) get the base address with the REST tail: "https://h/" and
        /// "https://h" give "https://h/rest/"; an address that already ends with the tail is kept.
        /// </summary>
        public void putServerUri(string uri)
        {
            string tail = getString(ConfigManagerConsts.SERVER_URI_TAIL.Key, ConfigManagerConsts.SERVER_URI_TAIL.Value);
            uri = (uri ?? "").Trim();
            if (!string.IsNullOrEmpty(tail) && !uri.EndsWith(tail, StringComparison.OrdinalIgnoreCase))
            {
                uri = uri.TrimEnd('/') + "/" + tail.TrimStart('/');
            }
            putString(SERVER_URI_A_KEY, uri);
            putString(SERVER_URI_B_KEY, uri);
        }

        /// <summary>
        /// Has the agent register this device with the server now. A refusal comes back as
        /// FaultException&lt;RegisterException&gt;; a missing agent as AgentServiceException; with
        /// throwIfPending, a registration the server keeps pending as RegistrationPendingException.
        /// The timeout (ms, -1 for the client's default) bounds the connection to the agent.
        /// </summary>
        public void Resync(bool throwIfPending, bool sendSmaller, bool force, int timeout)
        {
            var agent = Agent(timeout);
            try
            {
                agent.Register(sendSmaller, force);
            }
            catch (FaultException<RegisterException>)
            {
                throw;
            }
            catch (CommunicationException e)
            {
                DropAgent();
                throw new AgentServiceException("agent_service_not_responding", e);
            }

            if (throwIfPending && Convert.ToBoolean(agent.GetProp("registration_pending", false, "boolean")))
            {
                throw new RegistrationPendingException("registration_pending");
            }
        }

        /// <summary>
        /// A command line for the agent ("command ..."), run there as a pushed command would be.
        /// </summary>
        public void Command(string command)
        {
            log.Info("command: " + command);
            Agent().CustomCommand(command);
        }

        private bool SetPropThroughAgent(string key, object value, string type)
        {
            try
            {
                Agent().SetProp(key, value, type);
                return true;
            }
            catch (AgentServiceException e)
            {
                log.Warn($"{key}: {e.Message}; written to the store");
                return false;
            }
            catch (CommunicationException e) when (!(e is FaultException))
            {
                DropAgent();
                log.Warn($"{key}: the agent dropped the connection ({e.Message}); written to the store");
                return false;
            }
        }

        /// <summary>
        /// The connection to the agent, opened on first use and again after it dropped.
        /// </summary>
        private IUserProxyServiceContract Agent(int timeout = -1)
        {
            lock (agentLock)
            {
                if (agentClient != null && agentClient.IsConnected())
                {
                    return agentClient.ClientToServerChannel;
                }

                DropAgent();
                var client = new WcfIpcClient<IUserProxyServiceContract>(new UserProxyCallback(),
                    UserProxyWcfIpcServerManager.URL, "ConfigManagerUserProxy_" + Environment.UserName, null, "", "");
                try
                {
                    client.Start(timeout);
                }
                catch (Exception e)
                {
                    (client.ClientToServerChannel as ICommunicationObject)?.Abort();
                    throw new AgentServiceException("agent_service_not_running", e);
                }
                agentClient = client;
                return client.ClientToServerChannel;
            }
        }

        private void DropAgent()
        {
            var client = agentClient;
            agentClient = null;
            try
            {
                (client?.ClientToServerChannel as ICommunicationObject)?.Abort();
            }
            catch (Exception e)
            {
                log.Error("", e);
            }
        }
    }
}
