// Stand-in for Apache Commons Logging (org.apache.commons.logging.LogFactory): the static helpers the project's privileged
// actions call. Diagnostics go to standard error when the system property org.apache.commons.logging.diagnostics.dest is set.
namespace org.apache.commons.logging
{
    public abstract class LogFactory : global::java.lang.Object
    {
        public const string DIAGNOSTICS_DEST_PROPERTY = "org.apache.commons.logging.diagnostics.dest";

        /// <summary>Instantiates the named factory class through the class loader (the system loader when null).</summary>
        public static object createFactory(string factoryClass, global::java.lang.ClassLoader classLoader)
        {
            try
            {
                var loader = classLoader ?? global::java.lang.ClassLoader.getSystemClassLoader();
                global::java.lang.Class c = loader.loadClass(factoryClass);
                if (!typeof(LogFactory).IsAssignableFrom(c.getType()))
                    return new LogConfigurationException("The chosen LogFactory implementation does not extend LogFactory: " + factoryClass);
                return (LogFactory)System.Activator.CreateInstance(c.getType(), true);
            }
            catch (System.Exception ex)
            {
                return new LogConfigurationException(ex.Message, ex);
            }
        }

        /// <summary>The class loader for the current thread: here the system class loader.</summary>
        public static global::java.lang.ClassLoader directGetContextClassLoader()
        {
            return global::java.lang.ClassLoader.getSystemClassLoader();
        }

        public static bool isDiagnosticsEnabled()
        {
            return global::java.lang.System.getProperty(DIAGNOSTICS_DEST_PROPERTY) != null;
        }

        public static void logRawDiagnostic(string msg)
        {
            if (isDiagnosticsEnabled()) System.Console.Error.WriteLine(msg);
        }
    }
}
