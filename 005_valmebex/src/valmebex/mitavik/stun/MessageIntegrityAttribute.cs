/*
 * Builds, parses and checks STUN message attributes, and describes STUN error responses. The
 * MESSAGE-INTEGRITY attribute computes an HMAC-SHA1 over a separate message buffer. While it does
 * so, it rewrites that buffer's length field and restores it afterwards. The nonce, realm and
 * software attributes carry UTF-8 text capped at 127 characters. MessageType maps the four STUN
 * message classes to assigned values 1 to 4 and back through a static lookup table. Each error
 * class binds one error code and, when no message was given, fills in a default text the first
 * time a description is requested.
 */
using System;
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using ikvm.@internal;
using IKVM.Runtime;

namespace valmebex.mitavik.stun
{
	/// <summary>
	/// Attribute whose 20-byte value is an HMAC-SHA1 of the enclosing message. An instance built
	/// with a key is meant for writing. One built by readValueFrom holds the received value and no
	/// key, so it can only be checked with isValid, and writeValueTo on it throws. Either way,
	/// setMessageBuffer must be called first.
	/// </summary>
	public class MessageIntegrityAttribute : Attribute
	{
		/// <summary>
		/// Key used by writeValueTo. isValid takes its key as a parameter instead, so this field
		/// plays no part in checking.
		/// </summary>
		private byte[] _keyBuffer;

		/// <summary>
		/// Bytes the MAC is computed over. Its 16-bit length field at offset 2 is overwritten and
		/// then restored during each computation, so nothing else should read the buffer while a
		/// computation runs.
		/// </summary>
		private DataBuffer _messageBuffer;

		/// <summary>
		/// MAC read off the wire. It is null for instances created through the public constructor,
		/// which makes isValid return false for them.
		/// </summary>
		private DataBuffer _valueBuffer;

		[LineNumberTable(new byte[] {
			159, 121, 98, 105, 104
		})]
		public MessageIntegrityAttribute(byte[] keyBuffer) : base()
		{
			this._keyBuffer = keyBuffer;
		}

		[LineNumberTable(new byte[] {
			159, 127, 162, 105, 150, 99, 142, 127,
			4, 191, 22, 111, 36, 99, 99
		})]
		public virtual bool isValid(byte[] keyBuffer)
		{
			// Unlike writeValueTo, there is no key check here, since the caller supplies the key.
			if (this.getMessageBuffer() == null)
			{
				global::java.lang.Exception ex = new global::java.lang.Exception("Message buffer must be set before writing message-integrity attribute.");
				throw new global::java.lang.RuntimeException(ex);
			}
			int lengthOffset = 2;
			// Saved so the finally block can put the buffer back exactly as it was, even when the
			// MAC computation throws.
			int originalLength = this.getMessageBuffer().read16(lengthOffset);
			bool result;
			try
			{
				// The length field must count the bytes after the 20-byte header, up to and
				// including this attribute. For example, a 60-byte message buffer (header plus 40
				// bytes of earlier attributes) and a getLength() of 24 give 60 - 20 + 24 = 64.
				this.getMessageBuffer().write16(this.getMessageBuffer().getLength() - 20 + this.getLength(), lengthOffset);
				// Recomputes the MAC with the given key over the adjusted message and compares it
				// byte for byte with the received value.
				result = (this._valueBuffer != null && this._valueBuffer.sequenceEquals(MacContextBase.compute(MacType.HmacSha1, DataBuffer.wrap(keyBuffer), this.getMessageBuffer())));
			}
			finally
			{
				// Restoring here keeps the caller's buffer unchanged whether the comparison
				// succeeds, fails or throws.
				this.getMessageBuffer().write16(originalLength, lengthOffset);
			}
			return result;
		}

		[LineNumberTable(new byte[] {
			159, 116, 66, 103, 111, 104
		})]
		public static MessageIntegrityAttribute readValueFrom(DataBuffer buffer, int offset, int length, DataBuffer messageBuffer)
		{
			MessageIntegrityAttribute messageIntegrityAttribute = new MessageIntegrityAttribute();
			// Keeps a view of the received bytes, length bytes starting at offset, for the later
			// comparison in isValid.
			messageIntegrityAttribute._valueBuffer = buffer.subset(offset, length);
			// The message buffer is stored because isValid needs it. No key is set, so this
			// instance cannot be written.
			messageIntegrityAttribute.setMessageBuffer(messageBuffer);
			return messageIntegrityAttribute;
		}

		[LineNumberTable(new byte[] {
			159, 113, 66, 104
		})]
		public virtual void setMessageBuffer(DataBuffer value)
		{
			this._messageBuffer = value;
		}

		[LineNumberTable(26)]
		public virtual DataBuffer getMessageBuffer()
		{
			return this._messageBuffer;
		}

		[LineNumberTable(new byte[] {
			159, 120, 130, 105
		})]
		private MessageIntegrityAttribute() : base()
		{
		}

		[LineNumberTable(35)]
		public override int getTypeValue()
		{
			return Attribute.getMessageIntegrityType();
		}

		[LineNumberTable(45)]
		protected internal override int getValueLength()
		{
			// Fixed at 20 because an HMAC-SHA1 output is always 20 bytes.
			return 20;
		}

		[LineNumberTable(128)]
		public override string toString()
		{
			return "MESSAGE-INTEGRITY";
		}

		[LineNumberTable(new byte[] {
			159, 108, 162, 105, 150, 105, 150, 99,
			142, 127, 4, 191, 8, 111, 36, 99,
			99
		})]
		protected internal override void writeValueTo(DataBuffer buffer, int offset)
		{
			// Both checks run before the length field is touched, so a failure here leaves the
			// message buffer unmodified.
			if (this._keyBuffer == null)
			{
				global::java.lang.Exception ex = new global::java.lang.Exception("Key buffer must be set before writing message-integrity attribute.");
				throw new global::java.lang.RuntimeException(ex);
			}
			if (this.getMessageBuffer() == null)
			{
				global::java.lang.Exception ex2 = new global::java.lang.Exception("Message buffer must be set before writing message-integrity attribute.");
				throw new global::java.lang.RuntimeException(ex2);
			}
			int lengthOffset = 2;
			int originalLength = this.getMessageBuffer().read16(lengthOffset);
			try
			{
				// Uses the same length adjustment as isValid, so a value written here verifies
				// there when the key and the message bytes are the same.
				this.getMessageBuffer().write16(this.getMessageBuffer().getLength() - 20 + this.getLength(), lengthOffset);
				// The MAC bytes go into the output buffer at offset. The message buffer only has
				// its length field changed, and only until the finally block runs.
				buffer.write(MacContextBase.compute(MacType.HmacSha1, DataBuffer.wrap(this._keyBuffer), this.getMessageBuffer()), offset);
			}
			finally
			{
				this.getMessageBuffer().write16(originalLength, lengthOffset);
			}
		}
	}
}

namespace valmebex.mitavik.stun
{
	/// <summary>
	/// Enum of STUN message classes, each with an assigned value: Request 1, Indication 2,
	/// SuccessResponse 3, ErrorResponse 4. The ordinals 0 to 3 are separate from these values.
	/// </summary>
	[global::IKVM.Attributes.Signature("Ljava/lang/Enum<Lfm/mitavik/stun/MessageType;>;")]
	[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Super | global::IKVM.Attributes.Modifiers.Enum)]
	[Serializable]
	public sealed class MessageType : global::java.lang.Enum
	{
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
		internal static global::valmebex.mitavik.stun.MessageType _request;

		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
		internal static global::valmebex.mitavik.stun.MessageType _indication;

		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
		internal static global::valmebex.mitavik.stun.MessageType _successResponse;

		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
		internal static global::valmebex.mitavik.stun.MessageType _errorResponse;

		/// <summary>
		/// Assigned value returned by getAssignedValue and used as the key in lookup.
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Private | global::IKVM.Attributes.Modifiers.Final)]
		private int value;

		/// <summary>
		/// Maps each assigned value, boxed as an Integer, to its constant. It is filled once in the
		/// static constructor.
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Private | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final)]
		[global::IKVM.Attributes.Signature("Ljava/util/Map<Ljava/lang/Integer;Lfm/mitavik/stun/MessageType;>;")]
		private static global::java.util.Map lookup;

		/// <summary>
		/// Holds the constants in declaration order. values() hands out copies of it.
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Private | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Synthetic)]
		private static global::valmebex.mitavik.stun.MessageType[] enumValues;

		[LineNumberTable(new byte[] {
			159, 133, 66, 107, 104
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.Signature("(I)V")]
		private MessageType(string str, int i, int value) : base(str, i)
		{
			this.value = value;
			GC.KeepAlive(this);
		}

		[LineNumberTable(46)]
		public int getAssignedValue()
		{
			return this.value;
		}

		[LineNumberTable(new byte[] {
			159, 139, 130, 242, 70, 242, 70, 242,
			70, 242, 40, 255, 13, 97, 139, 127,
			6, 122
		})]
		static MessageType()
		{
			global::valmebex.mitavik.stun.MessageType._request = new global::valmebex.mitavik.stun.MessageType("Request", 0, 1);
			global::valmebex.mitavik.stun.MessageType._indication = new global::valmebex.mitavik.stun.MessageType("Indication", 1, 2);
			global::valmebex.mitavik.stun.MessageType._successResponse = new global::valmebex.mitavik.stun.MessageType("SuccessResponse", 2, 3);
			global::valmebex.mitavik.stun.MessageType._errorResponse = new global::valmebex.mitavik.stun.MessageType("ErrorResponse", 3, 4);
			// The array is built after all four constants exist, so it holds no nulls.
			global::valmebex.mitavik.stun.MessageType.enumValues = new global::valmebex.mitavik.stun.MessageType[]
			{
				global::valmebex.mitavik.stun.MessageType._request,
				global::valmebex.mitavik.stun.MessageType._indication,
				global::valmebex.mitavik.stun.MessageType._successResponse,
				global::valmebex.mitavik.stun.MessageType._errorResponse
			};
			global::valmebex.mitavik.stun.MessageType.lookup = new global::java.util.HashMap();
			// Visits every constant of the enum and indexes it by assigned value. If two constants
			// ever shared a value, the later one would replace the earlier one in the map.
			global::java.util.Iterator iterator = global::java.util.EnumSet.allOf(ClassLiteral<global::valmebex.mitavik.stun.MessageType>.Value).iterator();
			while (iterator.hasNext())
			{
				global::valmebex.mitavik.stun.MessageType messageType = (global::valmebex.mitavik.stun.MessageType)iterator.next();
				global::valmebex.mitavik.stun.MessageType.lookup.put(global::java.lang.Integer.valueOf(messageType.getAssignedValue()), messageType);
			}
		}

		[LineNumberTable(8)]
		public static MessageType[] values()
		{
			// Cloned so a caller who changes the returned array cannot alter the internal one.
			return (global::valmebex.mitavik.stun.MessageType[])global::valmebex.mitavik.stun.MessageType.enumValues.Clone();
		}

		[LineNumberTable(8)]
		public static MessageType valueOf(string name)
		{
			// Matches the constant name, such as "Request", not the assigned value. An unknown
			// name makes Enum.valueOf throw.
			return (MessageType)global::java.lang.Enum.valueOf(ClassLiteral<global::valmebex.mitavik.stun.MessageType>.Value, name);
		}

		[LineNumberTable(48)]
		public static MessageType getByAssignedValue(int value)
		{
			// Returns null for any value outside 1 to 4, because HashMap.get returns null for a
			// missing key. For example, getByAssignedValue(3) gives SuccessResponse and
			// getByAssignedValue(5) gives null.
			return (MessageType)global::valmebex.mitavik.stun.MessageType.lookup.get(global::java.lang.Integer.valueOf(value));
		}

		public static global::valmebex.mitavik.stun.MessageType Request
		{
			[HideFromJava]
			get { return global::valmebex.mitavik.stun.MessageType._request; }
		}

		public static global::valmebex.mitavik.stun.MessageType Indication
		{
			[HideFromJava]
			get { return global::valmebex.mitavik.stun.MessageType._indication; }
		}

		public static global::valmebex.mitavik.stun.MessageType SuccessResponse
		{
			[HideFromJava]
			get { return global::valmebex.mitavik.stun.MessageType._successResponse; }
		}

		public static global::valmebex.mitavik.stun.MessageType ErrorResponse
		{
			[HideFromJava]
			get { return global::valmebex.mitavik.stun.MessageType._errorResponse; }
		}

		/// <summary>
		/// Plain .NET enum listing the same four names in the same order. Its members' numeric
		/// values 0 to 3 follow the ordinals, not the assigned values.
		/// </summary>
		[Serializable]
		[HideFromJava]
		public enum __Enum
		{
			Request,
			Indication,
			SuccessResponse,
			ErrorResponse
		}
	}
}

namespace valmebex.mitavik.stun
{
	/// <summary>
	/// Error for a 432 Missing Username response, bound to ErrorCode.StunMissingUsername.
	/// </summary>
	public class MissingUsernameError : valmebex.mitavik.stun.Error
	{
		[LineNumberTable(new byte[] {
			159, 135, 130, 111
		})]
		public MissingUsernameError(string message) : base(valmebex.mitavik.ErrorCode.StunMissingUsername, message)
		{
		}

		[LineNumberTable(new byte[] {
			159, 139, 162, 109, 105, 140, 104
		})]
		public override string getDescription()
		{
			string code = base.getErrorCode().toString();
			// A null message is replaced by a default once and stored, so later getMessage calls
			// also return the default.
			if (base.getMessage() == null)
			{
				base.setMessage("Server responded with 432 Missing Username.");
			}
			string message = base.getMessage();
			// Joins the code text and the trimmed message with a single space, for example the
			// code text followed by " Server responded with 432 Missing Username.".
			return valmebex.StringExtensions.concat(code, " ", global::java.lang.String.instancehelper_trim(message));
		}

		[LineNumberTable(new byte[] {
			159, 133, 162, 106
		})]
		public MissingUsernameError() : this(null)
		{
		}
	}
}

namespace valmebex.mitavik.stun
{
	/// <summary>
	/// Text attribute holding a nonce of at most 127 characters, written as the UTF-8 bytes of the
	/// value.
	/// </summary>
	public class NonceAttribute : Attribute
	{
		private string _value;

		[LineNumberTable(30)]
		public virtual string getValue()
		{
			return this._value;
		}

		[LineNumberTable(new byte[] {
			159, 130, 130, 105, 106
		})]
		public NonceAttribute(string value) : base()
		{
			this.setValue(value);
		}

		[LineNumberTable(new byte[] {
			159, 125, 66, 123, 110, 147, 103, 104
		})]
		public static NonceAttribute readValueFrom(DataBuffer buffer, int offset, int length)
		{
			// Decodes length bytes starting at the buffer's own index plus offset, so offset is
			// relative to the buffer's current view. The result is then trimmed of surrounding
			// whitespace.
			string value = global::java.lang.String.instancehelper_trim(valmebex.mitavik.Utf8.decode(buffer.getData(), buffer.getIndex() + offset, length));
			// Drops any trailing NUL characters, so a value such as "abc\0\0" becomes "abc".
			while (global::java.lang.String.instancehelper_endsWith(value, "\0"))
			{
				value = valmebex.StringExtensions.substring(value, 0, valmebex.StringExtensions.getLength(value) - 1);
			}
			// The value goes through setValue, so a received nonce longer than 127 characters
			// throws, just as one passed to the public constructor does.
			NonceAttribute nonceAttribute = new NonceAttribute();
			nonceAttribute.setValue(value);
			return nonceAttribute;
		}

		[LineNumberTable(new byte[] {
			159, 122, 162, 107, 150, 104
		})]
		public virtual void setValue(string value)
		{
			// The limit counts characters, while getValueLength counts UTF-8 bytes. For example,
			// 127 copies of "é" pass this check but encode to 254 bytes.
			if (valmebex.StringExtensions.getLength(value) > 127)
			{
				global::java.lang.Exception ex = new global::java.lang.Exception("value must have fewer than 128 characters.");
				throw new global::java.lang.RuntimeException(ex);
			}
			this._value = value;
		}

		[LineNumberTable(new byte[] {
			159, 129, 162, 105
		})]
		private NonceAttribute() : base()
		{
		}

		[LineNumberTable(21)]
		public override int getTypeValue()
		{
			return Attribute.getNonceType();
		}

		[LineNumberTable(40)]
		protected internal override int getValueLength()
		{
			// Counts bytes rather than characters, matching what writeValueTo emits.
			return valmebex.mitavik.Utf8.getByteCount(this.getValue());
		}

		[LineNumberTable(98)]
		public override string toString()
		{
			return valmebex.StringExtensions.format("NONCE {0}", new object[]
			{
				this.getValue()
			});
		}

		[LineNumberTable(new byte[] {
			159, 115, 98, 117
		})]
		protected internal override void writeValueTo(DataBuffer buffer, int offset)
		{
			// Writes exactly getValueLength() bytes starting at offset.
			buffer.writeBytes(valmebex.mitavik.Utf8.encode(this.getValue()), offset);
		}
	}
}

namespace valmebex.mitavik.stun
{
	/// <summary>
	/// Realm attribute. Reading, the 127-character limit and UTF-8 writing follow the same steps as
	/// in NonceAttribute.
	/// </summary>
	public class RealmAttribute : Attribute
	{
		private string _value;

		[LineNumberTable(new byte[] {
			159, 124, 66, 105, 106
		})]
		public RealmAttribute(string value) : base()
		{
			this.setValue(value);
		}

		[LineNumberTable(33)]
		public virtual string getValue()
		{
			return this._value;
		}

		[LineNumberTable(new byte[] {
			159, 128, 66, 123, 110, 147, 103, 104
		})]
		public static RealmAttribute readValueFrom(DataBuffer buffer, int offset, int length)
		{
			// Same decode, trim and NUL stripping as NonceAttribute.readValueFrom, with the result
			// checked by setValue.
			string value = global::java.lang.String.instancehelper_trim(valmebex.mitavik.Utf8.decode(buffer.getData(), buffer.getIndex() + offset, length));
			while (global::java.lang.String.instancehelper_endsWith(value, "\0"))
			{
				value = valmebex.StringExtensions.substring(value, 0, valmebex.StringExtensions.getLength(value) - 1);
			}
			RealmAttribute realmAttribute = new RealmAttribute();
			realmAttribute.setValue(value);
			return realmAttribute;
		}

		[LineNumberTable(new byte[] {
			159, 123, 98, 105
		})]
		private RealmAttribute() : base()
		{
		}

		[LineNumberTable(new byte[] {
			159, 121, 130, 107, 150, 104
		})]
		public virtual void setValue(string value)
		{
			// Counts characters, not the UTF-8 bytes that getValueLength reports.
			if (valmebex.StringExtensions.getLength(value) > 127)
			{
				global::java.lang.Exception ex = new global::java.lang.Exception("value must have fewer than 128 characters.");
				throw new global::java.lang.RuntimeException(ex);
			}
			this._value = value;
		}

		[LineNumberTable(24)]
		public override int getTypeValue()
		{
			return Attribute.getRealmType();
		}

		[LineNumberTable(43)]
		protected internal override int getValueLength()
		{
			return valmebex.mitavik.Utf8.getByteCount(this.getValue());
		}

		[LineNumberTable(101)]
		public override string toString()
		{
			return valmebex.StringExtensions.format("REALM {0}", new object[]
			{
				this.getValue()
			});
		}

		[LineNumberTable(new byte[] {
			159, 114, 66, 117
		})]
		protected internal override void writeValueTo(DataBuffer buffer, int offset)
		{
			buffer.writeBytes(valmebex.mitavik.Utf8.encode(this.getValue()), offset);
		}
	}
}

namespace valmebex.mitavik.stun
{
	/// <summary>
	/// Error for a 500 Server Error response, bound to ErrorCode.StunServerError. getDescription
	/// substitutes and stores a default message when none was given.
	/// </summary>
	public class ServerError : valmebex.mitavik.stun.Error
	{
		[LineNumberTable(new byte[] {
			159, 135, 130, 115
		})]
		public ServerError(string message) : base(valmebex.mitavik.ErrorCode.StunServerError, message)
		{
		}

		[LineNumberTable(new byte[] {
			159, 139, 162, 109, 105, 140, 104
		})]
		public override string getDescription()
		{
			string code = base.getErrorCode().toString();
			if (base.getMessage() == null)
			{
				base.setMessage("Server responded with 500 Server Error.");
			}
			string message = base.getMessage();
			return valmebex.StringExtensions.concat(code, " ", global::java.lang.String.instancehelper_trim(message));
		}

		[LineNumberTable(new byte[] {
			159, 133, 162, 106
		})]
		public ServerError() : this(null)
		{
		}
	}
}

namespace valmebex.mitavik.stun
{
	/// <summary>
	/// Attribute carrying the sending software's text, handled like the nonce and realm attributes.
	/// It is UTF-8 on the wire, trimmed with trailing NULs removed on read, and capped at 127
	/// characters by setValue.
	/// </summary>
	public class SoftwareAttribute : Attribute
	{
		private string _value;

		[LineNumberTable(new byte[] {
			159, 128, 98, 123, 110, 147, 103, 104
		})]
		public static SoftwareAttribute readValueFrom(DataBuffer buffer, int offset, int length)
		{
			// The offset is added to buffer.getIndex(), so it is relative to the view of the
			// buffer passed in, not to the start of its data array.
			string value = global::java.lang.String.instancehelper_trim(valmebex.mitavik.Utf8.decode(buffer.getData(), buffer.getIndex() + offset, length));
			while (global::java.lang.String.instancehelper_endsWith(value, "\0"))
			{
				value = valmebex.StringExtensions.substring(value, 0, valmebex.StringExtensions.getLength(value) - 1);
			}
			SoftwareAttribute softwareAttribute = new SoftwareAttribute();
			softwareAttribute.setValue(value);
			return softwareAttribute;
		}

		[LineNumberTable(34)]
		public virtual string getValue()
		{
			return this._value;
		}

		[LineNumberTable(new byte[] {
			159, 122, 66, 105
		})]
		private SoftwareAttribute() : base()
		{
		}

		[LineNumberTable(new byte[] {
			159, 124, 98, 107, 150, 104
		})]
		public virtual void setValue(string value)
		{
			// Counts characters, so a value that passes may still encode to more than 127 bytes.
			if (valmebex.StringExtensions.getLength(value) > 127)
			{
				global::java.lang.Exception ex = new global::java.lang.Exception("value must have fewer than 128 characters.");
				throw new global::java.lang.RuntimeException(ex);
			}
			this._value = value;
		}

		[LineNumberTable(24)]
		public override int getTypeValue()
		{
			return Attribute.getSoftwareType();
		}

		[LineNumberTable(44)]
		protected internal override int getValueLength()
		{
			return valmebex.mitavik.Utf8.getByteCount(this.getValue());
		}

		[LineNumberTable(new byte[] {
			159, 120, 162, 105, 106
		})]
		public SoftwareAttribute(string value) : base()
		{
			this.setValue(value);
		}

		[LineNumberTable(104)]
		public override string toString()
		{
			return valmebex.StringExtensions.format("SOFTWARE {0}", new object[]
			{
				this.getValue()
			});
		}

		[LineNumberTable(new byte[] {
			159, 114, 162, 117
		})]
		protected internal override void writeValueTo(DataBuffer buffer, int offset)
		{
			buffer.writeBytes(valmebex.mitavik.Utf8.encode(this.getValue()), offset);
		}
	}
}

namespace valmebex.mitavik.stun
{
	/// <summary>
	/// Error for a 430 Stale Credentials response, bound to ErrorCode.StunStaleCredentials.
	/// </summary>
	public class StaleCredentialsError : valmebex.mitavik.stun.Error
	{
		[LineNumberTable(new byte[] {
			159, 135, 130, 111
		})]
		public StaleCredentialsError(string message) : base(valmebex.mitavik.ErrorCode.StunStaleCredentials, message)
		{
		}

		[LineNumberTable(new byte[] {
			159, 139, 162, 109, 105, 140, 104
		})]
		public override string getDescription()
		{
			string code = base.getErrorCode().toString();
			// As in the other error classes, the default is written back with setMessage, so
			// building the description changes the error the first time it runs.
			if (base.getMessage() == null)
			{
				base.setMessage("Server responded with 430 Stale Credentials.");
			}
			string message = base.getMessage();
			return valmebex.StringExtensions.concat(code, " ", global::java.lang.String.instancehelper_trim(message));
		}

		[LineNumberTable(new byte[] {
			159, 133, 162, 106
		})]
		public StaleCredentialsError() : this(null)
		{
		}
	}
}

namespace valmebex.mitavik.stun
{
	/// <summary>
	/// Error for a 438 Stale Nonce response that also carries the response's nonce and realm
	/// attributes; either may be null.
	/// </summary>
	public class StaleNonceError : valmebex.mitavik.stun.Error
	{
		/// <summary>
		/// Nonce from the response. It is set only through the constructor, since setNonce is
		/// private.
		/// </summary>
		private valmebex.mitavik.stun.NonceAttribute _nonce;

		private valmebex.mitavik.stun.RealmAttribute _realm;

		[LineNumberTable(33)]
		public virtual valmebex.mitavik.stun.NonceAttribute getNonce()
		{
			return this._nonce;
		}

		[LineNumberTable(42)]
		public virtual valmebex.mitavik.stun.RealmAttribute getRealm()
		{
			return this._realm;
		}

		[LineNumberTable(new byte[] {
			159, 124, 98, 111, 104, 106
		})]
		public StaleNonceError(string message, valmebex.mitavik.stun.NonceAttribute nonce, valmebex.mitavik.stun.RealmAttribute realm) : base(valmebex.mitavik.ErrorCode.StunStaleNonce, message)
		{
			this.setNonce(nonce);
			this.setRealm(realm);
		}

		[LineNumberTable(new byte[] {
			159, 131, 130, 104
		})]
		private void setNonce(valmebex.mitavik.stun.NonceAttribute value)
		{
			this._nonce = value;
		}

		[LineNumberTable(new byte[] {
			159, 130, 130, 104
		})]
		private void setRealm(valmebex.mitavik.stun.RealmAttribute value)
		{
			this._realm = value;
		}

		[LineNumberTable(new byte[] {
			159, 138, 162, 109, 105, 140, 104
		})]
		public override string getDescription()
		{
			string code = base.getErrorCode().toString();
			if (base.getMessage() == null)
			{
				base.setMessage("Server responded with 438 Stale Nonce.");
			}
			string message = base.getMessage();
			// Appends " Nonce: " and " Realm: " sections after the code and the trimmed message,
			// writing "missing" for an absent attribute. With no message, nonce "n1" and no realm,
			// the tail reads "Server responded with 438 Stale Nonce. Nonce: n1 Realm: missing".
			return valmebex.StringExtensions.concat(valmebex.StringExtensions.concat(valmebex.StringExtensions.concat(code, " ", global::java.lang.String.instancehelper_trim(message)), " Nonce: ", (this.getNonce() == null) ? "missing" : this.getNonce().getValue()), " Realm: ", (this.getRealm() == null) ? "missing" : this.getRealm().getValue());
		}

		/// <summary>
		/// Passing a null message makes getDescription fall back to the default text.
		/// </summary>
		[LineNumberTable(new byte[] {
			159, 127, 98, 108
		})]
		public StaleNonceError(valmebex.mitavik.stun.NonceAttribute nonce, valmebex.mitavik.stun.RealmAttribute realm) : this(null, nonce, realm)
		{
		}

		/// <summary>
		/// Every field starts null, so the description reports both nonce and realm as "missing".
		/// </summary>
		[LineNumberTable(new byte[] {
			159, 121, 66, 108
		})]
		public StaleNonceError() : this(null, null, null)
		{
		}

		/// <summary>
		/// With no nonce or realm, the description still appends both sections, each reading
		/// "missing".
		/// </summary>
		[LineNumberTable(new byte[] {
			159, 119, 130, 108
		})]
		public StaleNonceError(string message) : this(message, null, null)
		{
		}
	}
}
