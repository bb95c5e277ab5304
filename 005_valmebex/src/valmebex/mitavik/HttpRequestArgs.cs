/*
 * Collects the settings for one HTTP request: target URL, method, timeout, text or binary body,
 * header map, an opaque sender object, and two callbacks, one declared for HttpRequestCreatedArgs
 * and one for HttpResponseReceivedArgs. A new instance starts with timeout 15000, method Post and
 * an empty header map, with every other field null. The accessors only store and return references
 * and do no validation. A caller can therefore set both a text and a binary body, a negative
 * timeout or a null URL without complaint. The header map is shared by reference between this
 * object and whoever passed it in or fetched it.
 */
#pragma warning disable 109, 628, 1591

namespace valmebex.mitavik {
    using ___System = System;
    using ___java = java;

    #line 4 "HttpRequestArgs.java"

    
    public class HttpRequestArgs : Dynamic {
        
        /// <summary>
        /// Header names to values. This field is never null, because the constructor creates an
        /// empty map and setHeaders replaces null with a new one, so callers can add entries
        /// through getHeaders without a null check.
        /// </summary>
        [global::IKVM.Attributes.SignatureAttribute("Ljava/util/HashMap<Ljava/lang/String;Ljava/lang/String;>;")]
        private ___java.util.HashMap __headers;
        
        /// <summary>
        /// Callback declared for HttpRequestCreatedArgs. It stays null unless setOnRequestCreated
        /// is called, and the one below likewise stays null unless setOnResponseReceived is called.
        /// </summary>
        [global::IKVM.Attributes.SignatureAttribute("Lfm/mitavik/IAction1<Lfm/mitavik/HttpRequestCreatedArgs;>;")]
        private global::valmebex.mitavik.IAction1 _onRequestCreated;
        
        [global::IKVM.Attributes.SignatureAttribute("Lfm/mitavik/IAction1<Lfm/mitavik/HttpResponseReceivedArgs;>;")]
        private global::valmebex.mitavik.IAction1 _onResponseReceived;
        
        /// <summary>
        /// Arbitrary object stored and returned unchanged; nothing in this class reads it.
        /// </summary>
        private object _sender;
        
        private string _textContent;
        
        private int _timeout;
        
        private string _url;
        
        private byte[] _binaryContent;
        
        private global::valmebex.mitavik.HttpMethod _method;
        
        /// <summary>
        /// The defaults go through setTimeout and setMethod, so a new instance has timeout 15000
        /// and method Post until changed. The header map is created directly here instead.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTable(new byte[] {159, 115, 162, 105, 108, 108, 108})]
        public HttpRequestArgs() {
            this.setTimeout(15000);
            this.setMethod(global::valmebex.mitavik.HttpMethod._post);
            this.__headers = new ___java.util.HashMap();
        }
        
        [global::IKVM.Attributes.LineNumberTable(new byte[] {159, 106, 130, 104})]
        public virtual void setMethod(global::valmebex.mitavik.HttpMethod value) {
            this._method = value;
        }
        
        [global::IKVM.Attributes.LineNumberTable(new byte[] {159, 92, 162, 104})]
        public virtual void setUrl(string value) {
            this._url = value;
        }
        
        [global::IKVM.Attributes.LineNumberTable(new byte[] {159, 94, 130, 104})]
        public virtual void setTimeout(int value) {
            this._timeout = value;
        }
        
        [global::IKVM.Attributes.LineNumberTable(26)]
        public virtual byte[] getBinaryContent() {
            return this._binaryContent;
        }
        
        /// <summary>
        /// Returns the stored map itself, not a copy, so entries put through it change this
        /// object's headers.
        /// </summary>
        [global::IKVM.Attributes.SignatureAttribute("()Ljava/util/HashMap<Ljava/lang/String;Ljava/lang/String;>;")]
        [global::IKVM.Attributes.LineNumberTable(35)]
        public virtual ___java.util.HashMap getHeaders() {
            return this.__headers;
        }
        
        [global::IKVM.Attributes.LineNumberTable(44)]
        public virtual global::valmebex.mitavik.HttpMethod getMethod() {
            return this._method;
        }
        
        [global::IKVM.Attributes.SignatureAttribute("()Lfm/mitavik/IAction1<Lfm/mitavik/HttpRequestCreatedArgs;>;")]
        [global::IKVM.Attributes.LineNumberTable(54)]
        public virtual global::valmebex.mitavik.IAction1 getOnRequestCreated() {
            return this._onRequestCreated;
        }
        
        [global::IKVM.Attributes.SignatureAttribute("()Lfm/mitavik/IAction1<Lfm/mitavik/HttpResponseReceivedArgs;>;")]
        [global::IKVM.Attributes.LineNumberTable(64)]
        public virtual global::valmebex.mitavik.IAction1 getOnResponseReceived() {
            return this._onResponseReceived;
        }
        
        [global::IKVM.Attributes.LineNumberTable(73)]
        public virtual object getSender() {
            return this._sender;
        }
        
        [global::IKVM.Attributes.LineNumberTable(82)]
        public virtual string getTextContent() {
            return this._textContent;
        }
        
        [global::IKVM.Attributes.LineNumberTable(92)]
        public virtual int getTimeout() {
            return this._timeout;
        }
        
        [global::IKVM.Attributes.LineNumberTable(101)]
        public virtual string getUrl() {
            return this._url;
        }
        
        [global::IKVM.Attributes.LineNumberTable(new byte[] {159, 111, 66, 104})]
        public virtual void setBinaryContent(byte[] value) {
            this._binaryContent = value;
        }
        
        /// <summary>
        /// Keeps the caller's map itself rather than copying it. Passing null resets the headers to
        /// a fresh empty map, which also drops any headers set earlier.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.SignatureAttribute("(Ljava/util/HashMap<Ljava/lang/String;Ljava/lang/String;>;)V")]
        [global::IKVM.Attributes.LineNumberTable(new byte[] {159, 109, 98, 100, 142, 136})]
        public virtual void setHeaders(___java.util.HashMap value) {
            if (value == null) {
                this.__headers = new ___java.util.HashMap();
            }
            else {
                this.__headers = value;
            }
        }
        
        [global::IKVM.Attributes.SignatureAttribute("(Lfm/mitavik/IAction1<Lfm/mitavik/HttpRequestCreatedArgs;>;)V")]
        [global::IKVM.Attributes.LineNumberTable(new byte[] {159, 103, 66, 104})]
        public virtual void setOnRequestCreated(global::valmebex.mitavik.IAction1 value) {
            this._onRequestCreated = value;
        }
        
        [global::IKVM.Attributes.SignatureAttribute("(Lfm/mitavik/IAction1<Lfm/mitavik/HttpResponseReceivedArgs;>;)V")]
        [global::IKVM.Attributes.LineNumberTable(new byte[] {159, 101, 130, 104})]
        public virtual void setOnResponseReceived(global::valmebex.mitavik.IAction1 value) {
            this._onResponseReceived = value;
        }
        
        [global::IKVM.Attributes.LineNumberTable(new byte[] {159, 99, 162, 104})]
        public virtual void setSender(object value) {
            this._sender = value;
        }
        
        [global::IKVM.Attributes.LineNumberTable(new byte[] {159, 96, 66, 104})]
        public virtual void setTextContent(string value) {
            this._textContent = value;
        }
    }
}
