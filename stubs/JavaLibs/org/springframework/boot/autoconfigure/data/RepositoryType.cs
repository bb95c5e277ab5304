// Stand-in for Spring Boot (org.springframework.boot.autoconfigure.data.RepositoryType) as IKVM exposes it: a Java enum class with its __Enum mirror.
namespace org.springframework.boot.autoconfigure.data
{
    public sealed class RepositoryType
    {
        public enum __Enum { AUTO, IMPERATIVE, NONE, REACTIVE }

        public static readonly RepositoryType AUTO = new RepositoryType(__Enum.AUTO);
        public static readonly RepositoryType IMPERATIVE = new RepositoryType(__Enum.IMPERATIVE);
        public static readonly RepositoryType NONE = new RepositoryType(__Enum.NONE);
        public static readonly RepositoryType REACTIVE = new RepositoryType(__Enum.REACTIVE);

        private readonly __Enum value;

        private RepositoryType(__Enum value) { this.value = value; }

        public string name() => value.ToString();
        public int ordinal() => (int)value;
        public override string ToString() => value.ToString();

        public static RepositoryType[] values() => new[] { AUTO, IMPERATIVE, NONE, REACTIVE };
    }
}
