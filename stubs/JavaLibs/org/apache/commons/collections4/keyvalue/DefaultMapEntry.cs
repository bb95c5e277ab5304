// Stand-in for Apache Commons Collections 4 (org.apache.commons.collections4.keyvalue.DefaultMapEntry): a key/value pair.
namespace org.apache.commons.collections4.keyvalue
{
    public class DefaultMapEntry : global::java.util.Map.Entry
    {
        private object key;
        private object value;

        public DefaultMapEntry(object key, object value) { this.key = key; this.value = value; }

        public virtual object getKey() => key;
        public virtual object getValue() => value;
        public virtual object setValue(object value) { object old = this.value; this.value = value; return old; }

        public override bool Equals(object obj)
        {
            var e = obj as global::java.util.Map.Entry;
            if (e == null) return false;
            return (key == null ? e.getKey() == null : key.Equals(e.getKey())) && (value == null ? e.getValue() == null : value.Equals(e.getValue()));
        }

        public override int GetHashCode() => (key == null ? 0 : key.GetHashCode()) ^ (value == null ? 0 : value.GetHashCode());
        public override string ToString() => key + "=" + value;
    }
}
