/*
 * Defines the HTTP methods a caller can choose from, as a Java-style enum running on IKVM, and
 * several plain holder classes that go with one HTTP exchange. Each of the six enum constants
 * carries an assigned number from 1 to 6. HttpRequestArgs collects what to send: URL, method,
 * headers, text or binary body, timeout, sender and two callbacks. HttpResponseArgs keeps a
 * reference to those request args beside the status code, headers, body and any exception.
 * HttpRequestCreatedArgs and HttpResponseReceivedArgs pair the request args and sender with a
 * java.net.URLConnection, and the send start and finish holders expose content through public
 * getters with internal setters. None of the holders validate anything; they store and return what
 * they are given.
 */
using IKVM.Attributes;
using IKVM.Runtime;
using ikvm.@internal;
using System;
using System.Runtime.CompilerServices;
namespace valmebex
{
    [Serializable]
    [Signature("Ljava/lang/Enum<Lfm/HttpMethod;>;")]
    [Modifiers(Modifiers.Public | Modifiers.Super | Modifiers.Enum | Modifiers.Final)]
    public sealed class HttpMethod : java.lang.Enum
    {
        /// <summary>
        /// The static constructor sets these six constant fields once. The public Get, Head, Post,
        /// Put, Patch and Delete properties return the same instances.
        /// </summary>
        [Modifiers(Modifiers.Static | Modifiers.Final | Modifiers.Public | Modifiers.Enum)]
        internal static global::valmebex.HttpMethod getMethod;

        [Modifiers(Modifiers.Static | Modifiers.Final | Modifiers.Public | Modifiers.Enum)]
        internal static global::valmebex.HttpMethod headMethod;

        [Modifiers(Modifiers.Static | Modifiers.Final | Modifiers.Public | Modifiers.Enum)]
        internal static global::valmebex.HttpMethod postMethod;

        [Modifiers(Modifiers.Static | Modifiers.Final | Modifiers.Public | Modifiers.Enum)]
        internal static global::valmebex.HttpMethod putMethod;

        [Modifiers(Modifiers.Static | Modifiers.Final | Modifiers.Public | Modifiers.Enum)]
        internal static global::valmebex.HttpMethod patchMethod;

        [Modifiers(Modifiers.Static | Modifiers.Final | Modifiers.Public | Modifiers.Enum)]
        internal static global::valmebex.HttpMethod deleteMethod;

        /// <summary>
        /// Assigned number, which is ordinal + 1 for each of the six constants built here; for
        /// example Put has ordinal 3 and value 4.
        /// </summary>
        [Modifiers(Modifiers.Private | Modifiers.Final)]
        private int value;

        /// <summary>
        /// Reverse index from boxed assigned value to constant. The static constructor fills it,
        /// and getByAssignedValue reads it.
        /// </summary>
        [Modifiers(Modifiers.Static | Modifiers.Final | Modifiers.Private)]
        [Signature("Ljava/util/Map<Ljava/lang/Integer;Lfm/HttpMethod;>;")]
        private static java.util.Map lookup;

        /// <summary>
        /// Holds the constants in declaration order. values() hands out copies, so callers cannot
        /// reorder or replace its entries.
        /// </summary>
        [Modifiers(Modifiers.Static | Modifiers.Final | Modifiers.Private | Modifiers.Synthetic)]
        private static global::valmebex.HttpMethod[] valuesArray;

        [SpecialName]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void classInit()
        {
        }

        /// <summary>
        /// str and i go to java.lang.Enum as the name and ordinal that valueOf, name() and
        /// ordinal() depend on. value is a separate number kept only for the lookup map.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] { 159, 134, 130, 107, 104 })]
        [Signature("(I)V")]
        private HttpMethod(string str, int i, int value) : base(str, i)
        {
            this.value = value;
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Returns the number given at construction, not the ordinal: Get returns 1 although its
        /// ordinal is 0.
        /// </summary>
        [LineNumberTable(44)]
        public int getAssignedValue()
        {
            return value;
        }

        /// <summary>
        /// Returns a new clone on every call, so writing into the result leaves the enum's own
        /// array and later results unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(6)]
        public static global::valmebex.HttpMethod[] values()
        {
            return (global::valmebex.HttpMethod[])valuesArray.Clone();
        }

        /// <summary>
        /// Matches the exact name given to the base constructor, so "Post" finds postMethod while
        /// "POST" does not. java.lang.Enum.valueOf throws IllegalArgumentException for an unknown
        /// name and NullPointerException for null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(6)]
        public static global::valmebex.HttpMethod valueOf(string name)
        {
            return (global::valmebex.HttpMethod)(object)java.lang.Enum.valueOf(ClassLiteral<global::valmebex.HttpMethod>.Value, name);
        }

        /// <summary>
        /// Boxes the number with Integer.valueOf and looks it up; because HashMap compares keys
        /// with equals, any boxed 3 finds Post. Numbers outside 1 to 6, such as 0 or 7, are not
        /// keys, so HashMap.get returns null and callers must check for it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(46)]
        public static global::valmebex.HttpMethod getByAssignedValue(int value)
        {
            return (global::valmebex.HttpMethod)(object)lookup.get(java.lang.Integer.valueOf(value));
        }

        [LineNumberTable(new byte[]
		{
			159, 140, 130, 210, 210, 210, 210, 210,
			242, 40, 255, 29, 97, 139, 127, 6,
			122
		})]
        static HttpMethod()
        {
            // The constants are built first, each with its name, ordinal and assigned value.
            // Everything below reads them, so these lines must stay ahead of the array and map
            // setup.
            getMethod = new global::valmebex.HttpMethod("Get", 0, 1);
            headMethod = new global::valmebex.HttpMethod("Head", 1, 2);
            postMethod = new global::valmebex.HttpMethod("Post", 2, 3);
            putMethod = new global::valmebex.HttpMethod("Put", 3, 4);
            patchMethod = new global::valmebex.HttpMethod("Patch", 4, 5);
            deleteMethod = new global::valmebex.HttpMethod("Delete", 5, 6);

            // Filled before the map because EnumSet.allOf collects the constants through the
            // class's values() method, which clones this array.
            valuesArray = new global::valmebex.HttpMethod[6]
			{
				getMethod,
				headMethod,
				postMethod,
				putMethod,
				patchMethod,
				deleteMethod
			};

            lookup = new java.util.HashMap();
            // EnumSet iterates in ordinal order, so keys go in as 1 for Get through 6 for Delete.
            // If two constants ever shared an assigned value, put would let the later one replace
            // the earlier in the map.
            java.util.Iterator iterator = java.util.EnumSet.allOf(ClassLiteral<global::valmebex.HttpMethod>.Value).iterator();
            while (true)
            {
                if (!iterator.hasNext())
                {
                    break;
                }

                global::valmebex.HttpMethod httpMethod = (global::valmebex.HttpMethod)(object)iterator.next();
                java.util.Map map = lookup;
                object key = java.lang.Integer.valueOf(httpMethod.getAssignedValue());
                map.put(key, httpMethod);
            }
        }

        /// <summary>
        /// HideFromJava keeps this accessor out of the Java view of the class. From .NET it returns
        /// the instance stored in getMethod, so a reference comparison with Get obtained through
        /// valueOf or values() succeeds.
        /// </summary>
        [Modifiers(Modifiers.Static | Modifiers.Final | Modifiers.Public | Modifiers.Enum)]
        public static HttpMethod Get
        {
            [HideFromJava]
            get
            {
                return getMethod;
            }
        }

        [Modifiers(Modifiers.Static | Modifiers.Final | Modifiers.Public | Modifiers.Enum)]
        public static HttpMethod Head
        {
            [HideFromJava]
            get
            {
                return headMethod;
            }
        }

        [Modifiers(Modifiers.Static | Modifiers.Final | Modifiers.Public | Modifiers.Enum)]
        public static HttpMethod Post
        {
            [HideFromJava]
            get
            {
                return postMethod;
            }
        }

        [Modifiers(Modifiers.Static | Modifiers.Final | Modifiers.Public | Modifiers.Enum)]
        public static HttpMethod Put
        {
            [HideFromJava]
            get
            {
                return putMethod;
            }
        }

        [Modifiers(Modifiers.Static | Modifiers.Final | Modifiers.Public | Modifiers.Enum)]
        public static HttpMethod Patch
        {
            [HideFromJava]
            get
            {
                return patchMethod;
            }
        }

        [Modifiers(Modifiers.Static | Modifiers.Final | Modifiers.Public | Modifiers.Enum)]
        public static HttpMethod Delete
        {
            [HideFromJava]
            get
            {
                return deleteMethod;
            }
        }

        /// <summary>
        /// Plain .NET enum with the same names in the same order, so its underlying numbers 0 to 5
        /// equal the ordinals. They do not equal the assigned values: __Enum.Put is 3, while
        /// Put.getAssignedValue() is 4.
        /// </summary>
        [Serializable]
        [HideFromJava]
        public enum __Enum
        {
            Get,
            Head,
            Post,
            Put,
            Patch,
            Delete
        }
    }
}
namespace valmebex
{
    /// <summary>
    /// Wraps one java.net.URI that getUrl returns as the field stands; the constructor does not
    /// assign it.
    /// </summary>
    public class HttpRequest : java.lang.Object
    {
        private java.net.URI uri;

        [LineNumberTable(5)]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public HttpRequest() : base()
        {
        }

        [LineNumberTable(8)]
        public virtual java.net.URI getUrl()
        {
            return uri;
        }
    }
}
namespace valmebex
{
    public partial class HttpRequestArgs : Dynamic
    {
        /// <summary>
        /// Mutable settings for one request. The constructor supplies defaults, and each setter
        /// replaces a single field without checks. This field holds the callback whose declared
        /// type argument is HttpRequestCreatedArgs.
        /// </summary>
        private SingleAction _onRequestCreated;

        /// <summary>
        /// Callback whose declared type argument is HttpResponseReceivedArgs.
        /// </summary>
        private SingleAction _onResponseReceived;

        /// <summary>
        /// Map of header names to values. setHeaders replaces a null argument with an empty map
        /// instead of storing null.
        /// </summary>
        [Signature("Ljava/util/HashMap<Ljava/lang/String;Ljava/lang/String;>;")]
        private java.util.HashMap __headers;

        private byte[] _binaryContent;

        private global::valmebex.HttpMethod _method;

        private object _sender;

        private string _textContent;

        /// <summary>
        /// Timeout number, 15000 unless changed. setTimeout stores any int, including zero or
        /// negative values.
        /// </summary>
        private int _timeout;

        private string _url;

        [LineNumberTable(new byte[] { 159, 120, 98, 105, 108, 108, 108 })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public HttpRequestArgs()
        {
            // Defaults are a timeout of 15000, the Post method and an empty header map, so a
            // request built without setMethod uses Post.
            setTimeout(15000);
            setMethod(global::valmebex.HttpMethod.postMethod);
            // Headers start as an empty map so callers can add to getHeaders() directly with put.
            __headers = new java.util.HashMap();
        }

        [LineNumberTable(new byte[] { 159, 103, 66, 104 })]
        public virtual void setTimeout(int value)
        {
            _timeout = value;
        }

        [LineNumberTable(new byte[] { 159, 113, 130, 104 })]
        public virtual void setMethod(global::valmebex.HttpMethod value)
        {
            _method = value;
        }

        /// <summary>
        /// Returns the stored array itself, not a copy, so a caller who edits it changes the
        /// content held here.
        /// </summary>
        [LineNumberTable(22)]
        public virtual byte[] getBinaryContent()
        {
            return _binaryContent;
        }

        /// <summary>
        /// Returns the live map; headers added through put on the result become part of these args.
        /// </summary>
        [Signature("()Ljava/util/HashMap<Ljava/lang/String;Ljava/lang/String;>;")]
        [LineNumberTable(29)]
        public virtual java.util.HashMap getHeaders()
        {
            return __headers;
        }

        [LineNumberTable(36)]
        public virtual global::valmebex.HttpMethod getMethod()
        {
            return _method;
        }

        [Signature("()Lfm/SingleAction<Lfm/HttpRequestCreatedArgs;>;")]
        [LineNumberTable(44)]
        public virtual SingleAction getOnRequestCreated()
        {
            return _onRequestCreated;
        }

        [Signature("()Lfm/SingleAction<Lfm/HttpResponseReceivedArgs;>;")]
        [LineNumberTable(52)]
        public virtual SingleAction getOnResponseReceived()
        {
            return _onResponseReceived;
        }

        [LineNumberTable(59)]
        public virtual object getSender()
        {
            return _sender;
        }

        /// <summary>
        /// Text and binary content are separate fields, and setting one does not clear the other.
        /// </summary>
        [LineNumberTable(66)]
        public virtual string getTextContent()
        {
            return _textContent;
        }

        [LineNumberTable(74)]
        public virtual int getTimeout()
        {
            return _timeout;
        }

        [LineNumberTable(81)]
        public virtual string getUrl()
        {
            return _url;
        }

        [LineNumberTable(new byte[] { 159, 117, 66, 104 })]
        public virtual void setBinaryContent(byte[] value)
        {
            _binaryContent = value;
        }

        [LineNumberTable(new byte[] { 159, 116, 162, 100, 142, 136 })]
        [Signature("(Ljava/util/HashMap<Ljava/lang/String;Ljava/lang/String;>;)V")]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void setHeaders(java.util.HashMap value)
        {
            // Null is replaced with a new empty map, so getHeaders still returns a usable map
            // after setHeaders(null). A non-null map is kept by reference, so later changes the
            // caller makes to it are seen here.
            if ((object)value == null)
            {
                __headers = new java.util.HashMap();
            }
            else
            {
                __headers = value;
            }
        }

        [LineNumberTable(new byte[] { 159, 111, 130, 104 })]
        [Signature("(Lfm/SingleAction<Lfm/HttpRequestCreatedArgs;>;)V")]
        public virtual void setOnRequestCreated(SingleAction value)
        {
            _onRequestCreated = value;
        }

        [LineNumberTable(new byte[] { 159, 109, 130, 104 })]
        [Signature("(Lfm/SingleAction<Lfm/HttpResponseReceivedArgs;>;)V")]
        public virtual void setOnResponseReceived(SingleAction value)
        {
            _onResponseReceived = value;
        }

        [LineNumberTable(new byte[] { 159, 107, 98, 104 })]
        public virtual void setSender(object value)
        {
            _sender = value;
        }

        [LineNumberTable(new byte[] { 159, 105, 66, 104 })]
        public virtual void setTextContent(string value)
        {
            _textContent = value;
        }

        [LineNumberTable(new byte[] { 159, 102, 162, 104 })]
        public virtual void setUrl(string value)
        {
            _url = value;
        }
    }
}
namespace valmebex
{
    /// <summary>
    /// Handed to the request-created callback. It carries the URLConnection made for the request,
    /// the args it was built from, and the sender, and each field stays null until its setter runs.
    /// </summary>
    public class HttpRequestCreatedArgs : java.lang.Object
    {
        private java.net.URLConnection _request;

        private HttpRequestArgs _requestArgs;

        private object _sender;

        [LineNumberTable(15)]
        public virtual java.net.URLConnection getRequest()
        {
            return _request;
        }

        [LineNumberTable(22)]
        public virtual HttpRequestArgs getRequestArgs()
        {
            return _requestArgs;
        }

        [LineNumberTable(29)]
        public virtual object getSender()
        {
            return _sender;
        }

        [LineNumberTable(new byte[] { 159, 134, 98, 105 })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public HttpRequestCreatedArgs()
        {
        }

        [LineNumberTable(new byte[] { 159, 132, 66, 104 })]
        public virtual void setRequest(java.net.URLConnection value)
        {
            _request = value;
        }

        [LineNumberTable(new byte[] { 159, 131, 162, 104 })]
        public virtual void setRequestArgs(HttpRequestArgs value)
        {
            _requestArgs = value;
        }

        [LineNumberTable(new byte[] { 159, 129, 130, 104 })]
        public virtual void setSender(object value)
        {
            _sender = value;
        }
    }
}
namespace valmebex
{
    /// <summary>
    /// Result of sending one request. The public constructor chains to the private one, so the
    /// header map exists before the request args are stored, and status code, body and exception
    /// stay unset until their setters run.
    /// </summary>
    public class HttpResponseArgs : java.lang.Object
    {
        private byte[] _binaryContent;

        private java.lang.Exception _exception;

        [Signature("Ljava/util/HashMap<Ljava/lang/String;Ljava/lang/String;>;")]
        private java.util.HashMap _headers;

        private HttpRequestArgs _requestArgs;

        private int _statusCode;

        private string _textContent;

        /// <summary>
        /// Reachable only through this() in the public constructor, so every instance starts with
        /// an empty, non-null header map.
        /// </summary>
        [LineNumberTable(new byte[] { 159, 126, 130, 105, 110 })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        private HttpResponseArgs()
        {
            setHeaders(new java.util.HashMap());
        }

        [LineNumberTable(new byte[] { 159, 119, 66, 104 })]
        public virtual void setRequestArgs(HttpRequestArgs value)
        {
            _requestArgs = value;
        }

        /// <summary>
        /// Private, so outside code cannot swap the map. It fills the map returned by getHeaders
        /// instead.
        /// </summary>
        [LineNumberTable(new byte[] { 159, 121, 98, 104 })]
        [Signature("(Ljava/util/HashMap<Ljava/lang/String;Ljava/lang/String;>;)V")]
        private void setHeaders(java.util.HashMap value)
        {
            _headers = value;
        }

        [LineNumberTable(18)]
        public virtual byte[] getBinaryContent()
        {
            return _binaryContent;
        }

        /// <summary>
        /// Null unless setException was called.
        /// </summary>
        [LineNumberTable(25)]
        public virtual java.lang.Exception getException()
        {
            return _exception;
        }

        [Signature("()Ljava/util/HashMap<Ljava/lang/String;Ljava/lang/String;>;")]
        [LineNumberTable(32)]
        public virtual java.util.HashMap getHeaders()
        {
            return _headers;
        }

        [LineNumberTable(39)]
        public virtual HttpRequestArgs getRequestArgs()
        {
            return _requestArgs;
        }

        /// <summary>
        /// Stays 0, the int default, until setStatusCode is called.
        /// </summary>
        [LineNumberTable(46)]
        public virtual int getStatusCode()
        {
            return _statusCode;
        }

        [LineNumberTable(53)]
        public virtual string getTextContent()
        {
            return _textContent;
        }

        /// <summary>
        /// Stores requestArgs exactly as passed, null included, so the response can be traced back
        /// to the settings that produced it.
        /// </summary>
        [LineNumberTable(new byte[] { 159, 127, 98, 105, 106 })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public HttpResponseArgs(HttpRequestArgs requestArgs) : this()
        {
            setRequestArgs(requestArgs);
        }

        [LineNumberTable(new byte[] { 159, 124, 130, 104 })]
        public virtual void setBinaryContent(byte[] value)
        {
            _binaryContent = value;
        }

        [LineNumberTable(new byte[] { 159, 122, 98, 104 })]
        public virtual void setException(java.lang.Exception value)
        {
            _exception = value;
        }

        [LineNumberTable(new byte[] { 159, 118, 162, 104 })]
        public virtual void setStatusCode(int value)
        {
            _statusCode = value;
        }

        [LineNumberTable(new byte[] { 159, 116, 130, 104 })]
        public virtual void setTextContent(string value)
        {
            _textContent = value;
        }
    }
}
namespace valmebex
{
    /// <summary>
    /// Handed to the response-received callback. It pairs the URLConnection that produced the
    /// response with the request args and sender, and each field is null until set.
    /// </summary>
    public class HttpResponseReceivedArgs : java.lang.Object
    {
        private HttpRequestArgs _requestArgs;

        private java.net.URLConnection _response;

        private object _sender;

        [LineNumberTable(15)]
        public virtual HttpRequestArgs getRequestArgs()
        {
            return _requestArgs;
        }

        [LineNumberTable(22)]
        public virtual java.net.URLConnection getResponse()
        {
            return _response;
        }

        [LineNumberTable(29)]
        public virtual object getSender()
        {
            return _sender;
        }

        [LineNumberTable(new byte[] { 159, 134, 98, 105 })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public HttpResponseReceivedArgs()
        {
        }

        [LineNumberTable(new byte[] { 159, 132, 66, 104 })]
        public virtual void setRequestArgs(HttpRequestArgs value)
        {
            _requestArgs = value;
        }

        [LineNumberTable(new byte[] { 159, 131, 162, 104 })]
        public virtual void setResponse(java.net.URLConnection value)
        {
            _response = value;
        }

        [LineNumberTable(new byte[] { 159, 129, 130, 104 })]
        public virtual void setSender(object value)
        {
            _sender = value;
        }
    }
}
namespace valmebex
{
    /// <summary>
    /// Carries both request and response content, plus the response headers map as given, for the
    /// end of a send. Its setters are internal, so only code in this assembly can fill it, while
    /// the public getters let any caller read it.
    /// </summary>
    public class HttpSendFinishArgs : java.lang.Object
    {
        private byte[] _requestBinaryContent;

        private string _requestTextContent;

        private byte[] _responseBinaryContent;

        [Signature("Ljava/util/HashMap<Ljava/lang/String;Ljava/lang/String;>;")]
        private java.util.HashMap _responseHeaders;

        private string _responseTextContent;

        private object _sender;

        [LineNumberTable(18)]
        public virtual byte[] getRequestBinaryContent()
        {
            return _requestBinaryContent;
        }

        [LineNumberTable(25)]
        public virtual string getRequestTextContent()
        {
            return _requestTextContent;
        }

        [LineNumberTable(32)]
        public virtual byte[] getResponseBinaryContent()
        {
            return _responseBinaryContent;
        }

        [Signature("()Ljava/util/HashMap<Ljava/lang/String;Ljava/lang/String;>;")]
        [LineNumberTable(39)]
        public virtual java.util.HashMap getResponseHeaders()
        {
            return _responseHeaders;
        }

        [LineNumberTable(46)]
        public virtual string getResponseTextContent()
        {
            return _responseTextContent;
        }

        [LineNumberTable(53)]
        public virtual object getSender()
        {
            return _sender;
        }

        [LineNumberTable(new byte[] { 159, 128, 98, 105 })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public HttpSendFinishArgs()
        {
        }

        [LineNumberTable(new byte[] { 159, 127, 98, 104 })]
        internal virtual void setRequestBinaryContent(byte[] value)
        {
            _requestBinaryContent = value;
        }

        [LineNumberTable(new byte[] { 159, 126, 98, 104 })]
        internal virtual void setRequestTextContent(string value)
        {
            _requestTextContent = value;
        }

        [LineNumberTable(new byte[] { 159, 125, 98, 104 })]
        internal virtual void setResponseBinaryContent(byte[] value)
        {
            _responseBinaryContent = value;
        }

        [Signature("(Ljava/util/HashMap<Ljava/lang/String;Ljava/lang/String;>;)V")]
        [LineNumberTable(new byte[] { 159, 124, 98, 104 })]
        internal virtual void setResponseHeaders(java.util.HashMap value)
        {
            _responseHeaders = value;
        }

        [LineNumberTable(new byte[] { 159, 123, 98, 104 })]
        internal virtual void setResponseTextContent(string value)
        {
            _responseTextContent = value;
        }

        [LineNumberTable(new byte[] { 159, 122, 98, 104 })]
        internal virtual void setSender(object value)
        {
            _sender = value;
        }
    }
}
namespace valmebex
{
    /// <summary>
    /// Carries the request content and sender for the start of a send. As with the finish args, the
    /// setters are internal and the getters public, and the fields stay null until set.
    /// </summary>
    public class HttpSendStartArgs : java.lang.Object
    {
        private byte[] _requestBinaryContent;

        private string _requestTextContent;

        private object _sender;

        [LineNumberTable(15)]
        public virtual byte[] getRequestBinaryContent()
        {
            return _requestBinaryContent;
        }

        [LineNumberTable(22)]
        public virtual string getRequestTextContent()
        {
            return _requestTextContent;
        }

        [LineNumberTable(29)]
        public virtual object getSender()
        {
            return _sender;
        }

        [LineNumberTable(new byte[] { 159, 134, 98, 105 })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public HttpSendStartArgs()
        {
        }

        [LineNumberTable(new byte[] { 159, 133, 98, 104 })]
        internal virtual void setRequestBinaryContent(byte[] value)
        {
            _requestBinaryContent = value;
        }

        [LineNumberTable(new byte[] { 159, 132, 98, 104 })]
        internal virtual void setRequestTextContent(string value)
        {
            _requestTextContent = value;
        }

        [LineNumberTable(new byte[] { 159, 131, 98, 104 })]
        internal virtual void setSender(object value)
        {
            _sender = value;
        }
    }
}
