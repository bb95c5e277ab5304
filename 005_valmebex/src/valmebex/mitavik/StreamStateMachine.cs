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
        /// Starts in New. Failing can be reached from every state except Failed, Closed and
        /// Failing itself. Failed can be reached only from Failing, and Closed only from Closing.
        /// Neither Failed nor Closed has any outgoing transition. Only the pairs added here are
        /// allowed transitions.
        /// </summary>
        [LineNumberTable(new byte[] { 159, 136, 130, 110, 113, 113, 113, 113, 113, 113, 113, 113, 113, 113, 113, 113, 113, 115 })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public StreamStateMachine() : base(StreamState.New)
        {
            this.addTransition(StreamState.New, StreamState.Initializing);
            this.addTransition(StreamState.New, StreamState.Failing);
            this.addTransition(StreamState.New, StreamState.Closing);
            this.addTransition(StreamState.Initializing, StreamState.Connecting);
            this.addTransition(StreamState.Initializing, StreamState.Failing);
            this.addTransition(StreamState.Initializing, StreamState.Closing);
            this.addTransition(StreamState.Connecting, StreamState.Connected);
            this.addTransition(StreamState.Connecting, StreamState.Failing);
            this.addTransition(StreamState.Connecting, StreamState.Closing);
            this.addTransition(StreamState.Connected, StreamState.Failing);
            this.addTransition(StreamState.Connected, StreamState.Closing);
            this.addTransition(StreamState.Closing, StreamState.Failing);
            this.addTransition(StreamState.Closing, StreamState.Closed);
            this.addTransition(StreamState.Failing, StreamState.Failed);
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
