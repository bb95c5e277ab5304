using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Zalneren
{
    /// <summary>
    /// The co-class interface of IConfiguration (same IID), the type IRefetch.Configuration returns.
    /// </summary>
    [ComImport, Guid("8271981F-DB6A-49E7-9A18-B15109816936"), TypeIdentifier, CompilerGenerated]
    public interface Configuration : IConfiguration
    {
    }
}
