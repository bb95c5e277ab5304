// Stand-in for the Java class library as IKVM exposes it to .NET: java.lang.ClassLoader, finding classes by their Java
// binary name among the loaded assemblies.
namespace java.lang
{
    public abstract class ClassLoader : Object
    {
        private static readonly ClassLoader system = new AppDomainClassLoader();
        private readonly ClassLoader parent;

        protected ClassLoader()
        {
        }

        protected ClassLoader(ClassLoader parent)
        {
            this.parent = parent;
        }

        public static ClassLoader getSystemClassLoader() => system;

        public ClassLoader getParent() => parent;

        public virtual Class loadClass(string name)
        {
            if (parent != null)
            {
                try
                {
                    return parent.loadClass(name);
                }
                catch (ClassNotFoundException)
                {
                }
            }
            return findClass(name);
        }

        protected virtual Class findClass(string name)
        {
            throw new ClassNotFoundException(name);
        }

        private sealed class AppDomainClassLoader : ClassLoader
        {
            protected override Class findClass(string name)
            {
                string clr = name.Replace('$', '+');
                foreach (var asm in global::System.AppDomain.CurrentDomain.GetAssemblies())
                {
                    global::System.Type t = asm.IsDynamic ? null : asm.GetType(clr, false);
                    if (t != null)
                    {
                        return Class.from(t);
                    }
                }
                throw new ClassNotFoundException(name);
            }
        }
    }
}
