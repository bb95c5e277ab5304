// Stand-in for the IKVM runtime (ikvm.extensions.ExtensionMethods): Java's Object/Throwable methods as extension methods on .NET objects.
namespace ikvm.extensions
{
    public static class ExtensionMethods
    {
        public static java.lang.Class getClass(this object thisObject)
        {
            return java.lang.Object.instancehelper_getClass(thisObject);
        }

        public static string getMessage(this global::System.Exception thisThrowable)
        {
            return java.lang.Throwable.instancehelper_getMessage(thisThrowable);
        }

        public static void printStackTrace(this global::System.Exception thisThrowable)
        {
            java.lang.Throwable.instancehelper_printStackTrace(thisThrowable);
        }

        public static string toString(this object thisObject)
        {
            return java.lang.Object.instancehelper_toString(thisObject);
        }

        public static bool isEmpty(this string thisString)
        {
            return java.lang.String.instancehelper_isEmpty(thisString);
        }
    }
}
