/*
 * Wraps a java.util.UUID so that identifiers can be created at random, parsed from and printed as
 * text, and converted to and from a 16-byte array. Equality compares the text forms, while hashing
 * and ordering use the wrapped UUID. The empty property returns one shared instance that is built
 * when the class loads.
 */
using System;
using java.lang;

namespace valmebex.mitavik
{
	public class Guid : java.lang.Object
	{
		public java.util.UUID uuid;
		internal static valmebex.mitavik.Guid _empty = new valmebex.mitavik.Guid("00000000-0000-0000-0000-000000000000");

		public static valmebex.mitavik.Guid newGuid()
		{
			return new valmebex.mitavik.Guid(java.util.UUID.randomUUID().toString());
		}

		public override string toString()
		{
			return uuid.toString();
		}

		public Guid(string s)
		{
			uuid = java.util.UUID.fromString(s);
		}

		/// <summary>
		/// Reads two 8-byte longs from the start of b in ByteBuffer's default big-endian order,
		/// first the high half and then the low half. Bytes past the sixteenth are ignored, and
		/// fewer than 16 bytes make getLong throw.
		/// </summary>
		public Guid(byte[] b)
		{
			java.nio.ByteBuffer byteBuffer = java.nio.ByteBuffer.wrap(b);
			uuid = new java.util.UUID(byteBuffer.getLong(), byteBuffer.getLong());
		}

		/// <summary>
		/// Does the reverse of the byte-array constructor, so new Guid(g.toByteArray()) equals g.
		/// </summary>
		public virtual byte[] toByteArray()
		{
			java.nio.ByteBuffer byteBuffer = java.nio.ByteBuffer.wrap(new byte[16]);
			byteBuffer.putLong(uuid.getMostSignificantBits());
			byteBuffer.putLong(uuid.getLeastSignificantBits());
			return byteBuffer.array();
		}

		public static string toString(valmebex.mitavik.Guid guid)
		{
			return guid.toString();
		}

		public override bool equals(object obj)
		{
			if (this == obj)
			{
				return true;
			}
			if (!(obj is valmebex.mitavik.Guid))
			{
				return false;
			}
			valmebex.mitavik.Guid guid = (valmebex.mitavik.Guid)obj;
			return java.lang.String.instancehelper_equals(guid.toString(), this.toString());
		}

		public override int hashCode()
		{
			return uuid.hashCode();
		}

		public virtual int compareTo(valmebex.mitavik.Guid guid)
		{
			return uuid.compareTo(guid.uuid);
		}

		public static valmebex.mitavik.Guid empty
		{
			get
			{
				return valmebex.mitavik.Guid._empty;
			}
		}
	}
}
