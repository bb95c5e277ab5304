/*
 * Lets threads block until a shared flag is opened. set raises the flag and wakes all waiting
 * threads, while the waitOne overloads hold the private monitor and sleep on it until they see the
 * flag true. reset lowers the flag without taking the monitor, so later waiters block again.
 */
using System.Threading;

namespace com.evsazo.agent.commons.tools {
    public class ResetEvent : java.lang.Object {

        private object _monitor;
        private volatile bool _isOpen;


        public ResetEvent(bool open) {
            this._monitor = new java.lang.Object();
            this._isOpen = open;
        }

        public virtual void set() {
            object monitor;
            Monitor.Enter(monitor = this._monitor);
            try {
                this._isOpen = true;
                java.lang.Object.instancehelper_notifyAll(this._monitor);
            }
            finally {
                Monitor.Exit(monitor);
            }
        }

        public virtual void waitOne() {
            object monitor;
            Monitor.Enter(monitor = this._monitor);
            try {
                // The flag is checked again after each wakeup, because wait can return before set
                // has run.
                while (!this._isOpen)
                    java.lang.Object.instancehelper_wait(this._monitor);
            }
            finally {
                Monitor.Exit(monitor);
            }
        }

        public virtual bool waitOne(long timeout) {
            object monitor;
            Monitor.Enter(monitor = this._monitor);
            try {
                long startTime = java.lang.System.currentTimeMillis();
                do {
                    if (this._isOpen) {
                        return true;
                    }
                    // Each wait may use the whole timeout, since it is not reduced by the time
                    // already spent.
                    java.lang.Object.instancehelper_wait(this._monitor, timeout);
                } while ((java.lang.System.currentTimeMillis() - startTime) < timeout);
                return false;
            }
            finally {
                Monitor.Exit(monitor);
            }
        }

        public virtual void reset() {
            this._isOpen = false;
        }
    }
}
