namespace valmebex.mitavik
{
    /// <summary>
    /// Marks the objects that carry culture-specific formatting (CultureInfo, DateTimeFormatInfo,
    /// NumberFormatInfo) where a formatting call accepts one.
    /// </summary>
    public interface IFormatProvider
    {
    }
}
