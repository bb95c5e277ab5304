namespace valmebex.mitavik
{
    using System;
using System.ComponentModel;

    using System.Runtime.CompilerServices;
    using IKVM.Attributes;

    [Signature("Lfm/mitavik/StateMachine<Lfm/mitavik/StreamState;>;")]
    public class StreamStateMachine : StateMachine
    {
        
        /// <summary>
        /// Starts in uqz. ure can be reached from every state except urf, urh and ure itself. urf
        /// can be reached only from ure, and urh only from urg. Neither urf nor urh has any
        /// outgoing transition. Only the pairs added here are allowed transitions.
        /// </summary>
        [LineNumberTable(new byte[] { 159, 136, 130, 110, 113, 113, 113, 113, 113, 113, 113, 113, 113, 113, 113, 113, 113, 115 })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public StreamStateMachine() : base(StreamState.uqz)
        {
            this.addTransition(StreamState.uqz, StreamState.urb);
            this.addTransition(StreamState.uqz, StreamState.ure);
            this.addTransition(StreamState.uqz, StreamState.urg);
            this.addTransition(StreamState.urb, StreamState.urc);
            this.addTransition(StreamState.urb, StreamState.ure);
            this.addTransition(StreamState.urb, StreamState.urg);
            this.addTransition(StreamState.urc, StreamState.urd);
            this.addTransition(StreamState.urc, StreamState.ure);
            this.addTransition(StreamState.urc, StreamState.urg);
            this.addTransition(StreamState.urd, StreamState.ure);
            this.addTransition(StreamState.urd, StreamState.urg);
            this.addTransition(StreamState.urg, StreamState.ure);
            this.addTransition(StreamState.urg, StreamState.urh);
            this.addTransition(StreamState.ure, StreamState.urf);
        }

        [LineNumberTable(51)]
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected internal override object valueToState(int value)
        {
            // Must stay the inverse of stateToValue: both go through the state's assigned value.
            return StreamState.getByAssignedValue(value);
        }

        [Modifiers(Modifiers.Protected | Modifiers.Bridge | Modifiers.Synthetic)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [LineNumberTable(8)]
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected internal virtual object __n47d2d01cf4749538c8db7198(int i)
        {
            return this.valueToState(i);
        }

        [LineNumberTable(17)]
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected internal virtual int stateToValue(StreamState state)
        {
            return state.getAssignedValue();
        }

        [Modifiers(Modifiers.Protected | Modifiers.Bridge | Modifiers.Synthetic)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [LineNumberTable(8)]
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected internal override int stateToValue(object obj)
        {
            // Untyped entry point. An argument that is not a StreamState throws
            // InvalidCastException.
            return this.stateToValue((StreamState)obj);
        }
    }
}
