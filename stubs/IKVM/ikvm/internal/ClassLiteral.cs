// Stand-in for the IKVM runtime as IKVM exposes it to .NET (ikvm.internal.ClassLiteral): the Java class literal X.class.
namespace ikvm.@internal
{
    public static class ClassLiteral<T>
    {
        private static readonly java.lang.Class value = java.lang.Class.from(typeof(T));

        public static java.lang.Class Value => value;
    }
}
