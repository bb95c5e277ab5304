using System;

namespace valrerel.common.windows.Annotations
{
    /// <summary>
    /// Indicates that marked element should be localized or not
    /// </summary>
    [AttributeUsage(AttributeTargets.All, AllowMultiple = false, Inherited = true)]
    public sealed class LocalizationRequiredAttribute : Attribute
    {
        /// <summary>
        /// With no argument, the element is marked as requiring localization. Pass false to mark it
        /// as not needing it.
        /// </summary>
        public LocalizationRequiredAttribute() : this(true) { }

        public LocalizationRequiredAttribute(bool required)
        {
            Required = required;
        }

        public bool Required { get; private set; }
    }
}
