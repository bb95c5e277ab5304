// Stand-in for the IKVM runtime as IKVM exposes it to .NET (ikvm.internal.CallerID): names the calling class,
// so run-time look-ups search the caller's assembly first.
namespace ikvm.@internal
{
    public abstract class CallerID
    {
        protected CallerID()
        {
        }

        public System.Type getCallerType()
        {
            System.Type t = GetType();
            return t.DeclaringType ?? t;
        }

        public java.lang.Class getCallerClass()
        {
            return java.lang.Class.from(getCallerType());
        }
    }
}
