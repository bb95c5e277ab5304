// Stand-in for the IKVM runtime as IKVM exposes it to .NET (IKVM.Attributes): plain metadata.
namespace IKVM.Attributes
{
    [System.AttributeUsage(System.AttributeTargets.Constructor | System.AttributeTargets.Method, AllowMultiple = false)]
    public sealed class LineNumberTableAttribute : System.Attribute
    {
        private readonly byte[] table;
        private readonly int lineNo;

        public LineNumberTableAttribute(ushort lineno)
        {
            lineNo = lineno;
        }

        public LineNumberTableAttribute(int lineno)
        {
            lineNo = lineno;
        }

        public LineNumberTableAttribute(byte[] table)
        {
            this.table = table;
        }

        public int LineNo => lineNo;

        public byte[] Table => table;
    }
}
