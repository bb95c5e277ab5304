// Stand-in for the Java class library as IKVM exposes it to .NET: java.math.BigInteger over System.Numerics.BigInteger
// (byte arrays are big-endian two's complement, as in Java).
namespace java.math
{
    public class BigInteger : java.lang.Number, java.lang.Comparable
    {
        public static readonly BigInteger ZERO = new BigInteger(global::System.Numerics.BigInteger.Zero);
        public static readonly BigInteger ONE = new BigInteger(global::System.Numerics.BigInteger.One);
        public static readonly BigInteger TWO = new BigInteger(new global::System.Numerics.BigInteger(2));
        public static readonly BigInteger TEN = new BigInteger(new global::System.Numerics.BigInteger(10));

        private readonly global::System.Numerics.BigInteger value;

        private BigInteger(global::System.Numerics.BigInteger value)
        {
            this.value = value;
        }

        /// <summary>From a big-endian two's-complement byte array.</summary>
        public BigInteger(byte[] val)
        {
            if (val.Length == 0)
            {
                throw new java.lang.NumberFormatException("Zero length BigInteger");
            }
            byte[] little = (byte[])val.Clone();
            global::System.Array.Reverse(little);
            value = new global::System.Numerics.BigInteger(little);
        }

        /// <summary>From a sign (-1, 0, 1) and a big-endian magnitude.</summary>
        public BigInteger(int signum, byte[] magnitude)
        {
            if (signum < -1 || signum > 1)
            {
                throw new java.lang.NumberFormatException("Invalid signum value");
            }
            byte[] little = new byte[magnitude.Length + 1];
            for (int i = 0; i < magnitude.Length; i++)
            {
                little[i] = magnitude[magnitude.Length - 1 - i];
            }
            global::System.Numerics.BigInteger m = new global::System.Numerics.BigInteger(little);
            if (signum == 0 && !m.IsZero)
            {
                throw new java.lang.NumberFormatException("signum-magnitude mismatch");
            }
            value = signum < 0 ? -m : m;
        }

        public BigInteger(string val) : this(val, 10)
        {
        }

        public BigInteger(string val, int radix)
        {
            global::System.Numerics.BigInteger result = global::System.Numerics.BigInteger.Zero;
            bool negative = val.StartsWith("-");
            for (int i = negative || val.StartsWith("+") ? 1 : 0; i < val.Length; i++)
            {
                int digit = global::System.Convert.ToInt32(val[i].ToString(), 16);
                if (digit >= radix)
                {
                    throw new java.lang.NumberFormatException("For input string: \"" + val + "\"");
                }
                result = result * radix + digit;
            }
            value = negative ? -result : result;
        }

        public static BigInteger valueOf(long val) => new BigInteger(new global::System.Numerics.BigInteger(val));

        /// <summary>The value as a .NET BigInteger (for stand-ins that hand on to .NET or to other libraries).</summary>
        public global::System.Numerics.BigInteger toNumerics() => value;

        public static BigInteger fromNumerics(global::System.Numerics.BigInteger value) => new BigInteger(value);

        /// <summary>The shortest big-endian two's-complement form, as Java gives it.</summary>
        public byte[] toByteArray()
        {
            byte[] bytes = value.ToByteArray();
            global::System.Array.Reverse(bytes);
            return bytes;
        }

        public int signum() => value.Sign;

        public int bitLength()
        {
            global::System.Numerics.BigInteger v = value.Sign < 0 ? -value - 1 : value;
            int bits = 0;
            while (!v.IsZero)
            {
                v >>= 1;
                bits++;
            }
            return bits;
        }

        public BigInteger add(BigInteger val) => new BigInteger(value + val.value);

        public BigInteger subtract(BigInteger val) => new BigInteger(value - val.value);

        public BigInteger multiply(BigInteger val) => new BigInteger(value * val.value);

        public BigInteger divide(BigInteger val) => new BigInteger(global::System.Numerics.BigInteger.Divide(value, val.value));

        public BigInteger negate() => new BigInteger(-value);

        public BigInteger abs() => new BigInteger(global::System.Numerics.BigInteger.Abs(value));

        public BigInteger mod(BigInteger m)
        {
            if (m.value.Sign <= 0)
            {
                throw new java.lang.ArithmeticException("BigInteger: modulus not positive");
            }
            global::System.Numerics.BigInteger r = global::System.Numerics.BigInteger.Remainder(value, m.value);
            return new BigInteger(r.Sign < 0 ? r + m.value : r);
        }

        public BigInteger modPow(BigInteger exponent, BigInteger m)
        {
            if (m.value.Sign <= 0)
            {
                throw new java.lang.ArithmeticException("BigInteger: modulus not positive");
            }
            if (exponent.value.Sign < 0)
            {
                return modInverse(m).modPow(exponent.negate(), m);
            }
            global::System.Numerics.BigInteger b = mod(m).value;
            return new BigInteger(global::System.Numerics.BigInteger.ModPow(b, exponent.value, m.value));
        }

        public BigInteger modInverse(BigInteger m)
        {
            global::System.Numerics.BigInteger a = mod(m).value, b = m.value, x0 = 1, x1 = 0;
            while (!b.IsZero)
            {
                global::System.Numerics.BigInteger q = global::System.Numerics.BigInteger.Divide(a, b);
                global::System.Numerics.BigInteger t = a - q * b; a = b; b = t;
                t = x0 - q * x1; x0 = x1; x1 = t;
            }
            if (!a.IsOne)
            {
                throw new java.lang.ArithmeticException("BigInteger not invertible.");
            }
            return new BigInteger(x0).mod(m);
        }

        public int compareTo(object o) => value.CompareTo(((BigInteger)o).value);

        public override bool equals(object obj) => obj is BigInteger b && b.value.Equals(value);

        public override int hashCode() => value.GetHashCode();

        public override string toString() => value.ToString();

        public string toString(int radix)
        {
            if (radix == 16)
            {
                string hex = global::System.Numerics.BigInteger.Abs(value).ToString("x").TrimStart('0');
                return (value.Sign < 0 ? "-" : "") + (hex.Length == 0 ? "0" : hex);
            }
            return toString();
        }

        public override int intValue() => unchecked((int)(uint)(value & uint.MaxValue));

        public override long longValue() => unchecked((long)(ulong)(value & ulong.MaxValue));

        public override float floatValue() => (float)value;

        public override double doubleValue() => (double)value;
    }
}
