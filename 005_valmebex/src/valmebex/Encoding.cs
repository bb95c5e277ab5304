/*
 * Converts between strings and bytes in one named character set, UTF-8 or US-ASCII, picked by the
 * static factories because both constructors are private. Each conversion falls back to the
 * platform default charset if the named one is reported unsupported. Null input gives null output,
 * or 0 from getByteCount.
 */
using java.io;
using java.lang;

namespace valmebex
{
    public class Encoding : Object
    {
        /// <summary>
        /// The initializer runs before any constructor body, so the parameterless constructor keeps
        /// UTF-8 and the other overwrites it.
        /// </summary>
        private readonly string charsetName = "UTF-8";

        private Encoding()
        {
        }

        private Encoding(string charsetName)
        {
            this.charsetName = charsetName;
        }

        /// <summary>
        /// Each call returns a new instance that encodes US-ASCII.
        /// </summary>
        public static Encoding getAscii()
        {
            return new Encoding("US-ASCII");
        }

        /// <summary>
        /// Like getAscii, each call returns a new instance, here keeping the default UTF-8 name.
        /// </summary>
        public static Encoding getUTF8()
        {
            return new Encoding();
        }

        public virtual byte[] getBytes(string s)
        {
            if (s == null)
            {
                return null;
            }
            byte[] bytes;
            try
            {
                bytes = String.instancehelper_getBytes(s, charsetName);
            }
            catch (UnsupportedEncodingException)
            {
                bytes = String.instancehelper_getBytes(s);
            }
            return bytes;
        }

        public virtual string getString(byte[] bytes, int index, int count)
        {
            if (bytes == null)
            {
                return null;
            }
            try
            {
                return String.newhelper(bytes, index, count, charsetName);
            }
            catch (UnsupportedEncodingException)
            {
                return String.newhelper(bytes, index, count);
            }
        }

        public virtual string getString(byte[] bytes)
        {
            // Null bytes pass a count of 0 and still come back as null from the overload.
            return getString(bytes, 0, bytes == null ? 0 : bytes.Length);
        }

        public virtual int getByteCount(string s)
        {
            byte[] bytes = getBytes(s);
            return bytes == null ? 0 : bytes.Length;
        }
    }
}
