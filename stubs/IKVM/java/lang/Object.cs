// Stand-in for the Java class library as IKVM exposes it to .NET: java.lang.Object. Java classes derive from it;
// toString/equals/hashCode are virtuals bridged to ToString/Equals/GetHashCode, and the instancehelper_* statics
// give Object's members to any .NET object.
using System.Runtime.CompilerServices;

namespace java.lang
{
    [global::System.Serializable]
    public class Object
    {
        public Object()
        {
        }

        public virtual string toString()
        {
            return getClass().getName() + "@" + Integer.toHexString(hashCode());
        }

        public virtual bool equals(object obj)
        {
            return ReferenceEquals(this, obj);
        }

        public virtual int hashCode()
        {
            return RuntimeHelpers.GetHashCode(this);
        }

        public override string ToString()
        {
            return toString();
        }

        public override bool Equals(object obj)
        {
            return equals(obj);
        }

        public override int GetHashCode()
        {
            return hashCode();
        }

        public Class getClass()
        {
            return Class.from(GetType());
        }

        protected virtual object clone()
        {
            if (!(this is Cloneable))
            {
                throw new CloneNotSupportedException(getClass().getName());
            }
            return MemberwiseClone();
        }

        protected virtual void finalize()
        {
        }

        public void wait()
        {
            instancehelper_wait(this);
        }

        public void wait(long timeout)
        {
            instancehelper_wait(this, timeout);
        }

        public void notify()
        {
            instancehelper_notify(this);
        }

        public void notifyAll()
        {
            instancehelper_notifyAll(this);
        }

        public static Class instancehelper_getClass(object obj)
        {
            if (obj == null)
            {
                throw new NullPointerException();
            }
            return Class.from(obj.GetType());
        }

        public static string instancehelper_toString(object obj)
        {
            if (obj == null)
            {
                throw new NullPointerException();
            }
            return String.valueOf(obj);
        }

        public static bool instancehelper_equals(object obj, object other)
        {
            if (obj == null)
            {
                throw new NullPointerException();
            }
            return obj.Equals(other);
        }

        public static int instancehelper_hashCode(object obj)
        {
            if (obj == null)
            {
                throw new NullPointerException();
            }
            if (obj is string s)
            {
                return String.instancehelper_hashCode(s);
            }
            return obj.GetHashCode();
        }

        public static object instancehelper_clone(object obj)
        {
            if (obj is Object o)
            {
                return o.clone();
            }
            if (obj is global::System.Array a)
            {
                return a.Clone();
            }
            throw new CloneNotSupportedException(instancehelper_getClass(obj).getName());
        }

        // Java's monitors over .NET's: the caller must hold the lock (synchronized / lock).
        public static void instancehelper_wait(object obj)
        {
            CheckOwner(obj);
            try
            {
                global::System.Threading.Monitor.Wait(obj);
            }
            catch (global::System.Threading.ThreadInterruptedException)
            {
                throw new InterruptedException();
            }
        }

        public static void instancehelper_wait(object obj, long timeout)
        {
            if (timeout < 0)
            {
                throw new IllegalArgumentException("timeout value is negative");
            }
            CheckOwner(obj);
            try
            {
                if (timeout == 0)
                {
                    global::System.Threading.Monitor.Wait(obj);
                }
                else
                {
                    global::System.Threading.Monitor.Wait(obj, global::System.TimeSpan.FromMilliseconds(timeout));
                }
            }
            catch (global::System.Threading.ThreadInterruptedException)
            {
                throw new InterruptedException();
            }
        }

        public static void instancehelper_notify(object obj)
        {
            CheckOwner(obj);
            global::System.Threading.Monitor.Pulse(obj);
        }

        public static void instancehelper_notifyAll(object obj)
        {
            CheckOwner(obj);
            global::System.Threading.Monitor.PulseAll(obj);
        }

        private static void CheckOwner(object obj)
        {
            if (obj == null)
            {
                throw new NullPointerException();
            }
            if (!global::System.Threading.Monitor.IsEntered(obj))
            {
                throw new IllegalMonitorStateException();
            }
        }
    }
}
