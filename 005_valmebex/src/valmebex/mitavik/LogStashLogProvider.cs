/*
 * Ships log events to a LogStash endpoint over a TcpSocket as newline-delimited JSON. The
 * connection is opened lazily by the first event that reaches doLog: the call starts an
 * asynchronous connect and halts on a ManagedCondition until one of the two callback actions
 * pulses it and records success or failure. After success, each event becomes a JSON object of
 * pre-serialized fields followed by a single newline byte. After a failure the flag stays set, and
 * later events are dropped without another attempt. The connect condition also serves as the lock
 * guarding the two connection flags.
 */
namespace valmebex.mitavik
{
    using System;
    
    
    public class LogStashLogProvider : global::valmebex.mitavik.LogProvider
    {
        
        private global::valmebex.mitavik.ManagedCondition __connectCondition;
        
        /// <summary>
        /// Shared logger, created in the static constructor and used to report a failed connection.
        /// </summary>
        private static global::valmebex.mitavik.ILog __log;
        
        private global::valmebex.mitavik.TcpSocket __socket;
        
        private global::System.String _address;
        
        /// <summary>
        /// Set by connectFailed; once true, doLog neither reconnects nor sends.
        /// </summary>
        private global::System.Boolean _connectFailed;
        
        /// <summary>
        /// Set by connectSuccess; doLog checks it both before connecting and again after waiting.
        /// </summary>
        private global::System.Boolean _isConnected;
        
        private global::System.Int32 _port;
        
        /// <summary>
        /// Adapter handed to connectAsync so that the socket can call back into connectSuccess on
        /// this provider.
        /// </summary>
        internal class ConnectSuccessAction : java.lang.Object, global::valmebex.mitavik.IActionDelegate0, global::valmebex.mitavik.IAction0
        {
            
            public virtual global::System.String getId()
            {
                return "fm.mitavik.LogStashLogProvider.connectSuccess";
            }
            
            public virtual void invoke()
            {
                this.@__context.connectSuccess();
            }
            
            internal ConnectSuccessAction(global::valmebex.mitavik.LogStashLogProvider context) : 
                    base()
            {
                this.@__context = context;
            }
            
            internal global::valmebex.mitavik.LogStashLogProvider @__context;
        }
        
        
        static LogStashLogProvider()
        {
            LogStashLogProvider.__log = global::valmebex.mitavik.Log.getLogger(global::ikvm.@internal.ClassLiteral<global::valmebex.mitavik.LogStashLogProvider>.Value);
        }
        
        protected internal override void doLog(global::valmebex.mitavik.LogEvent logEvent)
        {
            if (!(this._connectFailed))
            {
                if (!(this._isConnected))
                {
                    lock (this.__connectCondition)
                    {
                        // Both callback actions carry a reference back to this provider; the halt
                        // below is paired with the pulse calls in connectSuccess and
                        // connectFailed.
                        this.__socket.connectAsync(this.getAddress(), this.getAddress(), this.getPort(), 1000, new global::valmebex.mitavik.LogStashLogProvider.ConnectSuccessAction(this), new global::valmebex.mitavik.LogStashLogProvider.ConnectFailedAction(this));
                        this.__connectCondition.halt();
                    }
                }
                // Checked again after the wait because the connect may have failed, leaving this
                // false so the event is dropped.
                if (this._isConnected)
                {
                    // Every value is serialized to its JSON text before being added, and the
                    // PassThroughSerializer given to serializeDictionary returns those texts
                    // unchanged so they are not encoded twice.
                    global::java.util.HashMap hashMap = new global::java.util.HashMap();
                    // The event time is converted to universal time before it is formatted.
                    global::valmebex.mitavik.HashMapExtensions.add(hashMap, "timestamp", global::valmebex.mitavik.JsonSerializer.serializeString(this.getPrefixTimestamp(global::valmebex.mitavik.DateExtensions.toUniversalTime(logEvent.getTimestamp()))));
                    global::valmebex.mitavik.HashMapExtensions.add(hashMap, "product", global::valmebex.mitavik.JsonSerializer.serializeString(this.getProduct()));
                    // Trim removes the padding from the level text, so "INFO   " becomes "INFO".
                    global::valmebex.mitavik.HashMapExtensions.add(hashMap, "level", global::valmebex.mitavik.JsonSerializer.serializeString(this.getLogLevelString(logEvent.getLevel()).Trim()));
                    global::valmebex.mitavik.HashMapExtensions.add(hashMap, "message", global::valmebex.mitavik.JsonSerializer.serializeString(logEvent.getMessage()));
                    global::valmebex.mitavik.HashMapExtensions.add(hashMap, "scope", global::valmebex.mitavik.JsonSerializer.serializeString(logEvent.getScope()));
                    global::valmebex.mitavik.HashMapExtensions.add(hashMap, "tag", global::valmebex.mitavik.JsonSerializer.serializeString(logEvent.getTag()));
                    global::valmebex.mitavik.HashMapExtensions.add(hashMap, "processId", global::valmebex.mitavik.JsonSerializer.serializeInteger(new global::valmebex.mitavik.NullableInteger(this.getProcessId())));
                    global::valmebex.mitavik.HashMapExtensions.add(hashMap, "threadId", global::valmebex.mitavik.JsonSerializer.serializeLong(new global::valmebex.mitavik.NullableLong(logEvent.getThreadId())));
                    // Without a current license the raw literal null is stored, which becomes a
                    // JSON null under the pass-through serializer.
                    global::valmebex.mitavik.HashMapExtensions.add(hashMap, "accountId", global::valmebex.mitavik.License.getCurrent() == default(global::valmebex.mitavik.License) ? "null" : global::valmebex.mitavik.JsonSerializer.serializeString(global::valmebex.mitavik.License.getCurrent().getAccountId()));
                    if (logEvent.getException() != default(global::java.lang.Exception))
                    {
                        // Only the exception message is sent here, whereas generateLogLine uses
                        // the exception's full toString text.
                        global::valmebex.mitavik.HashMapExtensions.add(hashMap, "exception", global::valmebex.mitavik.JsonSerializer.serializeString(global::java.lang.Throwable.instancehelper_getMessage(logEvent.getException())));
                    }
                    this.__socket.send(global::valmebex.mitavik.DataBuffer.wrap(global::valmebex.mitavik.Utf8.encode(global::valmebex.mitavik.JsonSerializer.serializeDictionary(hashMap, new global::valmebex.mitavik.LogStashLogProvider.PassThroughSerializer(this)))));
                    // Byte 10 is a line feed, so each JSON object ends on its own line.
                    this.__socket.send(global::valmebex.mitavik.DataBuffer.wrap(new global::System.Byte[] {
                                10}));
                }
            }
        }
        
        /// <summary>
        /// Runs on the socket's callback and sets the connected flag under the same lock that doLog
        /// holds while connecting.
        /// </summary>
        private void connectSuccess()
        {
            lock (this.__connectCondition)
            {
                this.__connectCondition.pulse();
                this._isConnected = true;
            }
        }
        
        public virtual global::System.String getAddress()
        {
            return this._address;
        }
        
        public virtual global::System.Int32 getPort()
        {
            return this._port;
        }
        
        /// <summary>
        /// The level argument replaces the Info default set by the base constructor; no connection
        /// is made until the first event is logged.
        /// </summary>
        public LogStashLogProvider(global::System.String address, global::System.Int32 port, global::System.Boolean useSSL, global::valmebex.mitavik.LogLevel level) : 
                base()
        {
            bool flag;
            flag = useSSL;
            this.setAddress(address);
            this.setPort(port);
            this.setLevel(level);
            // useSSL is passed as the socket's third flag.
            this.__socket = new global::valmebex.mitavik.TcpSocket(false, false, flag);
            this.__connectCondition = new global::valmebex.mitavik.ManagedCondition();
        }
        
        private void setAddress(global::System.String value)
        {
            this._address = value;
        }
        
        private void setPort(global::System.Int32 value)
        {
            this._port = value;
        }
        
        /// <summary>
        /// Marks the provider as permanently failed and reports the error through the class logger.
        /// </summary>
        private void connectFailed(global::java.lang.Exception exception, global::System.Boolean whoamI)
        {
            lock (this.__connectCondition)
            {
                this.__connectCondition.pulse();
                this._connectFailed = true;
                LogStashLogProvider.__log.error("Unable to connect to LogStash.", exception);
            }
        }
        
        /// <summary>
        /// Adapter for the failure callback; the untyped invoke casts its arguments and unboxes the
        /// Boolean before calling connectFailed.
        /// </summary>
        internal class ConnectFailedAction : java.lang.Object, global::valmebex.mitavik.IActionDelegate2, global::valmebex.mitavik.IAction2
        {
            
            public virtual global::System.String getId()
            {
                return "fm.mitavik.LogStashLogProvider.connectFailed";
            }
            
            public virtual void invoke(global::java.lang.Exception exception, global::java.lang.Boolean whoamI)
            {
                this.@__context.connectFailed(exception, whoamI.booleanValue());
            }
            
            public virtual void invoke(global::System.Object obj1, global::System.Object obj2)
            {
                this.invoke(((global::java.lang.Exception)(obj1)), ((global::java.lang.Boolean)(obj2)));
            }

            internal ConnectFailedAction(global::valmebex.mitavik.LogStashLogProvider context) : 
                    base()
            {
                this.@__context = context;
            }
            
            internal global::valmebex.mitavik.LogStashLogProvider @__context;
        }
        
        /// <summary>
        /// Identity serializer for serializeDictionary, used because every map value is already
        /// JSON text.
        /// </summary>
        internal class PassThroughSerializer : java.lang.Object, global::valmebex.mitavik.IFunction1
        {
            
            public virtual global::System.String invoke(global::System.String s)
            {
                return s;
            }
            
            public virtual global::System.Object invoke(global::System.Object obj)
            {
                return this.invoke(((global::System.String)(obj)));
            }
            
            internal PassThroughSerializer(global::valmebex.mitavik.LogStashLogProvider this_0) : 
                    base()
            {
                this.@this_0 = this_0;
            }
            
            internal global::valmebex.mitavik.LogStashLogProvider @this_0;
        }
    }
}
