// Stand-in for the Java class library as IKVM exposes it to .NET: java.text.DateFormat, the base of SimpleDateFormat.
namespace java.text
{
    public abstract class DateFormat : java.lang.Object
    {
        public abstract string format(java.util.Date date);
    }
}
