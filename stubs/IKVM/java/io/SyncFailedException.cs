// Stand-in for the Java class library as IKVM exposes it to .NET: java.io.SyncFailedException.
namespace java.io
{
    public class SyncFailedException : IOException
    {
        public SyncFailedException(string desc) : base(desc)
        {
        }
    }
}
