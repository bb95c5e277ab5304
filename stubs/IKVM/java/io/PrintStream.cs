// Stand-in for the Java class library as IKVM exposes it to .NET: java.io.PrintStream (UTF-8 text, Java's text
// for values, errors kept in checkError() rather than thrown).
namespace java.io
{
    public class PrintStream : OutputStream
    {
        private readonly OutputStream output;
        private readonly bool autoFlush;
        private readonly global::System.Text.Encoding encoding;
        private bool trouble;

        public PrintStream(OutputStream output) : this(output, false)
        {
        }

        public PrintStream(OutputStream output, bool autoFlush) : this(output, autoFlush, new global::System.Text.UTF8Encoding(false))
        {
        }

        public PrintStream(OutputStream output, bool autoFlush, string encoding) : this(output, autoFlush, java.lang.String.GetEncoding(encoding))
        {
        }

        public PrintStream(string fileName) : this(new FileOutputStream(fileName), false)
        {
        }

        public PrintStream(File file) : this(new FileOutputStream(file), false)
        {
        }

        internal PrintStream(global::System.IO.Stream stream, bool autoFlush) : this(new OutputStream.StreamWrapper(stream), autoFlush)
        {
        }

        private PrintStream(OutputStream output, bool autoFlush, global::System.Text.Encoding encoding)
        {
            this.output = output ?? throw new java.lang.NullPointerException("Null output stream");
            this.autoFlush = autoFlush;
            this.encoding = encoding;
        }

        public override void write(int b)
        {
            Guard(() =>
            {
                output.write(b);
                if (b == '\n' && autoFlush)
                {
                    output.flush();
                }
            });
        }

        public override void write(byte[] b, int off, int len)
        {
            Guard(() =>
            {
                output.write(b, off, len);
                if (autoFlush)
                {
                    output.flush();
                }
            });
        }

        public override void flush() => Guard(() => output.flush());

        public override void close() => Guard(() => output.close());

        public virtual bool checkError()
        {
            flush();
            return trouble;
        }

        private void Guard(global::System.Action a)
        {
            try
            {
                a();
            }
            catch (IOException)
            {
                trouble = true;
            }
        }

        private void Text(string s, bool newLine)
        {
            byte[] b = encoding.GetBytes(newLine ? s + global::System.Environment.NewLine : s);
            Guard(() =>
            {
                output.write(b, 0, b.Length);
                if (autoFlush && newLine)
                {
                    output.flush();
                }
            });
        }

        public virtual void print(string s) => Text(s ?? "null", false);

        public virtual void print(object obj) => Text(java.lang.String.valueOf(obj), false);

        public virtual void print(bool b) => Text(java.lang.String.valueOf(b), false);

        public virtual void print(char c) => Text(c.ToString(), false);

        public virtual void print(int i) => Text(java.lang.String.valueOf(i), false);

        public virtual void print(long l) => Text(java.lang.String.valueOf(l), false);

        public virtual void print(float f) => Text(java.lang.String.valueOf(f), false);

        public virtual void print(double d) => Text(java.lang.String.valueOf(d), false);

        public virtual void print(char[] s) => Text(new string(s), false);

        public virtual void println() => Text("", true);

        public virtual void println(string s) => Text(s ?? "null", true);

        public virtual void println(object obj) => Text(java.lang.String.valueOf(obj), true);

        public virtual void println(bool b) => Text(java.lang.String.valueOf(b), true);

        public virtual void println(char c) => Text(c.ToString(), true);

        public virtual void println(int i) => Text(java.lang.String.valueOf(i), true);

        public virtual void println(long l) => Text(java.lang.String.valueOf(l), true);

        public virtual void println(float f) => Text(java.lang.String.valueOf(f), true);

        public virtual void println(double d) => Text(java.lang.String.valueOf(d), true);

        public virtual void println(char[] s) => Text(new string(s), true);

        public virtual PrintStream printf(string format, params object[] args) => this.format(format, args);

        public virtual PrintStream format(string format, params object[] args)
        {
            Text(java.lang.String.format(format, args), false);
            return this;
        }

        public virtual PrintStream append(char c)
        {
            print(c);
            return this;
        }
    }
}
