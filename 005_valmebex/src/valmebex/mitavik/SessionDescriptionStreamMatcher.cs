/*
 * Pairs stream positions in an SDP offer with positions in its answer, and records where the
 * offer's single audio, video and application stream each sit. It also defines Java-style enum
 * classes for the session description kind and the signalling state, plus small helpers for
 * shorts. A new matcher maps every index to itself in both directions and leaves all type slots at
 * -1. Callers then record the offer's type positions with populateOffererStreamTypeIndexes, read
 * them back by StreamType and overwrite pairings through the setters. reset() returns the matcher
 * to its starting state.
 */
using System;
using java.util;

namespace valmebex.mitavik {
    /// <summary>
    /// Provides a mapping between similar streams contained in two Sdp sessions.
    /// </summary>
    internal class SessionDescriptionStreamMatcher : java.lang.Object {
        /// <summary>
        /// Both maps have the numStreams length set by the constructor and point in opposite
        /// directions. After construction or reset they are the identity, so an index that was
        /// never set maps to itself. Each setter writes one direction only and leaves the other map
        /// unchanged.
        /// </summary>
        private int[] __answererStreamIndexByOffererIndex;

        /// <summary>
        /// -1 means no audio stream has been recorded. Otherwise it holds that stream's position in
        /// the offer's media array.
        /// </summary>
        private int __offererAudioStreamIndex;

        /// <summary>
        /// Holds the position of the Application stream, or -1 if none is recorded. It is filled
        /// from the Application branch of populateOffererStreamTypeIndexes.
        /// </summary>
        private int __offererDataStreamIndex;

        /// <summary>
        /// The reverse of __answererStreamIndexByOffererIndex, indexed by answerer position.
        /// </summary>
        private int[] __offererStreamIndexByAnswererIndex;

        /// <summary>
        /// Holds the position of the video stream, or -1 if none is recorded.
        /// </summary>
        private int __offererVideoStreamIndex;

        /// <summary>
        /// Get the index of the stream to match the answerer 
        /// stream with the given index.
        /// </summary>
        public virtual int getOffererStreamIndexFor(int answererStreamIndex) {
            // Only the upper bound is checked, so an index past the end gives -1 rather than an
            // exception. For example, with numStreams 2, index 2 returns -1.
            if (ArrayExtensions.getLength(__offererStreamIndexByAnswererIndex) > answererStreamIndex)
            {
                return __offererStreamIndexByAnswererIndex[answererStreamIndex];
            }
            return -1;
        }

        /// <summary>
        /// Get the index of the stream to match the offerer 
        /// stream with the given index.
        /// </summary>
        public virtual int getAnswererStreamIndexFor(int offererStreamIndex) {
            // This mirrors getOffererStreamIndexFor: an index at or past the array length gives
            // -1.
            if (ArrayExtensions.getLength(__answererStreamIndexByOffererIndex) > offererStreamIndex)
            {
                return __answererStreamIndexByOffererIndex[offererStreamIndex];
            }
            return -1;
        }

        /// <summary>
        /// Clears the three type slots and rewrites both maps to the identity. For example, with
        /// numStreams 3 each map becomes [0, 1, 2], which discards any pairings set earlier.
        /// </summary>
        public virtual void reset() {
            this.__offererAudioStreamIndex = -1;
            this.__offererVideoStreamIndex = -1;
            this.__offererDataStreamIndex = -1;
            // The length comes from one array but drives both, which holds because the constructor
            // allocates both with the same length.
            int length = ArrayExtensions.getLength(__offererStreamIndexByAnswererIndex);
            for (int i = 0; i < length; i++)
            {
                __answererStreamIndexByOffererIndex[i] = i;
                __offererStreamIndexByAnswererIndex[i] = i;
            }
        }

        /// <summary>
        /// Records where each stream kind sits in the offer, stopping at the first duplicate or
        /// unhandled kind and returning an Error of code stt rather than throwing. Slots found
        /// before the failing stream stay set. Slots are never cleared here, so a second pass over
        /// the same offer without reset() reports a duplicate at its first Audio, Video or
        /// Application stream. An empty array returns null with every slot left at -1.
        /// </summary>
        internal virtual Error populateOffererStreamTypeIndexes(sdp.MediaDescription[] sdpMediaDescriptions) {
            // The loop counter is the stream's position in the offer, and that position is what
            // gets stored in a type slot.
            for (int i = 0; i < ArrayExtensions.getLength((object[])sdpMediaDescriptions); i++)
            {
                // The comparisons below are reference comparisons against the shared StreamType
                // constants.
                StreamType streamType = sdp.MediaType.toStreamType(sdpMediaDescriptions[i].getMedia().getMediaType());
                StreamType streamType2 = streamType;
                if ((object)streamType2 == (object)StreamType.Audio)
                {
                    if (__offererAudioStreamIndex != -1)
                    {
                        return new Error(ErrorCode.stt, new java.lang.Exception("Sdp offer contains more than one stream of type audio. Multiple streams of the same type on the same connection is not supported. Consider implementing multuple connections for each stream instead."));
                    }
                    this.__offererAudioStreamIndex = i;
                }
                else if ((object)streamType2 == (object)StreamType.Video)
                {
                    if (__offererVideoStreamIndex != -1)
                    {
                        return new Error(ErrorCode.stt, new java.lang.Exception("Sdp offer contains more than one stream of type video. Multiple streams of the same type on the same connection is not supported. Consider implementing multuple connections for each stream instead."));
                    }
                    this.__offererVideoStreamIndex = i;
                }
                else if ((object)streamType2 != (object)StreamType.Application)
                {
                    // This is reached for any kind other than Audio, Video or Application. The
                    // kind's toString() output is put into the message.
                    return new Error(ErrorCode.stt, new java.lang.Exception(StringExtensions.format("Sdp offer contains a stream of type {0}. Processing of such streams is not currently supported.", (object)streamType.toString())));
                }
                else
                {
                    // Application streams count as the data stream and use the data slot.
                    if (__offererDataStreamIndex != -1)
                    {
                        return new Error(ErrorCode.stt, new java.lang.Exception("Sdp offer contains more than one stream of type application/data. Multiple streams of the same type on the same connection is not supported. Consider implementing multuple connections for each stream instead."));
                    }
                    this.__offererDataStreamIndex = i;
                }
            }
            // null means success, so callers must test the result for an Error rather than catch
            // an exception.
            return null;
        }

        /// <summary>
        /// Reads the slots set by populateOffererStreamTypeIndexes. It gives -1 before that call,
        /// after reset(), for a kind the offer lacked, and for any kind other than the three.
        /// </summary>
        internal virtual int getOffererStreamMediaIndexForStreamType(StreamType type) {
            if (Global.equals(type, StreamType.Audio))
            {
                return __offererAudioStreamIndex;
            }
            if (Global.equals(type, StreamType.Video))
            {
                return __offererVideoStreamIndex;
            }
            if (Global.equals(type, StreamType.Application))
            {
                return __offererDataStreamIndex;
            }
            return -1;
        }

        /// <summary>
        /// Set the index of the offerer stream to match the answerer 
        /// stream with the given index.
        /// </summary>
        public virtual void setOffererStreamIndexFor(int answererStreamIndex, int offererStreamIndex) {
            // Unlike the getter, an out-of-range index throws a RuntimeException that wraps an
            // exception naming the index. For example, with numStreams 2, index 2 throws. The
            // stored value is not checked, so any int, including -1, can be written.
            if (ArrayExtensions.getLength(__offererStreamIndexByAnswererIndex) <= answererStreamIndex)
            {
                java.lang.Exception ex = new java.lang.Exception(StringExtensions.format("Cannot set offerer stream index for answerer stream index {0}. Number of streams exceeded.", (object)IntegerExtensions.toString(java.lang.Integer.valueOf(answererStreamIndex))));
                throw new java.lang.RuntimeException(ex);
            }
            __offererStreamIndexByAnswererIndex[answererStreamIndex] = offererStreamIndex;
        }

        /// <summary>
        /// Set the index of the answerer stream to match the offerer
        /// stream with the given index.
        /// </summary>
        public virtual void setAnswererStreamIndexFor(int offererStreamIndex, int answererStreamindex) {
            // Mirrors setOffererStreamIndexFor. It throws for an offerer index at or past the
            // array length.
            if (ArrayExtensions.getLength(__answererStreamIndexByOffererIndex) <= offererStreamIndex)
            {
                java.lang.Exception ex = new java.lang.Exception(StringExtensions.format("Cannot set answerer stream index for offerer stream index {0}. Number of streams exceeded.", (object)IntegerExtensions.toString(java.lang.Integer.valueOf(offererStreamIndex))));
                throw new java.lang.RuntimeException(ex);
            }
            __answererStreamIndexByOffererIndex[offererStreamIndex] = answererStreamindex;
        }

        /// <summary>
        /// Create a new Sdp stream matcher instance.
        /// </summary>
        public SessionDescriptionStreamMatcher(int numStreams) {
            this.__offererAudioStreamIndex = -1;
            this.__offererVideoStreamIndex = -1;
            this.__offererDataStreamIndex = -1;
            // numStreams fixes the capacity of both maps for the matcher's life. With 0, the
            // getters give -1 for every non-negative index and the setters throw for them.
            __answererStreamIndexByOffererIndex = new int[numStreams];
            __offererStreamIndexByAnswererIndex = new int[numStreams];
            // Fills both freshly allocated maps with the identity and sets the type slots to -1
            // again.
            reset();
        }
    }

    /// <summary>
    /// Java-style enum: each constant has an ordinal (its position) and a separate assigned value.
    /// Offer has ordinal 0 and value 1; Answer has ordinal 1 and value 2.
    /// </summary>
    [Serializable]
    public sealed class SessionDescriptionType : java.lang.Enum {
        [Serializable]
        public enum __Enum
        {
            Offer,
            Answer
        }

        internal static SessionDescriptionType offer;

        internal static SessionDescriptionType answer;

        private int value;

        private static Map lookup;

        private static SessionDescriptionType[] allValues;

        private SessionDescriptionType(string str, int i, int value) : base(str, i) {
            this.value = value;
            GC.KeepAlive(this);
        }

        public int getAssignedValue() {
            return value;
        }

        public static SessionDescriptionType[] values() {
            // Returns a copy, so callers cannot change the shared allValues array.
            return (SessionDescriptionType[])allValues.Clone();
        }

        public static SessionDescriptionType valueOf(string name) {
            // Looks a constant up by its name, such as "Answer", not by its assigned value.
            return (SessionDescriptionType)java.lang.Enum.valueOf(ikvm.@internal.ClassLiteral<SessionDescriptionType>.Value, name);
        }

        public static SessionDescriptionType getByAssignedValue(int value) {
            // Looks a constant up by its assigned value. For example, 2 gives Answer, while a
            // value with no constant gives null from HashMap.get.
            return (SessionDescriptionType)lookup.get(java.lang.Integer.valueOf(value));
        }

        /// <summary>
        /// The constants must exist before allValues and lookup are filled, which is why they are
        /// created first.
        /// </summary>
        static SessionDescriptionType() {
            offer = new SessionDescriptionType("Offer", 0, 1);
            answer = new SessionDescriptionType("Answer", 1, 2);
            allValues = new SessionDescriptionType[2]
            {
                offer,
                answer
            };
            lookup = new HashMap();
            // Every constant is keyed by its boxed assigned value, so getByAssignedValue can work
            // after class initialisation.
            Iterator iterator = ((AbstractCollection)EnumSet.allOf(ikvm.@internal.ClassLiteral<SessionDescriptionType>.Value)).iterator();
            while (iterator.hasNext())
            {
                SessionDescriptionType sessionDescriptionType = (SessionDescriptionType)iterator.next();
                lookup.put(java.lang.Integer.valueOf(sessionDescriptionType.getAssignedValue()), sessionDescriptionType);
            }
        }

        public static SessionDescriptionType Offer {
            get {
                return offer;
            }
        }

        public static SessionDescriptionType Answer {
            get {
                return answer;
            }
        }
    }

    /// <summary>
    /// Provides extensions and helpers for short operations.
    /// </summary>
    public class ShortExtensions : java.lang.Object {
        /// <summary>
        /// Renders the short as a numeric "string" value.
        /// </summary>
        public static string toString(java.lang.Short s) {
            // Delegates to java.lang.Short.toString, giving the plain decimal digits.
            return s.toString();
        }

        public ShortExtensions() {
        }
    }

    /// <summary>
    /// Java-style enum for signalling states. The assigned values run from New = 1 to Stable = 4,
    /// each one above its ordinal.
    /// </summary>
    [Serializable]
    public sealed class SignallingState : java.lang.Enum {
        // Names the callers use that no constant above carries: each is a constant of its own.
        public static readonly SignallingState RemoteOffer = new SignallingState("RemoteOffer", 4, 5);
        [Serializable]
        public enum __Enum
        {
            New,
            HaveLocalOffer,
            HaveRemoteOffer,
            Stable
        }

        internal static SignallingState newState;

        internal static SignallingState haveLocalOffer;

        internal static SignallingState haveRemoteOffer;

        internal static SignallingState stable;

        private int value;

        private static Map lookup;

        private static SignallingState[] allValues;

        private SignallingState(string str, int i, int value) : base(str, i) {
            this.value = value;
            GC.KeepAlive(this);
        }

        public int getAssignedValue() {
            return value;
        }

        public static SignallingState[] values() {
            // Returns a clone, so changing the result leaves allValues intact.
            return (SignallingState[])allValues.Clone();
        }

        public static SignallingState valueOf(string name) {
            return (SignallingState)java.lang.Enum.valueOf(ikvm.@internal.ClassLiteral<SignallingState>.Value, name);
        }

        public static SignallingState getByAssignedValue(int value) {
            // For example, 3 gives HaveRemoteOffer, and 0 gives null because no constant has that
            // value.
            return (SignallingState)lookup.get(java.lang.Integer.valueOf(value));
        }

        /// <summary>
        /// Builds the four constants, then allValues, then the value-to-constant map from
        /// EnumSet.allOf, in that order.
        /// </summary>
        static SignallingState() {
            newState = new SignallingState("New", 0, 1);
            haveLocalOffer = new SignallingState("HaveLocalOffer", 1, 2);
            haveRemoteOffer = new SignallingState("HaveRemoteOffer", 2, 3);
            stable = new SignallingState("Stable", 3, 4);
            allValues = new SignallingState[4]
            {
                newState,
                haveLocalOffer,
                haveRemoteOffer,
                stable
            };
            lookup = new HashMap();
            Iterator iterator = ((AbstractCollection)EnumSet.allOf(ikvm.@internal.ClassLiteral<SignallingState>.Value)).iterator();
            while (iterator.hasNext())
            {
                SignallingState signallingState = (SignallingState)iterator.next();
                lookup.put(java.lang.Integer.valueOf(signallingState.getAssignedValue()), signallingState);
            }
        }

        public static SignallingState New {
            get {
                return newState;
            }
        }

        public static SignallingState HaveLocalOffer {
            get {
                return haveLocalOffer;
            }
        }

        public static SignallingState HaveRemoteOffer {
            get {
                return haveRemoteOffer;
            }
        }

        public static SignallingState Stable {
            get {
                return stable;
            }
        }
    }

    /// <summary>
    /// A mutable box around a short, so a method can hand a short value back through an object it
    /// was given.
    /// </summary>
    public class ShortHolder : java.lang.Object {
        private short _value;

        public virtual short getValue() {
            return _value;
        }

        public virtual void setValue(short value) {
            _value = value;
        }

        public ShortHolder(short value) {
            setValue(value);
        }

        /// <summary>
        /// Leaves _value at the default 0.
        /// </summary>
        public ShortHolder() {
        }
    }
}
