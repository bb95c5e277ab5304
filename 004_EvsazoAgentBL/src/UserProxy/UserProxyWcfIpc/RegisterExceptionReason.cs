/*
 * Reasons a registration can fail, declared as a data contract so WCF can serialize each value by
 * name inside faults.
 */
using System.Runtime.Serialization;

namespace Evsazo.Agent.BL.UserProxy.UserProxyWcfIpc
{
    [DataContract(Name = "RegisterExceptionReason")]
    public enum RegisterExceptionReason
    {
        [EnumMember]
        InvalidUrl,
        [EnumMember]
        InvalidAccount,
        [EnumMember]
        AuthFail,
        [EnumMember]
        GeneralError,
        [EnumMember]
        NotRegisteredYetToAnyOrganization
    }
}
