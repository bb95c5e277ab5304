/*
 * Returns a java.lang.Class's name as given by its getName method.
 */
namespace valmebex.mitavik
{
    public class ClassExtensions
    {
        public static string getFullName(java.lang.Class c)
        {
            return c.getName();
        }
    }
}
