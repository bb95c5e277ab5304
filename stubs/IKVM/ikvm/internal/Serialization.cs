// Stand-in for the IKVM runtime (ikvm.internal.Serialization): .NET serialization of a Java-serializable object by its
// non-static, non-transient fields, as Java serialization writes them.
namespace ikvm.@internal
{
    public static class Serialization
    {
        private const global::System.Reflection.BindingFlags Fields = global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.DeclaredOnly;

        private static global::System.Collections.Generic.IEnumerable<global::System.Reflection.FieldInfo> SerializedFields(global::System.Type type)
        {
            for (global::System.Type t = type; t != null && t != typeof(object) && t != typeof(java.lang.Object); t = t.BaseType)
            {
                foreach (var f in t.GetFields(Fields))
                {
                    if (!f.IsNotSerialized && !f.IsLiteral)
                    {
                        yield return f;
                    }
                }
            }
        }

        private static string Key(global::System.Reflection.FieldInfo f)
        {
            return f.DeclaringType.FullName + "." + f.Name;
        }

        public static void writeObject(object obj, global::System.Runtime.Serialization.SerializationInfo info)
        {
            foreach (var f in SerializedFields(obj.GetType()))
            {
                info.AddValue(Key(f), f.GetValue(obj), f.FieldType);
            }
        }

        public static void readObject(object obj, global::System.Runtime.Serialization.SerializationInfo info)
        {
            foreach (var f in SerializedFields(obj.GetType()))
            {
                object value;
                try
                {
                    value = info.GetValue(Key(f), f.FieldType);
                }
                catch (global::System.Runtime.Serialization.SerializationException)
                {
                    continue;
                }
                f.SetValue(obj, value);
            }
        }
    }
}
