using System;

namespace valrerel.common.windows.Annotations
{
    /// <summary>
    /// Indicates that the marked parameter is fully handled within the method and not kept for later use
    /// </summary>
    [AttributeUsage(AttributeTargets.Parameter, Inherited = true)]
    public sealed class InstantHandleAttribute : Attribute { }
}
