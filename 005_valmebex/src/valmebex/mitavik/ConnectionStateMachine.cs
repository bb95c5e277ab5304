/*
 * Defines which connection-state moves are allowed and how ConnectionState values convert to and
 * from integers for the base StateMachine, which starts at ConnectionState.None. The constructor
 * registers each allowed move with addTransition. Both conversions use the state's assigned value,
 * and the object-typed overrides cast and call the typed methods.
 */
using System.ComponentModel;
namespace valmebex.mitavik
{
    /// <summary>
    /// Represents a state machine for connections.
    /// </summary>
    public class ConnectionStateMachine : StateMachine
    {

        /// <summary>
        /// Instantiates a new connection state machine.
        /// </summary>
        public ConnectionStateMachine() : base(ConnectionState.None)
        {
            // Normal path: None, Offering, Offered, Answered, Ended, Closed; every state before
            // Ended may also go straight to Error or to Ended.
            this.addTransition(ConnectionState.None, ConnectionState.Offering);
            this.addTransition(ConnectionState.None, ConnectionState.Error);
            this.addTransition(ConnectionState.None, ConnectionState.Ended);
            this.addTransition(ConnectionState.Offering, ConnectionState.Offered);
            this.addTransition(ConnectionState.Offering, ConnectionState.Error);
            this.addTransition(ConnectionState.Offering, ConnectionState.Ended);
            this.addTransition(ConnectionState.Offered, ConnectionState.Answered);
            this.addTransition(ConnectionState.Offered, ConnectionState.Error);
            this.addTransition(ConnectionState.Offered, ConnectionState.Ended);
            this.addTransition(ConnectionState.Answered, ConnectionState.Error);
            this.addTransition(ConnectionState.Answered, ConnectionState.Ended);
            // Ended may still go to Error, or on to Closed.
            this.addTransition(ConnectionState.Ended, ConnectionState.Error);
            this.addTransition(ConnectionState.Ended, ConnectionState.Closed);
            // Error has a single exit, to Failed; no transition leaves Closed or Failed, and none
            // leads back to an earlier negotiation state.
            this.addTransition(ConnectionState.Error, ConnectionState.Failed);
        }
        /// <summary>
        /// Given an integer, returns a state.
        /// </summary>
        protected internal override object valueToState(int value)
        {
            // Looks up the state whose assigned value equals the integer; this is the inverse of
            // stateToValue.
            return valmebex.mitavik.ConnectionState.getByAssignedValue(value);
        }
        /// <summary>
        /// Given a state, returns an integer.
        /// </summary>
        protected internal virtual int stateToValue(valmebex.mitavik.ConnectionState state)
        {
            return state.getAssignedValue();
        }
        /**
         * Given an integer, returns a state.
         */
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        protected internal virtual object valueToStateBridge(int i)
        {
            return this.valueToState(i);
        }
        /**
         * Given a state, returns an integer.
         */
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        protected internal override int stateToValue(object obj)
        {
            // The cast throws InvalidCastException if obj is not a ConnectionState.
            return this.stateToValue((valmebex.mitavik.ConnectionState)obj);
        }
    }
}
