// Stand-in for the IKVM runtime as IKVM exposes it to .NET (IKVM.Attributes): plain metadata.
namespace IKVM.Attributes
{
    [System.Flags]
    public enum HideFromJavaFlags
    {
        All = -1,
        Code = 1,
        Reflection = 2,
        StackWalk = 4,
        StackTrace = 8,
    }
}
