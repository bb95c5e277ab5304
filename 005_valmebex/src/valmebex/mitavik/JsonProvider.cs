/*
 * Abstract base that turns objects into JSON strings and back; subclasses supply both directions.
 */
namespace valmebex.mitavik
{
    public abstract class JsonProvider : java.lang.Object
    {
        public abstract object deserialize(string str);

        public abstract string serialize(object obj);

        protected internal JsonProvider()
        {
        }
    }
}
