/*
 * Holds a snapshot of one candidate pair and converts it to and from JSON: its transport and
 * candidate ids, state, priority, nominated flag, byte, request and consent counts, and round-trip
 * times. Values come in through internal setters and go out through public getters, and no setter
 * checks its input. toJson hands JsonSerializer a SerializePropertiesAction, which calls
 * serializeProperties with a map; that method writes the base class's keys first and then this
 * class's. fromJson gives JsonSerializer a factory for an empty instance and an action that
 * forwards each key and raw value to deserializeProperties. The state enum travels as text through
 * stateToString and stateFromString, whose tables must stay in step.
 */
using System;

namespace valmebex.mitavik
{
    public class CandidatePairStats : BaseStats
    {
        /// <summary>
        /// Every field keeps its default until a setter or deserialization fills it: ids are null,
        /// counters and round-trip times are zero, nominated is false, and state holds the enum's
        /// default value.
        /// </summary>
        public CandidatePairStats()
        {
        }

        public virtual string getTransportId()
        {
            return _transportId;
        }

        internal virtual void setTransportId(string value)
        {
            _transportId = value;
        }

        /// <summary>
        /// Written to JSON only when non-null. On reading, whatever deserializeString returns is
        /// stored as is.
        /// </summary>
        private string _transportId;

        /// <summary>
        /// Local and remote candidate ids are plain strings, each stored and serialized on its own;
        /// nothing here relates them to the transport id.
        /// </summary>
        public virtual string getLocalCandidateId()
        {
            return _localCandidateId;
        }

        internal virtual void setLocalCandidateId(string value)
        {
            _localCandidateId = value;
        }

        private string _localCandidateId;

        public virtual string getRemoteCandidateId()
        {
            return _remoteCandidateId;
        }

        internal virtual void setRemoteCandidateId(string value)
        {
            _remoteCandidateId = value;
        }

        private string _remoteCandidateId;

        /// <summary>
        /// Any string not listed here, including null, falls back to New, the same result as "new".
        /// A malformed or future state value therefore reads back as "new" rather than failing.
        /// Keep these strings identical to those in stateToString so that states round-trip.
        /// </summary>
        private CandidatePairState stateFromString(string stateString)
        {
            // Matching is case-sensitive, so "InProgress" or "Closed" also falls through to the
            // New fallback below.
            switch (stateString)
            {
                case "new":
                    return CandidatePairState.New;
                case "waiting":
                    return CandidatePairState.Waiting;
                case "inProgress":
                    return CandidatePairState.InProgress;
                case "succeeded":
                    return CandidatePairState.Succeeded;
                case "failed":
                    return CandidatePairState.Failed;
                case "closed":
                    // The text "closed" maps to sdw and "connectivityLost" maps to sdx;
                    // stateToString maps them back the same way.
                    return CandidatePairState.sdw;
                case "connectivityLost":
                    return CandidatePairState.sdx;
            }
            return CandidatePairState.New;
        }

        public virtual CandidatePairState getState()
        {
            return _state;
        }

        internal virtual void setState(CandidatePairState value)
        {
            _state = value;
        }

        private CandidatePairState _state;

        /// <summary>
        /// Inverse of stateFromString. For example, Waiting becomes "waiting" and reads back as
        /// Waiting, and InProgress becomes "inProgress", with a capital P that must match exactly.
        /// An enum value outside the seven checked here returns null, which serializeProperties
        /// then passes to serializeString for the "state" key.
        /// </summary>
        private string stateToString(CandidatePairState state)
        {
            if (state == CandidatePairState.New)
            {
                return "new";
            }
            if (state == CandidatePairState.Waiting)
            {
                return "waiting";
            }
            if (state == CandidatePairState.InProgress)
            {
                return "inProgress";
            }
            if (state == CandidatePairState.Succeeded)
            {
                return "succeeded";
            }
            if (state == CandidatePairState.Failed)
            {
                return "failed";
            }
            if (state == CandidatePairState.sdw)
            {
                return "closed";
            }
            if (state == CandidatePairState.sdx)
            {
                return "connectivityLost";
            }
            return null;
        }

        public virtual long getPriority()
        {
            return _priority;
        }

        internal virtual void setPriority(long value)
        {
            _priority = value;
        }

        /// <summary>
        /// Always serialized, wrapped in a NullableLong, so a priority of zero appears in the JSON
        /// as 0 and is not left out.
        /// </summary>
        private long _priority;

        public virtual bool getNominated()
        {
            return _nominated;
        }

        internal virtual void setNominated(bool value)
        {
            // _nominated ends up equal to value, because true goes through 1 and false goes
            // through 0 before the comparison with zero.
            int value2;
            if (value == true)
            {
                value2 = 1;
            }
            else
            {
                value2 = 0;
            }
            _nominated = (value2 != 0);
        }

        private bool _nominated;

        /// <summary>
        /// Each of the eight long counters below has a setter that replaces the stored value;
        /// nothing in this class adds to a counter or compares it with another.
        /// </summary>
        public virtual long getBytesSent()
        {
            return _bytesSent;
        }

        internal virtual void setBytesSent(long value)
        {
            _bytesSent = value;
        }

        private long _bytesSent;

        public virtual long getBytesReceived()
        {
            return _bytesReceived;
        }

        internal virtual void setBytesReceived(long value)
        {
            _bytesReceived = value;
        }

        private long _bytesReceived;

        public virtual long getConsentRequestsSent()
        {
            return _consentRequestsSent;
        }

        internal virtual void setConsentRequestsSent(long value)
        {
            _consentRequestsSent = value;
        }

        private long _consentRequestsSent;

        public virtual long getConsentRequestsReceived()
        {
            return _consentRequestsReceived;
        }

        internal virtual void setConsentRequestsReceived(long value)
        {
            _consentRequestsReceived = value;
        }

        private long _consentRequestsReceived;

        public virtual long getRequestsSent()
        {
            return _requestsSent;
        }

        internal virtual void setRequestsSent(long value)
        {
            _requestsSent = value;
        }

        private long _requestsSent;

        public virtual long getConsentResponsesSent()
        {
            return _consentResponsesSent;
        }

        internal virtual void setConsentResponsesSent(long value)
        {
            _consentResponsesSent = value;
        }

        private long _consentResponsesSent;

        public virtual long getConsentResponsesReceived()
        {
            return _consentResponsesReceived;
        }

        internal virtual void setConsentResponsesReceived(long value)
        {
            _consentResponsesReceived = value;
        }

        private long _consentResponsesReceived;

        public virtual long getResponsesReceived()
        {
            return _responsesReceived;
        }

        internal virtual void setResponsesReceived(long value)
        {
            _responsesReceived = value;
        }

        private long _responsesReceived;

        /// <summary>
        /// Total and current round-trip times are doubles, and no unit is fixed here. They are
        /// serialized under the short keys "totalRTT" and "currentRTT", not under their getter
        /// names.
        /// </summary>
        public virtual double getTotalRoundTripTime()
        {
            return _totalRoundTripTime;
        }

        internal virtual void setTotalRoundTripTime(double value)
        {
            _totalRoundTripTime = value;
        }

        private double _totalRoundTripTime;

        public virtual double getCurrentRoundTripTime()
        {
            return _currentRoundTripTime;
        }

        internal virtual void setCurrentRoundTripTime(double value)
        {
            _currentRoundTripTime = value;
        }

        private double _currentRoundTripTime;

        protected internal override void serializeProperties(java.util.HashMap jsonObject)
        {
            // The base class runs first, so the map holds its keys before this class adds its own.
            base.serializeProperties(jsonObject);

            // Ids are written only when non-null, so a missing id is absent from the JSON rather
            // than present as null. On reading, an absent key leaves the field at null.
            if (this.getTransportId() != null) HashMapExtensions.set(HashMapExtensions.getItem(jsonObject), "transportId", JsonSerializer.serializeString(this.getTransportId()));
            if (this.getLocalCandidateId() != null) HashMapExtensions.set(HashMapExtensions.getItem(jsonObject), "localCandidateId", JsonSerializer.serializeString(this.getLocalCandidateId()));
            if (this.getRemoteCandidateId() != null) HashMapExtensions.set(HashMapExtensions.getItem(jsonObject), "remoteCandidateId", JsonSerializer.serializeString(this.getRemoteCandidateId()));
            // State is written unconditionally, using the text from stateToString.
            HashMapExtensions.set(HashMapExtensions.getItem(jsonObject), "state", JsonSerializer.serializeString(this.stateToString(this.getState())));
            // Numeric and boolean fields are always written, each wrapped in NullableLong,
            // NullableBoolean or NullableDouble.
            HashMapExtensions.set(HashMapExtensions.getItem(jsonObject), "priority", JsonSerializer.serializeLong(new NullableLong(this.getPriority())));
            HashMapExtensions.set(HashMapExtensions.getItem(jsonObject), "nominated", JsonSerializer.serializeBoolean(new NullableBoolean(this.getNominated())));
            HashMapExtensions.set(HashMapExtensions.getItem(jsonObject), "bytesSent", JsonSerializer.serializeLong(new NullableLong(this.getBytesSent())));
            HashMapExtensions.set(HashMapExtensions.getItem(jsonObject), "bytesReceived", JsonSerializer.serializeLong(new NullableLong(this.getBytesReceived())));
            HashMapExtensions.set(HashMapExtensions.getItem(jsonObject), "consentRequestsSent", JsonSerializer.serializeLong(new NullableLong(this.getConsentRequestsSent())));
            HashMapExtensions.set(HashMapExtensions.getItem(jsonObject), "consentRequestsReceived", JsonSerializer.serializeLong(new NullableLong(this.getConsentRequestsReceived())));
            HashMapExtensions.set(HashMapExtensions.getItem(jsonObject), "requestsSent", JsonSerializer.serializeLong(new NullableLong(this.getRequestsSent())));
            HashMapExtensions.set(HashMapExtensions.getItem(jsonObject), "consentResponsesSent", JsonSerializer.serializeLong(new NullableLong(this.getConsentResponsesSent())));
            HashMapExtensions.set(HashMapExtensions.getItem(jsonObject), "consentResponsesReceived", JsonSerializer.serializeLong(new NullableLong(this.getConsentResponsesReceived())));
            HashMapExtensions.set(HashMapExtensions.getItem(jsonObject), "responsesReceived", JsonSerializer.serializeLong(new NullableLong(this.getResponsesReceived())));
            // Key names here must match the case labels in deserializeProperties, or the value is
            // dropped on reading.
            HashMapExtensions.set(HashMapExtensions.getItem(jsonObject), "totalRTT", JsonSerializer.serializeDouble(new NullableDouble(this.getTotalRoundTripTime())));
            HashMapExtensions.set(HashMapExtensions.getItem(jsonObject), "currentRTT", JsonSerializer.serializeDouble(new NullableDouble(this.getCurrentRoundTripTime())));
        }

        protected internal override void deserializeProperties(string key, string valueJson)
        {
            // The base class handles its own keys. Every key also goes through the switch below,
            // and a key that matches no case is ignored here.
            base.deserializeProperties(key, valueJson);

            switch (key)
            {
                case "transportId":
                    setTransportId(JsonSerializer.deserializeString(valueJson));
                    break;
                case "localCandidateId":
                    setLocalCandidateId(JsonSerializer.deserializeString(valueJson));
                    break;
                case "remoteCandidateId":
                    setRemoteCandidateId(JsonSerializer.deserializeString(valueJson));
                    break;
                case "state":
                    // State text that is unknown or misspelled becomes New through
                    // stateFromString.
                    setState(stateFromString(JsonSerializer.deserializeString(valueJson)));
                    break;
                case "priority":
                    // getValue() unwraps the NullableLong returned by deserializeLong before it is
                    // stored as a plain long; the boolean and double cases below unwrap their
                    // values the same way.
                    setPriority(JsonSerializer.deserializeLong(valueJson).getValue());
                    break;
                case "nominated":
                    setNominated(JsonSerializer.deserializeBoolean(valueJson).getValue());
                    break;
                case "bytesSent":
                    setBytesSent(JsonSerializer.deserializeLong(valueJson).getValue());
                    break;
                case "bytesReceived":
                    setBytesReceived(JsonSerializer.deserializeLong(valueJson).getValue());
                    break;
                case "requestsSent":
                    setRequestsSent(JsonSerializer.deserializeLong(valueJson).getValue());
                    break;
                case "responsesReceived":
                    setResponsesReceived(JsonSerializer.deserializeLong(valueJson).getValue());
                    break;
                case "consentRequestsSent":
                    setConsentRequestsSent(JsonSerializer.deserializeLong(valueJson).getValue());
                    break;
                case "consentRequestsReceived":
                    setConsentRequestsReceived(JsonSerializer.deserializeLong(valueJson).getValue());
                    break;
                case "consentResponsesSent":
                    setConsentResponsesSent(JsonSerializer.deserializeLong(valueJson).getValue());
                    break;
                case "consentResponsesReceived":
                // Both spellings of this key are accepted and stored in the same field, but
                // serializeProperties writes only "consentResponsesReceived".
                case "consentresponsesReceived":
                    setConsentResponsesReceived(JsonSerializer.deserializeLong(valueJson).getValue());
                    break;
                case "totalRTT":
                    setTotalRoundTripTime(JsonSerializer.deserializeDouble(valueJson).getValue());
                    break;
                case "currentRTT":
                    setCurrentRoundTripTime(JsonSerializer.deserializeDouble(valueJson).getValue());
                    break;

            }
        }

        public static CandidatePairStats fromJson(string candidatePairJson)
        {
            // The factory and the per-key action are passed as IFunction0 and IAction3 objects,
            // and the object the serializer returns is cast to CandidatePairStats.
            return (CandidatePairStats)JsonSerializer.deserializeObject(candidatePairJson, new CreateInstanceFunction(), new DeserializePropertiesAction());
        }

        public static CandidatePairStats[] fromJsonArray(string candidatePairsJson)
        {
            // FromJsonFunction sends each element through fromJson.
            java.util.ArrayList ret = JsonSerializer.deserializeObjectArray(candidatePairsJson, new FromJsonFunction());
            // A null list from the serializer is passed on as null, not turned into an empty
            // array.
            if (ret == null)
            {
                return null;
            }
            // The zero-length array only fixes the element type of the result; toArray builds the
            // returned array from the list's elements.
            return (CandidatePairStats[])ret.toArray(new CandidatePairStats[0]);
        }

        public static string toJson(CandidatePairStats candidatePair)
        {
            // The static form takes the instance as a parameter, and the instance toJson below
            // delegates to it with this.
            return JsonSerializer.serializeObject(candidatePair, new SerializePropertiesAction());
        }

        public virtual string toJson()
        {
            return CandidatePairStats.toJson(this);
        }

        public static string toJsonArray(CandidatePairStats[] candidatePairs)
        {
            // Each element goes through ToJsonFunction, which calls the static toJson.
            return JsonSerializer.serializeObjectArray(candidatePairs, new ToJsonFunction());
        }

        /// <summary>
        /// Gives JsonSerializer a way to create an empty CandidatePairStats. The untyped invoke
        /// returns the same kind of new instance, typed as object.
        /// </summary>
        internal sealed class CreateInstanceFunction : java.lang.Object, IFunction0
        {
            internal CreateInstanceFunction()
            {
            }

            public CandidatePairStats invoke()
            {
                return new CandidatePairStats();
            }

            object IFunction0.invoke()
            {
                return invoke();
            }
        }

        /// <summary>
        /// Bridges the untyped IAction3 call to deserializeProperties. The casts throw
        /// InvalidCastException if the arguments are not a CandidatePairStats and two strings.
        /// </summary>
        internal sealed class DeserializePropertiesAction : java.lang.Object, IAction3
        {
            internal DeserializePropertiesAction()
            {
            }

            public void invoke(CandidatePairStats obj, string key, string valueJson)
            {
                obj.deserializeProperties(key, valueJson);
            }

            public void invoke(object obj, object key, object valueJson)
            {
                invoke((CandidatePairStats)obj, (string)key, (string)valueJson);
            }
        }

        /// <summary>
        /// Wraps fromJson as a function object for the array path. getId returns a fixed name
        /// string for this function.
        /// </summary>
        internal sealed class FromJsonFunction : java.lang.Object, IFunctionDelegate1, IFunction1
        {
            internal FromJsonFunction()
            {
            }

            public CandidatePairStats invoke(string candidatePairJson)
            {
                return CandidatePairStats.fromJson(candidatePairJson);
            }

            public string getId()
            {
                return "fm.mitavik.CandidatePairStats.fromJson";
            }

            /// <summary>
            /// The untyped overload casts its argument to string before calling the typed invoke.
            /// </summary>
            public object invoke(object candidatePairJson)
            {
                return invoke((string)candidatePairJson);
            }
        }

        /// <summary>
        /// Bridges IAction2 to serializeProperties, casting the first argument to
        /// CandidatePairStats and the map argument to java.util.HashMap.
        /// </summary>
        internal sealed class SerializePropertiesAction : java.lang.Object, IAction2
        {
            internal SerializePropertiesAction()
            {
            }

            public void invoke(CandidatePairStats obj, java.util.HashMap jsonObject)
            {
                obj.serializeProperties(jsonObject);
            }

            public void invoke(object obj, object jsonObject)
            {
                invoke((CandidatePairStats)obj, (java.util.HashMap)jsonObject);
            }
        }

        /// <summary>
        /// Mirrors FromJsonFunction in the serializing direction. The object overload casts its
        /// argument to CandidatePairStats before calling the typed invoke.
        /// </summary>
        internal sealed class ToJsonFunction : java.lang.Object, IFunctionDelegate1, IFunction1
        {
            internal ToJsonFunction()
            {
            }

            public string invoke(CandidatePairStats candidatePair)
            {
                return CandidatePairStats.toJson(candidatePair);
            }

            public string getId()
            {
                return "fm.mitavik.CandidatePairStats.toJson";
            }

            public object invoke(object candidatePair)
            {
                return invoke((CandidatePairStats)candidatePair);
            }
        }
    }
}
