/*
 * Holds the statistics for one codec (payload type, name, clock rate, channel count, parameters
 * and direction) on top of BaseStats, and converts them to and from JSON. toJson hands the object
 * and a CodecStatsSerializer to JsonSerializer, which calls back into serializeProperties to fill
 * a HashMap. fromJson hands over a CodecStatsCreator for a blank instance and a
 * CodecStatsDeserializer, which feeds each key and its raw JSON value to deserializeProperties.
 * The setters are internal, so outside code only reads these values.
 */
using System;
namespace valmebex.mitavik
{
    public class CodecStats : BaseStats
    {
        private int _channelCount;
        private int _clockRate;
        /// <summary>
        /// Only Encode and Decode survive a JSON round trip, because serialization writes every
        /// other value as "decode".
        /// </summary>
        private CodecType _codecType;
        private System.String _name;
        private System.String _parameters;
        private int _payloadType;

        public CodecStats() : base()
        {
        }

        internal virtual void setPayloadType(int value)
        {
            _payloadType = value;
        }

        internal virtual void setName(System.String value)
        {
            _name = value;
        }

        internal virtual void setClockRate(int value)
        {
            _clockRate = value;
        }

        internal virtual void setChannelCount(int value)
        {
            _channelCount = value;
        }

        internal virtual void setParameters(System.String value)
        {
            _parameters = value;
        }

        internal virtual void setCodecType(CodecType value)
        {
            _codecType = value;
        }

        public virtual CodecType getCodecType()
        {
            return _codecType;
        }

        public virtual int getPayloadType()
        {
            return _payloadType;
        }

        public virtual System.String getName()
        {
            return _name;
        }

        public virtual int getClockRate()
        {
            return _clockRate;
        }

        public virtual int getChannelCount()
        {
            return _channelCount;
        }

        public virtual System.String getParameters()
        {
            return _parameters;
        }

        public static System.String toJson(CodecStats codec)
        {
            return JsonSerializer.serializeObject(codec, new CodecStatsSerializer());
        }

        /// <summary>
        /// The base class sees each key first, then the key is matched exactly against the names
        /// below. Unknown keys are ignored here, and a null key changes nothing in this class.
        /// Integer values are unwrapped with getValue before they are stored.
        /// </summary>
        protected internal override void deserializeProperties(System.String key, System.String valueJson)
        {
            base.deserializeProperties(key, valueJson);
            if (key != null)
            {
                if (!Global.equals(key, "codecType"))
                {
                    if (Global.equals(key, "payloadType"))
                    {
                        setPayloadType(JsonSerializer.deserializeInteger(valueJson).getValue());
                    }
                    else
                    {
                        if (Global.equals(key, "name"))
                        {
                            setName(JsonSerializer.deserializeString(valueJson));
                        }
                        else
                        {
                            if (Global.equals(key, "clockRate"))
                            {
                                setClockRate(JsonSerializer.deserializeInteger(valueJson).getValue());
                            }
                            else
                            {
                                if (Global.equals(key, "channelCount"))
                                {
                                    setChannelCount(JsonSerializer.deserializeInteger(valueJson).getValue());
                                }
                                else
                                {
                                    if (Global.equals(key, "parameters"))
                                    {
                                        setParameters(JsonSerializer.deserializeString(valueJson));
                                    }
                                }
                            }
                        }
                    }
                }
                else
                {
                    System.String codecType = JsonSerializer.deserializeString(valueJson);
                    // Only the exact string "encode" yields Encode. Every other string, such as
                    // "decode", yields Decode.
                    setCodecType(!Global.equals(codecType, "encode") ? CodecType.Decode : CodecType.Encode);
                }
            }
        }

        /// <summary>
        /// The cast holds because CodecStatsCreator always builds a CodecStats. JsonSerializer
        /// drives the per-key calls into deserializeProperties.
        /// </summary>
        public static CodecStats fromJson(System.String codecJson)
        {
            return (CodecStats)JsonSerializer.deserializeObject(codecJson, new CodecStatsCreator(), new CodecStatsDeserializer());
        }

        /// <summary>
        /// codecType, payloadType and clockRate are always written, while the optional fields are
        /// skipped when empty. Base properties go in first, so a key written both by the base class
        /// and by this method keeps this method's value.
        /// </summary>
        protected internal override void serializeProperties(java.util.HashMap jsonObject)
        {
            base.serializeProperties(jsonObject);
            // Any direction other than Encode is written as "decode". For example, Sender or
            // Receiver would read back as Decode.
            HashMapExtensions.@set(HashMapExtensions.getItem(jsonObject), "codecType", JsonSerializer.serializeString(!Global.equals(getCodecType(), CodecType.Encode) ? "decode" : "encode"));
            HashMapExtensions.@set(HashMapExtensions.getItem(jsonObject), "payloadType", JsonSerializer.serializeInteger(new NullableInteger(getPayloadType())));
            System.String name = getName();
            if (name != null)
            {
                HashMapExtensions.@set(HashMapExtensions.getItem(jsonObject), "name", JsonSerializer.serializeString(getName()));
            }
            HashMapExtensions.@set(HashMapExtensions.getItem(jsonObject), "clockRate", JsonSerializer.serializeInteger(new NullableInteger(getClockRate())));
            // A zero channel count is left out. After fromJson, _channelCount then keeps its field
            // default of 0, so the value still round-trips.
            if (getChannelCount() != 0)
            {
                HashMapExtensions.@set(HashMapExtensions.getItem(jsonObject), "channelCount", JsonSerializer.serializeInteger(new NullableInteger(getChannelCount())));
            }
            System.String parameters = getParameters();
            if (parameters != null)
            {
                HashMapExtensions.@set(HashMapExtensions.getItem(jsonObject), "parameters", JsonSerializer.serializeString(getParameters()));
            }
        }

        /// <summary>
        /// Instance form of the static toJson, which does the same work.
        /// </summary>
        public virtual System.String toJson()
        {
            return toJson(this);
        }

        /// <summary>
        /// Supplies the empty instance that fromJson's deserializer then fills key by key.
        /// </summary>
        internal sealed class CodecStatsCreator : java.lang.Object, IFunction0
        {
            internal CodecStatsCreator()
            {
            }

            public CodecStats invoke()
            {
                return new CodecStats();
            }

            /// <summary>
            /// This untyped interface member forwards to the typed invoke above.
            /// </summary>
            object IFunction0.invoke()
            {
                return invoke();
            }
        }

        internal sealed class CodecStatsDeserializer : java.lang.Object, IAction3
        {
            internal CodecStatsDeserializer()
            {
            }

            public void invoke(CodecStats obj, System.String key, System.String valueJson)
            {
                obj.deserializeProperties(key, valueJson);
            }

            /// <summary>
            /// The casts assume JsonSerializer passes a CodecStats and string key and value.
            /// </summary>
            void IAction3.invoke(object obj, object key, object valueJson)
            {
                invoke((CodecStats)obj, (System.String)key, (System.String)valueJson);
            }
        }

        internal sealed class CodecStatsSerializer : java.lang.Object, IAction2
        {
            internal CodecStatsSerializer()
            {
            }

            public void invoke(CodecStats obj, java.util.HashMap jsonObject)
            {
                obj.serializeProperties(jsonObject);
            }

            /// <summary>
            /// The casts assume JsonSerializer passes a CodecStats and the HashMap being filled.
            /// </summary>
            void IAction2.invoke(object obj, object jsonObject)
            {
                invoke((CodecStats)obj, (java.util.HashMap)jsonObject);
            }
        }
    }
}
