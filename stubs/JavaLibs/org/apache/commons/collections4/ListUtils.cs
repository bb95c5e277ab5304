// Stand-in for Apache Commons Collections 4 (org.apache.commons.collections4.ListUtils): isEqualList.
namespace org.apache.commons.collections4
{
    public class ListUtils
    {
        /// <summary>Both null, or same size with equal elements in order.</summary>
        public static bool isEqualList(global::java.util.Collection list1, global::java.util.Collection list2)
        {
            if (list1 == list2) return true;
            if (list1 == null || list2 == null || list1.size() != list2.size()) return false;
            var it1 = list1.iterator();
            var it2 = list2.iterator();
            while (it1.hasNext() && it2.hasNext())
            {
                object o1 = it1.next(), o2 = it2.next();
                if (!(o1 == null ? o2 == null : o1.Equals(o2))) return false;
            }
            return !(it1.hasNext() || it2.hasNext());
        }
    }
}
