// Stand-in for Apache Commons Lang 3 (org.apache.commons.lang3.BooleanUtils): the called members.
namespace org.apache.commons.lang3
{
    public class BooleanUtils
    {
        /// <summary>True only for a non-null Boolean that is true.</summary>
        public static bool isTrue(global::java.lang.Boolean b) => b != null && b.booleanValue();
        public static bool isNotTrue(global::java.lang.Boolean b) => !isTrue(b);
    }
}
