// Stand-in for the Java class library as IKVM exposes it to .NET: java.lang.CharSequence. As in IKVM it is a
// "ghost" interface: a struct wrapping either a System.String or an object implementing CharSequence.__Interface.
namespace java.lang
{
    public struct CharSequence
    {
        public interface __Interface
        {
            int length();

            char charAt(int index);

            CharSequence subSequence(int start, int end);

            string toString();
        }

        private object __ref;

        public static CharSequence Cast(object obj)
        {
            if (obj != null && !(obj is string) && !(obj is __Interface))
            {
                throw new ClassCastException(Object.instancehelper_getClass(obj).getName() + " cannot be cast to java.lang.CharSequence");
            }
            CharSequence cs;
            cs.__ref = obj;
            return cs;
        }

        public static bool IsInstance(object obj)
        {
            return obj is string || obj is __Interface;
        }

        public object ToObject()
        {
            return __ref;
        }

        public static implicit operator CharSequence(string s)
        {
            return Cast(s);
        }

        public int length()
        {
            return __ref is string s ? s.Length : Ref().length();
        }

        public char charAt(int index)
        {
            return __ref is string s ? String.instancehelper_charAt(s, index) : Ref().charAt(index);
        }

        public CharSequence subSequence(int start, int end)
        {
            return __ref is string s ? Cast(String.instancehelper_substring(s, start, end)) : Ref().subSequence(start, end);
        }

        public string toString()
        {
            return __ref is string s ? s : Ref().toString();
        }

        public override string ToString()
        {
            return __ref == null ? null : toString();
        }

        public override bool Equals(object obj)
        {
            return Equals(__ref, obj is CharSequence cs ? cs.__ref : obj);
        }

        public override int GetHashCode()
        {
            return __ref == null ? 0 : __ref.GetHashCode();
        }

        private __Interface Ref()
        {
            if (__ref == null)
            {
                throw new NullPointerException();
            }
            return (__Interface)__ref;
        }
    }
}
