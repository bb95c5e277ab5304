/*
 * Bundles the java.net.URLConnection for a request with the HttpRequestArgs it came from and an
 * opaque sender object. This matches the argument type declared for the request-created callback
 * of HttpRequestArgs. The constructor sets nothing, so all three fields are null until their
 * public setters are called, and the setters store references without copying or checking them.
 */
#pragma warning disable 109, 628, 1591

namespace valmebex.mitavik {
    using ___System = System;
    using ___java = java;

    #line 3 "HttpRequestCreatedArgs.java"

    
    public class HttpRequestCreatedArgs {
        
        /// <summary>
        /// Stored as the base URLConnection type, so callers that need HTTP-specific members must
        /// cast.
        /// </summary>
        private global::java.net.URLConnection _request;
        
        /// <summary>
        /// The same HttpRequestArgs instance that was passed in, so changes made through it affect
        /// the original settings.
        /// </summary>
        private global::valmebex.mitavik.HttpRequestArgs _requestArgs;
        
        private object _sender;
        
        [global::IKVM.Attributes.LineNumberTable(19)]
        public virtual global::java.net.URLConnection getRequest() {
            return this._request;
        }
        
        [global::IKVM.Attributes.LineNumberTable(28)]
        public virtual global::valmebex.mitavik.HttpRequestArgs getRequestArgs() {
            return this._requestArgs;
        }
        
        [global::IKVM.Attributes.LineNumberTable(37)]
        public virtual object getSender() {
            return this._sender;
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTable(new byte[] {159, 132, 98, 105})]
        public HttpRequestCreatedArgs() {
            
        }
        
        [global::IKVM.Attributes.LineNumberTable(new byte[] {159, 130, 130, 104})]
        public virtual void setRequest(global::java.net.URLConnection value) {
            this._request = value;
        }
        
        [global::IKVM.Attributes.LineNumberTable(new byte[] {159, 128, 162, 104})]
        public virtual void setRequestArgs(global::valmebex.mitavik.HttpRequestArgs value) {
            this._requestArgs = value;
        }
        
        [global::IKVM.Attributes.LineNumberTable(new byte[] {159, 125, 66, 104})]
        public virtual void setSender(object value) {
            this._sender = value;
        }
    }
}
