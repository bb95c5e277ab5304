namespace valmebex
{
    /// <summary>
    /// The pluggable serializer behind Json. Written from its callers (Json, NullJsonProvider).
    /// </summary>
    public abstract class JsonProvider : java.lang.Object
    {
        public abstract object deserialize(string valueJson);

        public abstract string serialize(object value);

        protected internal JsonProvider()
        {
        }
    }
}
