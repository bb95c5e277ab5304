/*
 * Holds the caller's state object and three callbacks for an accept operation, one each for
 * success, failure and completion, with the argument type each expects noted beside its accessors.
 * The class only stores these values and nothing here invokes the callbacks. Every callback stays
 * null until set, while state is assigned by the constructor.
 */
using java.lang;

namespace valmebex
{
    public partial class TcpAcceptArgs : Dynamic
    {
        private SingleAction _onSuccess;

        private SingleAction _onFailure;

        private SingleAction _onComplete;

        public TcpAcceptArgs(object state)
        {
            setState(state);
        }

        public virtual void setState(object value)
        {
            _state = value;
        }

        public virtual SingleAction/*<TcpAcceptCompleteArgs>*/ getOnComplete()
        {
            return _onComplete;
        }

        public virtual SingleAction/*<TcpAcceptFailureArgs>*/ getOnFailure()
        {
            return _onFailure;
        }

        public virtual SingleAction/*<TcpAcceptSuccessArgs>*/ getOnSuccess()
        {
            return _onSuccess;
        }

        public virtual object getState()
        {
            return _state;
        }

        public virtual void setOnComplete(SingleAction/*<TcpAcceptCompleteArgs>*/ value)
        {
            _onComplete = value;
        }

        public virtual void setOnFailure(SingleAction/*<TcpAcceptFailureArgs>*/ value)
        {
            _onFailure = value;
        }

        public virtual void setOnSuccess(SingleAction/*<TcpAcceptSuccessArgs>*/ value)
        {
            _onSuccess = value;
        }

        private object _state;
    }
}
