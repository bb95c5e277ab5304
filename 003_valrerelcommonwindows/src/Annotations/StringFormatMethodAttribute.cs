using System;

namespace valrerel.common.windows.Annotations
{
    /// <summary>
    /// Indicates that the marked method formats a string from a pattern and arguments.
    /// The name of the parameter holding the pattern is given in the constructor.
    /// </summary>
    [AttributeUsage(AttributeTargets.Constructor | AttributeTargets.Method, AllowMultiple = false, Inherited = true)]
    public sealed class StringFormatMethodAttribute : Attribute
    {
        /// <summary>
        /// The argument must exactly match the name of the marked method's format parameter; it is
        /// stored unchanged.
        /// </summary>
        public StringFormatMethodAttribute(string formatParameterName)
        {
            FormatParameterName = formatParameterName;
        }

        public string FormatParameterName { get; private set; }
    }
}
