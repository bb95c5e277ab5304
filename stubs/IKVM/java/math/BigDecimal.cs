// Stand-in for the Java class library as IKVM exposes it to .NET: java.math.BigDecimal, an unscaled System.Numerics.BigInteger and a scale, with Java's text forms.
namespace java.math
{
    [global::System.Serializable]
    public class BigDecimal : java.lang.Number, java.lang.Comparable
    {
        private readonly global::System.Numerics.BigInteger unscaled;
        private readonly int _scale;

        private BigDecimal(global::System.Numerics.BigInteger unscaled, int scale)
        {
            this.unscaled = unscaled;
            this._scale = scale;
        }

        /// <summary>Parses [sign]digits[.digits][e[sign]digits]; anything else throws NumberFormatException.</summary>
        public BigDecimal(string val)
        {
            if (val == null)
            {
                throw new java.lang.NullPointerException();
            }
            var m = global::System.Text.RegularExpressions.Regex.Match(val, @"^([+-]?)(\d*)(?:\.(\d*))?(?:[eE]([+-]?\d+))?$");
            if (!m.Success || m.Groups[2].Value.Length + m.Groups[3].Value.Length == 0)
            {
                throw new java.lang.NumberFormatException("Character array is missing \"exponent\" mark 'e' or 'E'.");
            }
            string digits = m.Groups[2].Value + m.Groups[3].Value;
            unscaled = global::System.Numerics.BigInteger.Parse(digits, global::System.Globalization.CultureInfo.InvariantCulture);
            if (m.Groups[1].Value == "-")
            {
                unscaled = -unscaled;
            }
            long sc = m.Groups[3].Value.Length - (m.Groups[4].Success ? long.Parse(m.Groups[4].Value, global::System.Globalization.CultureInfo.InvariantCulture) : 0L);
            if (sc > int.MaxValue || sc < int.MinValue)
            {
                throw new java.lang.NumberFormatException("Scale out of range.");
            }
            this._scale = (int)sc;
        }

        public BigDecimal(int val) : this(val, 0)
        {
        }

        public BigDecimal(long val) : this(new global::System.Numerics.BigInteger(val), 0)
        {
        }

        /// <summary>The exact binary value of the double, as Java gives it.</summary>
        public BigDecimal(double val) : this(ExactText(val))
        {
        }

        private static string ExactText(double val)
        {
            if (double.IsNaN(val) || double.IsInfinity(val))
            {
                throw new java.lang.NumberFormatException("Infinite or NaN");
            }
            long bits = global::System.BitConverter.DoubleToInt64Bits(val);
            int exponent = (int)((bits >> 52) & 0x7FF);
            long mantissa = exponent == 0 ? (bits & 0xFFFFFFFFFFFFFL) << 1 : (bits & 0xFFFFFFFFFFFFFL) | 0x10000000000000L;
            exponent -= 1075;
            var m = new global::System.Numerics.BigInteger(mantissa);
            if (bits < 0)
            {
                m = -m;
            }
            if (exponent >= 0)
            {
                return (m * global::System.Numerics.BigInteger.Pow(2, exponent)).ToString();
            }
            // m / 2^-e = m * 5^-e / 10^-e
            var digits = m * global::System.Numerics.BigInteger.Pow(5, -exponent);
            return new BigDecimal(digits, -exponent).stripTrailing().toString();
        }

        private BigDecimal stripTrailing()
        {
            var u = unscaled;
            int s = _scale;
            while (s > 0 && !u.IsZero && u % 10 == 0)
            {
                u /= 10;
                s--;
            }
            return new BigDecimal(u, u.IsZero ? 0 : s);
        }

        public virtual int signum() => unscaled.Sign;

        public virtual int scale() => _scale;

        public virtual int compareTo(BigDecimal other)
        {
            int diff = _scale - other._scale;
            var a = unscaled;
            var b = other.unscaled;
            if (diff < 0)
            {
                a *= global::System.Numerics.BigInteger.Pow(10, -diff);
            }
            else if (diff > 0)
            {
                b *= global::System.Numerics.BigInteger.Pow(10, diff);
            }
            return a.CompareTo(b);
        }

        public virtual int compareTo(object o) => compareTo((BigDecimal)o);

        /// <summary>Equal only with the same value and the same scale (2.0 is not 2.00), as in Java.</summary>
        public override bool equals(object obj) => obj is BigDecimal d && d._scale == _scale && d.unscaled.Equals(unscaled);

        public override int hashCode() => 31 * unscaled.GetHashCode() + _scale;

        /// <summary>Java's canonical form: plain unless the _scale is negative or the adjusted exponent is below -6.</summary>
        public override string toString()
        {
            string coeff = global::System.Numerics.BigInteger.Abs(unscaled).ToString(global::System.Globalization.CultureInfo.InvariantCulture);
            string sign = unscaled.Sign < 0 ? "-" : "";
            long adjusted = -(long)_scale + (coeff.Length - 1);
            if (_scale == 0)
            {
                return sign + coeff;
            }
            if (_scale > 0 && adjusted >= -6)
            {
                if (coeff.Length > _scale)
                {
                    return sign + coeff.Substring(0, coeff.Length - _scale) + "." + coeff.Substring(coeff.Length - _scale);
                }
                return sign + "0." + new string('0', _scale - coeff.Length) + coeff;
            }
            string text = coeff.Length > 1 ? coeff.Substring(0, 1) + "." + coeff.Substring(1) : coeff;
            return sign + text + "E" + (adjusted >= 0 ? "+" : "") + adjusted;
        }

        /// <summary>Plain digits with no exponent.</summary>
        public virtual string toPlainString()
        {
            if (_scale <= 0)
            {
                return (unscaled * global::System.Numerics.BigInteger.Pow(10, -_scale)).ToString(global::System.Globalization.CultureInfo.InvariantCulture);
            }
            string coeff = global::System.Numerics.BigInteger.Abs(unscaled).ToString(global::System.Globalization.CultureInfo.InvariantCulture).PadLeft(_scale + 1, '0');
            return (unscaled.Sign < 0 ? "-" : "") + coeff.Substring(0, coeff.Length - _scale) + "." + coeff.Substring(coeff.Length - _scale);
        }

        public override double doubleValue() => double.Parse(toString(), global::System.Globalization.CultureInfo.InvariantCulture);

        public override float floatValue() => (float)doubleValue();

        public override long longValue()
        {
            var v = _scale >= 0 ? global::System.Numerics.BigInteger.Divide(unscaled, global::System.Numerics.BigInteger.Pow(10, _scale)) : unscaled * global::System.Numerics.BigInteger.Pow(10, -_scale);
            return (long)(ulong)(v & ulong.MaxValue);
        }

        public override int intValue() => (int)longValue();
    }
}
