// Stand-in for the Java class library as IKVM exposes it to .NET: java.io.Serializable. As in IKVM it is a "ghost"
// interface: a struct wrapping an object that implements Serializable.__Interface (or an array or string).
namespace java.io
{
    public struct Serializable
    {
        public interface __Interface
        {
        }

        public object __n419d09ce27d40ccf8a2fb2a7;

        public static Serializable Cast(object obj)
        {
            if (obj != null && !IsInstance(obj))
            {
                throw new java.lang.ClassCastException(java.lang.Object.instancehelper_getClass(obj).getName() + " cannot be cast to java.io.Serializable");
            }
            Serializable s;
            s.__n419d09ce27d40ccf8a2fb2a7 = obj;
            return s;
        }

        public static bool IsInstance(object obj)
        {
            return obj is __Interface || obj is string || obj is global::System.Array || obj is java.lang.Number || obj is java.lang.Boolean || obj is global::System.Exception;
        }

        public object ToObject()
        {
            return __n419d09ce27d40ccf8a2fb2a7;
        }

        public override bool Equals(object obj)
        {
            return Equals(__n419d09ce27d40ccf8a2fb2a7, obj is Serializable s ? s.__n419d09ce27d40ccf8a2fb2a7 : obj);
        }

        public override int GetHashCode()
        {
            return __n419d09ce27d40ccf8a2fb2a7 == null ? 0 : __n419d09ce27d40ccf8a2fb2a7.GetHashCode();
        }
    }
}
