/*
 * FutureBase stores a future's result, exception and state in plain fields. It has public getters
 * and protected setters that only assign, so subclasses decide when each value is set and in what
 * order.
 */
namespace valmebex.mitavik
{
    using IKVM.Attributes;
    using java.lang;

    [Signature("<T:Ljava/lang/Object;>Ljava/lang/Object;")]
    public abstract class FutureBase : Object
    {
        private Exception _exception;
        private object _result;
        /// <summary>
        /// The state stays null until a subclass calls setState.
        /// </summary>
        private FutureState _state;
        protected internal FutureBase()
        {
        }

        public virtual Exception getException()
        {
            return this._exception;
        }

        public virtual object getResult()
        {
            return this._result;
        }

        public virtual FutureState getState()
        {
            return this._state;
        }

        protected internal virtual void setException(Exception value)
        {
            this._exception = value;
        }

        protected internal virtual void setResult(object value)
        {
            this._result = value;
        }

        protected internal virtual void setState(FutureState value)
        {
            this._state = value;
        }
    }
}
