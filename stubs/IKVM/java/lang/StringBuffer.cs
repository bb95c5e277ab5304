// Stand-in for the Java class library as IKVM exposes it to .NET: java.lang.StringBuffer (StringBuilder's twin).
namespace java.lang
{
    [global::System.Serializable]
    public sealed class StringBuffer : Object, CharSequence.__Interface
    {
        private readonly global::System.Text.StringBuilder sb;

        public StringBuffer()
        {
            sb = new global::System.Text.StringBuilder(16);
        }

        public StringBuffer(int capacity)
        {
            if (capacity < 0)
            {
                throw new NegativeArraySizeException(capacity.ToString());
            }
            sb = new global::System.Text.StringBuilder(capacity);
        }

        public StringBuffer(string str)
        {
            if (str == null)
            {
                throw new NullPointerException();
            }
            sb = new global::System.Text.StringBuilder(str);
        }

        public StringBuffer(CharSequence seq) : this(seq.toString())
        {
        }

        public StringBuffer append(object obj) { sb.Append(String.valueOf(obj)); return this; }

        public StringBuffer append(string str) { sb.Append(str ?? "null"); return this; }

        public StringBuffer append(CharSequence s) { sb.Append(s.ToObject() == null ? "null" : s.toString()); return this; }

        public StringBuffer append(CharSequence s, int start, int end) { sb.Append((s.ToObject() == null ? "null" : s.toString()).Substring(start, end - start)); return this; }

        public StringBuffer append(StringBuilder other) { sb.Append(other == null ? "null" : other.toString()); return this; }

        public StringBuffer append(StringBuffer other) { sb.Append(other == null ? "null" : other.toString()); return this; }

        public StringBuffer append(char[] str) { sb.Append(str); return this; }

        public StringBuffer append(char[] str, int offset, int len) { sb.Append(str, offset, len); return this; }

        public StringBuffer append(bool b) { sb.Append(b ? "true" : "false"); return this; }

        public StringBuffer append(char c) { sb.Append(c); return this; }

        public StringBuffer append(int i) { sb.Append(String.valueOf(i)); return this; }

        public StringBuffer append(long l) { sb.Append(String.valueOf(l)); return this; }

        public StringBuffer append(float f) { sb.Append(Float.toString(f)); return this; }

        public StringBuffer append(double d) { sb.Append(Double.toString(d)); return this; }

        public StringBuffer appendCodePoint(int codePoint) { sb.Append(char.ConvertFromUtf32(codePoint)); return this; }

        public StringBuffer insert(int offset, string str) { CheckOffset(offset); sb.Insert(offset, str ?? "null"); return this; }

        public StringBuffer insert(int offset, object obj) { CheckOffset(offset); sb.Insert(offset, String.valueOf(obj)); return this; }

        public StringBuffer insert(int offset, char c) { CheckOffset(offset); sb.Insert(offset, c); return this; }

        public StringBuffer insert(int offset, int i) { return insert(offset, String.valueOf(i)); }

        public StringBuffer insert(int offset, long l) { return insert(offset, String.valueOf(l)); }

        public StringBuffer insert(int offset, bool b) { return insert(offset, String.valueOf(b)); }

        public StringBuffer insert(int offset, char[] str) { CheckOffset(offset); sb.Insert(offset, str); return this; }

        public StringBuffer delete(int start, int end)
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

        public StringBuffer deleteCharAt(int index)
        {
            CheckIndex(index);
            sb.Remove(index, 1);
            return this;
        }

        public StringBuffer replace(int start, int end, string str)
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

        public StringBuffer reverse()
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
