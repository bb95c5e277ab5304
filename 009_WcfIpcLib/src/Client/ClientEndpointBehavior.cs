/*
 * Attaches a client-side message inspector that adds the owning client's token to each outgoing
 * request as a "token" header in the empty namespace. When the behavior is applied to a client
 * runtime, the same instance registers itself as the inspector. The token is therefore read from
 * the held client at send time, not when the behavior is created.
 */
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.ServiceModel.Dispatcher;

namespace WcfIpcLib.Client
{
    internal class ClientEndpointBehavior<T> : IEndpointBehavior, IClientMessageInspector
    {
        private WcfIpcClient<T> wcfIpcClient;

        public ClientEndpointBehavior(WcfIpcClient<T> wcfIpcClient)
        {
            this.wcfIpcClient = wcfIpcClient;
        }

        public void Validate(ServiceEndpoint endpoint)
        {
        }

        public void AddBindingParameters(ServiceEndpoint endpoint, BindingParameterCollection bindingParameters)
        {

        }

        public void ApplyDispatchBehavior(ServiceEndpoint endpoint, EndpointDispatcher endpointDispatcher)
        {

        }

        public void ApplyClientBehavior(ServiceEndpoint endpoint, ClientRuntime clientRuntime)
        {
            clientRuntime.MessageInspectors.Add(this);
        }

        public object BeforeSendRequest(ref Message request, IClientChannel channel)
        {
            // No header is added when the client reference is null or its token is null or empty.
            if (this.wcfIpcClient != null && !string.IsNullOrEmpty(wcfIpcClient.Token))
            {
                var token = MessageHeader.CreateHeader("token", "", wcfIpcClient.Token);
                request.Headers.Add(token);
            }
            return null;
        }

        public void AfterReceiveReply(ref Message reply, object correlationState)
        {

        }
    }
}
