/*
 * Holds three transport keep-alive settings: a policy, a dead-stream timeout and a keep-alive
 * interval. The constructor sets all three through private setters, so the values cannot be
 * changed from outside once the object is built; callers only read them back.
 */
#pragma warning disable 1591

namespace valmebex.mitavik
{
    using System;

	internal class IceTransportOptions : java.lang.Object
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [IKVM.Attributes.LineNumberTable(new byte[] { 159, 137, 98, 105, 104, 104, 106 })]
        public IceTransportOptions(IceKeepAlivePolicy keepAlivePolicy, System.Int32 deadStreamTimeout, System.Int32 keepAliveInterval)
        {
            // The values are stored without any checks, so zero or negative timeouts and a null
            // policy are kept exactly as given.
            setKeepAlivePolicy(keepAlivePolicy);
            setDeadStreamTimeout(deadStreamTimeout);
            setKeepAliveInterval(keepAliveInterval);
        }

        [IKVM.Attributes.LineNumberTable(13)]
        public virtual System.Int32 getKeepAliveInterval()
        {
            return this._keepAliveInterval;
        }

        [IKVM.Attributes.LineNumberTable(9)]
        public virtual System.Int32 getDeadStreamTimeout()
        {
            return this._deadStreamTimeout;
        }

        [IKVM.Attributes.LineNumberTable(17)]
        public virtual IceKeepAlivePolicy getKeepAlivePolicy()
        {
            return this._keepAlivePolicy;
        }

        [IKVM.Attributes.LineNumberTable(new byte[] { 159, 133, 66, 104 })]
        private void setKeepAlivePolicy(IceKeepAlivePolicy value)
        {
            this._keepAlivePolicy = value;
        }

        [IKVM.Attributes.LineNumberTable(new byte[] { 159, 135, 66, 104 })]
        private void setDeadStreamTimeout(System.Int32 value)
        {
            this._deadStreamTimeout = value;
        }

        [IKVM.Attributes.LineNumberTable(new byte[] { 159, 134, 66, 104 })]
        private void setKeepAliveInterval(System.Int32 value)
        {
            this._keepAliveInterval = value;
        }

        /// <summary>
        /// These fields are written only during construction, through the private setters.
        /// </summary>
        private System.Int32 _deadStreamTimeout;
        private System.Int32 _keepAliveInterval;
        private IceKeepAlivePolicy _keepAlivePolicy;
    }
}
