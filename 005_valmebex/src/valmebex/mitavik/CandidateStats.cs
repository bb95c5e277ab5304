/*
 * Holds one connection candidate's address, port, related address and port, transport protocol,
 * candidate type, TURN protocol and priority, and converts it to and from a JSON object. fromJson
 * gives JsonSerializer a CreateFunction to build an empty instance and a
 * DeserializePropertiesAction that passes each key and raw value to deserializeProperties, which
 * decodes the value and calls the matching setter. toJson goes the other way:
 * SerializePropertiesAction calls serializeProperties, which fills the map from the getters. The
 * array forms repeat this for each element through FromJsonFunction and ToJsonFunction. Protocol
 * and type travel as lowercase strings, converted by pairs of private helpers that must stay
 * inverses of each other.
 */
namespace valmebex.mitavik
{
    using System;
    using System.Runtime.CompilerServices;

    public class CandidateStats : BaseStats
    {
        /// <summary>
        /// Read and written under the JSON key "turnProtocol", not under this field's name, and
        /// written only for relayed candidates; see serializeProperties.
        /// </summary>
        private ProtocolType __turnTransportProtocol;

        private string _ipAddress;

        private int _port;

        private long _priority;

        private ProtocolType _protocol;

        private string _relatedIPAddress;

        private int _relatedPort;

        /// <summary>
        /// A value that matches none of the four known constants is written to JSON as "unknown" by
        /// typeToString, and the getIs methods then report no known kind for it.
        /// </summary>
        private CandidateType _type;

        [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.NoOptimization)]
        public CandidateStats()
        {
            // Only the TURN protocol gets an explicit default. Unknown is neither of the two values
            // protocolTypeToString names, so an unset TURN protocol is written as "unknown".
            this.__turnTransportProtocol = ProtocolType.Unknown;
        }

        /// <summary>
        /// Called once for each key of the JSON object. The base class handles its own keys first.
        /// Keys not listed below fall through the switch and are ignored here. Each value arrives
        /// as raw JSON text and is decoded with the JsonSerializer call that matches the field's
        /// type.
        /// </summary>
        protected internal override void deserializeProperties(
            string key,
            string valueJson)
        {
            base.deserializeProperties(key, valueJson);

            switch (key)
            {
                case "ipAddress":
                {
                    this.setIPAddress(JsonSerializer.deserializeString(valueJson));
                    break;
                }
                case "port":
                {
                    // Integer and long values come back wrapped, and getValue unwraps them into
                    // the primitive field.
                    this.setPort(JsonSerializer.deserializeInteger(valueJson).getValue());
                    break;
                }
                case "turnProtocol":
                {
                    // Both protocol keys use protocolTypeFromString, so "udp" or "tcp" select a
                    // protocol and any other text gives Unknown rather than failing.
                    this.setTurnProtocol(this.protocolTypeFromString(JsonSerializer.deserializeString(valueJson)));
                    break;
                }
                case "relatedIPAddress":
                {
                    this.setRelatedIPAddress(JsonSerializer.deserializeString(valueJson));
                    break;
                }
                case "relatedPort":
                {
                    this.setRelatedPort(JsonSerializer.deserializeInteger(valueJson).getValue());
                    break;
                }
                case "protocol":
                {
                    this.setProtocol(this.protocolTypeFromString(JsonSerializer.deserializeString(valueJson)));
                    break;
                }
                case "type":
                {
                    // Short tokens map to constants; for example, "srflx" gives serverReflexive
                    // and "relay" gives relayed. Unrecognised text gives unknown.
                    this.setType(this.typeFromString(JsonSerializer.deserializeString(valueJson)));
                    break;
                }
                case "priority":
                {
                    this.setPriority(JsonSerializer.deserializeLong(valueJson).getValue());
                    break;
                }
            }
            return;
        }

        [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.NoOptimization)]
        public static CandidateStats fromJson(string candidateJson)
        {
            // The serializer creates the empty instance through CreateFunction and then fills it
            // through DeserializePropertiesAction. The untyped result is cast back to
            // CandidateStats.
            return (CandidateStats)JsonSerializer.deserializeObject(
                candidateJson,
                new CandidateStats.CreateFunction(),
                new CandidateStats.DeserializePropertiesAction());
        }

        [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.NoOptimization)]
        public static CandidateStats[] fromJsonArray(string candidatesJson)
        {
            // Each element is parsed with FromJsonFunction, which calls fromJson on that element's
            // JSON text.
            var vl_array = JsonSerializer.deserializeObjectArray(
                candidatesJson,
                new CandidateStats.FromJsonFunction());
            // A null result from the serializer gives null, not an empty array.
            if (vl_array == null)
            {
                return null;
            }
            // The zero-length CandidateStats array tells toArray which element type to return, so
            // the cast holds. For example, three parsed elements give a CandidateStats[3].
            return
                (CandidateStats[])vl_array.toArray((object[])new CandidateStats[0]);
        }

        [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.NoOptimization)]
        public virtual bool getIsHost()
        {
            return Global.equals(this.getType(), CandidateType.host);
        }

        [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.NoOptimization)]
        public virtual bool getIsReflexive()
        {
            // Server reflexive and peer reflexive types both count as reflexive, so the two tokens
            // "srflx" and "prflx" both make this true.
            return
                Global.equals(this.getType(), CandidateType.serverReflexive) || Global.equals(this.getType(), CandidateType.peerReflexive);
        }

        [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.NoOptimization)]
        public virtual bool getIsRelayed()
        {
            return Global.equals(this.getType(), CandidateType.relayed);
        }

        /// <summary>
        /// Base properties are written first, then this class's properties. Addresses are left out
        /// when null and ports when 0. A port of 0 and a missing port therefore read back the same
        /// way, because deserializeProperties never sets the field and it stays 0.
        /// </summary>
        protected internal override void serializeProperties(global::java.util.HashMap jsonObject)
        {
            base.serializeProperties(jsonObject);
            if (this.getIPAddress() != null)
            {
                HashMapExtensions.set(
                    HashMapExtensions.getItem(jsonObject),
                    "ipAddress",
                    JsonSerializer.serializeString(this.getIPAddress()));
            }
            if (this.getPort()!=0)
            {
                HashMapExtensions.set(
                    HashMapExtensions.getItem(jsonObject),
                    "port",
                    JsonSerializer.serializeInteger(
                        new NullableInteger(this.getPort())));
            }
            if (this.getRelatedIPAddress() != null)
            {
                HashMapExtensions.set(
                    HashMapExtensions.getItem(jsonObject),
                    "relatedIPAddress",
                    JsonSerializer.serializeString(this.getRelatedIPAddress()));
            }
            if (this.getRelatedPort()!=0)
            {
                HashMapExtensions.set(
                    HashMapExtensions.getItem(jsonObject),
                    "relatedPort",
                    JsonSerializer.serializeInteger(
                        new NullableInteger(this.getRelatedPort())));
            }
            // Protocol and type are always written. Any protocol other than Udp or Tcp is written
            // as "unknown".
            HashMapExtensions.set(
                HashMapExtensions.getItem(jsonObject),
                "protocol",
                JsonSerializer.serializeString(this.protocolTypeToString(this.getProtocol())));
            HashMapExtensions.set(
                HashMapExtensions.getItem(jsonObject),
                "type",
                JsonSerializer.serializeString(this.typeToString(this.getType())));
            // turnProtocol is written only for relayed candidates. A TURN protocol set on any
            // other type is dropped, so it does not survive a round trip through JSON.
            if (Global.equals(this.getType(), CandidateType.relayed))
            {
                HashMapExtensions.set(
                    HashMapExtensions.getItem(jsonObject),
                    "turnProtocol",
                    JsonSerializer.serializeString(this.protocolTypeToString(this.getTurnProtocol())));
            }
            // Priority is always written, even when it is 0.
            HashMapExtensions.set(
                HashMapExtensions.getItem(jsonObject),
                "priority",
                JsonSerializer.serializeLong(
                    new NullableLong(this.getPriority())));
        }

        [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.NoOptimization)]
        public static string toJson(CandidateStats candidate)
        {
            // The serializer builds the JSON object and fills it through
            // SerializePropertiesAction, which calls serializeProperties on the candidate.
            return
                JsonSerializer.serializeObject(
                    candidate,
                    new CandidateStats.SerializePropertiesAction());
        }

        [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.NoOptimization)]
        public virtual string toJson()
        {
            return CandidateStats.toJson(this);
        }

        [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.NoOptimization)]
        public static string toJsonArray(CandidateStats[] candidates)
        {
            // Each element is written through ToJsonFunction, which calls the static toJson for
            // that element.
            return
                JsonSerializer.serializeObjectArray(
                    candidates,
                    new CandidateStats.ToJsonFunction());
        }

        /// <summary>
        /// Maps "udp" to Udp and "tcp" to Tcp. Every other string maps to Unknown, and the match is
        /// case-sensitive, so "UDP" also gives Unknown. This must stay the inverse of
        /// protocolTypeToString: "unknown" reads as Unknown and writes back as "unknown".
        /// </summary>
        private ProtocolType protocolTypeFromString(string protocolTypeString)
        {
            var vl_switch = protocolTypeString;

            if(vl_switch.Equals("udp"))
            {
                return ProtocolType.Udp;
            }
            if(vl_switch.Equals("tcp"))
            {
                return ProtocolType.Tcp;
            }
            return ProtocolType.Unknown;
        }

        internal virtual void setIPAddress(string value)
        {
            this._ipAddress = value;
        }

        internal virtual void setPort(int value)
        {
            this._port = value;
        }

        internal virtual void setProtocol(ProtocolType value)
        {
            this._protocol = value;
        }

        internal virtual void setRelatedIPAddress(string value)
        {
            this._relatedIPAddress = value;
        }

        internal virtual void setRelatedPort(int value)
        {
            this._relatedPort = value;
        }

        internal virtual void setTurnProtocol(ProtocolType value)
        {
            this.__turnTransportProtocol = value;
        }

        /// <summary>
        /// Does a case-sensitive match of the four candidate-type tokens. Any other string, such as
        /// "Host" or "relayed", gives unknown. Keep this in step with typeToString, which writes
        /// the same tokens back.
        /// </summary>
        private CandidateType typeFromString(string typeString)
        {
            var vl_switch = typeString;

            if(vl_switch.Equals("host"))
            {
                return CandidateType.host;
            }
            if(vl_switch.Equals("srflx"))
            {
                return CandidateType.serverReflexive;
            }
            if(vl_switch.Equals("relay"))
            {
                return CandidateType.relayed;
            }
            if(vl_switch.Equals("prflx"))
            {
                return CandidateType.peerReflexive;
            }
            return CandidateType.unknown;
        }

        internal virtual void setType(CandidateType value)
        {
            this._type = value;
        }

        internal virtual void setPriority(long value)
        {
            this._priority = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.NoOptimization)]
        public virtual CandidateType getType()
        {
            return this._type;
        }

        [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.NoOptimization)]
        public virtual string getIPAddress()
        {
            return this._ipAddress;
        }

        [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.NoOptimization)]
        public virtual int getPort()
        {
            return this._port;
        }

        [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.NoOptimization)]
        public virtual string getRelatedIPAddress()
        {
            return this._relatedIPAddress;
        }

        [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.NoOptimization)]
        public virtual int getRelatedPort()
        {
            return this._relatedPort;
        }

        [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.NoOptimization)]
        public virtual ProtocolType getProtocol()
        {
            return this._protocol;
        }

        /// <summary>
        /// Inverse of protocolTypeFromString. Unknown and any other value give "unknown".
        /// </summary>
        private string protocolTypeToString(ProtocolType protocolType)
        {
            var vl_switch = protocolType;

            if(vl_switch == ProtocolType.Udp)
            {
                return "udp";
            }
            if(vl_switch == ProtocolType.Tcp)
            {
                return "tcp";
            }
            return "unknown";
        }

        /// <summary>
        /// Inverse of typeFromString. unknown, and any value that matches none of the four
        /// constants, give "unknown", which typeFromString reads back as unknown.
        /// </summary>
        private string typeToString(CandidateType type)
        {
            var vl_switch = type;

            if(vl_switch == CandidateType.host)
            {
                return "host";
            }
            if(vl_switch == CandidateType.serverReflexive)
            {
                return "srflx";
            }
            if(vl_switch == CandidateType.relayed)
            {
                return "relay";
            }
            if(vl_switch == CandidateType.peerReflexive)
            {
                return "prflx";
            }
            return "unknown";
        }

        [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.NoOptimization)]
        public virtual ProtocolType getTurnProtocol()
        {
            return this.__turnTransportProtocol;
        }

        [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.NoOptimization)]
        public virtual long getPriority()
        {
            return this._priority;
        }

        /// <summary>
        /// Factory passed to JsonSerializer.deserializeObject. The typed invoke and the IFunction0
        /// form both return a new empty instance, which deserializeProperties then fills.
        /// </summary>
        internal sealed class CreateFunction : global::java.lang.Object, IFunction0
        {
            [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.NoOptimization)]
            public CandidateStats invoke()
            {
                return new CandidateStats();
            }

            [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.NoOptimization)]
            object IFunction0.invoke()
            {
                return this.invoke();
            }
        }

        /// <summary>
        /// The untyped invoke casts its arguments and forwards them to the typed one, so the
        /// serializer must pass the instance, the key and the raw JSON value in that order.
        /// </summary>
        internal sealed class DeserializePropertiesAction : global::java.lang.Object, IAction3
        {
            [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.NoOptimization)]
            public void invoke(CandidateStats obj, string key, string valueJson)
            {
                obj.deserializeProperties(key, valueJson);
            }

            [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.NoOptimization)]
            public void invoke(object obj1, object obj2, object obj3)
            {
                this.invoke((CandidateStats)obj1, (string)obj2, (string)obj3);
            }
        }

        /// <summary>
        /// Lets deserializeObjectArray parse each element through fromJson. getId returns a fixed
        /// identifier string for this function.
        /// </summary>
        internal sealed class FromJsonFunction : global::java.lang.Object, IFunctionDelegate1, IFunction1
        {
            [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.NoOptimization)]
            public CandidateStats invoke(string candidateJson)
            {
                return CandidateStats.fromJson(candidateJson);
            }

            public string getId()
            {
                return "fm.mitavik.CandidateStats.fromJson";
            }

            [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.NoOptimization)]
            public object invoke(object obj)
            {
                return this.invoke((string)obj);
            }
        }

        /// <summary>
        /// Adapter that lets JsonSerializer.serializeObject call serializeProperties. The untyped
        /// invoke casts the instance and the map before forwarding them.
        /// </summary>
        internal sealed class SerializePropertiesAction : global::java.lang.Object, IAction2
        {
            [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.NoOptimization)]
            public void invoke(CandidateStats obj, global::java.util.HashMap jsonObject)
            {
                obj.serializeProperties(jsonObject);
            }

            [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.NoOptimization)]
            public void invoke(object obj1, object obj2)
            {
                this.invoke((CandidateStats)obj1, (global::java.util.HashMap)obj2);
            }
        }

        /// <summary>
        /// Lets serializeObjectArray write each element through the static toJson. getId returns a
        /// fixed identifier string for this function.
        /// </summary>
        internal sealed class ToJsonFunction : global::java.lang.Object, IFunctionDelegate1, IFunction1
        {
            [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.NoOptimization)]
            public string invoke(CandidateStats candidate)
            {
                return CandidateStats.toJson(candidate);
            }

            public string getId()
            {
                return "fm.mitavik.CandidateStats.toJson";
            }

            [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.NoOptimization)]
            public object invoke(object obj)
            {
                return this.invoke((CandidateStats)obj);
            }
        }
    }
}
