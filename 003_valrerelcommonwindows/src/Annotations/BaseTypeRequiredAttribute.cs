using System;

namespace valrerel.common.windows.Annotations
{
    /// <summary>
    /// Indicates that the marked attribute may only be applied to types derived from the given base type
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = true)]
    [BaseTypeRequired(typeof(Attribute))]
    public sealed class BaseTypeRequiredAttribute : Attribute
    {
        /// <summary>
        /// This attribute marks itself with typeof(Attribute), so it may be put only on attribute
        /// classes.
        /// </summary>
        public BaseTypeRequiredAttribute([NotNull] Type baseType)
        {
            BaseType = baseType;
        }

        [NotNull]
        public Type BaseType { get; private set; }
    }
}
