/*
 * A generic state machine that stores the current state as an int, using the abstract stateToValue
 * and valueToState mappings. Allowed moves are recorded by addTransition as a map from the source
 * value's string to a list of target value strings. transition checks that map through
 * canTransition and then records the new value, and both steps hold one lock. Each state change
 * stamps a stopwatch reading, which lets it report how long the previous state lasted.
 */
using System;
using System.Runtime.CompilerServices;

namespace valmebex.mitavik
{
    [global::IKVM.Attributes.SignatureAttribute("<T:Ljava/lang/Object;>Ljava/lang/Object;")]
    public abstract class StateMachine : java.lang.Object
    {
        /// <summary>
        /// Encoded form of the current state; getState decodes it through valueToState.
        /// </summary>
        private int __stateValue;
        [global::IKVM.Attributes.SignatureAttribute("Ljava/util/HashMap<Ljava/lang/String;Ljava/util/ArrayList<Ljava/lang/String;>;>;")]
        private global::java.util.HashMap __transitions;
        /// <summary>
        /// Guards the transition map, and keeps transition's check and state update together as one
        /// step.
        /// </summary>
        private object __transitionsLock;
        /// <summary>
        /// How long the state just left lasted, in stopwatch ticks. It stays -1 until the first
        /// transition after construction.
        /// </summary>
        private long _lastStateTicks;
        /// <summary>
        /// Stopwatch reading taken when the current state was entered, or -1 before any state is
        /// set.
        /// </summary>
        private long _systemTimestamp;
        [global::IKVM.Attributes.SignatureAttribute("(TT;)I")]
        protected internal abstract int stateToValue(object obj);
        [global::IKVM.Attributes.SignatureAttribute("(I)TT;")]
        protected internal abstract object valueToState(int i);

        [MethodImpl(MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.SignatureAttribute("()TT;")]
        [global::IKVM.Attributes.LineNumberTableAttribute(95)]
        public virtual object getState()
        {
            return valueToState(__stateValue);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.SignatureAttribute("(TT;)Z")]
        [global::IKVM.Attributes.LineNumberTableAttribute(new byte[] {
        159, 100, 162, 110, 106, 139, 110, 110 })]
        public virtual bool transition(object toState)
        {
            object obj = __transitionsLock;
            // canTransition takes the same lock again, which is allowed because C# locks are
            // reentrant. Holding it across both the check and the update keeps another thread from
            // changing state in between.
            lock(obj){
            if (!canTransition(((object)(toState))))
            {
                bool result = false;
                return result;
            }
            // A refused move returns false above and leaves both the state and the timing fields
            // as they were.
            setStateValue(((int)(int)stateToValue(((object)(toState)))));
            bool success = true;
            return success;
            }
            
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTableAttribute(new byte[] {
        159, 124, 66, 104, 102, 132 })]
        public virtual long getLastStateMillis()
        {
            long ticks = getLastStateTicks();
            if (ticks == -1L)
            {
                // -1 is passed through unchanged, so "no duration yet" is not divided into a
                // misleading value.
                return -1L;
            }
            // Integer division truncates: if getTicksPerMillisecond returned 10000, then 25000
            // ticks would give 2 ms.
            long millis = ticks / global::valmebex.mitavik.Constants.getTicksPerMillisecond();
            return millis;
        }
        
        [global::IKVM.Attributes.LineNumberTableAttribute(104)]
        protected internal virtual int getStateValue()
        {
            return __stateValue;
        }
        
        [global::IKVM.Attributes.LineNumberTableAttribute(86)]
        public virtual long getLastStateTicks()
        {
            return _lastStateTicks;
        }
        
        [global::IKVM.Attributes.LineNumberTableAttribute(114)]
        public virtual long getSystemTimestamp()
        {
            return _systemTimestamp;
        }
        
        [global::IKVM.Attributes.LineNumberTableAttribute(new byte[] {
        159, 113, 130, 104 })]
        private void setLastStateTicks(long value)
        {
            _lastStateTicks = value;
        }
        
        [global::IKVM.Attributes.LineNumberTableAttribute(new byte[] {
        159, 110, 162, 104 })]
        private void setSystemTimestamp(long value)
        {
            _systemTimestamp = value;
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTableAttribute(new byte[] {
        159, 112, 130, 103, 107, 143, 104, 104 })]
        private void setStateValue(int value)
        {
            // Timing is stamped on every state set, including the initial one from the
            // constructor.
            long systemTimestamp = global::valmebex.mitavik.ManagedStopwatch.getTimestamp();
            if (getSystemTimestamp() != -1L)
            {
                // Example: a state entered at tick 1000 and left at tick 5000 records 4000. The
                // value describes the state being left, not the new one. It is skipped on the
                // first call, while the stored timestamp is still -1.
                setLastStateTicks(systemTimestamp - getSystemTimestamp());
            }
            setSystemTimestamp(systemTimestamp);
            __stateValue = value;
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.SignatureAttribute("(TT;)Z")]
        [global::IKVM.Attributes.LineNumberTableAttribute(new byte[] {
        159, 129, 66, 115, 110, 99, 104, 127, 0, 109, 101, 140, 118 })]
        public virtual bool canTransition(object toState)
        {
            // The target is encoded outside the lock; only the map lookup needs it.
            string toValue = global::valmebex.mitavik.IntegerExtensions.toString(java.lang.Integer.valueOf(stateToValue(toState)));
            object obj = __transitionsLock;
            lock(obj){
            global::valmebex.mitavik.Holder holder = new global::valmebex.mitavik.Holder(null);
            // The lookup key is the current state's value as a string, so only transitions added
            // from the current state count.
            bool found = global::valmebex.mitavik.HashMapExtensions.tryGetValue(__transitions, ((object)(global::valmebex.mitavik.IntegerExtensions.toString(java.lang.Integer.valueOf(getStateValue())))), holder);
            global::java.util.ArrayList validTransitions = ((global::java.util.ArrayList)(holder.getValue()));
            // A state with no recorded outgoing transitions refuses every move. That includes
            // moving to itself, unless such a move was added.
            if (!found)
            {
                bool result = false;
                return result;
            }
            bool allowed = validTransitions.contains(((object)(toValue)));
            return allowed;
            }
            
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.SignatureAttribute("(TT;TT;)V")]
        [global::IKVM.Attributes.LineNumberTableAttribute(new byte[] {
        159, 137, 162, 115, 115, 110, 99, 105, 113, 110, 101, 154, 106, 137, 112 })]
        public virtual void addTransition(object fromState, object toState)
        {
            // Both states are encoded as decimal strings so they match the keys and entries that
            // canTransition compares.
            string fromValue = global::valmebex.mitavik.IntegerExtensions.toString(java.lang.Integer.valueOf(stateToValue(fromState)));
            string toValue = global::valmebex.mitavik.IntegerExtensions.toString(java.lang.Integer.valueOf(stateToValue(toState)));
            object obj = __transitionsLock;
            lock(obj){
            global::valmebex.mitavik.Holder holder = new global::valmebex.mitavik.Holder(null);
            bool found = global::valmebex.mitavik.HashMapExtensions.tryGetValue(__transitions, ((object)(fromValue)), holder);
            global::java.util.ArrayList validTransitions = ((global::java.util.ArrayList)(holder.getValue()));
            if (!found)
            {
                // The first transition from a state creates its list, stores it in the map, and
                // assigns it locally so the add below goes into the stored list.
                global::valmebex.mitavik.HashMapExtensions.set(global::valmebex.mitavik.HashMapExtensions.getItem(__transitions), fromValue, validTransitions = new global::java.util.ArrayList());
            }
            // Adding a transition twice has no effect, so the list holds each target at most once.
            if (!validTransitions.contains(((object)(toValue))))
            {
                validTransitions.add(((object)(toValue)));
            }
            }
            
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.SignatureAttribute("(TT;)V")]
        [global::IKVM.Attributes.LineNumberTableAttribute(new byte[] {
        159, 107, 98, 105, 108, 108, 105, 105, 112 })]
        public StateMachine(object initialState)
        {
            // The map and lock are created before the initial state is set.
            __transitions = new global::java.util.HashMap();
            __transitionsLock = new java.lang.Object();
            // Both timestamps start at -1 so that the first setStateValue records an entry time
            // but no duration.
            setSystemTimestamp(-1L);
            setLastStateTicks(-1L);
            // stateToValue is abstract and runs here before the subclass constructor body, so it
            // must not depend on anything that body sets.
            setStateValue(stateToValue(initialState));
        }
    }
}
