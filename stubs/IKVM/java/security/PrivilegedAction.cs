// Stand-in for the Java class library as IKVM exposes it to .NET: java.security.PrivilegedAction.
namespace java.security
{
    public interface PrivilegedAction
    {
        object run();
    }
}
