/*
 * Emulates Java-style enums for encryption modes and encryption policies, where each constant
 * carries an ordinal and a separate assigned integer. getByAssignedValue maps that integer back to
 * a constant through a HashMap that the static constructor fills. Alongside them sit a tick-count
 * helper and an Error that pairs an error code with an optional exception. Error becomes JSON
 * through JsonSerializer and a writer callback. It is read back through a creator that builds an
 * empty Error and a reader called once per property name, so only the code and the exception
 * message survive a round trip.
 */
using System;

#pragma warning disable 1591

namespace valmebex.mitavik
{
	#region Enums

	/// <summary>
	/// The static constructor builds five modes with ordinals 0–4 and assigned values 1–5, so
	/// getByAssignedValue(3) returns Aes128Weak. Ordinal and assigned value differ by one, so one
	/// cannot stand in for the other.
	/// </summary>
	[Serializable]
	public sealed class EncryptionMode : global::java.lang.Enum
	{
        // Names the callers use that no constant above carries: each is a constant of its own.
        public static readonly EncryptionMode Mki = new EncryptionMode("Mki", 10, 11);
        // The getter forms callers use: the SRTP crypto suite names (RFC 4568) of the modes below
        // (80- and 32-bit authentication tags).
        public static EncryptionMode getAesCM128HmacSha180() => Aes128Strong;
        public static EncryptionMode getAesCM128HmacSha132() => Aes128Weak;
        public static EncryptionMode getNullHmacSha180() => NullStrong;
        public static EncryptionMode getNullHmacSha132() => NullWeak;
        /// <summary>
        /// getNone returns the Null mode, whose assigned value is 1, not a null reference.
        /// </summary>
        public static EncryptionMode getNone() => Null;

		/// <summary>
		/// These back the properties below. They are the same instances held in allValues and
		/// lookup, so modes can be compared by reference.
		/// </summary>
		internal static EncryptionMode nullMode;

		internal static EncryptionMode aes128StrongMode;

		internal static EncryptionMode aes128WeakMode;

		internal static EncryptionMode nullStrongMode;

		internal static EncryptionMode nullWeakMode;

		private int value;

		/// <summary>
		/// Keyed by the boxed assigned value, not the ordinal.
		/// </summary>
		private static global::java.util.Map lookup;

		private static EncryptionMode[] allValues;

		private EncryptionMode(string name, int ordinal, int value)
			: base(name, ordinal)
		{
			this.value = value;
		}

		public int getAssignedValue()
		{
			return value;
		}

		public static EncryptionMode[] values()
		{
			// A copy, so callers cannot replace entries in the shared array. It holds only the
			// five modes built in the static constructor, not Mki.
			return (EncryptionMode[])allValues.Clone();
		}

		public static EncryptionMode valueOf(string name)
		{
			return (EncryptionMode)global::java.lang.Enum.valueOf((global::java.lang.Class)typeof(EncryptionMode), name);
		}

		public static EncryptionMode getByAssignedValue(int value)
		{
			// Mki's value 11 was never put into lookup, and neither was any other unlisted number.
			// HashMap.get then yields null, which the cast passes through.
			return (EncryptionMode)lookup.get(global::java.lang.Integer.valueOf(value));
		}

		static EncryptionMode()
		{
			nullMode = new EncryptionMode("Null", 0, 1);
			aes128StrongMode = new EncryptionMode("Aes128Strong", 1, 2);
			aes128WeakMode = new EncryptionMode("Aes128Weak", 2, 3);
			nullStrongMode = new EncryptionMode("NullStrong", 3, 4);
			nullWeakMode = new EncryptionMode("NullWeak", 4, 5);
			allValues = new EncryptionMode[] { nullMode, aes128StrongMode, aes128WeakMode, nullStrongMode, nullWeakMode };
			lookup = new global::java.util.HashMap();
			// Each assigned value here is distinct. If two modes shared one, put would keep the
			// later mode.
			foreach (EncryptionMode mode in allValues)
			{
				lookup.put(global::java.lang.Integer.valueOf(mode.getAssignedValue()), mode);
			}
		}

		public static EncryptionMode Null
		{
			get { return nullMode; }
		}

		public static EncryptionMode Aes128Strong
		{
			get { return aes128StrongMode; }
		}

		public static EncryptionMode Aes128Weak
		{
			get { return aes128WeakMode; }
		}

		public static EncryptionMode NullStrong
		{
			get { return nullStrongMode; }
		}

		public static EncryptionMode NullWeak
		{
			get { return nullWeakMode; }
		}
	}

	/// <summary>
	/// Required, Negotiated and Disabled get ordinals 0–2 and values 1–3. None (value 4) and
	/// RTP_ONLY (value 5) take the next ordinals but are left out of allValues and lookup. So
	/// values() has three entries, and getByAssignedValue(4) finds nothing.
	/// </summary>
	[Serializable]
	public sealed class EncryptionPolicy : global::java.lang.Enum
	{
        // Names the callers use that no constant above carries: each is a constant of its own.
        public static readonly EncryptionPolicy None = new EncryptionPolicy("None", 3, 4);
        public static readonly EncryptionPolicy RTP_ONLY = new EncryptionPolicy("RTP_ONLY", 4, 5);
		internal static EncryptionPolicy requiredPolicy;

		internal static EncryptionPolicy negotiatedPolicy;

		internal static EncryptionPolicy disabledPolicy;

		private int value;

		private static global::java.util.Map lookup;

		private static EncryptionPolicy[] allValues;

		private EncryptionPolicy(string name, int ordinal, int value)
			: base(name, ordinal)
		{
			this.value = value;
		}

		public int getAssignedValue()
		{
			return value;
		}

		public static EncryptionPolicy[] values()
		{
			return (EncryptionPolicy[])allValues.Clone();
		}

		public static EncryptionPolicy valueOf(string name)
		{
			return (EncryptionPolicy)global::java.lang.Enum.valueOf((global::java.lang.Class)typeof(EncryptionPolicy), name);
		}

		public static EncryptionPolicy getByAssignedValue(int value)
		{
			return (EncryptionPolicy)lookup.get(global::java.lang.Integer.valueOf(value));
		}

		static EncryptionPolicy()
		{
			requiredPolicy = new EncryptionPolicy("Required", 0, 1);
			negotiatedPolicy = new EncryptionPolicy("Negotiated", 1, 2);
			disabledPolicy = new EncryptionPolicy("Disabled", 2, 3);
			allValues = new EncryptionPolicy[] { requiredPolicy, negotiatedPolicy, disabledPolicy };
			lookup = new global::java.util.HashMap();
			foreach (EncryptionPolicy policy in allValues)
			{
				lookup.put(global::java.lang.Integer.valueOf(policy.getAssignedValue()), policy);
			}
		}

		public static EncryptionPolicy Required
		{
			get { return requiredPolicy; }
		}

		public static EncryptionPolicy Negotiated
		{
			get { return negotiatedPolicy; }
		}

		public static EncryptionPolicy Disabled
		{
			get { return disabledPolicy; }
		}
	}

	#endregion

	#region Classes

	public class Environment : global::java.lang.Object
	{
		public Environment() : base()
		{
		}

		public static int getTickCount()
		{
			// Ticks for the current moment, narrowed to int by the cast. A count beyond int's
			// range wraps, so only differences between nearby readings are meaningful.
			return (int)global::valmebex.mitavik.DateExtensions.getTicks(new global::java.util.Date());
		}
	}

	public class Error : global::java.lang.Object
	{
		private global::valmebex.mitavik.ErrorCode _errorCode;

		private global::java.lang.Exception _exception;

		public Error(global::valmebex.mitavik.ErrorCode errorCode, global::java.lang.Exception exception)
		{
			setErrorCode(errorCode);
			setException(exception);
		}

		public virtual void setException(global::java.lang.Exception value)
		{
			_exception = value;
		}

		public virtual void setErrorCode(global::valmebex.mitavik.ErrorCode value)
		{
			_errorCode = value;
		}

		/// <summary>
		/// Builds the text from the code's name, a space and the exception message, then ends it
		/// with a period. For example, a code printing Timeout with message "socket closed" gives
		/// "Timeout socket closed.".
		/// </summary>
		public virtual string getDescription()
		{
			string description = getErrorCode().toString();
			if (getException() != null)
			{
				description = global::valmebex.StringExtensions.concat(description, " ", global::java.lang.Throwable.instancehelper_getMessage(getException()));
			}
			description = global::valmebex.StringExtensions.trimEnd(description, new char[0]);
			// The end is trimmed first, so the period check looks at the last kept character. A
			// message already ending in "." gets no second one.
			if (!global::java.lang.String.instancehelper_endsWith(description, "."))
			{
				description = global::valmebex.StringExtensions.concat(description, ".");
			}
			return description;
		}

		public static string toJson(global::valmebex.mitavik.Error error)
		{
			// The writer is built around the same error passed as the object to serialize.
			return global::valmebex.mitavik.JsonSerializer.serializeObject(error, new global::valmebex.mitavik.Error.ErrorJsonWriter(error));
		}

		public static global::valmebex.mitavik.Error fromJson(string errorJson)
		{
			// The creator supplies a blank Error, and the reader fills it one property at a time.
			// Properties missing from the JSON leave their field null.
			return (global::valmebex.mitavik.Error)global::valmebex.mitavik.JsonSerializer.deserializeObject(errorJson, new global::valmebex.mitavik.Error.ErrorCreator(), new global::valmebex.mitavik.Error.ErrorJsonReader());
		}

		/// <summary>
		/// Private, and reached through ErrorCreator, so deserialization starts with both fields
		/// unset.
		/// </summary>
		private Error()
			: base()
		{
		}

		public virtual global::valmebex.mitavik.ErrorCode getErrorCode()
		{
			return _errorCode;
		}

		public virtual global::java.lang.Exception getException()
		{
			return _exception;
		}

		public virtual string toJson()
		{
			return global::valmebex.mitavik.Error.toJson(this);
		}

		public override string toString()
		{
			return getDescription();
		}

		internal sealed class ErrorCreator : global::java.lang.Object, global::valmebex.mitavik.IFunction0
		{
			internal ErrorCreator()
				: base()
			{
			}

			public global::valmebex.mitavik.Error invoke()
			{
				return new global::valmebex.mitavik.Error();
			}

			object global::valmebex.mitavik.IFunction0.invoke()
			{
				return invoke();
			}
		}

		internal sealed class ErrorJsonReader : global::java.lang.Object, global::valmebex.mitavik.IAction3
		{
			internal ErrorJsonReader()
				: base()
			{
			}

			public void invoke(global::valmebex.mitavik.Error error, string name, string valueJson)
			{
				// Names other than errorCode and exception are ignored, so extra JSON properties
				// do no harm.
				switch (name)
				{
				case "errorCode":
				{
					// -1 is only the holder's starting value. The code is set only when parsing
					// succeeds, so a non-integer value leaves errorCode unset.
					int assignedValue = -1;
					global::valmebex.mitavik.IntegerHolder integerHolder = new global::valmebex.mitavik.IntegerHolder(assignedValue);
					bool parsed = global::valmebex.mitavik.ParseAssistant.tryParseIntegerValue(valueJson, integerHolder);
					assignedValue = integerHolder.getValue();
					if (parsed)
					{
						error.setErrorCode(global::valmebex.mitavik.ErrorCode.getByAssignedValue(assignedValue));
					}
					break;
				}
				case "exception":
					// Only the message comes back, wrapped in a plain Exception. The original
					// exception type and stack trace are not part of the JSON.
					error.setException(new global::java.lang.Exception(global::valmebex.mitavik.JsonSerializer.deserializeString(valueJson)));
					break;
				}
			}

			public void invoke(object obj1, object obj2, object obj3)
			{
				// The untyped entry point that JsonSerializer calls through IAction3. It casts and
				// forwards to the typed overload.
				invoke((global::valmebex.mitavik.Error)obj1, (string)obj2, (string)obj3);
			}
		}

		internal sealed class ErrorJsonWriter : global::java.lang.Object, global::valmebex.mitavik.IAction2
		{
			internal global::valmebex.mitavik.Error error;

			internal ErrorJsonWriter(global::valmebex.mitavik.Error e)
				: base()
			{
				error = e;
			}

			/// <summary>
			/// Reads from the Error stored at construction, not from the e argument. toJson passes
			/// the same object for both, so they agree there.
			/// </summary>
			public void invoke(global::valmebex.mitavik.Error e, global::java.util.HashMap jsonObject)
			{
				global::valmebex.mitavik.HashMapExtensions.set(global::valmebex.mitavik.HashMapExtensions.getItem(jsonObject), "errorCode", global::valmebex.mitavik.JsonSerializer.serializeInteger(new global::valmebex.mitavik.NullableInteger(error.getErrorCode().getAssignedValue())));
				// The exception key is written only when there is an exception, so reading the
				// JSON back leaves the exception null.
				if (error.getException() != null)
				{
					global::valmebex.mitavik.HashMapExtensions.set(global::valmebex.mitavik.HashMapExtensions.getItem(jsonObject), "exception", global::valmebex.mitavik.JsonSerializer.serializeString(global::java.lang.Throwable.instancehelper_getMessage(error.getException())));
				}
			}

			public void invoke(object obj1, object obj2)
			{
				// The untyped entry point for IAction2. The jsonObject cast must succeed as a
				// HashMap.
				invoke((global::valmebex.mitavik.Error)obj1, (global::java.util.HashMap)obj2);
			}
		}
	}

	#endregion
}
