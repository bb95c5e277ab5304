namespace valmebex.mitavik
{
    /// <summary>
    /// Defines the kind of a URI.
    /// </summary>
    public enum UriKind
    {
        /// <summary>
        /// The URI may be relative or absolute.
        /// </summary>
        RelativeOrAbsolute = 0,

        /// <summary>
        /// The URI is absolute.
        /// </summary>
        Absolute = 1,

        /// <summary>
        /// The URI is relative.
        /// </summary>
        Relative = 2
    }
}
