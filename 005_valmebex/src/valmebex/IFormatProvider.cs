namespace valmebex
{
    /// <summary>
    /// Marker for objects that supply formatting information (CultureInfo, DateTimeFormatInfo,
    /// NumberFormatInfo). Written from its callers.
    /// </summary>
    public interface IFormatProvider
    {
    }
}
