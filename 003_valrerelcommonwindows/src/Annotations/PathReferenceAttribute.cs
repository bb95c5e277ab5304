using System;

namespace valrerel.common.windows.Annotations
{
    /// <summary>
    /// Indicates that a parameter is a path to a file or a folder within a web project; a path may
    /// be relative to BasePath
    /// </summary>
    [AttributeUsage(AttributeTargets.Parameter)]
    public class PathReferenceAttribute : Attribute
    {
        public PathReferenceAttribute() { }

        public PathReferenceAttribute(string basePath)
        {
            BasePath = basePath;
        }

        public string BasePath { get; private set; }
    }
}
