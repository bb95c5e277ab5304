// Stand-in for the Java class library as IKVM exposes it to .NET: java.lang.UnsatisfiedLinkError.
namespace java.lang
{
    public class UnsatisfiedLinkError : LinkageError
    {
        public UnsatisfiedLinkError()
        {
        }

        public UnsatisfiedLinkError(string message) : base(message)
        {
        }
    }
}
