using System.Collections.Generic;
using System.ServiceModel;
using WcfIpcLib.Server;

namespace Evsazo.Agent.BL.CliProxy
{
    /// <summary>
    /// The agent's command-line contract (net.pipe://localhost/CliServer), called by the CLI tool.
    /// Ping stands on this interface itself: the client finds it by typeof(T).GetMethod("Ping").
    /// </summary>
    [ServiceContract]
    public interface ICliProxyServiceContract : IServiceContractServer
    {
        [OperationContract]
        void Ping();

        /// <summary>
        /// type: "" or "string", "int", "long", "bool", "float", "double".
        /// </summary>
        [OperationContract]
        object GetProp(string key, object def, string type);

        [OperationContract]
        void SetProp(string key, object val, string type);

        [OperationContract]
        List<KeyValuePair<string, string>> GetAll();

        /// <summary>
        /// force true registers anew, false resyncs; a failed registration comes back as a fault.
        /// </summary>
        [OperationContract]
        void Register(bool sendSmaller, bool force);

        /// <summary>
        /// indexes: latitude and longitude.
        /// </summary>
        [OperationContract]
        void Location(string[] indexes);

        [OperationContract]
        void WindowsUpdatesOnlineCheck();

        [OperationContract]
        string GetCurrentPowerPlan();

        [OperationContract]
        void HandleTriggerManagerReady();

        /// <summary>
        /// Runs a push message on this machine: the command name, then ":" and the arguments
        /// joined by ",".
        /// </summary>
        [OperationContract]
        void Command(string command, string[] args);
    }
}
