using System;

namespace valrerel.common.windows.Annotations
{
    /// <summary>
    /// Indicates that the marked parameter is expected to hold the name of one of the calling method's parameters.
    /// </summary>
    [AttributeUsage(AttributeTargets.Parameter, AllowMultiple = false, Inherited = true)]
    public sealed class InvokerParameterNameAttribute : Attribute { }
}
