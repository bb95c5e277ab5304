using System.Runtime.Serialization;

namespace Evsazo.Agent.BL.UserProxy.UserProxyWcfIpc.ResponseObjects
{
    /// <summary>
    /// Reply of IUserProxyServiceContract.ResetAuthToken: Result is "ok" or "error", Message the
    /// server's or the exception's text.
    /// </summary>
    [DataContract]
    public class UserProxyResetAuthTokenResponse
    {
        [DataMember]
        public string Result { get; set; }

        [DataMember]
        public string Message { get; set; }
    }
}
