/*
 * Represents one log record (time, tag, scope, level, message, exception and thread id) and
 * converts it to and from JSON text. toJson hands JsonSerializer.serializeObject a
 * PropertySerializer that writes each field as a key into a HashMap, with the level as a lowercase
 * name and the timestamp in ISO 8601 form. fromJson gives JsonSerializer.deserializeObject an
 * InstanceCreator, which builds a blank event through the private constructor, and a
 * PropertyDeserializer, which sets one field for each recognised key. The nested classes reach the
 * private level converters through accessLogLevelToString and accessStringToLogLevel; for the six
 * named levels the two converters undo each other.
 */
namespace valmebex.mitavik
{
    using System;
    using System.Runtime.CompilerServices;
	using IKVM.Attributes;
	
	public class LogEvent : global::java.lang.Object
	{
		private global::java.lang.Exception _exception;
		private valmebex.mitavik.LogLevel _level;
		/// <summary>
		/// Separate from _level: the JSON converters read and write only _level, while this field
		/// is set only through the private setLogLevel.
		/// </summary>
		private valmebex.mitavik.LogLevel _logLevel;
		private string _message;
		private string _scope;
		private string _tag;
		private long _threadId;
		private global::java.util.Date _timestamp;
		
		[LineNumberTable(
			new byte[] { 159, 102, 130, 233, 159, 110, 236, 160, 147, 104, 104, 104, 105, 105, 105, 
				107 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public LogEvent(global::java.util.Date timestamp, string tag, string scope, valmebex.mitavik.LogLevel level, string message, global::java.lang.Exception exception, long threadId)
		{
			// The current-time value is overwritten on the next line, so a null timestamp argument
			// leaves the field null rather than holding the creation time.
			this._timestamp = new global::java.util.Date();
			this.setTimestamp(timestamp);
			this.setTag(tag);
			this.setScope(scope);
			this.setLevel(level);
			this.setMessage(message);
			this.setException(exception);
			this.setThreadId(threadId);
		}
		
		[LineNumberTable(124)]
		public virtual string getTag()
		{
			return this._tag;
		}
		
		[LineNumberTable(88)]
		public virtual valmebex.mitavik.LogLevel getLevel()
		{
			return this._level;
		}
		
		[LineNumberTable(133)]
		public virtual long getThreadId()
		{
			return this._threadId;
		}
		
		[LineNumberTable(115)]
		public virtual string getScope()
		{
			return this._scope;
		}
		
		[LineNumberTable(142)]
		public virtual global::java.util.Date getTimestamp()
		{
			return this._timestamp;
		}
		
		[LineNumberTable(106)]
		public virtual string getMessage()
		{
			return this._message;
		}
		
		[LineNumberTable(79)]
		public virtual global::java.lang.Exception getException()
		{
			return this._exception;
		}
		
		/// <summary>
		/// The InstanceCreator argument is never read. It gives this overload a signature distinct
		/// from the private no-argument constructor, so the nested factory can create a blank
		/// event.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[Modifiers(Modifiers.Synthetic)]
		[LineNumberTable(8)]
		internal LogEvent(valmebex.mitavik.LogEvent.InstanceCreator x0)
			: this() {
		}
		
		[LineNumberTable(
			new byte[] { 159, 99, 98, 99, 137, 135, 137, 135, 137, 135, 137, 135, 137, 135, 137, 
				167 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static string logLevelToString(valmebex.mitavik.LogLevel logLevel)
		{
			valmebex.mitavik.LogLevel logLevel2 = logLevel;
			// Compares by reference and checks each level in turn. Example: Warn gives "warn".
			// None, null and any other instance fall through to "none".
			return logLevel2 == valmebex.mitavik.LogLevel.Verbose ? "verbose" : (logLevel2 == valmebex.mitavik.LogLevel.Debug ? "debug" : (logLevel2 == valmebex.mitavik.LogLevel.Info ? "info" : (logLevel2 == valmebex.mitavik.LogLevel.Warn ? "warn" : (logLevel2 == valmebex.mitavik.LogLevel.Error ? "error" : (logLevel2 == valmebex.mitavik.LogLevel.Fatal ? "fatal" : "none")))));
		}
		
		[LineNumberTable(
			new byte[] { 159, 75, 130, 99, 142, 135, 142, 135, 142, 135, 142, 135, 142, 135, 142, 
				167 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static valmebex.mitavik.LogLevel stringToLogLevel(string logLevelString)
		{
			// Matches exact lowercase names only, so "Warn" or "WARN" yield None, just like an
			// unknown string. "none" also reaches None, through the final fallback.
			return ((global::java.lang.String.instancehelper_equals(logLevelString, "verbose") ? true : false) ? valmebex.mitavik.LogLevel.Verbose : ((global::java.lang.String.instancehelper_equals(logLevelString, "debug") ? true : false) ? valmebex.mitavik.LogLevel.Debug : ((global::java.lang.String.instancehelper_equals(logLevelString, "info") ? true : false) ? valmebex.mitavik.LogLevel.Info : ((global::java.lang.String.instancehelper_equals(logLevelString, "warn") ? true : false) ? valmebex.mitavik.LogLevel.Warn : ((global::java.lang.String.instancehelper_equals(logLevelString, "error") ? true : false) ? valmebex.mitavik.LogLevel.Error : ((global::java.lang.String.instancehelper_equals(logLevelString, "fatal") ? true : false) ? valmebex.mitavik.LogLevel.Fatal : valmebex.mitavik.LogLevel.None))))));
		}
		
		[LineNumberTable(
			new byte[] { 159, 106, 130, 233, 159, 126, 236, 160, 131 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		private LogEvent()
		{
			// Events built by fromJson keep this creation time unless the JSON has a timestamp
			// key. Tag, scope, message, exception and level stay null, and the thread id stays 0,
			// until a matching key sets them.
			this._timestamp = new global::java.util.Date();
		}
		
		[LineNumberTable(97)]
		public virtual valmebex.mitavik.LogLevel getLogLevel()
		{
			return this._logLevel;
		}
		
		[LineNumberTable(new byte[] { 159, 76, 130, 104 })]
		public virtual void setTimestamp(global::java.util.Date value)
		{
			this._timestamp = value;
		}
		
		[LineNumberTable(new byte[] { 159, 80, 66, 104 })]
		public virtual void setTag(string value)
		{
			this._tag = value;
		}
		
		[LineNumberTable(new byte[] { 159, 83, 162, 104 })]
		public virtual void setScope(string value)
		{
			this._scope = value;
		}
		
		[LineNumberTable(new byte[] { 159, 88, 98, 104 })]
		public virtual void setLevel(valmebex.mitavik.LogLevel value)
		{
			this._level = value;
		}
		
		[LineNumberTable(new byte[] { 159, 85, 130, 104 })]
		public virtual void setMessage(string value)
		{
			this._message = value;
		}
		
		[LineNumberTable(new byte[] { 159, 90, 66, 104 })]
		public virtual void setException(global::java.lang.Exception value)
		{
			this._exception = value;
		}
		
		[LineNumberTable(new byte[] { 159, 78, 98, 104 })]
		public virtual void setThreadId(long value)
		{
			this._threadId = value;
		}
		
		[LineNumberTable(317)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string toJson(valmebex.mitavik.LogEvent logEvent)
		{
			// The same event is passed both as the object to serialize and to the
			// PropertySerializer, whose invoke reads values from the captured copy.
			return valmebex.mitavik.JsonSerializer.serializeObject(logEvent, new valmebex.mitavik.LogEvent.PropertySerializer(logEvent));
		}
		
		[LineNumberTable(26)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static valmebex.mitavik.LogEvent fromJson(string logEventJson)
		{
			// Keys missing from the JSON leave the blank event's defaults in place; the cast
			// assumes the creator's LogEvent is what comes back.
			return (valmebex.mitavik.LogEvent) valmebex.mitavik.JsonSerializer.deserializeObject(logEventJson, new valmebex.mitavik.LogEvent.InstanceCreator(), new valmebex.mitavik.LogEvent.PropertyDeserializer());
		}
		
		[Modifiers(Modifiers.Synthetic | Modifiers.Static)]
		[LineNumberTable(8)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static valmebex.mitavik.LogLevel accessStringToLogLevel(string arg0)
		{
			// Lets the nested PropertyDeserializer use the private string-to-level converter.
			return LogEvent.stringToLogLevel(arg0);
		}
		
		[LineNumberTable(306)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual string toJson()
		{
			return valmebex.mitavik.LogEvent.toJson(this);
		}
		
		[Modifiers(Modifiers.Synthetic | Modifiers.Static)]
		[LineNumberTable(8)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static string accessLogLevelToString(valmebex.mitavik.LogLevel arg0)
		{
			// Lets the nested PropertySerializer use the private level-to-string converter.
			return LogEvent.logLevelToString(arg0);
		}
		
		[LineNumberTable(new byte[] { 159, 87, 98, 104 })]
		private void setLogLevel(valmebex.mitavik.LogLevel value)
		{
			this._logLevel = value;
		}
		
		[SpecialName]
		[Signature("Ljava/lang/Object;Lfm/mitavik/IFunction0<Lfm/mitavik/LogEvent;>;")]
		[EnclosingMethod(null, "fromJson", "(Ljava.lang.String;)Lfm.mitavik.LogEvent;")]
		internal sealed class InstanceCreator : global::java.lang.Object, valmebex.mitavik.IFunction0
		{
			[LineNumberTable(28)]
			[MethodImpl(MethodImplOptions.NoInlining)]
			public valmebex.mitavik.LogEvent invoke()
			{
				// Uses the marker constructor; the null argument is never read.
				return new valmebex.mitavik.LogEvent((valmebex.mitavik.LogEvent.InstanceCreator) null);
			}
			
			[LineNumberTable(26)]
			[MethodImpl(MethodImplOptions.NoInlining)]
			internal InstanceCreator()
			{
			}
			
			[Modifiers(Modifiers.Synthetic | Modifiers.Bridge | Modifiers.Public)]
			[LineNumberTable(26)]
			[MethodImpl(MethodImplOptions.NoInlining)]
			object valmebex.mitavik.IFunction0.invoke()
			{
				// Untyped interface entry point that forwards to the typed invoke.
				return this.invoke();
			}
		}
		
		[SpecialName]
		[Signature("Ljava/lang/Object;Lfm/mitavik/IAction3<Lfm/mitavik/LogEvent;Ljava/lang/String;Ljava/lang/String;>;")]
		[EnclosingMethod(null, "fromJson", "(Ljava.lang.String;)Lfm.mitavik.LogEvent;")]
		internal sealed class PropertyDeserializer : global::java.lang.Object, valmebex.mitavik.IAction3
		{
			[LineNumberTable(30)]
			[MethodImpl(MethodImplOptions.NoInlining)]
			internal PropertyDeserializer()
			{
			}
			
			[LineNumberTable(new byte[] { 159, 134, 66, 99, 142, 114, 134, 142, 109, 134, 142, 109, 134, 142, 
				114, 131, 142, 109, 131, 142, 114, 131, 142, 212 })]
			[MethodImpl(MethodImplOptions.NoInlining)]
			public void invoke(valmebex.mitavik.LogEvent logEvent, string key, string serializedValue)
			{
				// Keys are compared case-sensitively and an unknown key matches no branch, so
				// extra JSON properties are skipped without error.
				if (global::java.lang.String.instancehelper_equals(key, "timestamp")) {
					logEvent.setTimestamp(valmebex.mitavik.Iso8601Timestamp.iso8601ToDateTime(valmebex.mitavik.JsonSerializer.deserializeString(serializedValue)));
				} else if (global::java.lang.String.instancehelper_equals(key, "tag")) {
					logEvent.setTag(valmebex.mitavik.JsonSerializer.deserializeString(serializedValue));
				} else if (global::java.lang.String.instancehelper_equals(key, "scope")) {
					logEvent.setScope(valmebex.mitavik.JsonSerializer.deserializeString(serializedValue));
				} else if (global::java.lang.String.instancehelper_equals(key, "level")) {
					// An unrecognised level string becomes None through stringToLogLevel.
					logEvent.setLevel(valmebex.mitavik.LogEvent.accessStringToLogLevel(valmebex.mitavik.JsonSerializer.deserializeString(serializedValue)));
				} else if (global::java.lang.String.instancehelper_equals(key, "message")) {
					logEvent.setMessage(valmebex.mitavik.JsonSerializer.deserializeString(serializedValue));
				} else if (global::java.lang.String.instancehelper_equals(key, "exception")) {
					// Only the message text is stored in the JSON. The restored exception is
					// therefore a plain java.lang.Exception carrying that message, not the
					// original type or stack trace.
					logEvent.setException(new global::java.lang.Exception(valmebex.mitavik.JsonSerializer.deserializeString(serializedValue)));
				} else if (global::java.lang.String.instancehelper_equals(key, "threadId")) {
					logEvent.setThreadId(valmebex.mitavik.JsonSerializer.deserializeLong(serializedValue).getValue());
				}
			}
			
			[Modifiers(Modifiers.Synthetic | Modifiers.Bridge | Modifiers.Public)]
			[LineNumberTable(30)]
			[MethodImpl(MethodImplOptions.NoInlining)]
			public void invoke(object obj1, object obj2, object obj3)
			{
				// Casts from the untyped interface; arguments of any other type throw
				// InvalidCastException.
				this.invoke((valmebex.mitavik.LogEvent) obj1, (string) obj2, (string) obj3);
			}
		}
		
		[SpecialName]
		[Signature("Ljava/lang/Object;Lfm/mitavik/IAction2<Lfm/mitavik/LogEvent;Ljava/util/HashMap<Ljava/lang/String;Ljava/lang/String;>;>;")]
		[EnclosingMethod(null, "toJson", "(Lfm.mitavik.LogEvent;)Ljava.lang.String;")]
		internal sealed class PropertySerializer : global::java.lang.Object, valmebex.mitavik.IAction2
		{
			/// <summary>
			/// Event captured at construction; invoke reads every value from here rather than from
			/// its le parameter.
			/// </summary>
			[Modifiers(Modifiers.Synthetic | Modifiers.Final)]
			internal valmebex.mitavik.LogEvent logEvent_;
			
			[LineNumberTable(317)]
			[MethodImpl(MethodImplOptions.NoInlining)]
			internal PropertySerializer(valmebex.mitavik.LogEvent logEvent_)
			{
				this.logEvent_ = logEvent_;
			}
			
			[Signature("(Lfm/mitavik/LogEvent;Ljava/util/HashMap<Ljava/lang/String;Ljava/lang/String;>;)V")]
			[LineNumberTable(new byte[] { 159, 63, 162, 127, 8, 110, 159, 3, 110, 159, 3, 127, 8, 110, 159, 
				3, 110, 159, 8, 127, 8 })]
			[MethodImpl(MethodImplOptions.NoInlining)]
			public void invoke(valmebex.mitavik.LogEvent le, global::java.util.HashMap jsonObj)
			{
				// timestamp, level and threadId are written on every call. tag, scope, message and
				// exception are written only when not null, so for those fields a reader finds the
				// key absent.
				valmebex.mitavik.HashMapExtensions.@set(valmebex.mitavik.HashMapExtensions.getItem(jsonObj), "timestamp", valmebex.mitavik.JsonSerializer.serializeString(valmebex.mitavik.Iso8601Timestamp.dateTimeToIso8601(this.logEvent_.getTimestamp())));
				if (this.logEvent_.getTag() != null)
				{
					valmebex.mitavik.HashMapExtensions.@set(valmebex.mitavik.HashMapExtensions.getItem(jsonObj), "tag", valmebex.mitavik.JsonSerializer.serializeString(this.logEvent_.getTag()));
				}
				if (this.logEvent_.getScope() != null)
				{
					valmebex.mitavik.HashMapExtensions.@set(valmebex.mitavik.HashMapExtensions.getItem(jsonObj), "scope", valmebex.mitavik.JsonSerializer.serializeString(this.logEvent_.getScope()));
				}
				// Written as the lowercase name, e.g. Error becomes "error", which
				// PropertyDeserializer maps back to Error.
				valmebex.mitavik.HashMapExtensions.@set(valmebex.mitavik.HashMapExtensions.getItem(jsonObj), "level", valmebex.mitavik.JsonSerializer.serializeString(valmebex.mitavik.LogEvent.accessLogLevelToString(this.logEvent_.getLevel())));
				if (this.logEvent_.getMessage() != null)
				{
					valmebex.mitavik.HashMapExtensions.@set(valmebex.mitavik.HashMapExtensions.getItem(jsonObj), "message", valmebex.mitavik.JsonSerializer.serializeString(this.logEvent_.getMessage()));
				}
				if (this.logEvent_.getException() != null)
				{
					// Writes only the exception's message, which is all that PropertyDeserializer
					// can restore.
					valmebex.mitavik.HashMapExtensions.@set(valmebex.mitavik.HashMapExtensions.getItem(jsonObj), "exception", valmebex.mitavik.JsonSerializer.serializeString(global::java.lang.Throwable.instancehelper_getMessage((global::System.Exception) this.logEvent_.getException())));
				}
				// The thread id is wrapped in a NullableLong because that is the type
				// serializeLong takes.
				valmebex.mitavik.HashMapExtensions.@set(valmebex.mitavik.HashMapExtensions.getItem(jsonObj), "threadId", valmebex.mitavik.JsonSerializer.serializeLong(new valmebex.mitavik.NullableLong(this.logEvent_.getThreadId())));
			}
			
			[Modifiers(Modifiers.Synthetic | Modifiers.Bridge | Modifiers.Public)]
			[LineNumberTable(317)]
			[MethodImpl(MethodImplOptions.NoInlining)]
			public void invoke(object obj1, object obj2)
			{
				// Casts from the untyped interface; arguments of any other type throw
				// InvalidCastException.
				this.invoke((valmebex.mitavik.LogEvent) obj1, (global::java.util.HashMap) obj2);
			}
		}
	}
}
