/*
 * Defines ASN.1 value types that each report their identifier (tag, class, constructed and
 * indefinite flags) through holder objects in getProperties and produce their content octets
 * through getContents. Each static parseContents goes the other way, building an instance from raw
 * content bytes and returning null on some malformed input: non-empty NULL contents, an object
 * identifier arc of zero length, or a sequence child that fails to parse. Asn1Sequence joins these
 * types together, encoding each child with getBytes and reading children back with
 * Asn1Any.parseBytes, which reports how many bytes each item consumed. Asn1Implicit wraps any
 * other value and keeps its contents while replacing its tag and class.
 */
namespace valmebex.mitavik
{
    using System;
    using java.lang;
    using java.util;

    /// <summary>
    /// Retags an inner value: contents and the constructed and indefinite flags come from the
    /// wrapped value, while the tag number and class come from this object.
    /// </summary>
    internal class Asn1Implicit : Asn1Any
    {
        private int _klass;
        private int _tag;
        /// <summary>
        /// The parameterless constructor leaves this null, so setValue must be called before
        /// getContents or getProperties, since both call into it without a check.
        /// </summary>
        private Asn1Any _value;

        public virtual void setTag(int value)
        {
            this._tag = value;
        }

        public virtual void setKlass(int value)
        {
            this._klass = value;
        }

        public virtual void setValue(Asn1Any value)
        {
            this._value = value;
        }

        public virtual Asn1Any getValue()
        {
            return this._value;
        }

        public virtual int getTag()
        {
            return this._tag;
        }

        public virtual int getKlass()
        {
            return this._klass;
        }

        public Asn1Implicit(int tag, int klass, Asn1Any value)
        {
            this.setTag(tag);
            this.setKlass(klass);
            this.setValue(value);
        }

        public Asn1Implicit()
        {
        }

        public override byte[] getContents()
        {
            return this.getValue().getContents();
        }

        public override void getProperties(IntegerHolder tag, IntegerHolder klass, BooleanHolder isConstructed, BooleanHolder isIndefinite)
        {
            // The inner call runs first and fills all four holders, then tag and class are
            // overwritten; in the reverse order the wrapped value's own tag would win.
            this.getValue().getProperties(tag, klass, isConstructed, isIndefinite);
            tag.setValue(this.getTag());
            klass.setValue(this.getKlass());
        }

        public static Asn1Implicit wrap(int tag, Asn1Any value)
        {
            // A null value gives a null wrapper instead of one that would fail later; the class is
            // always 0x80 for wrapped values.
            return ((value == null) ? null : new Asn1Implicit(tag, 0x80, value));
        }
    }

    /// <summary>
    /// Holds an INTEGER as its raw big-endian two's complement content bytes and converts to and
    /// from long on demand.
    /// </summary>
    internal class Asn1Integer : Asn1Any
    {
        // Runs the static initializer (callers call it before the constructor).
        public static void ensureInitialized()
        {
        }

        private byte[] __value;
        /// <summary>
        /// A single zero byte, meaning integer 0; every instance with no value returns this same
        /// array from getValue.
        /// </summary>
        private static byte[] _defaultValue;

        public static Asn1Integer parseContents(byte[] contents)
        {
            return new Asn1Integer(contents);
        }

        public virtual void setValue(byte[] value)
        {
            // Null maps to the shared default, so getValue and getContents never return null.
            this.__value = (value == null) ? _defaultValue : value;
        }

        public virtual void setLongValue(long value)
        {
            this.setValue(longToBytes(value));
        }

        public virtual byte[] getValue()
        {
            // Also covers instances built with the parameterless constructor, whose field was
            // never set.
            return ((this.__value == null) ? _defaultValue : this.__value);
        }

        /// <summary>
        /// Sign-extends to 64 bits: the pad byte is 0xff when the first byte's high bit is set and
        /// 0 otherwise, so {0x80} reads as -128 and {0x00, 0x80} as 128. An empty array fails at
        /// bytes[0].
        /// </summary>
        private static long bytesToLong(byte[] bytes)
        {
            int padByte = 0;
            if ((((bytes[0] & 0xff) & 0x80) == 0x80))
            {
                padByte = 0xff;
            }
            return Binary.fromBytes64(pad(bytes, 8, padByte), 0, false);
        }

        public Asn1Integer(byte[] value)
        {
            this.setValue(value);
        }

        /// <summary>
        /// Picks the smallest of 1, 2, 4 or 8 bytes whose signed range holds the value, then trims
        /// the 8-byte form to that length. For example 100 takes 1 byte, 200 and -129 take 2, 40000
        /// takes 4; 3-byte lengths are never chosen, so 100000 also takes 4.
        /// </summary>
        private static byte[] longToBytes(long longValue)
        {
            int length = 0;
            if ((longValue > 0x7fffffffL) || (longValue < -2147483648L))
            {
                length = 8;
            }
            else if ((longValue > 0x7fff) || (longValue < -32768L))
            {
                length = 4;
            }
            else if ((longValue > 0x7f) || (longValue < -128L))
            {
                length = 2;
            }
            else
            {
                length = 1;
            }
            return trim(Binary.toBytes64(longValue, false), length, length);
        }

        public Asn1Integer()
        {
        }

        public Asn1Integer(long longValue)
        {
            this.setLongValue(longValue);
        }

        public override byte[] getContents()
        {
            return this.getValue();
        }

        public virtual long getLongValue()
        {
            // Round-trips through bytesToLong, so a value set by setLongValue comes back
            // unchanged.
            return bytesToLong(this.getValue());
        }

        public override void getProperties(IntegerHolder tag, IntegerHolder klass, BooleanHolder isConstructed, BooleanHolder isIndefinite)
        {
            // Universal tag 2 (INTEGER), primitive, definite length.
            tag.setValue(2);
            klass.setValue(0);
            isConstructed.setValue(false);
            isIndefinite.setValue(false);
        }

        static Asn1Integer()
        {
            _defaultValue = new byte[1];
        }
    }

    internal class Asn1Null : Asn1Any
    {
        public static Asn1Null parseContents(byte[] contents)
        {
            // Any non-empty contents are rejected with null, since NULL carries no content octets.
            return ((contents.Length != 0) ? null : new Asn1Null());
        }

        public Asn1Null()
        {
        }

        public override byte[] getContents()
        {
            return new byte[0];
        }

        public override void getProperties(IntegerHolder tag, IntegerHolder klass, BooleanHolder isConstructed, BooleanHolder isIndefinite)
        {
            // Universal tag 5 (NULL).
            tag.setValue(5);
            klass.setValue(0);
            isConstructed.setValue(false);
            isIndefinite.setValue(false);
        }
    }

    internal class Asn1NumericString : Asn1Any
    {
        private string _value;

        public static Asn1NumericString parseContents(byte[] contents)
        {
            // Contents are decoded as UTF-8 with no check that the characters are digits or
            // spaces.
            return new Asn1NumericString(Utf8.decode(contents, 0, contents.Length));
        }

        public virtual void setValue(string value)
        {
            this._value = value;
        }

        public virtual string getValue()
        {
            return this._value;
        }

        public Asn1NumericString(string value)
        {
            this.setValue(value);
        }

        public Asn1NumericString()
        {
        }

        public override byte[] getContents()
        {
            return Utf8.encode(this.getValue());
        }

        public override void getProperties(IntegerHolder tag, IntegerHolder klass, BooleanHolder isConstructed, BooleanHolder isIndefinite)
        {
            // Universal tag 0x12 (NumericString).
            tag.setValue(0x12);
            klass.setValue(0);
            isConstructed.setValue(false);
            isIndefinite.setValue(false);
        }
    }

    internal class Asn1ObjectIdentifier : Asn1Any
    {
        // Runs the static initializer (callers call it before the constructor).
        public static void ensureInitialized()
        {
        }

        private long[] _values;

        public static Asn1ObjectIdentifier parseContents(byte[] contents)
        {
            // The first content byte packs the first two arcs as 40 * first + second: 43 gives
            // 1.3, 85 gives 2.5, and values below 40 give first arc 0.
            int firstByte = (sbyte)contents[0];
            int firstArc = 0;
            if (firstByte >= 40)
            {
                if (firstByte < 80)
                {
                    firstArc = 1;
                }
                else
                {
                    firstArc = 2;
                }
            }
            int secondArc = firstByte - (40 * firstArc);
            int offset = 1;
            int arcCount = 2;
            // First pass only counts arcs so the array can be sized exactly; getLength128 gives
            // the byte length of each base-128 run, and a zero length aborts the parse with null.
            while (offset < contents.Length)
            {
                int length = getLength128(contents, offset);
                if (length == 0)
                {
                    return null;
                }
                arcCount++;
                offset += length;
            }
            long[] arcs = new long[arcCount];
            arcs[0] = firstArc;
            arcs[1] = secondArc;
            offset = 1;
            // Second pass walks the same runs again and decodes each into a long.
            for (int i = 2; i < arcCount; i++)
            {
                int len = getLength128(contents, offset);
                arcs[i] = decode128Long(contents, offset, len);
                offset += len;
            }
            return new Asn1ObjectIdentifier(arcs);
        }

        public virtual void setValues(long[] value)
        {
            this._values = value;
        }

        public virtual long[] getValues()
        {
            return this._values;
        }

        public Asn1ObjectIdentifier(long[] values)
        {
            this.setValues(values);
        }

        /// <summary>
        /// Two nulls count as equal, a null and a non-null do not, and otherwise arrays must match
        /// in length and in every element.
        /// </summary>
        public static bool areEqual(long[] values1, long[] values2)
        {
            // Null-ness is mapped to 0 or 1 so a single comparison catches the case where exactly
            // one side is null.
            if (((values1 != null) ? 0 : 1) != ((values2 != null) ? 0 : 1))
            {
                return false;
            }
            if (values1 != null)
            {
                if (values1.Length != values2.Length)
                {
                    return false;
                }
                for (int i = 0; i < values1.Length; i++)
                {
                    if (values1[i] != values2[i])
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        public Asn1ObjectIdentifier()
        {
        }

        public override byte[] getContents()
        {
            // Invalid arcs are logged and give null contents rather than an exception, so callers
            // must check for null.
            if (this.getValues().Length < 2)
            {
                Log.error("Object identifiers must have at least two values.");
                return null;
            }
            long firstArc = this.getValues()[0];
            if ((firstArc < 0L) || (firstArc > 2L))
            {
                Log.error("The first value in an object identifier is limited to values 0, 1, and 2.");
                return null;
            }
            long secondArc = this.getValues()[1];
            // 0x27 is 39; the limit applies only when the first arc is 0 or 1.
            if (((firstArc == 0L) || (firstArc == 1L)) && ((secondArc < 0L) || (secondArc > 0x27L)))
            {
                Log.error("The second value in an object identifier is limited to the range 0 to 39 when the first value is 0 or 1.");
                return null;
            }
            ByteCollection bytes = new ByteCollection();
            // For 1.2.840 the first byte is 40 * 1 + 2 = 42, and 840 is then appended in base-128
            // form by encode128Long.
            bytes.add((byte)((40L * firstArc) + secondArc));
            for (int i = 2; i < this.getValues().Length; i++)
            {
                bytes.addRange(encode128Long(this.getValues()[i]));
            }
            return bytes.toArray();
        }

        public override void getProperties(IntegerHolder tag, IntegerHolder klass, BooleanHolder isConstructed, BooleanHolder isIndefinite)
        {
            // Universal tag 6 (OBJECT IDENTIFIER).
            tag.setValue(6);
            klass.setValue(0);
            isConstructed.setValue(false);
            isIndefinite.setValue(false);
        }

        /// <summary>
        /// Joins the arcs with dots, giving text such as 1.2.840.
        /// </summary>
        public override string toString()
        {
            ArrayList list = new ArrayList();
            foreach (long arc in this.getValues())
            {
                list.add(LongExtensions.toString(Long.valueOf(arc)));
            }
            return StringExtensions.join(".", (string[])list.toArray(new string[0]));
        }
    }

    internal class Asn1OctetString : Asn1Any
    {
        /// <summary>
        /// Octets are held as a hex string; getContents and getValueBytes both convert it back to
        /// bytes on each call.
        /// </summary>
        private string __value;
        private static string _defaultValue;

        public static Asn1OctetString parseContents(byte[] contents)
        {
            // Raw contents are turned into hex text before storage.
            return new Asn1OctetString(BitAssistant.getHexString(contents));
        }

        public virtual void setValueBytes(byte[] value)
        {
            this.setValue(BitAssistant.getHexString(value));
        }

        public virtual void setValue(string value)
        {
            // Null maps to the empty-string default, the same as an unset field in getValue.
            this.__value = (value == null) ? _defaultValue : value;
        }

        public virtual string getValue()
        {
            return ((this.__value == null) ? _defaultValue : this.__value);
        }

        public Asn1OctetString(string value)
        {
            this.setValue(value);
        }

        public Asn1OctetString()
        {
        }

        public Asn1OctetString(byte[] valueBytes)
        {
            this.setValueBytes(valueBytes);
        }

        public override byte[] getContents()
        {
            return BitAssistant.getHexBytes(this.getValue());
        }

        public override void getProperties(IntegerHolder tag, IntegerHolder klass, BooleanHolder isConstructed, BooleanHolder isIndefinite)
        {
            // Universal tag 4 (OCTET STRING).
            tag.setValue(4);
            klass.setValue(0);
            isConstructed.setValue(false);
            isIndefinite.setValue(false);
        }

        public virtual byte[] getValueBytes()
        {
            return BitAssistant.getHexBytes(this.getValue());
        }

        static Asn1OctetString()
        {
            _defaultValue = "";
        }
    }

    internal class Asn1PrintableString : Asn1Any
    {
        private string _value;

        public static Asn1PrintableString parseContents(byte[] contents)
        {
            // Contents are decoded as UTF-8 with no check against the PrintableString character
            // set.
            return new Asn1PrintableString(Utf8.decode(contents, 0, contents.Length));
        }

        public virtual void setValue(string value)
        {
            this._value = value;
        }

        public virtual string getValue()
        {
            return this._value;
        }

        public Asn1PrintableString(string value)
        {
            this.setValue(value);
        }

        public Asn1PrintableString()
        {
        }

        public override byte[] getContents()
        {
            return Utf8.encode(this.getValue());
        }

        public override void getProperties(IntegerHolder tag, IntegerHolder klass, BooleanHolder isConstructed, BooleanHolder isIndefinite)
        {
            // Universal tag 0x13 (PrintableString).
            tag.setValue(0x13);
            klass.setValue(0);
            isConstructed.setValue(false);
            isIndefinite.setValue(false);
        }
    }

    internal class Asn1Sequence : Asn1Array
    {
        // Runs the static initializer (callers call it before the constructor).
        public static void ensureInitialized()
        {
        }

        /// <summary>
        /// Reads child elements one after another until the contents run out; empty contents give
        /// an empty sequence.
        /// </summary>
        public static Asn1Sequence parseContents(byte[] contents)
        {
            int index = 0;
            ArrayList list = new ArrayList();
            while (index < contents.Length)
            {
                int length = 0;
                // The holder is the out channel for parseBytes, and its value after the call is
                // how far index advances to reach the next child.
                IntegerHolder bytesConsumed = new IntegerHolder(length);
                Asn1Any item = Asn1Any.parseBytes(contents, index, bytesConsumed);
                length = bytesConsumed.getValue();
                Asn1Any an = item;
                // A single child that fails to parse makes the whole sequence null instead of a
                // partial one.
                if (an == null)
                {
                    return null;
                }
                list.add(an);
                index += length;
            }
            return new Asn1Sequence((Asn1Any[])list.toArray(new Asn1Any[0]));
        }

        public Asn1Sequence(Asn1Any[] values)
        {
            base.setValues(values);
        }

        /// <summary>
        /// Starts with an empty array so getContents can iterate without a null check on the array
        /// itself.
        /// </summary>
        public Asn1Sequence() : this(new Asn1Any[0])
        {
        }

        public override byte[] getContents()
        {
            ByteCollection bytes = new ByteCollection();
            // Each child contributes its full encoding from getBytes, not just its contents; null
            // entries are skipped and leave no bytes.
            foreach (Asn1Any an in base.getValues())
            {
                if (an != null)
                {
                    bytes.addRange(an.getBytes());
                }
            }
            return bytes.toArray();
        }

        public override void getProperties(IntegerHolder tag, IntegerHolder klass, BooleanHolder isConstructed, BooleanHolder isIndefinite)
        {
            // Universal tag 0x10 (SEQUENCE), and constructed because its contents are nested
            // encodings.
            tag.setValue(0x10);
            klass.setValue(0);
            isConstructed.setValue(true);
            isIndefinite.setValue(false);
        }
    }
}
