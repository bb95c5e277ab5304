// Stand-in for the Java class library as IKVM exposes it to .NET: java.util.Observable. As in Java, observers are
// notified only after setChanged(), newest first, from a snapshot taken under the lock.
namespace java.util
{
    public class Observable : java.lang.Object
    {
        private readonly global::System.Collections.Generic.List<Observer> obs = new global::System.Collections.Generic.List<Observer>();
        private bool changed;

        public Observable()
        {
        }

        public virtual void addObserver(Observer o)
        {
            if (o == null)
                throw new java.lang.NullPointerException();
            lock (obs)
            {
                if (!obs.Contains(o))
                    obs.Add(o);
            }
        }

        public virtual void deleteObserver(Observer o)
        {
            lock (obs)
            {
                obs.Remove(o);
            }
        }

        public virtual void notifyObservers()
        {
            notifyObservers(null);
        }

        public virtual void notifyObservers(object arg)
        {
            Observer[] snapshot;
            lock (obs)
            {
                if (!changed)
                    return;
                snapshot = obs.ToArray();
                clearChanged();
            }
            for (int i = snapshot.Length - 1; i >= 0; i--)
                snapshot[i].update(this, arg);
        }

        public virtual void deleteObservers()
        {
            lock (obs)
            {
                obs.Clear();
            }
        }

        protected internal virtual void setChanged()
        {
            lock (obs)
            {
                changed = true;
            }
        }

        protected internal virtual void clearChanged()
        {
            lock (obs)
            {
                changed = false;
            }
        }

        public virtual bool hasChanged()
        {
            lock (obs)
            {
                return changed;
            }
        }

        public virtual int countObservers()
        {
            lock (obs)
            {
                return obs.Count;
            }
        }
    }
}
