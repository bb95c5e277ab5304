// Stand-in for the Java class library as IKVM exposes it to .NET: java.lang.StringBuilder.
namespace java.lang
{
    [global::System.Serializable]
    public sealed class StringBuilder : Object, CharSequence.__Interface
    {
        private readonly global::System.Text.StringBuilder sb;

        public StringBuilder()
        {
            sb = new global::System.Text.StringBuilder(16);
        }

        public StringBuilder(int capacity)
        {
            if (capacity < 0)
            {
                throw new NegativeArraySizeException(capacity.ToString());
            }
            sb = new global::System.Text.StringBuilder(capacity);
        }

        public StringBuilder(string str)
        {
            if (str == null)
            {
                throw new NullPointerException();
            }
            sb = new global::System.Text.StringBuilder(str);
        }

        public StringBuilder(CharSequence seq) : this(seq.toString())
        {
        }

        public StringBuilder append(object obj) { sb.Append(String.valueOf(obj)); return this; }

        public StringBuilder append(string str) { sb.Append(str ?? "null"); return this; }

        public StringBuilder append(CharSequence s) { sb.Append(s.ToObject() == null ? "null" : s.toString()); return this; }

        public StringBuilder append(CharSequence s, int start, int end) { sb.Append((s.ToObject() == null ? "null" : s.toString()).Substring(start, end - start)); return this; }

        public StringBuilder append(StringBuilder other) { sb.Append(other == null ? "null" : other.toString()); return this; }

        public StringBuilder append(StringBuffer other) { sb.Append(other == null ? "null" : other.toString()); return this; }

        public StringBuilder append(char[] str) { sb.Append(str); return this; }

        public StringBuilder append(char[] str, int offset, int len) { sb.Append(str, offset, len); return this; }

        public StringBuilder append(bool b) { sb.Append(b ? "true" : "false"); return this; }

        public StringBuilder append(char c) { sb.Append(c); return this; }

        public StringBuilder append(int i) { sb.Append(String.valueOf(i)); return this; }

        public StringBuilder append(long l) { sb.Append(String.valueOf(l)); return this; }

        public StringBuilder append(float f) { sb.Append(Float.toString(f)); return this; }

        public StringBuilder append(double d) { sb.Append(Double.toString(d)); return this; }

        public StringBuilder appendCodePoint(int codePoint) { sb.Append(char.ConvertFromUtf32(codePoint)); return this; }

        public StringBuilder insert(int offset, string str) { CheckOffset(offset); sb.Insert(offset, str ?? "null"); return this; }

        public StringBuilder insert(int offset, object obj) { CheckOffset(offset); sb.Insert(offset, String.valueOf(obj)); return this; }

        public StringBuilder insert(int offset, char c) { CheckOffset(offset); sb.Insert(offset, c); return this; }

        public StringBuilder insert(int offset, int i) { return insert(offset, String.valueOf(i)); }

        public StringBuilder insert(int offset, long l) { return insert(offset, String.valueOf(l)); }

        public StringBuilder insert(int offset, bool b) { return insert(offset, String.valueOf(b)); }

        public StringBuilder insert(int offset, char[] str) { CheckOffset(offset); sb.Insert(offset, str); return this; }

        public StringBuilder delete(int start, int end)
        {
            if (end > sb.Length)
            {
                end = sb.Length;
            }
            if (start < 0 || start > end)
            {
                throw new StringIndexOutOfBoundsException("start " + start + ", end " + end + ", length " + sb.Length);
            }
            sb.Remove(start, end - start);
            return this;
        }

        public StringBuilder deleteCharAt(int index)
        {
            CheckIndex(index);
            sb.Remove(index, 1);
            return this;
        }

        public StringBuilder replace(int start, int end, string str)
        {
            if (start < 0 || start > sb.Length || start > end)
            {
                throw new StringIndexOutOfBoundsException("start " + start + ", end " + end + ", length " + sb.Length);
            }
            if (end > sb.Length)
            {
                end = sb.Length;
            }
            sb.Remove(start, end - start).Insert(start, str);
            return this;
        }

        public StringBuilder reverse()
        {
            char[] a = sb.ToString().ToCharArray();
            global::System.Array.Reverse(a);
            for (int i = 0; i < a.Length - 1; i++)
            {
                if (char.IsLowSurrogate(a[i]) && char.IsHighSurrogate(a[i + 1]))
                {
                    char t = a[i];
                    a[i] = a[i + 1];
                    a[i + 1] = t;
                    i++;
                }
            }
            sb.Clear().Append(a);
            return this;
        }

        public int length() => sb.Length;

        public int capacity() => sb.Capacity;

        public void ensureCapacity(int minimumCapacity) => sb.EnsureCapacity(global::System.Math.Max(minimumCapacity, 0));

        public void setLength(int newLength)
        {
            if (newLength < 0)
            {
                throw new StringIndexOutOfBoundsException(newLength);
            }
            if (newLength <= sb.Length)
            {
                sb.Length = newLength;
            }
            else
            {
                sb.Append('\0', newLength - sb.Length);
            }
        }

        public char charAt(int index)
        {
            CheckIndex(index);
            return sb[index];
        }

        public void setCharAt(int index, char ch)
        {
            CheckIndex(index);
            sb[index] = ch;
        }

        public int indexOf(string str) => sb.ToString().IndexOf(str, global::System.StringComparison.Ordinal);

        public int indexOf(string str, int fromIndex) => String.instancehelper_indexOf(sb.ToString(), str, fromIndex);

        public int lastIndexOf(string str) => String.instancehelper_lastIndexOf(sb.ToString(), str);

        public string substring(int start) => String.instancehelper_substring(sb.ToString(), start);

        public string substring(int start, int end) => String.instancehelper_substring(sb.ToString(), start, end);

        public CharSequence subSequence(int start, int end) => CharSequence.Cast(substring(start, end));

        public override string toString() => sb.ToString();

        private void CheckIndex(int index)
        {
            if (index < 0 || index >= sb.Length)
            {
                throw new StringIndexOutOfBoundsException("index " + index + ",length " + sb.Length);
            }
        }

        private void CheckOffset(int offset)
        {
            if (offset < 0 || offset > sb.Length)
            {
                throw new StringIndexOutOfBoundsException("offset " + offset + ", length " + sb.Length);
            }
        }
    }
}
