/*
 * Duplex service contract through which clients ping, list clients, message one client or
 * broadcast to all rooms, and receive calls through IWebRTCCallback.
 */
using System.Collections.Generic;
using System.ServiceModel;
using WcfIpcLib.Server;

namespace Evsazo.Agent.BL.WebRtc.WebRtcWcf
{
    [ServiceContract(CallbackContract = typeof(IWebRTCCallback))]
    public interface IWebRTCServiceContract : IServiceContractServer
    {
        [OperationContract]
        void Ping();

        [OperationContract]
        List<string> GetClients();

        [OperationContract]
        void SendMessageToClient(string connectionNum);

        [OperationContract]
        void sendMessageToAllRooms(string data);
    }
}
