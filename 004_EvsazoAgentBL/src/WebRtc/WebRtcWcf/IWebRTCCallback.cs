/*
 * Operations the WebRTC service can invoke on connected clients through the duplex channel
 * declared in IWebRTCServiceContract.
 */
using System.ServiceModel;

namespace Evsazo.Agent.BL.WebRtc.WebRtcWcf
{
    public interface IWebRTCCallback
    {
        [OperationContract]
        void Dummy(string data);

        [OperationContract]
        void StopLock();

        [OperationContract]
        void SendToWeb(string data, bool forWebStudentWindow);

        [OperationContract]
        void Attention(bool enabled);

        [OperationContract]
        void StopAll();
    }
}
