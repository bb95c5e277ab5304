// Stand-in for Spring Boot (org.springframework.boot.autoconfigure.condition.SearchStrategy) as IKVM exposes it: a Java enum class with its __Enum mirror.
namespace org.springframework.boot.autoconfigure.condition
{
    public sealed class SearchStrategy
    {
        public enum __Enum { CURRENT, ANCESTORS, ALL }

        public static readonly SearchStrategy CURRENT = new SearchStrategy(__Enum.CURRENT);
        public static readonly SearchStrategy ANCESTORS = new SearchStrategy(__Enum.ANCESTORS);
        public static readonly SearchStrategy ALL = new SearchStrategy(__Enum.ALL);

        private readonly __Enum value;

        private SearchStrategy(__Enum value) { this.value = value; }

        public string name() => value.ToString();
        public int ordinal() => (int)value;
        public override string ToString() => value.ToString();

        public static SearchStrategy[] values() => new[] { CURRENT, ANCESTORS, ALL };
    }
}
