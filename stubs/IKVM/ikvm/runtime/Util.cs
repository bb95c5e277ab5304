// Stand-in for the IKVM runtime as IKVM exposes it to .NET (ikvm.runtime.Util).
using System;

namespace ikvm.runtime
{
    public static class Util
    {
        public static java.lang.Class getClassFromObject(object o)
        {
            return java.lang.Object.instancehelper_getClass(o);
        }

        public static java.lang.Class getClassFromTypeHandle(RuntimeTypeHandle handle)
        {
            return java.lang.Class.from(Type.GetTypeFromHandle(handle));
        }

        public static java.lang.Class getFriendlyClassFromType(Type type)
        {
            return java.lang.Class.from(type);
        }

        public static Type getInstanceTypeFromClass(java.lang.Class clazz)
        {
            return clazz.getType();
        }

        /// <summary>
        /// The Java exception that a .NET exception stands for, as IKVM maps them; Java exceptions and
        /// exceptions with no Java counterpart come back unchanged.
        /// </summary>
        public static Exception mapException(Exception x)
        {
            switch (x)
            {
                case null:
                    return null;
                case java.lang.Throwable _:
                    return x;
                case NullReferenceException _:
                    return Mapped(new java.lang.NullPointerException(x));
                case InvalidCastException _:
                    return Mapped(new java.lang.ClassCastException(x));
                case IndexOutOfRangeException _:
                    return Mapped(new java.lang.ArrayIndexOutOfBoundsException(x));
                case ArrayTypeMismatchException _:
                    return Mapped(new java.lang.ArrayStoreException(x));
                case DivideByZeroException _:
                    return Mapped(new java.lang.ArithmeticException(x));
                case OverflowException _:
                    return Mapped(new java.lang.ArithmeticException(x));
                case System.Threading.ThreadInterruptedException _:
                    return Mapped(new java.lang.InterruptedException(x));
                case System.Net.Sockets.SocketException _:
                    return Mapped((java.lang.Throwable)new java.net.SocketException(x.Message).initCause(x));
                case System.IO.FileNotFoundException _:
                case System.IO.DirectoryNotFoundException _:
                case UnauthorizedAccessException _:
                    return Mapped(new java.io.FileNotFoundException(x));
                case System.IO.IOException _:
                    return Mapped(new java.io.IOException(x));
                case OutOfMemoryException _:
                    return Mapped(new java.lang.OutOfMemoryError(x));
                case StackOverflowException _:
                    return Mapped(new java.lang.StackOverflowError(x));
                default:
                    return x;
            }
        }

        private static Exception Mapped(java.lang.Throwable t)
        {
            t.mappedFromDotNet = true;
            return t;
        }

        public static Exception unmapException(Exception x)
        {
            if (x is java.lang.Throwable t && t.mappedFromDotNet && t.getCause() != null)
            {
                return t.getCause();
            }
            return x;
        }
    }
}
