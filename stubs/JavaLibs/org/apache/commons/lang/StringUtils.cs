// Stand-in for Apache Commons Lang 2 (org.apache.commons.lang.StringUtils): the called members.
namespace org.apache.commons.lang
{
    public class StringUtils
    {
        public static bool isEmpty(string str) => str == null || str.Length == 0;
        public static bool isNotEmpty(string str) => !isEmpty(str);
    }
}
