// Stand-in for the MongoDB Java driver (bson) (org.bson.BsonType) as IKVM exposes it: a Java enum class with its __Enum mirror.
namespace org.bson
{
    public sealed class BsonType
    {
        public enum __Enum { END_OF_DOCUMENT, DOUBLE, STRING, DOCUMENT, ARRAY, BINARY, UNDEFINED, OBJECT_ID, BOOLEAN, DATE_TIME, NULL, REGULAR_EXPRESSION, DB_POINTER, JAVASCRIPT, SYMBOL, JAVASCRIPT_WITH_SCOPE, INT32, TIMESTAMP, INT64, DECIMAL128, MIN_KEY, MAX_KEY }

        public static readonly BsonType END_OF_DOCUMENT = new BsonType(__Enum.END_OF_DOCUMENT);
        public static readonly BsonType DOUBLE = new BsonType(__Enum.DOUBLE);
        public static readonly BsonType STRING = new BsonType(__Enum.STRING);
        public static readonly BsonType DOCUMENT = new BsonType(__Enum.DOCUMENT);
        public static readonly BsonType ARRAY = new BsonType(__Enum.ARRAY);
        public static readonly BsonType BINARY = new BsonType(__Enum.BINARY);
        public static readonly BsonType UNDEFINED = new BsonType(__Enum.UNDEFINED);
        public static readonly BsonType OBJECT_ID = new BsonType(__Enum.OBJECT_ID);
        public static readonly BsonType BOOLEAN = new BsonType(__Enum.BOOLEAN);
        public static readonly BsonType DATE_TIME = new BsonType(__Enum.DATE_TIME);
        public static readonly BsonType NULL = new BsonType(__Enum.NULL);
        public static readonly BsonType REGULAR_EXPRESSION = new BsonType(__Enum.REGULAR_EXPRESSION);
        public static readonly BsonType DB_POINTER = new BsonType(__Enum.DB_POINTER);
        public static readonly BsonType JAVASCRIPT = new BsonType(__Enum.JAVASCRIPT);
        public static readonly BsonType SYMBOL = new BsonType(__Enum.SYMBOL);
        public static readonly BsonType JAVASCRIPT_WITH_SCOPE = new BsonType(__Enum.JAVASCRIPT_WITH_SCOPE);
        public static readonly BsonType INT32 = new BsonType(__Enum.INT32);
        public static readonly BsonType TIMESTAMP = new BsonType(__Enum.TIMESTAMP);
        public static readonly BsonType INT64 = new BsonType(__Enum.INT64);
        public static readonly BsonType DECIMAL128 = new BsonType(__Enum.DECIMAL128);
        public static readonly BsonType MIN_KEY = new BsonType(__Enum.MIN_KEY);
        public static readonly BsonType MAX_KEY = new BsonType(__Enum.MAX_KEY);

        private readonly __Enum value;

        private BsonType(__Enum value) { this.value = value; }

        public string name() => value.ToString();
        public int ordinal() => (int)value;
        public override string ToString() => value.ToString();

        public static BsonType[] values() => new[] { END_OF_DOCUMENT, DOUBLE, STRING, DOCUMENT, ARRAY, BINARY, UNDEFINED, OBJECT_ID, BOOLEAN, DATE_TIME, NULL, REGULAR_EXPRESSION, DB_POINTER, JAVASCRIPT, SYMBOL, JAVASCRIPT_WITH_SCOPE, INT32, TIMESTAMP, INT64, DECIMAL128, MIN_KEY, MAX_KEY };
    }
}
