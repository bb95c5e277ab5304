// Stand-in for Logback (ch.qos.logback.classic.Level).
namespace ch.qos.logback.classic
{
    public sealed class Level : global::java.lang.Object
    {
        public const int ALL_INT = int.MinValue, TRACE_INT = 5000, DEBUG_INT = 10000, INFO_INT = 20000, WARN_INT = 30000, ERROR_INT = 40000, OFF_INT = int.MaxValue;

        public static readonly Level ALL = new Level(ALL_INT, "ALL");
        public static readonly Level TRACE = new Level(TRACE_INT, "TRACE");
        public static readonly Level DEBUG = new Level(DEBUG_INT, "DEBUG");
        public static readonly Level INFO = new Level(INFO_INT, "INFO");
        public static readonly Level WARN = new Level(WARN_INT, "WARN");
        public static readonly Level ERROR = new Level(ERROR_INT, "ERROR");
        public static readonly Level OFF = new Level(OFF_INT, "OFF");

        public readonly int levelInt;
        public readonly string levelStr;

        private Level(int levelInt, string levelStr)
        {
            this.levelInt = levelInt;
            this.levelStr = levelStr;
        }

        public int toInt() => levelInt;
        public bool isGreaterOrEqual(Level r) => levelInt >= r.levelInt;
        public override string toString() => levelStr;
    }
}
