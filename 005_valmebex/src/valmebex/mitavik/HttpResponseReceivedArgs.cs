/*
 * Pairs the java.net.URLConnection for a received response with the HttpRequestArgs behind it and
 * an opaque sender. This matches the argument type declared for the response-received callback of
 * HttpRequestArgs. The constructor does nothing, so every field is null until its public setter
 * runs, and the setters store references unchanged.
 */
#pragma warning disable 109, 628, 1591

namespace valmebex.mitavik {
    using ___System = System;
    using ___java = java;

    #line 3 "HttpResponseReceivedArgs.java"

    
    public class HttpResponseReceivedArgs {
        
        private global::valmebex.mitavik.HttpRequestArgs _requestArgs;
        
        /// <summary>
        /// Typed as the base URLConnection. This class copies nothing out of it, so a callback must
        /// read headers or status from the connection itself.
        /// </summary>
        private global::java.net.URLConnection _response;
        
        private object _sender;
        
        [global::IKVM.Attributes.LineNumberTable(19)]
        public virtual global::valmebex.mitavik.HttpRequestArgs getRequestArgs() {
            return this._requestArgs;
        }
        
        [global::IKVM.Attributes.LineNumberTable(28)]
        public virtual global::java.net.URLConnection getResponse() {
            return this._response;
        }
        
        [global::IKVM.Attributes.LineNumberTable(37)]
        public virtual object getSender() {
            return this._sender;
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTable(new byte[] {159, 132, 98, 105})]
        public HttpResponseReceivedArgs() {
            
        }
        
        [global::IKVM.Attributes.LineNumberTable(new byte[] {159, 130, 130, 104})]
        public virtual void setRequestArgs(global::valmebex.mitavik.HttpRequestArgs value) {
            this._requestArgs = value;
        }
        
        [global::IKVM.Attributes.LineNumberTable(new byte[] {159, 128, 162, 104})]
        public virtual void setResponse(global::java.net.URLConnection value) {
            this._response = value;
        }
        
        [global::IKVM.Attributes.LineNumberTable(new byte[] {159, 125, 66, 104})]
        public virtual void setSender(object value) {
            this._sender = value;
        }
    }
}
