using valmebex.mitavik;
using java.lang;
using java.math;
using System;

namespace valmebex.mitavik
{
    /// <summary>
    /// Assiste with parsing a string to a primitive type when implemented functionality is absent in platform.
    /// </summary>
    public class ParseAssistant : java.lang.Object
    {
        /// <summary>
        /// Parse integer value.
        /// </summary>
        ///
        /// <param name="s">Value to parse.</param>
        public static int parseIntegerValue(string s)
        {
            // The text must be decimal digits with an optional sign and no whitespace;
            // out-of-range text such as "2147483648" throws.
            return java.lang.Integer.parseInt(s);
        }

        public static bool tryParseIntegerValue(string s, IntegerHolder intResult)
        {
            try
            {
                intResult.setValue(ParseAssistant.parseIntegerValue(s));
            }
            catch (System.Exception ex)
            {
                // Any Java exception, such as a format error or null input, becomes a false
                // result, while Java errors are rethrown. On failure the holder keeps its previous
                // value.
                if (!(ikvm.runtime.Util.mapException(ex) is java.lang.Exception))
                {
                    throw;
                }
                return false;
            }
            return true;
        }

        /// <summary>
        /// Parses long value.
        /// </summary>
        ///
        /// <param name="s">Value to parse.</param>
        public static long parseLongValue(string s)
        {
            // The rules are the same as for integers, over the 64-bit range; a trailing "L" is
            // rejected.
            return java.lang.Long.parseLong(s);
        }

        public static bool tryParseDoubleValue(string s, DoubleHolder doubleResult)
        {
            try
            {
                doubleResult.setValue(ParseAssistant.parseDoubleValue(s));
            }
            catch (System.Exception ex)
            {
                if (!(ikvm.runtime.Util.mapException(ex) is java.lang.Exception))
                {
                    throw;
                }
                return false;
            }
            return true;
        }

        public static bool tryParseDecimalValue(string s, Holder decimalResult)
        {
            try
            {
                decimalResult.setValue(ParseAssistant.parseDecimalValue(s));
            }
            catch (System.Exception ex)
            {
                if (!(ikvm.runtime.Util.mapException(ex) is java.lang.Exception))
                {
                    throw;
                }
                return false;
            }
            return true;
        }

        /// <summary>
        /// Parse boolean value.
        /// </summary>
        ///
        /// <param name="s">Value to parse.</param>
        ///
        /// <param name="boolResult">Holder for the boolean value, if parse is successful.</param>
        public static bool tryParseBooleanValue(string s, BooleanHolder boolResult)
        {
            try
            {
                // parseBooleanValue never throws, so this always returns true.
                boolResult.setValue(ParseAssistant.parseBooleanValue(s));
            }
            catch (System.Exception ex)
            {
                if (!(ikvm.runtime.Util.mapException(ex) is java.lang.Exception))
                {
                    throw;
                }
                return false;
            }
            return true;
        }

        public static bool tryParseFloatValue(string s, FloatHolder floatResult)
        {
            try
            {
                floatResult.setValue(ParseAssistant.parseFloatValue(s));
            }
            catch (System.Exception ex)
            {
                if (!(ikvm.runtime.Util.mapException(ex) is java.lang.Exception))
                {
                    throw;
                }
                return false;
            }
            return true;
        }

        public static bool tryParseGuidValue(string s, Holder guidResult)
        {
            try
            {
                guidResult.setValue(ParseAssistant.parseGuidValue(s));
            }
            catch (System.Exception ex)
            {
                if (!(ikvm.runtime.Util.mapException(ex) is java.lang.Exception))
                {
                    throw;
                }
                return false;
            }
            return true;
        }

        /// <summary>
        /// Parse long value.
        /// </summary>
        ///
        /// <param name="s">Value to parse.</param>
        ///
        /// <param name="longResult">Holder for the long value, if parse is successful.</param>
        public static bool tryParseLongValue(string s, LongHolder longResult)
        {
            try
            {
                longResult.setValue(ParseAssistant.parseLongValue(s));
            }
            catch (System.Exception ex)
            {
                if (!(ikvm.runtime.Util.mapException(ex) is java.lang.Exception))
                {
                    throw;
                }
                return false;
            }
            return true;
        }

        /// <summary>
        /// Parse byte value.
        /// </summary>
        ///
        /// <param name="s">Value to parse.</param>
        public static byte parseByteValue(string s)
        {
            // Only -128 to 127 is accepted; the cast maps negatives to 128-255, so "-1" gives 255
            // and "200" fails.
            return (byte)java.lang.Byte.parseByte(s);
        }

        /// <summary>
        /// Parse short value.
        /// </summary>
        ///
        /// <param name="s">Value to parse.</param>
        public static short parseShortValue(string s)
        {
            // The range is -32768 to 32767.
            return java.lang.Short.parseShort(s);
        }

        /// <summary>
        /// Parses float value.
        /// </summary>
        ///
        /// <param name="s">Value to parse.</param>
        public static float parseFloatValue(string s)
        {
            // Surrounding whitespace, exponents, "NaN", "Infinity" and a trailing f or d are
            // accepted; null throws.
            return java.lang.Float.parseFloat(s);
        }

        /// <summary>
        /// Parses double value.
        /// </summary>
        ///
        /// <param name="s">Value to parse.</param>
        public static double parseDoubleValue(string s)
        {
            // The syntax is the same as parseFloatValue, at double precision.
            return java.lang.Double.parseDouble(s);
        }

        /// <summary>
        /// Parses decimal value.
        /// </summary>
        ///
        /// <param name="s">Value to parse.</param>
        public static BigDecimal parseDecimalValue(string s)
        {
            // The exact digits and scale are kept, so "1.50" has scale 2 while "1.5" has scale 1;
            // whitespace is rejected.
            return new BigDecimal(s);
        }

        /// <summary>
        /// Parse boolean value.
        /// </summary>
        ///
        /// <param name="s">Value to parse.</param>
        public static bool parseBooleanValue(string s)
        {
            // This never throws: only "true" in any letter case gives true, and everything else,
            // including null, gives false.
            return java.lang.Boolean.parseBoolean(s);
        }

        /// <summary>
        /// Parses guid value.
        /// </summary>
        ///
        /// <param name="s">Value to parse.</param>
        public static Guid parseGuidValue(string s)
        {
            // The standard Guid text forms are accepted: 32 digits, hyphenated, in braces or in
            // parentheses.
            return new Guid(s);
        }

        public ParseAssistant()
 : base()
        {
            return;
        }

        /// <summary>
        /// Parse byte value.
        /// </summary>
        ///
        /// <param name="s">Value to parse.</param>
        ///
        /// <param name="byteResult">Holder for the byte value, if parse is successful.</param>
        public static bool tryParseByteValue(string s, ByteHolder byteResult)
        {
            try
            {
                byteResult.setValue(ParseAssistant.parseByteValue(s));
            }
            catch (System.Exception ex)
            {
                if (!(ikvm.runtime.Util.mapException(ex) is java.lang.Exception))
                {
                    throw;
                }
                return false;
            }
            return true;
        }

        /// <summary>
        /// Parse short value.
        /// </summary>
        ///
        /// <param name="s">Value to parse.</param>
        ///
        /// <param name="shortResult">Holder for the short value, if parse is successful.</param>
        public static bool tryParseShortValue(string s, ShortHolder shortResult)
        {
            try
            {
                shortResult.setValue(ParseAssistant.parseShortValue(s));
            }
            catch (System.Exception ex)
            {
                if (!(ikvm.runtime.Util.mapException(ex) is java.lang.Exception))
                {
                    throw;
                }
                return false;
            }
            return true;
        }
    }
}
