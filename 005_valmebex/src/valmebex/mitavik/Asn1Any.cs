namespace valmebex.mitavik
{
    /// <summary>
    /// A DER-encoded ASN.1 value (X.690): identifier octet (class, constructed bit, tag), length
    /// and contents. Subclasses give their contents and properties; parseBytes reads one element
    /// and hands its contents to the class of its universal tag.
    /// </summary>
    public abstract class Asn1Any : java.lang.Object
    {
        public abstract byte[] getContents();

        private DataBuffer _sourceData;

        /// <summary>
        /// The bytes this value was parsed from (null for a value built in code).
        /// </summary>
        public virtual DataBuffer getSourceData()
        {
            return this._sourceData;
        }

        /// <summary>
        /// The encoding (getBytes) in a DataBuffer.
        /// </summary>
        public virtual DataBuffer getBuffer()
        {
            return DataBuffer.wrap(this.getBytes());
        }

        public abstract void getProperties(IntegerHolder tag, IntegerHolder klass, BooleanHolder isConstructed, BooleanHolder isIndefinite);

        /// <summary>
        /// The whole encoding: identifier, length, contents (and end-of-contents octets for an
        /// indefinite length).
        /// </summary>
        public virtual byte[] getBytes()
        {
            IntegerHolder tag = new IntegerHolder();
            IntegerHolder klass = new IntegerHolder();
            BooleanHolder isConstructed = new BooleanHolder();
            BooleanHolder isIndefinite = new BooleanHolder();
            this.getProperties(tag, klass, isConstructed, isIndefinite);
            byte[] contents = this.getContents() ?? new byte[0];
            global::System.Collections.Generic.List<byte> bytes = new global::System.Collections.Generic.List<byte>(contents.Length + 8);
            int identifier = (klass.getValue() & 0xC0) | (isConstructed.getValue() ? 0x20 : 0);
            if (tag.getValue() < 31)
            {
                bytes.Add((byte)(identifier | tag.getValue()));
            }
            else
            {
                bytes.Add((byte)(identifier | 0x1F));
                global::System.Collections.Generic.List<byte> tagBytes = new global::System.Collections.Generic.List<byte>();
                int t = tag.getValue();
                tagBytes.Insert(0, (byte)(t & 0x7F));
                for (t >>= 7; t > 0; t >>= 7)
                {
                    tagBytes.Insert(0, (byte)(0x80 | (t & 0x7F)));
                }
                bytes.AddRange(tagBytes);
            }
            if (isIndefinite.getValue())
            {
                bytes.Add(0x80);
                bytes.AddRange(contents);
                bytes.Add(0);
                bytes.Add(0);
                return bytes.ToArray();
            }
            if (contents.Length < 0x80)
            {
                bytes.Add((byte)contents.Length);
            }
            else
            {
                global::System.Collections.Generic.List<byte> lengthBytes = new global::System.Collections.Generic.List<byte>();
                for (int l = contents.Length; l > 0; l >>= 8)
                {
                    lengthBytes.Insert(0, (byte)(l & 0xFF));
                }
                bytes.Add((byte)(0x80 | lengthBytes.Count));
                bytes.AddRange(lengthBytes);
            }
            bytes.AddRange(contents);
            return bytes.ToArray();
        }

        /// <summary>
        /// Widens bytes on the left to length bytes, filling with padByte (0x00 or 0xFF keeps a
        /// two's-complement value).
        /// </summary>
        protected internal static byte[] pad(byte[] bytes, int length, int padByte)
        {
            if (bytes.Length >= length)
            {
                return bytes;
            }
            byte[] result = new byte[length];
            int start = length - bytes.Length;
            for (int i = 0; i < start; i++)
            {
                result[i] = (byte)padByte;
            }
            global::System.Array.Copy(bytes, 0, result, start, bytes.Length);
            return result;
        }

        /// <summary>
        /// Drops leading sign-only bytes of a two's-complement value down to minLength bytes,
        /// then keeps at most the last maxLength bytes.
        /// </summary>
        protected internal static byte[] trim(byte[] bytes, int minLength, int maxLength)
        {
            int start = 0;
            while (bytes.Length - start > minLength && bytes.Length - start > 1 &&
                ((bytes[start] == 0 && (bytes[start + 1] & 0x80) == 0) || (bytes[start] == 0xFF && (bytes[start + 1] & 0x80) != 0)))
            {
                start++;
            }
            if (bytes.Length - start > maxLength)
            {
                start = bytes.Length - maxLength;
            }
            byte[] result = new byte[bytes.Length - start];
            global::System.Array.Copy(bytes, start, result, 0, result.Length);
            return result;
        }

        /// <summary>
        /// The number of bytes of the base-128 number at offset (the last has the top bit clear),
        /// or 0 when it runs past the end.
        /// </summary>
        protected internal static int getLength128(byte[] bytes, int offset)
        {
            for (int i = offset; i < bytes.Length; i++)
            {
                if ((bytes[i] & 0x80) == 0)
                {
                    return i - offset + 1;
                }
            }
            return 0;
        }

        protected internal static long decode128Long(byte[] bytes, int offset, int length)
        {
            long value = 0;
            for (int i = offset; i < offset + length; i++)
            {
                value = (value << 7) | (long)(bytes[i] & 0x7F);
            }
            return value;
        }

        protected internal static byte[] encode128Long(long value)
        {
            global::System.Collections.Generic.List<byte> bytes = new global::System.Collections.Generic.List<byte>();
            bytes.Add((byte)(value & 0x7F));
            for (value = (long)((ulong)value >> 7); value != 0; value = (long)((ulong)value >> 7))
            {
                bytes.Insert(0, (byte)(0x80 | (value & 0x7F)));
            }
            return bytes.ToArray();
        }

        public static Asn1Any parseBuffer(DataBuffer buffer)
        {
            return buffer == null ? null : parseBytes(buffer.toArray());
        }

        public static Asn1Any parseBytes(byte[] bytes)
        {
            IntegerHolder length = new IntegerHolder();
            return parseBytes(bytes, 0, length);
        }

        /// <summary>
        /// Reads the element at index. length receives the bytes it took. A malformed element
        /// gives null.
        /// </summary>
        public static Asn1Any parseBytes(byte[] bytes, int index, IntegerHolder length)
        {
            length.setValue(0);
            if (bytes == null || index >= bytes.Length)
            {
                return null;
            }
            int start = index;
            int identifier = bytes[index++];
            int klass = identifier & 0xC0;
            bool isConstructed = (identifier & 0x20) != 0;
            int tag = identifier & 0x1F;
            if (tag == 0x1F)
            {
                tag = 0;
                while (true)
                {
                    if (index >= bytes.Length)
                    {
                        return null;
                    }
                    int b = bytes[index++];
                    tag = (tag << 7) | (b & 0x7F);
                    if ((b & 0x80) == 0)
                    {
                        break;
                    }
                }
            }
            if (index >= bytes.Length)
            {
                return null;
            }
            int first = bytes[index++];
            bool isIndefinite = false;
            int contentLength;
            if (first == 0x80)
            {
                isIndefinite = true;
                contentLength = findEndOfContents(bytes, index);
                if (contentLength < 0)
                {
                    return null;
                }
            }
            else if ((first & 0x80) == 0)
            {
                contentLength = first;
            }
            else
            {
                int count = first & 0x7F;
                if (count > 4 || index + count > bytes.Length)
                {
                    return null;
                }
                contentLength = 0;
                for (int i = 0; i < count; i++)
                {
                    contentLength = (contentLength << 8) | bytes[index++];
                }
            }
            if (contentLength < 0 || index + contentLength > bytes.Length)
            {
                return null;
            }
            byte[] contents = new byte[contentLength];
            global::System.Array.Copy(bytes, index, contents, 0, contentLength);
            index += contentLength + (isIndefinite ? 2 : 0);
            length.setValue(index - start);
            Asn1Any parsed = parseContents(tag, klass, isConstructed, isIndefinite, contents);
            if (parsed != null)
            {
                byte[] source = new byte[index - start];
                global::System.Array.Copy(bytes, start, source, 0, source.Length);
                parsed._sourceData = DataBuffer.wrap(source);
            }
            return parsed;
        }

        private static Asn1Any parseContents(int tag, int klass, bool isConstructed, bool isIndefinite, byte[] contents)
        {
            if (klass != 0)
            {
                return Asn1Unknown.parseContents(tag, klass, isConstructed, isIndefinite, contents);
            }
            switch (tag)
            {
                case 1: return Asn1Boolean.parseContents(contents);
                case 2: return Asn1Integer.parseContents(contents);
                case 3: return Asn1BitString.parseContents(contents);
                case 4: return Asn1OctetString.parseContents(contents);
                case 5: return Asn1Null.parseContents(contents);
                case 6: return Asn1ObjectIdentifier.parseContents(contents);
                case 12: return Asn1Utf8String.parseContents(contents);
                case 16: return Asn1Sequence.parseContents(contents);
                case 17: return Asn1Set.parseContents(contents);
                case 18: return Asn1NumericString.parseContents(contents);
                case 19: return Asn1PrintableString.parseContents(contents);
                case 22: return Asn1Ia5String.parseContents(contents);
                case 23: return Asn1UtcTime.parseContents(contents);
                case 24: return Asn1GeneralizedTime.parseContents(contents);
                case 25: return Asn1GraphicString.parseContents(contents);
                case 26: return Asn1VisibleString.parseContents(contents);
                case 27: return Asn1GeneralString.parseContents(contents);
                case 28: return Asn1UniversalString.parseContents(contents);
                case 30: return Asn1BmpString.parseContents(contents);
                default: return Asn1Unknown.parseContents(tag, klass, isConstructed, isIndefinite, contents);
            }
        }

        // The contents of an indefinite-length element run up to the two zero octets that end
        // them at this nesting level.
        private static int findEndOfContents(byte[] bytes, int index)
        {
            int start = index;
            while (index + 1 < bytes.Length)
            {
                if (bytes[index] == 0 && bytes[index + 1] == 0)
                {
                    return index - start;
                }
                IntegerHolder length = new IntegerHolder();
                if (parseBytes(bytes, index, length) == null || length.getValue() == 0)
                {
                    return -1;
                }
                index += length.getValue();
            }
            return -1;
        }

        /// <summary>
        /// Writes a UTC date as digits, each field with the given number of digits (year, month,
        /// day, hour, minute, second), e.g. 2 for UTCTime's year and 4 for GeneralizedTime's.
        /// </summary>
        public static string serializeTimestamp(java.util.Date value, int yearDigits, int monthDigits, int dayDigits, int hourDigits, int minuteDigits, int secondDigits)
        {
            global::System.DateTime time = new global::System.DateTime(1970, 1, 1, 0, 0, 0, global::System.DateTimeKind.Utc).AddMilliseconds(value.getTime());
            int year = yearDigits == 2 ? time.Year % 100 : time.Year;
            return padDigits(year, yearDigits) + padDigits(time.Month, monthDigits) + padDigits(time.Day, dayDigits) + padDigits(time.Hour, hourDigits) + padDigits(time.Minute, minuteDigits) + padDigits(time.Second, secondDigits);
        }

        private static string padDigits(int value, int digits)
        {
            return value.ToString(global::System.Globalization.CultureInfo.InvariantCulture).PadLeft(digits, '0');
        }

        /// <summary>
        /// Reads "YYMMDDhhmm[ss]Z" (UTCTime, years 50-99 are 19xx) or "YYYYMMDDhhmm[ss][.fff]Z"
        /// (GeneralizedTime), with "Z" or a "+hhmm"/"-hhmm" offset.
        /// </summary>
        public static java.util.Date deserializeTimestamp(string value)
        {
            string text = value.Trim();
            int offsetMinutes = 0;
            if (text.EndsWith("Z"))
            {
                text = text.Substring(0, text.Length - 1);
            }
            else if (text.Length > 5 && (text[text.Length - 5] == '+' || text[text.Length - 5] == '-'))
            {
                string zone = text.Substring(text.Length - 5);
                offsetMinutes = int.Parse(zone.Substring(1, 2)) * 60 + int.Parse(zone.Substring(3, 2));
                if (zone[0] == '-')
                {
                    offsetMinutes = -offsetMinutes;
                }
                text = text.Substring(0, text.Length - 5);
            }
            double fraction = 0;
            int dot = text.IndexOf('.');
            if (dot >= 0)
            {
                fraction = double.Parse("0" + text.Substring(dot), global::System.Globalization.CultureInfo.InvariantCulture);
                text = text.Substring(0, dot);
            }
            int yearDigits = (text.Length == 10 || text.Length == 12) ? 2 : 4;
            int year = int.Parse(text.Substring(0, yearDigits));
            if (yearDigits == 2)
            {
                year += year < 50 ? 2000 : 1900;
            }
            int p = yearDigits;
            int month = int.Parse(text.Substring(p, 2));
            int day = int.Parse(text.Substring(p + 2, 2));
            int hour = int.Parse(text.Substring(p + 4, 2));
            int minute = int.Parse(text.Substring(p + 6, 2));
            int second = text.Length >= p + 10 ? int.Parse(text.Substring(p + 8, 2)) : 0;
            global::System.DateTime time = new global::System.DateTime(year, month, day, hour, minute, second, global::System.DateTimeKind.Utc)
                .AddSeconds(fraction).AddMinutes(-offsetMinutes);
            return new java.util.Date((long)(time - new global::System.DateTime(1970, 1, 1, 0, 0, 0, global::System.DateTimeKind.Utc)).TotalMilliseconds);
        }
    }
}
