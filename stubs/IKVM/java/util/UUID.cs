// Stand-in for the Java class library as IKVM exposes it to .NET: java.util.UUID (random UUIDs in Java's text form).
namespace java.util
{
    [global::System.Serializable]
    public sealed class UUID : java.lang.Object, java.lang.Comparable
    {
        private readonly global::System.Guid guid;

        private UUID(global::System.Guid guid)
        {
            this.guid = guid;
        }

        /// <summary>The UUID whose 128 bits are mostSigBits then leastSigBits.</summary>
        public UUID(long mostSigBits, long leastSigBits)
            : this(global::System.Guid.ParseExact(((ulong)mostSigBits).ToString("x16") + ((ulong)leastSigBits).ToString("x16"), "N"))
        {
        }

        public long getMostSignificantBits() => (long)ulong.Parse(guid.ToString("N").Substring(0, 16), global::System.Globalization.NumberStyles.HexNumber);

        public long getLeastSignificantBits() => (long)ulong.Parse(guid.ToString("N").Substring(16), global::System.Globalization.NumberStyles.HexNumber);

        /// <summary>A version 4 UUID from the system's cryptographic generator.</summary>
        public static UUID randomUUID()
        {
            byte[] b = new byte[16];
            using (var rng = global::System.Security.Cryptography.RandomNumberGenerator.Create())
            {
                rng.GetBytes(b);
            }
            b[6] = (byte)((b[6] & 0x0f) | 0x40);
            b[8] = (byte)((b[8] & 0x3f) | 0x80);
            string hex = global::System.BitConverter.ToString(b).Replace("-", "").ToLowerInvariant();
            return new UUID(global::System.Guid.ParseExact(hex, "N"));
        }

        public static UUID fromString(string name)
        {
            return new UUID(global::System.Guid.Parse(name));
        }

        public override string toString()
        {
            return guid.ToString("D");
        }

        public override bool equals(object obj)
        {
            return obj is UUID u && u.guid == guid;
        }

        public override int hashCode()
        {
            return guid.GetHashCode();
        }

        public int compareTo(object o)
        {
            return string.CompareOrdinal(toString(), ((UUID)o).toString());
        }
    }
}
