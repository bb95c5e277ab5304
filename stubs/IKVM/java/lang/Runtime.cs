// Stand-in for the Java class library as IKVM exposes it to .NET: java.lang.Runtime (the process's runtime).
namespace java.lang
{
    public sealed class Runtime : Object
    {
        private static readonly Runtime current = new Runtime();

        private Runtime()
        {
        }

        public static Runtime getRuntime()
        {
            return current;
        }

        public int availableProcessors()
        {
            return global::System.Environment.ProcessorCount;
        }
    }
}
