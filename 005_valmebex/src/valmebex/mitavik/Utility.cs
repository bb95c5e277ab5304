using java.net;
using java.io;
using java.nio;
using java.util;

namespace valmebex.mitavik
{
    /// <summary>
    /// Provides a set of utility methods.
    /// </summary>
    public class Utility
    {
        /// <summary>
        /// Gets the first element of the array, or the default value if the array is null or empty.
        /// </summary>
        /// <param name="array">The array to get the first element of.</param>
        /// <returns>The first element of the array.</returns>
        public static T firstOrDefault<T>(T[] array)
        {
            // Null and empty both return default(T), which is null for references and zero for
            // numbers. Callers can't tell these from an array whose first element is the default.
            if (array == null || array.Length == 0)
            {
                return default(T);
            }
            return array[0];
        }

        /// <summary>
        /// Gets the last element of the array, or the default value if the array is null or empty.
        /// </summary>
        /// <param name="array">The array to get the last element of.</param>
        /// <returns>The last element of the array.</returns>
        public static T lastOrDefault<T>(T[] array)
        {
            if (array == null || array.Length == 0)
            {
                return default(T);
            }
            // The guard above keeps this index from being -1.
            return array[array.Length - 1];
        }

        /// <summary>
        /// Gets the first element of the list, or the default value if the list is null or empty.
        /// </summary>
        /// <param name="list">The list to get the first element of.</param>
        /// <returns>The first element of the list.</returns>
        public static object firstOrDefault(java.util.ArrayList list)
        {
            // Same rule as the array overload: a null list and an empty list both give default(T).
            if (list == null || list.size() == 0)
            {
                return null;
            }
            return list.get(0);
        }

        /// <summary>
        /// Gets the last element of the list, or the default value if the list is null or empty.
        /// </summary>
        /// <param name="list">The list to get the last element of.</param>
        /// <returns>The last element of the list.</returns>
        public static object lastOrDefault(java.util.ArrayList list)
        {
            if (list == null || list.size() == 0)
            {
                return null;
            }
            return list.get(list.size() - 1);
        }

        /// <summary>
        /// Utility method for converting an array (e.g. T[]) to a strong-typed Java list (e.g. ArrayList&lt;T&gt;).
        /// </summary>
        /// <param name="array">The array.</param>
        /// <returns>A new ArrayList object containing the elements of the supplied array.</returns>
        public static java.util.ArrayList toList<T>(T[] array)
        {
            java.util.ArrayList output = new java.util.ArrayList();
            for (int index = 0; index < array.Length; index++)
            {
                output.add(array[index]);
            }
            return output;
        }

        /// <summary>
        /// Tree search utility method.
        /// </summary>
        /// <param name="root">The root node to search.</param>
        /// <param name="nodeCallback">A callback to execute for each node found within the specified search.</param>
        /// <param name="childrenCallback">A callback to execute for retrieving the children of each node found within the specified search.</param>
        public static void treeSearch<T>(T root, IFunction1 childrenCallback, IAction1 nodeCallback)
        {
            // Pre-order walk: each node is visited before its children, in array order. Recursion
            // depth equals tree depth, so the tree must have no cycles.
            nodeCallback.invoke(root);
            T[] children = (T[])childrenCallback.invoke(root);
            if (children != null)
            {
                foreach (T child in children)
                {
                    treeSearch(child, childrenCallback, nodeCallback);
                }
            }
        }

        /// <summary>
        /// Tree find leaves utility method.
        /// </summary>
        /// <param name="root">The root node to search.</param>
        /// <param name="nodeCallback">A callback to execute for each leaf node found within the specified search.</param>
        /// <param name="childrenCallback">A callback to execute for retrieving the children of each node found within the specified search.</param>
        public static void treeFindLeaves<T>(T root, IFunction1 childrenCallback, IAction1 nodeCallback)
        {
            // A node counts as a leaf only when childrenCallback returns null. If it returns an
            // empty array, that node is reported neither as a leaf nor through any child.
            T[] children = (T[])childrenCallback.invoke(root);
            if (children != null)
            {
                foreach (T child in children)
                {
                    treeFindLeaves(child, childrenCallback, nodeCallback);
                }
            }
            else
            {
                nodeCallback.invoke(root);
            }
        }

        /// <summary>
        /// Clone a strong-typed Java list (e.g. ArrayList&lt;T&gt;).
        /// </summary>
        /// <param name="list">The array.</param>
        /// <returns>A new ArrayList object containing copies of the elements of the supplied array.</returns>
        public static java.util.ArrayList clone(java.util.ArrayList list)
        {
            // A new list is returned, so adding or removing items leaves the original list
            // unchanged.
            var output = new java.util.ArrayList();
            output.addAll(list);
            return output;
        }

        /// <summary>
        /// Generate a source to use in an RTP synchronization header.
        /// </summary>
        /// <returns>A random source long value.</returns>
        public static long generateSynchronizationSource()
        {
            // Four random bytes give a 32-bit value, the width of an RTP synchronization source
            // field.
            byte[] bytes = new byte[4];
            LockedRandomizer.nextBytes(bytes);
            return Binary.fromBytes32(bytes, 0, false);
        }

        /// <summary>
        /// Utility function to generate a tie-breaker for use in signaling offer-answer exchanges or RTP endpoints.
        /// </summary>
        public static string generateTieBreaker()
        {
            // Removing the dashes leaves only the GUID's hex digits, for example 36 characters
            // become 32.
            return Guid.newGuid().toString().Replace("-", "");
        }

        /// <summary>
        /// Formats a double value as a percent.
        /// </summary>
        /// <param name="value">The double value.</param>
        /// <param name="decimalPlaces">The number of decimal places to include in the formatted result.</param>
        public static string formatDoubleAsPercent(double value, int decimalPlaces)
        {
            // A negative number of places is clamped to zero rather than rejected.
            if (decimalPlaces < 0) { decimalPlaces = 0; }
            // The value is scaled to a percentage first, for example 0.1234 becomes 12.34.
            var output = DoubleExtensions.toString(java.lang.Double.valueOf(value * 100));
            var split = output.Split('.');
            // Text with no point gets a point and zero padding. With 0 places it still ends in a
            // bare point: 50 gives "50.".
            if(split.Length == 1)
            {
                output = output + ".";
                for (int ii = 0; ii < decimalPlaces; ++ii)
                {
                    output = output + "0";
                }
                return output;
            }
            var index = split[0];
            // Text such as ".5" leaves an empty whole part, which is written as 0.
            if(index.Length == 0)
            {
                index = "0";
            }
            var fraction = split[1];
            // Extra digits are cut off, not rounded: 12.3456 with 2 places gives "12.34", and with
            // 0 places gives "12.".
            if(fraction.Length > decimalPlaces)
            {
                fraction = fraction.Substring(0, decimalPlaces);
            }
            else if(fraction.Length < decimalPlaces)
            {
                int delta = decimalPlaces - fraction.Length;
                for (int ii = 0; ii < delta; ++ii)
                {
                    fraction = fraction + "0";
                }
            }
            return index + "." + fraction;
        }
    }
}
