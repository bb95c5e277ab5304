// Stand-in for the Java class library as IKVM exposes it to .NET: java.lang.Throwable (a System.Exception).
namespace java.lang
{
    [global::System.Serializable]
    public class Throwable : global::System.Exception
    {
        // Java's detail message: null when none was given (System.Exception.Message never is).
        private readonly string detailMessage;
        private global::System.Exception cause;
        private bool causeSet;
        internal bool mappedFromDotNet;

        public Throwable()
        {
        }

        public Throwable(string message) : base(message)
        {
            detailMessage = message;
        }

        public Throwable(string message, global::System.Exception cause) : base(message, cause)
        {
            detailMessage = message;
            this.cause = cause;
            causeSet = true;
        }

        public Throwable(global::System.Exception cause) : base(cause == null ? null : instancehelper_toString(cause), cause)
        {
            detailMessage = cause == null ? null : instancehelper_toString(cause);
            this.cause = cause;
            causeSet = true;
        }

        protected Throwable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : base(info, context)
        {
        }

        public virtual string getMessage()
        {
            return detailMessage;
        }

        public virtual string getLocalizedMessage()
        {
            return getMessage();
        }

        public virtual global::System.Exception getCause()
        {
            return causeSet ? cause : InnerException;
        }

        public virtual global::System.Exception initCause(global::System.Exception cause)
        {
            if (causeSet)
            {
                throw new IllegalStateException("Can't overwrite cause");
            }
            if (ReferenceEquals(cause, this))
            {
                throw new IllegalArgumentException("Self-causation not permitted");
            }
            this.cause = cause;
            causeSet = true;
            return this;
        }

        public virtual global::System.Exception fillInStackTrace()
        {
            return this;
        }

        public virtual void printStackTrace()
        {
            global::System.Console.Error.WriteLine(this.ToString());
        }

        public virtual void printStackTrace(java.io.PrintStream s)
        {
            s.println(this.ToString());
        }

        public virtual void printStackTrace(java.io.PrintWriter s)
        {
            s.println(this.ToString());
        }

        public Class getClass()
        {
            return Class.from(GetType());
        }

        /// <summary>Java's form: the class name, then ": message" when there is one.</summary>
        public virtual string toString()
        {
            string msg = getLocalizedMessage();
            return msg != null ? Class.from(GetType()).getName() + ": " + msg : Class.from(GetType()).getName();
        }

        public virtual void addSuppressed(global::System.Exception exception)
        {
        }

        public override string Message => detailMessage ?? base.Message;

        // The IKVM helpers that call Throwable's members on any System.Exception.
        public static string instancehelper_getMessage(global::System.Exception x)
        {
            return x is Throwable t ? t.getMessage() : x.Message;
        }

        public static string instancehelper_getLocalizedMessage(global::System.Exception x)
        {
            return x is Throwable t ? t.getLocalizedMessage() : x.Message;
        }

        public static global::System.Exception instancehelper_getCause(global::System.Exception x)
        {
            return x is Throwable t ? t.getCause() : x.InnerException;
        }

        public static global::System.Exception instancehelper_initCause(global::System.Exception x, global::System.Exception cause)
        {
            return x is Throwable t ? t.initCause(cause) : x;
        }

        public static global::System.Exception instancehelper_fillInStackTrace(global::System.Exception x)
        {
            return x;
        }

        public static void instancehelper_printStackTrace(global::System.Exception x)
        {
            if (x is Throwable t)
            {
                t.printStackTrace();
            }
            else
            {
                global::System.Console.Error.WriteLine(x.ToString());
            }
        }

        public static void instancehelper_printStackTrace(global::System.Exception x, java.io.PrintStream s)
        {
            s.println(x.ToString());
        }

        public static void instancehelper_printStackTrace(global::System.Exception x, java.io.PrintWriter s)
        {
            s.println(x.ToString());
        }

        public static string instancehelper_toString(global::System.Exception x)
        {
            if (x is Throwable t)
            {
                return t.toString();
            }
            return x.Message != null ? Class.from(x.GetType()).getName() + ": " + x.Message : Class.from(x.GetType()).getName();
        }

        public static void instancehelper_addSuppressed(global::System.Exception x, global::System.Exception exception)
        {
        }

        // Called by IKVM-compiled code (under this name) before it builds an exception to throw; no state to prepare here.
        public static void __n350b49d78442d68bfb57f494()
        {
        }
    }
}
