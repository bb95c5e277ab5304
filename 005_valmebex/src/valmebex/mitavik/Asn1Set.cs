namespace valmebex.mitavik
{
    /// <summary>
    /// ASN.1 SET OF (universal tag 17, constructed). DER orders the encoded members by their bytes.
    /// </summary>
    internal class Asn1Set : Asn1ArrayOf
    {
        public static Asn1Set parseContents(byte[] contents)
        {
            int index = 0;
            java.util.ArrayList list = new java.util.ArrayList();
            while (index < contents.Length)
            {
                IntegerHolder bytesConsumed = new IntegerHolder();
                Asn1Any item = Asn1Any.parseBytes(contents, index, bytesConsumed);
                if (item == null)
                {
                    return null;
                }
                list.add(item);
                index += bytesConsumed.getValue();
            }
            return new Asn1Set((Asn1Any[])list.toArray(new Asn1Any[0]));
        }

        /// <summary>
        /// Runs the static initializer (callers call it before the constructor).
        /// </summary>
        public static void ensureInitialized()
        {
        }

        public Asn1Set(Asn1Any[] values)
        {
            base.setValues(values);
        }

        public Asn1Set() : this(new Asn1Any[0])
        {
        }

        public override byte[] getContents()
        {
            global::System.Collections.Generic.List<byte[]> encodings = new global::System.Collections.Generic.List<byte[]>();
            foreach (Asn1Any value in base.getValues())
            {
                if (value != null)
                {
                    encodings.Add(value.getBytes());
                }
            }
            encodings.Sort(compareEncodings);
            global::System.Collections.Generic.List<byte> bytes = new global::System.Collections.Generic.List<byte>();
            foreach (byte[] encoding in encodings)
            {
                bytes.AddRange(encoding);
            }
            return bytes.ToArray();
        }

        private static int compareEncodings(byte[] a, byte[] b)
        {
            for (int i = 0; i < a.Length && i < b.Length; i++)
            {
                if (a[i] != b[i])
                {
                    return a[i].CompareTo(b[i]);
                }
            }
            return a.Length.CompareTo(b.Length);
        }

        public override void getProperties(IntegerHolder tag, IntegerHolder klass, BooleanHolder isConstructed, BooleanHolder isIndefinite)
        {
            tag.setValue(0x11);
            klass.setValue(0);
            isConstructed.setValue(true);
            isIndefinite.setValue(false);
        }
    }
}
