// Stand-in for the Java class library as IKVM exposes it to .NET: java.lang.Class, over System.Type.
using System.Collections.Concurrent;
using System.Linq;
using System.Reflection;

namespace java.lang
{
    public sealed class Class : Object
    {
        private static readonly ConcurrentDictionary<global::System.Type, Class> classes = new ConcurrentDictionary<global::System.Type, Class>();
        private readonly global::System.Type type;

        private Class(global::System.Type type)
        {
            this.type = type;
        }

        public static Class from(global::System.Type type)
        {
            if (type == null)
            {
                return null;
            }
            return classes.GetOrAdd(type, t => new Class(t));
        }

        public static implicit operator Class(global::System.Type type)
        {
            return from(type);
        }

        public static implicit operator global::System.Type(Class clazz)
        {
            return clazz?.type;
        }

        /// <summary>The .NET type this class stands for.</summary>
        public global::System.Type getType()
        {
            return type;
        }

        /// <summary>Java's binary name: "java.lang.String", "a.b.Outer$Inner", "[Ljava.lang.String;", "int".</summary>
        public string getName()
        {
            if (type.IsArray)
            {
                return "[" + Descriptor(type.GetElementType());
            }
            string prim = PrimitiveName(type);
            if (prim != null)
            {
                return prim;
            }
            if (type == typeof(string))
            {
                return "java.lang.String";
            }
            if (type == typeof(object))
            {
                return "java.lang.Object";
            }
            if (type == typeof(global::System.Exception))
            {
                return "java.lang.Throwable";
            }
            string name = type.IsGenericType ? type.GetGenericTypeDefinition().FullName : type.FullName;
            name = name ?? type.Name;
            int tick = name.IndexOf('`');
            if (tick >= 0)
            {
                name = name.Substring(0, tick);
            }
            return name.Replace('+', '$');
        }

        public string getSimpleName()
        {
            if (type.IsArray)
            {
                return from(type.GetElementType()).getSimpleName() + "[]";
            }
            string name = getName();
            int dot = name.LastIndexOfAny(new[] { '.', '$' });
            return dot >= 0 ? name.Substring(dot + 1) : name;
        }

        public string getCanonicalName()
        {
            if (type.IsArray)
            {
                string c = from(type.GetElementType()).getCanonicalName();
                return c == null ? null : c + "[]";
            }
            return getName().Replace('$', '.');
        }

        public string getTypeName()
        {
            return type.IsArray ? from(type.GetElementType()).getTypeName() + "[]" : getName();
        }

        public Class getComponentType()
        {
            return type.IsArray ? from(type.GetElementType()) : null;
        }

        public Class getSuperclass()
        {
            if (type.IsInterface || type == typeof(object) || PrimitiveName(type) != null)
            {
                return null;
            }
            return from(type.BaseType);
        }

        public bool isArray()
        {
            return type.IsArray;
        }

        public bool isInterface()
        {
            return type.IsInterface;
        }

        public bool isPrimitive()
        {
            return PrimitiveName(type) != null;
        }

        public bool isEnum()
        {
            return type.IsEnum || (type.BaseType != null && type.BaseType.FullName == "java.lang.Enum");
        }

        public bool isInstance(object obj)
        {
            return obj != null && type.IsInstanceOfType(obj);
        }

        public bool isAssignableFrom(Class cls)
        {
            return type.IsAssignableFrom(cls.type);
        }

        public object cast(object obj)
        {
            if (obj != null && !isInstance(obj))
            {
                throw new ClassCastException("Cannot cast " + instancehelper_getClass(obj).getName() + " to " + getName());
            }
            return obj;
        }

        /// <summary>A resource embedded in this class's assembly, found by its path ("/a/b.txt" or relative to the
        /// class's package); null when there is none.</summary>
        public java.io.InputStream getResourceAsStream(string name)
        {
            global::System.Reflection.Assembly assembly = getType().Assembly;
            string path = name.StartsWith("/") ? name.Substring(1) : (getType().Namespace ?? "").Replace('.', '/') + "/" + name;
            string resourceName = path.Replace('/', '.');
            foreach (string candidate in assembly.GetManifestResourceNames())
            {
                if (candidate == resourceName || candidate.EndsWith("." + resourceName))
                {
                    return new java.io.InputStream.StreamWrapper(assembly.GetManifestResourceStream(candidate));
                }
            }
            return null;
        }

        public object newInstance()
        {
            if (type.IsAbstract || type.IsInterface)
            {
                throw new global::java.lang.InstantiationException(getName());
            }
            try
            {
                return global::System.Activator.CreateInstance(type, true);
            }
            catch (TargetInvocationException e)
            {
                throw e.InnerException;
            }
            catch (global::System.MissingMethodException)
            {
                throw new global::java.lang.InstantiationException(getName());
            }
        }

        public bool desiredAssertionStatus()
        {
            return false;
        }

        public override string toString()
        {
            return (type.IsInterface ? "interface " : PrimitiveName(type) != null ? "" : "class ") + getName();
        }

        public static Class forName(string className)
        {
            global::System.Type t = findType(className, Assembly.GetCallingAssembly());
            if (t == null)
            {
                throw new ClassNotFoundException(className);
            }
            return from(t);
        }

        /// <summary>
        /// Finds the .NET type for a Java class name ("a.b.C", "a.b.C$D", "a/b/C"), first in the hint assembly and
        /// the assemblies it references, then in every loaded assembly.
        /// </summary>
        internal static global::System.Type findType(string javaName, Assembly hint)
        {
            if (javaName == null)
            {
                return null;
            }
            javaName = javaName.Replace('/', '.');
            if (javaName.StartsWith("["))
            {
                global::System.Type elem = FromDescriptor(javaName.Substring(1), hint);
                return elem?.MakeArrayType();
            }
            switch (javaName)
            {
                case "java.lang.String":
                    return typeof(string);
                case "java.lang.Object":
                    return typeof(Object);
            }
            string netName = javaName.Replace('$', '+');
            // first the assemblies already loaded, then (loading them) the ones the caller's assembly references
            if (hint != null && hint.GetType(netName, false) is global::System.Type found)
            {
                return found;
            }
            foreach (Assembly a in global::System.AppDomain.CurrentDomain.GetAssemblies())
            {
                if (a.GetType(netName, false) is global::System.Type t)
                {
                    return t;
                }
            }
            global::System.Collections.Generic.HashSet<string> seen = new global::System.Collections.Generic.HashSet<string>();
            foreach (Assembly a in global::System.AppDomain.CurrentDomain.GetAssemblies())
            {
                seen.Add(a.FullName);
            }
            global::System.Collections.Generic.Queue<Assembly> queue = new global::System.Collections.Generic.Queue<Assembly>();
            queue.Enqueue(hint ?? typeof(Class).Assembly);
            while (queue.Count > 0)
            {
                foreach (AssemblyName r in queue.Dequeue().GetReferencedAssemblies())
                {
                    if (!seen.Add(r.FullName))
                    {
                        continue;
                    }
                    try
                    {
                        Assembly loaded = Assembly.Load(r);
                        if (loaded.GetType(netName, false) is global::System.Type t)
                        {
                            return t;
                        }
                        queue.Enqueue(loaded);
                    }
                    catch (global::System.Exception)
                    {
                    }
                }
            }
            return null;
        }

        private static global::System.Type FromDescriptor(string d, Assembly hint)
        {
            switch (d[0])
            {
                case 'Z': return typeof(bool);
                case 'B': return typeof(sbyte);
                case 'C': return typeof(char);
                case 'S': return typeof(short);
                case 'I': return typeof(int);
                case 'J': return typeof(long);
                case 'F': return typeof(float);
                case 'D': return typeof(double);
                case '[': return FromDescriptor(d.Substring(1), hint)?.MakeArrayType();
                case 'L': return findType(d.Substring(1, d.Length - 2), hint);
                default: return null;
            }
        }

        private static string Descriptor(global::System.Type t)
        {
            if (t == typeof(bool)) return "Z";
            if (t == typeof(sbyte) || t == typeof(byte)) return "B";
            if (t == typeof(char)) return "C";
            if (t == typeof(short)) return "S";
            if (t == typeof(int)) return "I";
            if (t == typeof(long)) return "J";
            if (t == typeof(float)) return "F";
            if (t == typeof(double)) return "D";
            if (t.IsArray) return "[" + Descriptor(t.GetElementType());
            return "L" + from(t).getName() + ";";
        }

        private static string PrimitiveName(global::System.Type t)
        {
            if (t == typeof(bool)) return "boolean";
            if (t == typeof(sbyte) || t == typeof(byte)) return "byte";
            if (t == typeof(char)) return "char";
            if (t == typeof(short)) return "short";
            if (t == typeof(int)) return "int";
            if (t == typeof(long)) return "long";
            if (t == typeof(float)) return "float";
            if (t == typeof(double)) return "double";
            if (t == typeof(void)) return "void";
            return null;
        }
    }
}
