// Stand-in for the Java class library as IKVM exposes it to .NET: java.io.PrintWriter, text printing onto a Writer (errors are kept for checkError, not thrown).
namespace java.io
{
    public class PrintWriter : Writer
    {
        protected Writer @out;
        private readonly bool autoFlush;
        private bool trouble;

        public PrintWriter(Writer @out) : this(@out, false)
        {
        }

        public PrintWriter(Writer @out, bool autoFlush)
        {
            this.@out = @out;
            this.autoFlush = autoFlush;
        }

        private void Guard(global::System.Action action)
        {
            try
            {
                action();
            }
            catch (IOException)
            {
                trouble = true;
            }
        }

        public override void write(char[] cbuf, int off, int len) => Guard(() => @out.write(cbuf, off, len));

        public override void write(string str) => Guard(() => @out.write(str));

        public virtual void print(string s) => write(s ?? "null");

        public virtual void print(object obj) => write(java.lang.String.valueOf(obj));

        public virtual void println() => write(global::System.Environment.NewLine);

        public virtual void println(string x)
        {
            print(x);
            println();
            if (autoFlush)
            {
                flush();
            }
        }

        public virtual void println(object x) => println(java.lang.String.valueOf(x));

        public override void flush() => Guard(() => @out.flush());

        public override void close() => Guard(() => @out.close());

        public virtual bool checkError()
        {
            flush();
            return trouble;
        }
    }
}
