using System.Collections.Generic;
using System.Linq;

namespace valrerel.common.windows.Extensions
{
    public static class EnumerableExtensions
    {
        /// <summary>
        /// True when the sequence is not null and has at least one element.
        /// </summary>
        public static bool IsAny<T>(this IEnumerable<T> data)
        {
            return data != null && data.Any();
        }
    }
}
