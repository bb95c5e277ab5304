/*
 * Converts strings into numeric, BigDecimal, boolean and Guid values using the Java library
 * parsers and the Guid constructor, and pairs most converters with a try variant. Each try method
 * calls its matching parse method, passes the result to the caller's holder through setValue, and
 * returns true. Any exception raised inside the try block is caught and turned into false.
 * setValue runs only after parsing succeeds, so a failed parse leaves the holder unchanged.
 */
using System;
using java.math;
using java.lang;
namespace valmebex
{
    /// <summary>
    /// A ParseAssistant is used to help implementing a try-parsing where the exception
    /// can just to return false and another return value.
    /// </summary>
    public class ParseAssistant : java.lang.Object
    {
        /// <summary>
        /// Double.parseDouble accepts exponent forms and special values, so "1e3" stores 1000.0 and
        /// "NaN" stores NaN, while "abc" throws and the method returns false.
        /// </summary>
        public static bool tryParseDoubleValue(string s, DoubleHolder doubleResult)
        {
            try
            {
                doubleResult.setValue(parseDoubleValue(s));
            }
            catch (System.Exception)
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// The holder is untyped and receives a BigDecimal, which keeps the written scale, so
        /// "1.50" is stored with scale 2.
        /// </summary>
        public static bool tryParseDecimalValue(string s, Holder/*<BigDecimal>*/ decimalResult)
        {
            try
            {
                decimalResult.setValue(parseDecimalValue(s));
            }
            catch (System.Exception)
            {
                return false;
            }
            return true;
        }
        public static byte parseByteValue(string s)
        {
            // Byte.parseByte accepts only -128 through 127, so "200" throws. The cast then
            // reinterprets negative results, so "-1" returns 255.
            return (byte)java.lang.Byte.parseByte(s);
        }
        public static short parseShortValue(string s)
        {
            return Short.parseShort(s);
        }
        public static int parseIntegerValue(string s)
        {
            // Values outside the int range throw instead of wrapping, so "2147483648" fails.
            return Integer.parseInt(s);
        }
        public static long parseLongValue(string s)
        {
            return Long.parseLong(s);
        }
        public static float parseFloatValue(string s)
        {
            return Float.parseFloat(s);
        }
        public static double parseDoubleValue(string s)
        {
            return java.lang.Double.parseDouble(s);
        }
        public static BigDecimal parseDecimalValue(string s)
        {
            return new BigDecimal(s);
        }
        public static bool parseBooleanValue(string s)
        {
            // parseBoolean throws for no input string. It returns true only for "true" in any
            // letter case, and false for everything else, including "yes" and null.
            return java.lang.Boolean.parseBoolean(s);
        }
        public static Guid parseGuidValue(string s)
        {
            // The Guid constructor throws for null and for text that no Guid format accepts.
            return new Guid(s);
        }
        public static bool tryParseByteValue(string s, ByteHolder byteResult)
        {
            try
            {
                byteResult.setValue((byte)parseByteValue(s));
            }
            catch (System.Exception)
            {
                return false;
            }
            return true;
        }
        public static bool tryParseShortValue(string s, ShortHolder shortResult)
        {
            try
            {
                shortResult.setValue(parseShortValue(s));
            }
            catch (System.Exception)
            {
                return false;
            }
            return true;
        }
        public static bool tryParseIntegerValue(string s, IntegerHolder intResult)
        {
            try
            {
                intResult.setValue(parseIntegerValue(s));
            }
            catch (System.Exception)
            {
                return false;
            }
            return true;
        }
        public static bool tryParseLongValue(string s, LongHolder longResult)
        {
            try
            {
                longResult.setValue(parseLongValue(s));
            }
            catch (System.Exception)
            {
                return false;
            }
            return true;
        }
        public static bool tryParseFloatValue(string s, FloatHolder floatResult)
        {
            try
            {
                floatResult.setValue(parseFloatValue(s));
            }
            catch (System.Exception)
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// Because parseBooleanValue does not throw for any string, this returns true whenever
        /// setValue succeeds. An input like "yes" still counts as success and stores false.
        /// </summary>
        public static bool tryParseBooleanValue(string s, BooleanHolder boolResult)
        {
            try
            {
                boolResult.setValue(parseBooleanValue(s));
            }
            catch (System.Exception)
            {
                return false;
            }
            return true;
        }
        public static bool tryParseGuidValue(string s, Holder/*<Guid>*/ guidResult)
        {
            try
            {
                guidResult.setValue(parseGuidValue(s));
            }
            catch (System.Exception)
            {
                return false;
            }
            return true;
        }
    }
}
