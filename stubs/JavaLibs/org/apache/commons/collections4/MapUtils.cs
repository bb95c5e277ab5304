// Stand-in for Apache Commons Collections 4 (org.apache.commons.collections4.MapUtils): the called members.
namespace org.apache.commons.collections4
{
    public class MapUtils
    {
        /// <summary>The value's string form, or null when the map or value is null.</summary>
        public static string getString(global::java.util.Map map, object key)
        {
            if (map == null) return null;
            object answer = map.get(key);
            return answer == null ? null : answer.ToString();
        }

        public static bool isEmpty(global::java.util.Map map) => map == null || map.isEmpty();
        public static bool isNotEmpty(global::java.util.Map map) => !isEmpty(map);
    }
}
