/*
 * Installs one object as the call context initializer on every dispatch operation and as the
 * endpoint's message inspector. Each request is checked after it is received. Actions ending in
 * Ping, ClientRegistrationWithAuth or ClientRegistration pass unchecked. Every other request must
 * carry a "token" header whose value, together with the channel's session ID, matches an entry in
 * the server's Connections collection; otherwise a FaultException is thrown. The call context
 * initializer hooks do nothing.
 */
using System.Linq;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.ServiceModel.Dispatcher;
using log4net;

namespace WcfIpcLib.Server
{
    internal class ServerEndpointBehavior : IEndpointBehavior, ICallContextInitializer, IDispatchMessageInspector
    {
        private readonly static ILog log = LogManager.GetLogger(typeof(ServerEndpointBehavior));

        public IServiceContractServer ServiceContractServer { get; set; }

        public ServerEndpointBehavior(IServiceContractServer serviceContractServer)
        {
            this.ServiceContractServer = serviceContractServer;
        }

        public void Validate(ServiceEndpoint endpoint)
        {
        }

        public void AddBindingParameters(ServiceEndpoint endpoint, BindingParameterCollection bindingParameters)
        {
        }

        public void ApplyDispatchBehavior(ServiceEndpoint endpoint, EndpointDispatcher endpointDispatcher)
        {
            // Operations are enumerated when the behavior is applied, so only operations present
            // in the dispatch runtime at that moment receive the initializer.
            foreach (var operation in endpointDispatcher.DispatchRuntime.Operations)
            {
                operation.CallContextInitializers.Add(this);
            }

            endpointDispatcher.DispatchRuntime.MessageInspectors.Add(this);
        }

        public void ApplyClientBehavior(ServiceEndpoint endpoint, ClientRuntime clientRuntime)
        {
        }

        public object BeforeInvoke(InstanceContext instanceContext, IClientChannel channel, Message message)
        {
            return null;
        }

        public void AfterInvoke(object correlationState)
        {
        }

        public object AfterReceiveRequest(ref Message request, IClientChannel channel, InstanceContext instanceContext)
        {
            // Matching uses the suffix of the action URI, so any action ending in one of these
            // names skips the token check.
            if (request.Headers.Action.EndsWith("Ping")
                || request.Headers.Action.EndsWith("ClientRegistrationWithAuth")
                || request.Headers.Action.EndsWith("ClientRegistration"))
                return null;

            if (request.Headers.FindHeader("token", "") > -1)
            {
                // check if the token belongs to a registered connection
                var headerToken = request.Headers.GetHeader<string>("token", "");
                // Mono hands no channel to the inspector on a contract without callbacks: the call's own context has it
                var sessionId = (channel ?? OperationContext.Current.Channel).SessionId;
                // Session ID and token must both match the same connection, so a valid token sent
                // on a different session is rejected.
                if (this.ServiceContractServer.Connections.Any(c => c.SessionId.Equals(sessionId) && c.Token.Equals(headerToken)))
                    return null;
                else throw new FaultException("Client not authorized!");
            }
            else throw new FaultException("Client not authorized!");
        }

        public void BeforeSendReply(ref Message reply, object correlationState)
        {
        }
    }
}
