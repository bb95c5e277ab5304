namespace valrerel.common.windows
{
    public static class AssemblyHelper
    {
        /// <summary>
        /// The version text shown to the user: the display version when one is given, otherwise
        /// the assembly's own version.
        /// </summary>
        public static string GetAssembleyVersion(string assemblyDisplayVersion, string assemblyVersion)
        {
            return string.IsNullOrEmpty(assemblyDisplayVersion) ? assemblyVersion : assemblyDisplayVersion;
        }
    }
}
