/*
 * Logger that collects every written line in an in-memory buffer and can also pass each line to a
 * callback. The buffer and the callback are only changed under one lock object, so writeLine,
 * clear, getText and setCallback never interleave. The two-argument log puts a level prefix on the
 * message and sends it to writeLine. The exception overload first joins the message and the
 * exception, then goes through the same path. setCallback replays the text already buffered to the
 * new callback before installing it, so a late subscriber still sees earlier output.
 */
using System;
using IKVM.Attributes;
using IKVM.Runtime;

namespace valmebex
{
    public class TextLogProvider : LogProvider
    {
        /// <summary>
        /// May be null; it receives each line without the trailing newline that the buffer stores.
        /// </summary>
        private SingleAction __callback;

        /// <summary>
        /// Each entry ends with "\n". clear swaps in a new builder rather than emptying this one.
        /// </summary>
        private global::java.lang.StringBuilder __text;
        private object __textLock;

        [LineNumberTable(new byte[] {
            159,
            122,
            130,
            105,
            108,
            108,
            106
        })]
        public TextLogProvider(LogLevel level)
        {
            this.__text = new global::java.lang.StringBuilder();
            this.__textLock = new global::java.lang.Object();
            base.setLevel(level);
        }

        /// <summary>
        /// Convenience constructor that uses LogLevel.None as the level.
        /// </summary>
        [LineNumberTable(new byte[] {
            159,
            119,
            66,
            110
        })]
        public TextLogProvider()
          : this(LogLevel.None)
        {
        }

        [LineNumberTable(new byte[] {
            159,
            117,
            66,
            110,
            120,
            105,
            141,
            112
        })]
        public override void writeLine(string text)
        {
            object textLock = __textLock;
            System.Threading.Monitor.Enter(textLock);
            try
            {
                // The buffer gets the line plus "\n", but the callback below gets the bare text.
                StringBuilderExtensions.append(__text, valmebex.StringExtensions.concat(text, "\n"));
                SingleAction singleAction = __callback;
                if (singleAction != null)
                {
                    // The callback runs while the lock is held, so other writers, clear and
                    // getText wait until it returns.
                    singleAction.invoke(text);
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(textLock);
            }
        }

        [LineNumberTable(new byte[] {
            159,
            138,
            98,
            110,
            109,
            108,
            112
        })]
        public virtual string clear()
        {
            object textLock = __textLock;
            System.Threading.Monitor.Enter(textLock);
            try
            {
                // Reading the contents and resetting the buffer happen in one locked step, so no
                // line written between them is lost.
                string obj = __text.toString();
                __text = new global::java.lang.StringBuilder();
                return obj;
            }
            finally
            {
                System.Threading.Monitor.Exit(textLock);
            }
        }

        [Signature("()Lfm/SingleAction<Ljava/lang/String;>;")]
        [LineNumberTable((ushort)29)]
        public virtual SingleAction getCallback()
        {
            // Reads the field without taking the lock.
            return __callback;
        }

        [LineNumberTable(new byte[] {
            159,
            133,
            66,
            110,
            114
        })]
        public virtual string getText()
        {
            object textLock = __textLock;
            System.Threading.Monitor.Enter(textLock);
            try
            {
                return __text.toString();
            }
            finally
            {
                System.Threading.Monitor.Exit(textLock);
            }
        }

        [LineNumberTable(new byte[] {
            159,
            130,
            66,
            118
        })]
        protected internal override void log(LogLevel level, string message, global::java.lang.Exception ex)
        {
            // The message and the exception go on separate lines, then the two-argument log adds
            // the level prefix.
            string str = valmebex.StringExtensions.format("{0}\n{1}", (object)message, (object)ex);
            log(level, str);
        }

        [Signature("(Lfm/SingleAction<Ljava/lang/String;>;)V")]
        [LineNumberTable(new byte[] {
            159,
            126,
            98,
            110,
            109,
            105,
            110,
            145,
            136,
            104,
            112
        })]
        public virtual void setCallback(SingleAction value)
        {
            object textLock = __textLock;
            System.Threading.Monitor.Enter(textLock);
            try
            {
                string str = __text.toString();
                // Replays the buffered text once as a single string. For example, "a\nb\n" is
                // trimmed to "a\nb". Nothing is replayed when the buffer is empty or the new
                // callback is null.
                if (!StringExtensions.isNullOrEmpty(str))
                {
                    if (global::java.lang.String.instancehelper_endsWith(str, "\n"))
                        str = valmebex.StringExtensions.substring(str, 0, valmebex.StringExtensions.getLength(str) - 1);
                    if (value != null)
                        value.invoke((object)str);
                }
                // Installed inside the same lock as the replay, so no line can slip in between the
                // replay and the first live callback.
                this.__callback = value;
            }
            finally
            {
                System.Threading.Monitor.Exit(textLock);
            }
        }

        [LineNumberTable(new byte[] {
            159,
            128,
            98,
            123
        })]
        protected internal override void log(LogLevel level, string message)
        {
            writeLine(valmebex.StringExtensions.format("{0} {1}", (object)LogProvider.getPrefix(level, true), (object)message));
        }
    }
}
