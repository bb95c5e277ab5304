using System.ServiceModel;
using com.valrerel.kiosk.commons.entities.policies;

namespace Evsazo.Agent.BL.UserProxy.UserProxyWcfIpc
{
    /// <summary>
    /// Calls the service makes back into a connected user proxy (SellaBex --service/--user, the
    /// kiosk and the lock windows). All one-way, so the service never waits on a session process.
    /// </summary>
    [ServiceContract]
    public interface IUserProxyCallback
    {
        /// <summary>
        /// The kiosk policy ended: the kiosk process exits.
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void PolicyStopped();

        /// <summary>
        /// The policy changed; null asks the kiosk to reload it from the config.
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void PolicyChanged(Policy policy);

        /// <summary>
        /// A message for the proxy: a LockWindowMessages name (CLOSE_WINDOW, SHOW_PASS) or a popup.
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void ActionRequired(object message);

        [OperationContract(IsOneWay = true)]
        void TouchHandeler(string message);

        [OperationContract(IsOneWay = true)]
        void StartStream(string json);

        [OperationContract(IsOneWay = true)]
        void StartStreamLiveSwitch(string json);

        [OperationContract(IsOneWay = true)]
        void StopStream();

        [OperationContract(IsOneWay = true)]
        void ShowCmsWeb(string url);

        [OperationContract(IsOneWay = true)]
        void CloseCmsWeb();
    }
}
