/*
 * Carries the outcome of one HTTP request: status code, header map, text and binary body, an
 * exception slot, and a link back to the HttpRequestArgs that produced it. The only public
 * constructor takes the request args and chains to the private one, which first creates an empty
 * header map. Every instance built from outside therefore starts with non-null headers. The
 * headers can be replaced only from inside the class, while status code, bodies and exception are
 * set through public setters in any combination.
 */
#pragma warning disable 109, 628, 1591

namespace valmebex.mitavik {
    using ___System = System;
    using ___java = java;

    #line 3 "HttpResponseArgs.java"

    
    public class HttpResponseArgs {
        
        [global::IKVM.Attributes.SignatureAttribute("Ljava/util/HashMap<Ljava/lang/String;Ljava/lang/String;>;")]
        private ___java.util.HashMap _headers;
        
        private byte[] _binaryContent;
        
        /// <summary>
        /// Independent of the status code and bodies; nothing here keeps them consistent, so a
        /// reader should check each one.
        /// </summary>
        private global::java.lang.Exception _exception;
        
        private global::valmebex.mitavik.HttpRequestArgs _requestArgs;
        
        /// <summary>
        /// Holds 0 until setStatusCode is called.
        /// </summary>
        private int _statusCode;
        
        private string _textContent;
        
        [global::IKVM.Attributes.LineNumberTable(31)]
        public virtual global::java.lang.Exception getException() {
            return this._exception;
        }
        
        [global::IKVM.Attributes.SignatureAttribute("()Ljava/util/HashMap<Ljava/lang/String;Ljava/lang/String;>;")]
        [global::IKVM.Attributes.LineNumberTable(40)]
        public virtual ___java.util.HashMap getHeaders() {
            return this._headers;
        }
        
        [global::IKVM.Attributes.LineNumberTable(22)]
        public virtual byte[] getBinaryContent() {
            return this._binaryContent;
        }
        
        /// <summary>
        /// Private, so instances are built only through the public constructor, which always
        /// supplies requestArgs. Because this() runs first, the headers exist before setRequestArgs
        /// is called.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTable(new byte[] {159, 122, 130, 105, 110})]
        private HttpResponseArgs() {
            this.setHeaders(new ___java.util.HashMap());
        }
        
        [global::IKVM.Attributes.LineNumberTable(new byte[] {159, 114, 130, 104})]
        public virtual void setRequestArgs(global::valmebex.mitavik.HttpRequestArgs value) {
            this._requestArgs = value;
        }
        
        [global::IKVM.Attributes.SignatureAttribute("(Ljava/util/HashMap<Ljava/lang/String;Ljava/lang/String;>;)V")]
        [global::IKVM.Attributes.LineNumberTable(new byte[] {159, 116, 98, 104})]
        private void setHeaders(___java.util.HashMap value) {
            this._headers = value;
        }
        
        [global::IKVM.Attributes.LineNumberTable(49)]
        public virtual global::valmebex.mitavik.HttpRequestArgs getRequestArgs() {
            return this._requestArgs;
        }
        
        [global::IKVM.Attributes.LineNumberTable(58)]
        public virtual int getStatusCode() {
            return this._statusCode;
        }
        
        [global::IKVM.Attributes.LineNumberTable(67)]
        public virtual string getTextContent() {
            return this._textContent;
        }
        
        /// <summary>
        /// A null requestArgs is stored as is; nothing checks it.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTable(new byte[] {159, 123, 98, 105, 106})]
        public HttpResponseArgs(global::valmebex.mitavik.HttpRequestArgs requestArgs) : this() {
            this.setRequestArgs(requestArgs);
        }
        
        [global::IKVM.Attributes.LineNumberTable(new byte[] {159, 119, 66, 104})]
        public virtual void setBinaryContent(byte[] value) {
            this._binaryContent = value;
        }
        
        [global::IKVM.Attributes.LineNumberTable(new byte[] {159, 117, 98, 104})]
        public virtual void setException(global::java.lang.Exception value) {
            this._exception = value;
        }
        
        [global::IKVM.Attributes.LineNumberTable(new byte[] {159, 112, 162, 104})]
        public virtual void setStatusCode(int value) {
            this._statusCode = value;
        }
        
        [global::IKVM.Attributes.LineNumberTable(new byte[] {159, 109, 66, 104})]
        public virtual void setTextContent(string value) {
            this._textContent = value;
        }
    }
}
