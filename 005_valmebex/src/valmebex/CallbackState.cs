/*
 * Pairs a SingleAction callback with a state object so that execute can invoke the callback with
 * that state later. Either value can be replaced through its setter before execute runs. execute
 * reads both through the virtual getters, so overrides change what is invoked and with what. A
 * null callback makes execute do nothing.
 */
using System;
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using IKVM.Runtime;
using java.lang;
using java.io;
using java.util;

namespace valmebex
{
    public partial class CallbackState : java.lang.Object
    {
        private SingleAction _callback;

        private object _state;

        [Signature("(Lfm/SingleAction<Ljava/lang/Object;>;)V")]
        [LineNumberTable(new byte[] { 159, 130, 66, 104 })]
        public virtual void setCallback(SingleAction value)
        {
            _callback = value;
        }

        [LineNumberTable(new byte[] { 159, 129, 162, 104 })]
        public virtual void setState(object value)
        {
            _state = value;
        }

        [Signature("()Lfm/SingleAction<Ljava/lang/Object;>;")]
        [LineNumberTable(34)]
        public virtual SingleAction getCallback()
        {
            return _callback;
        }

        [LineNumberTable(41)]
        public virtual object getState()
        {
            return _state;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [Signature("(Lfm/SingleAction<Ljava/lang/Object;>;Ljava/lang/Object;)V")]
        [LineNumberTable(new byte[] { 159, 138, 66, 105, 104, 106 })]
        public CallbackState(SingleAction callback, object state)
        {
            setCallback(callback);
            setState(state);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] { 159, 136, 98, 105, 148 })]
        public virtual void execute()
        {
            // Without a callback there is nothing to run, so the state is simply left unused.
            if (getCallback() != null)
            {
                getCallback().invoke(getState());
            }
        }
    }
}
