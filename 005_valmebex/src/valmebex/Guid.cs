/*
 * Wraps a java.util.UUID so that a value can be built from a canonical string or 16 bytes, turned
 * back into either form, created at random, compared and hashed. The byte form is big-endian, most
 * significant long first, which is ByteBuffer's default order, so toByteArray and the byte[]
 * constructor round-trip. Equality compares the string forms, while hashCode and compareTo defer
 * to the wrapped uuid.
 */
using System;
namespace valmebex
{
	public class Guid : java.lang.Object
	{
        /// <summary>
        /// Built once when the class loads and returned by the empty property, so every caller
        /// shares one instance.
        /// </summary>
        internal static readonly Guid emptyGuid = new Guid("00000000-0000-0000-0000-000000000000");
		public global::java.util.UUID uuid = null;

        public static Guid empty
        {
            [IKVM.Attributes.HideFromJava]
            get
            {
                return emptyGuid;
            }
        }
        
        public override string toString()
        {
            return this.uuid.toString();
        }
        
        public Guid(string s) : base ()
        {
            this.uuid = global::java.util.UUID.fromString(s);
        }
        
        /// <summary>
        /// Reads two longs from the start of b. Fewer than 16 bytes makes ByteBuffer throw, and
        /// bytes after the first 16 are ignored.
        /// </summary>
        public Guid(byte[] b) : base ()
        {
            global::java.nio.ByteBuffer byteBuffer = global::java.nio.ByteBuffer.wrap(b);
            this.uuid = new global::java.util.UUID(byteBuffer.getLong(), byteBuffer.getLong());
        }
        
        public virtual byte[] toByteArray()
        {
            global::java.nio.ByteBuffer byteBuffer = global::java.nio.ByteBuffer.wrap(new byte[16]);
            byteBuffer.putLong(this.uuid.getMostSignificantBits());
            byteBuffer.putLong(this.uuid.getLeastSignificantBits());
            return byteBuffer.array();
        }
        
        public static string toString(Guid guid)
        {
            return guid.toString();
        }
        
        public static Guid newGuid()
        {
            return new Guid(global::java.util.UUID.randomUUID().toString());
        }
        
        public override bool equals(object obj)
        {
            if ((object) this == obj)
                return true;
            if (!(obj is Guid))
                return false;
            else
                return ((Guid) obj).toString().Equals(this.toString());
        }
        
        public override int hashCode()
        {
            return this.uuid.hashCode();
        }
        
        /// <summary>
        /// The result is negative when this uuid sorts before the argument's.
        /// </summary>
        public virtual int compareTo(Guid guid)
        {
            return this.uuid.compareTo(guid.uuid);
        }
	}
}
