/*
 * Defines a data channel's lifecycle, starting in New, by registering the allowed state moves and
 * converting states to and from their assigned integer values.
 */
namespace valmebex.mitavik
{
    public class DataChannelStateMachine : StateMachine
    {
        public DataChannelStateMachine() : base(DataChannelState.New)
        {
            // Closing is reachable from New, Connecting and Connected, Failed from every non-final
            // state, and Closed only from Closing.
            this.addTransition(DataChannelState.New, DataChannelState.Connecting);
            this.addTransition(DataChannelState.New, DataChannelState.Failed);
            this.addTransition(DataChannelState.New, DataChannelState.Closing);
            this.addTransition(DataChannelState.Connecting, DataChannelState.Connected);
            this.addTransition(DataChannelState.Connecting, DataChannelState.Failed);
            this.addTransition(DataChannelState.Connecting, DataChannelState.Closing);
            this.addTransition(DataChannelState.Connected, DataChannelState.Failed);
            this.addTransition(DataChannelState.Connected, DataChannelState.Closing);
            this.addTransition(DataChannelState.Closing, DataChannelState.Failed);
            this.addTransition(DataChannelState.Closing, DataChannelState.Closed);
        }

        /// <summary>
        /// Converts an integer back to its DataChannelState; stateToValue below does the reverse.
        /// </summary>
        protected internal override object valueToState(int value)
        {
            return DataChannelState.getByAssignedValue(value);
        }

        protected internal override int stateToValue(object state)
        {
            return ((DataChannelState)state).getAssignedValue();
        }
    }
}
