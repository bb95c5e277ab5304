// Stand-in for the Java class library as IKVM exposes it to .NET: java.util.AbstractSet (set equality rules).
namespace java.util
{
    public abstract class AbstractSet : AbstractCollection, Set
    {
        protected AbstractSet()
        {
        }

        public override bool equals(object o)
        {
            if (ReferenceEquals(o, this))
            {
                return true;
            }
            if (!(o is Set other) || other.size() != size())
            {
                return false;
            }
            return containsAll(other);
        }

        public override int hashCode()
        {
            int h = 0;
            Iterator it = iterator();
            while (it.hasNext())
            {
                object e = it.next();
                h = unchecked(h + (e == null ? 0 : java.lang.Object.instancehelper_hashCode(e)));
            }
            return h;
        }
    }
}
