using System;

namespace AssemblyCustomProperties
{
    /// <summary>
    /// The product's short name (used for folder names), set on the entry assembly.
    /// </summary>
    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = false)]
    public sealed class AssemblyShortProductNameAttribute : Attribute
    {
        public AssemblyShortProductNameAttribute(string shortProductName)
        {
            ShortProductName = shortProductName;
        }

        public string ShortProductName { get; private set; }
    }
}
