/*
 * WCF data contract that carries an error message and a reason. The reason is GeneralError unless
 * it is set.
 */
using System.Runtime.Serialization;

namespace Evsazo.Agent.BL.UserProxy.UserProxyWcfIpc
{
    [DataContract]
    public class RegisterException
    {
        [DataMember]
        public string Message { get; set; }

        [DataMember]
        public RegisterExceptionReason RegisterExceptionReason { get; set; } =
            RegisterExceptionReason.GeneralError;
    }
}
