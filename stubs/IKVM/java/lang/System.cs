// Stand-in for the Java class library as IKVM exposes it to .NET: java.lang.System.
namespace java.lang
{
    public static class System
    {
        public static readonly java.io.PrintStream @out = new java.io.PrintStream(global::System.Console.OpenStandardOutput(), true);
        public static readonly java.io.PrintStream err = new java.io.PrintStream(global::System.Console.OpenStandardError(), true);
        public static readonly java.io.InputStream @in = new java.io.InputStream.StreamWrapper(global::System.Console.OpenStandardInput());

        private static readonly global::System.DateTime epoch = new global::System.DateTime(1970, 1, 1, 0, 0, 0, global::System.DateTimeKind.Utc);
        private static readonly global::System.Diagnostics.Stopwatch clock = global::System.Diagnostics.Stopwatch.StartNew();
        private static java.util.Properties props;

        public static long currentTimeMillis()
        {
            return (long)(global::System.DateTime.UtcNow - epoch).TotalMilliseconds;
        }

        public static long nanoTime()
        {
            return (long)(clock.ElapsedTicks * (1e9 / global::System.Diagnostics.Stopwatch.Frequency));
        }

        /// <summary>Java's arraycopy: bounds and type checks, overlapping ranges copied as if through a temporary.</summary>
        public static void arraycopy(object src, int srcPos, object dest, int destPos, int length)
        {
            if (src == null || dest == null)
            {
                throw new NullPointerException();
            }
            if (!(src is global::System.Array s) || !(dest is global::System.Array d))
            {
                throw new ArrayStoreException("arraycopy: source or destination type is not an array");
            }
            if (srcPos < 0 || destPos < 0 || length < 0 || srcPos > s.Length - length || destPos > d.Length - length)
            {
                throw new ArrayIndexOutOfBoundsException("arraycopy: last source index " + (srcPos + length) + " out of bounds for length " + s.Length);
            }
            try
            {
                global::System.Array.Copy(s, srcPos, d, destPos, length);
            }
            catch (global::System.ArrayTypeMismatchException e)
            {
                throw new ArrayStoreException(e.Message);
            }
            catch (global::System.InvalidCastException e)
            {
                throw new ArrayStoreException(e.Message);
            }
        }

        public static int identityHashCode(object x)
        {
            return x == null ? 0 : global::System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(x);
        }

        public static java.util.Properties getProperties()
        {
            if (props == null)
            {
                java.util.Properties p = new java.util.Properties();
                string os;
                switch (global::System.Environment.OSVersion.Platform)
                {
                    case global::System.PlatformID.Win32NT:
                    case global::System.PlatformID.Win32Windows:
                        os = global::System.Environment.OSVersion.Version.Major >= 10 ? "Windows 10" : "Windows";
                        break;
                    case global::System.PlatformID.MacOSX:
                        os = "Mac OS X";
                        break;
                    default:
                        os = global::System.IO.Directory.Exists("/System/Library") ? "Mac OS X" : "Linux";
                        break;
                }
                p.setProperty("os.name", os);
                p.setProperty("os.version", global::System.Environment.OSVersion.Version.ToString());
                p.setProperty("os.arch", global::System.Environment.Is64BitProcess ? "amd64" : "x86");
                p.setProperty("user.home", global::System.Environment.GetFolderPath(global::System.Environment.SpecialFolder.UserProfile));
                p.setProperty("user.dir", global::System.Environment.CurrentDirectory);
                p.setProperty("user.name", global::System.Environment.UserName);
                p.setProperty("java.io.tmpdir", global::System.IO.Path.GetTempPath());
                p.setProperty("line.separator", global::System.Environment.NewLine);
                p.setProperty("file.separator", global::System.IO.Path.DirectorySeparatorChar.ToString());
                p.setProperty("path.separator", global::System.IO.Path.PathSeparator.ToString());
                p.setProperty("file.encoding", "UTF-8");
                p.setProperty("java.version", "1.8");
                p.setProperty("java.vendor", "IKVM.NET");
                props = p;
            }
            return props;
        }

        public static string getProperty(string key)
        {
            CheckKey(key);
            return getProperties().getProperty(key);
        }

        public static string getProperty(string key, string def)
        {
            CheckKey(key);
            return getProperties().getProperty(key, def);
        }

        public static string setProperty(string key, string value)
        {
            CheckKey(key);
            return (string)getProperties().setProperty(key, value);
        }

        public static string clearProperty(string key)
        {
            CheckKey(key);
            return (string)getProperties().remove(key);
        }

        private static void CheckKey(string key)
        {
            if (key == null)
            {
                throw new NullPointerException("key can't be null");
            }
            if (key.Length == 0)
            {
                throw new IllegalArgumentException("key can't be empty");
            }
        }

        public static string getenv(string name)
        {
            return global::System.Environment.GetEnvironmentVariable(name);
        }

        public static string lineSeparator()
        {
            return global::System.Environment.NewLine;
        }

        public static void exit(int status)
        {
            global::System.Environment.Exit(status);
        }

        public static void gc()
        {
            global::System.GC.Collect();
        }

        public static string mapLibraryName(string libname)
        {
            switch (global::System.Environment.OSVersion.Platform)
            {
                case global::System.PlatformID.Win32NT:
                    return libname + ".dll";
                case global::System.PlatformID.MacOSX:
                    return "lib" + libname + ".dylib";
                default:
                    return "lib" + libname + ".so";
            }
        }

        // Native libraries are bound by the .NET P/Invoke layer when first called; nothing is preloaded here.
        public static void loadLibrary(string libname)
        {
        }

        public static void load(string filename)
        {
        }

        // The caller-sensitive forms IKVM compiles Java's System.loadLibrary/load to.
        public static void loadLibrary(string libname, ikvm.@internal.CallerID callerID)
        {
            loadLibrary(libname);
        }

        public static void load(string filename, ikvm.@internal.CallerID callerID)
        {
            load(filename);
        }
    }
}
