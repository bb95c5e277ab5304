// Stand-in for the MongoDB Java driver (org.bson.assertions.Assertions): argument checks.
namespace org.bson.assertions
{
    public sealed class Assertions
    {
        private Assertions() { }

        /// <summary>Throws IllegalStateException("state should be: " + name) when the condition is false.</summary>
        public static void isTrue(string name, bool condition)
        {
            if (!condition) throw new global::java.lang.IllegalStateException("state should be: " + name);
        }
    }
}
