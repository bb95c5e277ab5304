/*
 * Data contract carrying a text message for unauthorized-access faults.
 */
using System.Runtime.Serialization;

namespace WcfIpcLib.Exceptions
{
    [DataContract]
    public class UnauthorizedAccessFault
    {
        [DataMember]
        public string Message { get; set; }
    }
}
