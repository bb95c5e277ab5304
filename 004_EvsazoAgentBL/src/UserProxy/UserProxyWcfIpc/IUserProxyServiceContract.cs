/*
 * WCF duplex contract that covers listing clients, launching a process, reading and writing
 * properties, registration, and stopping lock or kiosk modes. The service calls clients back
 * through IUserProxyCallback.
 */
using System.Collections.Generic;
using System.ServiceModel;
using System.Threading.Tasks;
using Evsazo.Agent.BL.UserProxy.UserProxyWcfIpc.ResponseObjects;
using WcfIpcLib.Server;

namespace Evsazo.Agent.BL.UserProxy.UserProxyWcfIpc
{
    [ServiceContract(CallbackContract = typeof(IUserProxyCallback))]
    public interface IUserProxyServiceContract : IServiceContractServer
    {
        [OperationContract]
        void Ping();

        [OperationContract]
        List<string> GetClients();

        [OperationContract]
        void SendMessageToClient(string connectionNum);

        /// <summary>
        /// Not one-way, so the caller waits for the reply that carries the integer result.
        /// </summary>
        [OperationContract(IsOneWay = false)]
        Task<int> RunProcess(string filename);

        [OperationContract]
        object GetProp(string key, object def, string type = "");

        [OperationContract]
        void SetProp(string key, object def, string type = "");

        [OperationContract]
        void PutStrings(string key, List<string> values);

        /// <summary>
        /// Register can return a typed RegisterException fault, which clients can catch by type.
        /// </summary>
        [FaultContract(typeof(RegisterException))]
        [OperationContract]
        void Register(bool sendSmaller = false, bool force = true);

        [OperationContract]
        void StopLock();

        [OperationContract]
        UserProxyResetAuthTokenResponse ResetAuthToken(string username, string pw);

        [OperationContract]
        void StopKiosk();

        [OperationContract]
        void CustomCommand(object command);
    }
}
