/*
 * Pairs a device id with a boxed Boolean that says whether remote access is allowed. Both fields
 * start null after the empty constructor and are filled through the setters.
 */
namespace com.evsazo.entities.ws {
    using System;

    [com.fasterxml.jackson.annotation.JsonTypeInfoAttribute(new object[] {
            (byte)64,
            "Lcom/fasterxml/jackson/annotation/JsonTypeInfo;",
            "use",
            new object[] {
                (byte)101,
                "Lcom/fasterxml/jackson/annotation/JsonTypeInfo+Id, Evsazo/Agent/Commons, Version=1/1/1/1, Culture=neutral, Publi" +
                "cKeyToken=null;",
                "CLASS"},
            "include",
            new object[] {
                (byte)101,
                "Lcom/fasterxml/jackson/annotation/JsonTypeInfo+As, Evsazo/Agent/Commons, Version=1/1/1/1, Culture=neutral, Publ" +
                "icKeyToken=null;",
                "PROPERTY"},
            "property",
            "@class"})]
    public class WSDevicePayloadIsRemoteAllowedResponse : WSDevicePayload {
        // Boxed rather than primitive, so it has three states: true, false, or null when no answer
        // has been set. Code that unboxes it must handle null.
        internal java.lang.Boolean allowed;

        internal string deviceId;

        [IKVM.Attributes.LineNumberTableAttribute(14)]
        public virtual string getDeviceId() {
            return this.deviceId;
        }

        [IKVM.Attributes.LineNumberTableAttribute(new byte[] {
                159, 138, 130, 104})]
        public virtual void setDeviceId(string deviceId) {
            this.deviceId = deviceId;
        }

        [IKVM.Attributes.LineNumberTableAttribute(21)]
        public virtual java.lang.Boolean getAllowed() {
            return this.allowed;
        }

        [IKVM.Attributes.LineNumberTableAttribute(new byte[] {
                159, 136, 98, 104})]
        public virtual void setAllowed(java.lang.Boolean allowed) {
            this.allowed = allowed;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [IKVM.Attributes.LineNumberTableAttribute(new byte[] {
                159, 135, 66, 105})]
        public WSDevicePayloadIsRemoteAllowedResponse() {
        }
    }
}
