/*
 * Holds both sides of an HTTP exchange: request text and binary body, response text and binary
 * body, response headers and an opaque sender. Getters are public but every setter is internal, so
 * only code in the same assembly can fill an instance, while other callers only read it. The
 * constructor sets nothing, so any value not filled stays null, including the header map, and
 * readers must check for null. Setters keep the references they receive, so a byte array or map
 * shared with other code reflects later changes to it.
 */
#pragma warning disable 109, 628, 1591

namespace valmebex.mitavik {
    using ___System = System;
    using ___java = java;

    #line 3 "HttpSendFinishArgs.java"

    
    public class HttpSendFinishArgs {
        
        /// <summary>
        /// The two request body fields are independent: either, both or neither may be set.
        /// </summary>
        private byte[] _requestBinaryContent;
        
        private string _requestTextContent;
        
        private byte[] _responseBinaryContent;
        
        /// <summary>
        /// Unlike in HttpResponseArgs, no empty map is created here, so this stays null unless
        /// setResponseHeaders is called.
        /// </summary>
        [global::IKVM.Attributes.SignatureAttribute("Ljava/util/HashMap<Ljava/lang/String;Ljava/lang/String;>;")]
        private ___java.util.HashMap _responseHeaders;
        
        private string _responseTextContent;
        
        private object _sender;
        
        [global::IKVM.Attributes.LineNumberTable(22)]
        public virtual byte[] getRequestBinaryContent() {
            return this._requestBinaryContent;
        }
        
        [global::IKVM.Attributes.LineNumberTable(31)]
        public virtual string getRequestTextContent() {
            return this._requestTextContent;
        }
        
        [global::IKVM.Attributes.LineNumberTable(40)]
        public virtual byte[] getResponseBinaryContent() {
            return this._responseBinaryContent;
        }
        
        [global::IKVM.Attributes.SignatureAttribute("()Ljava/util/HashMap<Ljava/lang/String;Ljava/lang/String;>;")]
        [global::IKVM.Attributes.LineNumberTable(49)]
        public virtual ___java.util.HashMap getResponseHeaders() {
            return this._responseHeaders;
        }
        
        [global::IKVM.Attributes.LineNumberTable(58)]
        public virtual string getResponseTextContent() {
            return this._responseTextContent;
        }
        
        [global::IKVM.Attributes.LineNumberTable(67)]
        public virtual object getSender() {
            return this._sender;
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTable(new byte[] {159, 125, 162, 105})]
        public HttpSendFinishArgs() {
            
        }
        
        /// <summary>
        /// Internal, like the other setters, which keeps the filling of the record inside the
        /// assembly. Callers elsewhere cannot replace its fields after it is handed to them.
        /// </summary>
        [global::IKVM.Attributes.LineNumberTable(new byte[] {159, 124, 162, 104})]
        internal virtual void setRequestBinaryContent(byte[] value) {
            this._requestBinaryContent = value;
        }
        
        [global::IKVM.Attributes.LineNumberTable(new byte[] {159, 123, 162, 104})]
        internal virtual void setRequestTextContent(string value) {
            this._requestTextContent = value;
        }
        
        [global::IKVM.Attributes.LineNumberTable(new byte[] {159, 122, 162, 104})]
        internal virtual void setResponseBinaryContent(byte[] value) {
            this._responseBinaryContent = value;
        }
        
        [global::IKVM.Attributes.SignatureAttribute("(Ljava/util/HashMap<Ljava/lang/String;Ljava/lang/String;>;)V")]
        [global::IKVM.Attributes.LineNumberTable(new byte[] {159, 121, 162, 104})]
        internal virtual void setResponseHeaders(___java.util.HashMap value) {
            this._responseHeaders = value;
        }
        
        [global::IKVM.Attributes.LineNumberTable(new byte[] {159, 120, 162, 104})]
        internal virtual void setResponseTextContent(string value) {
            this._responseTextContent = value;
        }
        
        [global::IKVM.Attributes.LineNumberTable(new byte[] {159, 119, 162, 104})]
        internal virtual void setSender(object value) {
            this._sender = value;
        }
    }
}
