/*
 * Describes an account limit with a domain, a type string and a boxed Boolean. All three are null
 * after the empty constructor until the setters fill them. As a WSPayload, it is serialized with
 * the "@class" type property from that base.
 */
namespace com.evsazo.entities.ws {
    using System;

    public class WSServerPayloadAccountLimited : WSPayload {
        internal string domain;

        internal string type;

        /// <summary>
        /// Boxed Boolean, so null means no value was set, which is different from false. Because
        /// the field name itself begins with get, its accessors are named getGetAccountMails and
        /// setGetAccountMails.
        /// </summary>
        internal java.lang.Boolean getAccountMails;

        [IKVM.Attributes.LineNumberTableAttribute(12)]
        public virtual string getType() {
            return this.type;
        }

        [IKVM.Attributes.LineNumberTableAttribute(new byte[] {
                159, 138, 66, 104})]
        public virtual void setType(string type) {
            this.type = type;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [IKVM.Attributes.LineNumberTableAttribute(new byte[] {
                159, 137, 66, 105})]
        public WSServerPayloadAccountLimited() {
        }

        [IKVM.Attributes.LineNumberTableAttribute(24)]
        public virtual string getDomain() {
            return this.domain;
        }

        [IKVM.Attributes.LineNumberTableAttribute(new byte[] {
                159, 135, 66, 104})]
        public virtual void setDomain(string domain) {
            this.domain = domain;
        }

        [IKVM.Attributes.LineNumberTableAttribute(32)]
        public virtual java.lang.Boolean getGetAccountMails() {
            return this.getAccountMails;
        }

        [IKVM.Attributes.LineNumberTableAttribute(new byte[] {
                159, 133, 66, 104})]
        public virtual void setGetAccountMails(java.lang.Boolean getAccountMails) {
            this.getAccountMails = getAccountMails;
        }
    }
}
