// Stand-in for the Java class library as IKVM exposes it to .NET: java.io.FilterOutputStream (passes every call on to the wrapped stream).
namespace java.io
{
    public class FilterOutputStream : OutputStream
    {
        protected OutputStream @out;

        public FilterOutputStream(OutputStream @out)
        {
            this.@out = @out;
        }

        public override void write(int b)
        {
            @out.write(b);
        }

        public override void flush()
        {
            @out.flush();
        }

        public override void close()
        {
            try
            {
                flush();
            }
            finally
            {
                @out.close();
            }
        }
    }
}
