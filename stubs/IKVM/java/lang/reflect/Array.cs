// Stand-in for the Java class library as IKVM exposes it to .NET: java.lang.reflect.Array.
namespace java.lang.reflect
{
    public static class Array
    {
        public static object newInstance(Class componentType, int length)
        {
            if (componentType == null)
            {
                throw new NullPointerException();
            }
            if (length < 0)
            {
                throw new NegativeArraySizeException(length.ToString());
            }
            return global::System.Array.CreateInstance(componentType.getType(), length);
        }

        public static int getLength(object array)
        {
            if (!(array is global::System.Array a))
            {
                throw new IllegalArgumentException("Argument is not an array");
            }
            return a.Length;
        }
    }
}
