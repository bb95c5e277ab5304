/*
 * Carries a request's text and binary body plus an opaque sender. Getters are public and setters
 * internal, so code outside the assembly gets a read-only view. The constructor sets nothing, so
 * unfilled fields stay null, and stored arrays are kept by reference rather than copied.
 */
#pragma warning disable 109, 628, 1591

namespace valmebex.mitavik {
    using ___System = System;
    using ___java = java;

    #line 3 "HttpSendStartArgs.java"

    
    public class HttpSendStartArgs {
        
        /// <summary>
        /// No rule here links the two body fields; each may be null independently, so readers
        /// should check both.
        /// </summary>
        private byte[] _requestBinaryContent;
        
        private string _requestTextContent;
        
        private object _sender;
        
        [global::IKVM.Attributes.LineNumberTable(19)]
        public virtual byte[] getRequestBinaryContent() {
            return this._requestBinaryContent;
        }
        
        [global::IKVM.Attributes.LineNumberTable(28)]
        public virtual string getRequestTextContent() {
            return this._requestTextContent;
        }
        
        [global::IKVM.Attributes.LineNumberTable(37)]
        public virtual object getSender() {
            return this._sender;
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTable(new byte[] {159, 132, 98, 105})]
        public HttpSendStartArgs() {
            
        }
        
        [global::IKVM.Attributes.LineNumberTable(new byte[] {159, 131, 98, 104})]
        internal virtual void setRequestBinaryContent(byte[] value) {
            this._requestBinaryContent = value;
        }
        
        [global::IKVM.Attributes.LineNumberTable(new byte[] {159, 130, 98, 104})]
        internal virtual void setRequestTextContent(string value) {
            this._requestTextContent = value;
        }
        
        [global::IKVM.Attributes.LineNumberTable(new byte[] {159, 129, 98, 104})]
        internal virtual void setSender(object value) {
            this._sender = value;
        }
    }
}
