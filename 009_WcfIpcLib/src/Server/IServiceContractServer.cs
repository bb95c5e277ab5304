/*
 * Service contract offering a keep-alive call and two string-returning client registration
 * overloads; one takes only a connection name, the other also takes credentials.
 */
using System;
using System.Collections.ObjectModel;
using System.ServiceModel;
using WcfIpcLib.Exceptions;

namespace WcfIpcLib.Server
{
    [ServiceContract]
    public interface IServiceContractServer
    {
        ObservableCollection<ClientConnection> Connections { get; set; }

        [OperationContract(Name = "KeepAlive")]
        void KeepAlive();

        [OperationContract(Name = "ClientRegistration")]
        [FaultContract(typeof(UnauthorizedAccessException))]
        string ClientRegistration(string connectionName);

        /// <summary>
        /// The distinct Name gives this overload its own action, which the server inspector matches
        /// by suffix.
        /// </summary>
        [OperationContract(Name = "ClientRegistrationWithAuth")]
        [FaultContract(typeof(UnauthorizedAccessFault))]
        string ClientRegistration(string connectionName, string username, string password);
    }
}
