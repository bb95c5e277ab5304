/*
 * Holds a snapshot of one data channel's statistics (label, ordering, protocol, state, and message
 * and byte counts) on top of BaseStats, and converts it to and from JSON. fromJson gives
 * JsonSerializer a StatsCreator, which builds an empty instance, and a PropertyDeserializer, which
 * feeds each key and raw value into deserializeProperties; that method lets the base class read
 * its keys first and then fills this class's fields through the internal setters. toJson runs the
 * other way: PropertySerializer calls serializeProperties, which writes the base properties and
 * then this class's keys into a string map. The array forms pass each element through
 * FromJsonFunction or ToJsonFunction, and the state travels as a lowercase string translated by
 * stateFromString and stateToString.
 */
using System;
using java.util;
using java.lang;

namespace valmebex.mitavik
{
    /// <summary>
    /// Fields keep their defaults (zero counters, ordered false, and null label, protocol and
    /// state) until set, because the constructor assigns nothing; the setters are internal, so
    /// outside this assembly the fields are filled by deserialization.
    /// </summary>
    public class DataChannelStats : BaseStats
    {
        private long _bytesReceived;

        private long _bytesSent;

        private string _label;

        private long _messagesReceived;

        private long _messagesSent;

        private bool _ordered;

        private string _protocol;

        /// <summary>
        /// Stays null until setState runs; stateToString returns null for it, so
        /// serializeProperties then passes null to serializeString.
        /// </summary>
        private DataChannelState _state;

        /// <summary>
        /// StatsCreator uses this to make the empty instance that deserialization then fills key by
        /// key.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTable(new byte[]
        {
        159, 138, 162, 105
        })]
        public DataChannelStats()
        {
        }

        /// <summary>
        /// Called from deserializeProperties for the "label" key; a null value is stored as is, and
        /// serializeProperties then leaves the key out.
        /// </summary>
        [global::IKVM.Attributes.LineNumberTable(new byte[]
        {
        159, 88, 162, 104
        })]
        internal virtual void setLabel(string value)
        {
            this._label = value;
        }

        /// <summary>
        /// Stores the flag read from the "ordered" key; a plain bool has no unset state, so when
        /// the key is absent the flag stays false.
        /// </summary>
        [global::IKVM.Attributes.LineNumberTable(new byte[]
        {
        159, 85, 161, 67, 104
        })]
        internal virtual void setOrdered(bool value)
        {
            this._ordered = value;
        }

        [global::IKVM.Attributes.LineNumberTable(new byte[]
        {
        159, 84, 162, 104
        })]
        internal virtual void setProtocol(string value)
        {
            this._protocol = value;
        }

        /// <summary>
        /// Accepts null, which stateToString later turns back into null; values coming from
        /// deserializeProperties are never null, because stateFromString always returns a constant.
        /// </summary>
        [global::IKVM.Attributes.LineNumberTable(new byte[]
        {
        159, 83, 162, 104
        })]
        internal virtual void setState(DataChannelState value)
        {
            this._state = value;
        }

        /// <summary>
        /// The four counter setters store what they are given without checks, so a negative count
        /// read from JSON is kept unchanged.
        /// </summary>
        [global::IKVM.Attributes.LineNumberTable(new byte[]
        {
        159, 89, 162, 104
        })]
        internal virtual void setBytesSent(long value)
        {
            this._bytesSent = value;
        }

        [global::IKVM.Attributes.LineNumberTable(new byte[]
        {
        159, 86, 162, 104
        })]
        internal virtual void setMessagesSent(long value)
        {
            this._messagesSent = value;
        }

        [global::IKVM.Attributes.LineNumberTable(new byte[]
        {
        159, 90, 162, 104
        })]
        internal virtual void setBytesReceived(long value)
        {
            this._bytesReceived = value;
        }

        [global::IKVM.Attributes.LineNumberTable(new byte[]
        {
        159, 87, 162, 104
        })]
        internal virtual void setMessagesReceived(long value)
        {
            this._messagesReceived = value;
        }

        /// <summary>
        /// Maps the lowercase names used in the JSON back to constants by exact, case-sensitive
        /// matching; any other text falls through to New, so "Connected" or "open" both become New
        /// rather than failing. Each of the six names produced by stateToString maps back to the
        /// constant it came from.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTable(new byte[]
        {
        159, 82, 162, 99, 142, 135, 142, 135, 142, 135,
        142, 135, 142, 135, 142, 167
        })]
        private DataChannelState stateFromString(string stateString)
        {
            if (global::java.lang.String.instancehelper_equals(stateString, "new"))
            {
                return global::valmebex.mitavik.DataChannelState.newState;
            }
            if (global::java.lang.String.instancehelper_equals(stateString, "connecting"))
            {
                return global::valmebex.mitavik.DataChannelState.connectingState;
            }
            if (global::java.lang.String.instancehelper_equals(stateString, "connected"))
            {
                return global::valmebex.mitavik.DataChannelState.connectedState;
            }
            if (global::java.lang.String.instancehelper_equals(stateString, "failed"))
            {
                return global::valmebex.mitavik.DataChannelState.failedState;
            }
            if (global::java.lang.String.instancehelper_equals(stateString, "closing"))
            {
                return global::valmebex.mitavik.DataChannelState.closingState;
            }
            if (global::java.lang.String.instancehelper_equals(stateString, "closed"))
            {
                return global::valmebex.mitavik.DataChannelState.closedState;
            }
            // Unrecognised text becomes New and is afterwards indistinguishable from a real "new"
            // value.
            return global::valmebex.mitavik.DataChannelState.newState;
        }

        /// <summary>
        /// Returns null when no "label" key was read, and serializeProperties then omits the key.
        /// </summary>
        [global::IKVM.Attributes.LineNumberTable(140)]
        public virtual string getLabel()
        {
            return this._label;
        }

        [global::IKVM.Attributes.LineNumberTable(167)]
        public virtual bool getOrdered()
        {
            return this._ordered;
        }

        [global::IKVM.Attributes.LineNumberTable(176)]
        public virtual string getProtocol()
        {
            return this._protocol;
        }

        /// <summary>
        /// Returns null for an instance whose state was never set; after a "state" key is
        /// deserialized it is always one of the six constants.
        /// </summary>
        [global::IKVM.Attributes.LineNumberTable(185)]
        public virtual DataChannelState getState()
        {
            return this._state;
        }

        /// <summary>
        /// The inverse of stateFromString for the six constants, compared by reference because each
        /// state is a single shared instance; a null state matches no branch and yields null.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTable(new byte[]
        {
        159, 74, 98, 99, 137, 135, 137, 135, 137, 135,
        137, 135, 137, 135, 137, 167
        })]
        private string stateToString(DataChannelState state)
        {
            global::valmebex.mitavik.DataChannelState value = state;
            if (value == global::valmebex.mitavik.DataChannelState.newState)
            {
                return "new";
            }
            if (value == global::valmebex.mitavik.DataChannelState.connectingState)
            {
                return "connecting";
            }
            if (value == global::valmebex.mitavik.DataChannelState.connectedState)
            {
                return "connected";
            }
            if (value == global::valmebex.mitavik.DataChannelState.closingState)
            {
                return "closing";
            }
            if (value == global::valmebex.mitavik.DataChannelState.closedState)
            {
                return "closed";
            }
            if (value == global::valmebex.mitavik.DataChannelState.failedState)
            {
                return "failed";
            }
            return null;
        }

        [global::IKVM.Attributes.LineNumberTable(158)]
        public virtual long getMessagesSent()
        {
            return this._messagesSent;
        }

        [global::IKVM.Attributes.LineNumberTable(131)]
        public virtual long getBytesSent()
        {
            return this._bytesSent;
        }

        [global::IKVM.Attributes.LineNumberTable(149)]
        public virtual long getMessagesReceived()
        {
            return this._messagesReceived;
        }

        [global::IKVM.Attributes.LineNumberTable(122)]
        public virtual long getBytesReceived()
        {
            return this._bytesReceived;
        }

        /// <summary>
        /// JsonSerializer builds the object and asks PropertySerializer to fill the key/value map
        /// through serializeProperties, so a subclass that overrides serializeProperties changes
        /// this output.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTable(310)]
        public static string toJson(DataChannelStats dataChannel)
        {
            return global::valmebex.mitavik.JsonSerializer.serializeObject(dataChannel, (IAction2)new global::valmebex.mitavik.DataChannelStats.PropertySerializer());
        }

        /// <summary>
        /// Called once per JSON key during fromJson. The base class sees every key first; the key
        /// is then compared exactly and case-sensitively, at most one branch runs, and keys
        /// matching none of the eight names are handled only by the base class.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTable(new byte[]
        {
        159, 135, 130, 105, 99, 142, 109, 134, 142, 114,
        134, 142, 109, 134, 142, 115, 134, 142, 114, 134,
        142, 114, 131, 142, 114, 131, 142, 212
        })]
        protected internal override void deserializeProperties(string key, string valueJson)
        {
            base.deserializeProperties(key, valueJson);
            string propertyKey = key;
            if (global::java.lang.String.instancehelper_equals(propertyKey, "label"))
            {
                this.setLabel(global::valmebex.mitavik.JsonSerializer.deserializeString(valueJson));
            }
            else
            {
                if (global::java.lang.String.instancehelper_equals(propertyKey, "ordered"))
                {
                    // The boolean is unwrapped with getValue before it is stored, because the
                    // field is a plain bool and not the wrapper returned by the serializer.
                    this.setOrdered(global::valmebex.mitavik.JsonSerializer.deserializeBoolean(valueJson).getValue());
                }
                else
                {
                    if (global::java.lang.String.instancehelper_equals(propertyKey, "protocol"))
                    {
                        this.setProtocol(global::valmebex.mitavik.JsonSerializer.deserializeString(valueJson));
                    }
                    else
                    {
                        if (global::java.lang.String.instancehelper_equals(propertyKey, "state"))
                        {
                            // The state arrives as a lowercase string; stateFromString turns
                            // unknown text into New, so once this key is present the state is
                            // never null.
                            this.setState(this.stateFromString(global::valmebex.mitavik.JsonSerializer.deserializeString(valueJson)));
                        }
                        else
                        {
                            if (global::java.lang.String.instancehelper_equals(propertyKey, "messagesSent"))
                            {
                                // Counters are read as wrapped longs and unwrapped with getValue;
                                // the same pattern repeats for the other three counters below.
                                this.setMessagesSent(global::valmebex.mitavik.JsonSerializer.deserializeLong(valueJson).getValue());
                            }
                            else
                            {
                                if (global::java.lang.String.instancehelper_equals(propertyKey, "bytesSent"))
                                {
                                    this.setBytesSent(global::valmebex.mitavik.JsonSerializer.deserializeLong(valueJson).getValue());
                                }
                                else
                                {
                                    if (global::java.lang.String.instancehelper_equals(propertyKey, "messagesReceived"))
                                    {
                                        this.setMessagesReceived(global::valmebex.mitavik.JsonSerializer.deserializeLong(valueJson).getValue());
                                    }
                                    else
                                    {
                                        if (global::java.lang.String.instancehelper_equals(propertyKey, "bytesReceived"))
                                        {
                                            this.setBytesReceived(global::valmebex.mitavik.JsonSerializer.deserializeLong(valueJson).getValue());
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Creation and property reading are passed as callback objects: StatsCreator supplies the
        /// empty instance and PropertyDeserializer routes each key to deserializeProperties. The
        /// result is cast back from the serializer's general return type.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTable(83)]
        public static DataChannelStats fromJson(string dataChannelJson)
        {
            return (DataChannelStats)JsonSerializer.deserializeObject(dataChannelJson, (IFunction0)new global::valmebex.mitavik.DataChannelStats.StatsCreator(), (IAction3)new global::valmebex.mitavik.DataChannelStats.PropertyDeserializer());
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTable(new byte[]
        {
        159, 117, 130, 237, 72, 100, 131
        })]
        public static DataChannelStats[] fromJsonArray(string dataChannelsJson)
        {
            // The JSON of each array element goes through FromJsonFunction, which calls fromJson
            // for it.
            ArrayList list = JsonSerializer.deserializeObjectArray(dataChannelsJson, (IFunctionDelegate1)new global::valmebex.mitavik.DataChannelStats.FromJsonFunction());
            // A null list from the serializer is returned as null rather than as an empty array.
            if (list == null)
            {
                return null;
            }
            // toArray with a zero-length typed array allocates a new DataChannelStats array sized
            // to the list, e.g. three parsed entries give an array of length 3, so the cast to
            // DataChannelStats[] holds.
            return (DataChannelStats[])((object[])list.toArray((object[])new DataChannelStats[0]));
        }

        /// <summary>
        /// Base properties are written first, then this class's. Label and protocol are skipped
        /// when null, while ordered, state and the four counters are always written, so a fresh
        /// instance still produces ordered false and zero counts.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.Signature("(Ljava/util/HashMap<Ljava/lang/String;Ljava/lang/String;>;)V")]
        [global::IKVM.Attributes.LineNumberTable(new byte[]
        {
        159, 94, 162, 104, 105, 157, 127, 3, 105, 157,
        127, 4, 127, 3, 127, 3, 127, 3, 127, 3
        })]
        protected internal override void serializeProperties(HashMap jsonObject)
        {
            base.serializeProperties(jsonObject);
            if (this.getLabel() != null)
            {
                global::valmebex.mitavik.HashMapExtensions.set(global::valmebex.mitavik.HashMapExtensions.getItem(jsonObject), "label", global::valmebex.mitavik.JsonSerializer.serializeString(this.getLabel()));
            }
            // Booleans and longs are wrapped in NullableBoolean and NullableLong here because
            // those are the types the serializer's methods take.
            global::valmebex.mitavik.HashMapExtensions.set(global::valmebex.mitavik.HashMapExtensions.getItem(jsonObject), "ordered", global::valmebex.mitavik.JsonSerializer.serializeBoolean(new valmebex.mitavik.NullableBoolean(this.getOrdered())));
            if (this.getProtocol() != null)
            {
                global::valmebex.mitavik.HashMapExtensions.set(global::valmebex.mitavik.HashMapExtensions.getItem(jsonObject), "protocol", global::valmebex.mitavik.JsonSerializer.serializeString(this.getProtocol()));
            }
            // stateToString supplies the lowercase name that stateFromString reads back on
            // deserialization.
            global::valmebex.mitavik.HashMapExtensions.set(global::valmebex.mitavik.HashMapExtensions.getItem(jsonObject), "state", global::valmebex.mitavik.JsonSerializer.serializeString(this.stateToString(this.getState())));
            global::valmebex.mitavik.HashMapExtensions.set(global::valmebex.mitavik.HashMapExtensions.getItem(jsonObject), "messagesSent", global::valmebex.mitavik.JsonSerializer.serializeLong(new valmebex.mitavik.NullableLong(this.getMessagesSent())));
            global::valmebex.mitavik.HashMapExtensions.set(global::valmebex.mitavik.HashMapExtensions.getItem(jsonObject), "bytesSent", global::valmebex.mitavik.JsonSerializer.serializeLong(new valmebex.mitavik.NullableLong(this.getBytesSent())));
            global::valmebex.mitavik.HashMapExtensions.set(global::valmebex.mitavik.HashMapExtensions.getItem(jsonObject), "messagesReceived", global::valmebex.mitavik.JsonSerializer.serializeLong(new valmebex.mitavik.NullableLong(this.getMessagesReceived())));
            global::valmebex.mitavik.HashMapExtensions.set(global::valmebex.mitavik.HashMapExtensions.getItem(jsonObject), "bytesReceived", global::valmebex.mitavik.JsonSerializer.serializeLong(new valmebex.mitavik.NullableLong(this.getBytesReceived())));
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTable(324)]
        public virtual string toJson()
        {
            // Delegates to the static form, so both produce identical output for the same
            // instance.
            return global::valmebex.mitavik.DataChannelStats.toJson(this);
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTable(335)]
        public static string toJsonArray(global::valmebex.mitavik.DataChannelStats[] dataChannels)
        {
            // Each element is serialized through ToJsonFunction, which calls the static toJson for
            // it.
            return global::valmebex.mitavik.JsonSerializer.serializeObjectArray((object[])dataChannels, (IFunctionDelegate1)new global::valmebex.mitavik.DataChannelStats.ToJsonFunction());
        }

        /// <summary>
        /// Factory callback for fromJson; each invoke returns a new empty DataChannelStats, and the
        /// explicit IFunction0.invoke returns that same object typed as object for the interface.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        [global::IKVM.Attributes.Signature("Ljava/lang/Object;Lfm/mitavik/IFunction0<Lfm/mitavik/DataChannelStats;>;")]
        [global::IKVM.Attributes.EnclosingMethod(null, "fromJson", "(Ljava.lang.String;)Lfm.mitavik.DataChannelStats;")]
        internal sealed class StatsCreator : global::java.lang.Object, IFunction0
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            [global::IKVM.Attributes.LineNumberTable(85)]
            public global::valmebex.mitavik.DataChannelStats invoke()
            {
                return new global::valmebex.mitavik.DataChannelStats();
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            [global::IKVM.Attributes.LineNumberTable(83)]
            internal StatsCreator()
            {
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Synthetic | global::IKVM.Attributes.Modifiers.Bridge)]
            [global::IKVM.Attributes.LineNumberTable(83)]
            object IFunction0.invoke()
            {
                return this.invoke();
            }
        }

        /// <summary>
        /// Adapter that lets JsonSerializer call the protected internal deserializeProperties. The
        /// object overload casts its arguments, so a target that is not a DataChannelStats, or a
        /// key or value that is not a string, throws InvalidCastException.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        [global::IKVM.Attributes.Signature("Ljava/lang/Object;Lfm/mitavik/IAction3<Lfm/mitavik/DataChannelStats;Ljava/lang/String;Ljava/lang/String;>;")]
        [global::IKVM.Attributes.EnclosingMethod(null, "fromJson", "(Ljava.lang.String;)Lfm.mitavik.DataChannelStats;")]
        internal sealed class PropertyDeserializer : global::java.lang.Object, IAction3
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            [global::IKVM.Attributes.LineNumberTable(87)]
            internal PropertyDeserializer()
            {
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            [global::IKVM.Attributes.LineNumberTable(new byte[]
            {
            159, 120, 98, 107
            })]
            public void invoke(global::valmebex.mitavik.DataChannelStats obj, string key, string valueJson)
            {
                obj.deserializeProperties(key, valueJson);
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Synthetic | global::IKVM.Attributes.Modifiers.Bridge)]
            [global::IKVM.Attributes.LineNumberTable(87)]
            public void invoke(object obj1, object obj2, object obj3)
            {
                this.invoke((global::valmebex.mitavik.DataChannelStats)obj1, (string)obj2, (string)obj3);
            }
        }

        /// <summary>
        /// Per-element parser for fromJsonArray; getId returns a fixed identifier naming the
        /// wrapped method, and the object overload casts its argument to string before forwarding.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        [global::IKVM.Attributes.Signature("Ljava/lang/Object;Lfm/mitavik/IFunctionDelegate1<Ljava/lang/String;Lfm/mitavik/DataChannelStats;>;")]
        [global::IKVM.Attributes.EnclosingMethod(null, "fromJsonArray", "(Ljava.lang.String;)[Lfm.mitavik.DataChannelStats;")]
        [global::IKVM.Attributes.Implements(new string[] { "fm.mitavik.IFunctionDelegate1" })]
        internal sealed class FromJsonFunction : global::java.lang.Object, IFunctionDelegate1, IFunction1
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            [global::IKVM.Attributes.LineNumberTable(102)]
            internal FromJsonFunction()
            {
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            [global::IKVM.Attributes.LineNumberTable(107)]
            public global::valmebex.mitavik.DataChannelStats invoke(string dataChannelJson)
            {
                return global::valmebex.mitavik.DataChannelStats.fromJson(dataChannelJson);
            }

            [global::IKVM.Attributes.LineNumberTable(104)]
            public string getId()
            {
                return "fm.mitavik.DataChannelStats.fromJson";
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Synthetic | global::IKVM.Attributes.Modifiers.Bridge)]
            [global::IKVM.Attributes.LineNumberTable(102)]
            public object invoke(object obj)
            {
                return this.invoke((string)obj);
            }
        }

        /// <summary>
        /// Adapter that lets JsonSerializer reach serializeProperties; the object overload casts
        /// its arguments to DataChannelStats and HashMap before forwarding.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        [global::IKVM.Attributes.Signature("Ljava/lang/Object;Lfm/mitavik/IAction2<Lfm/mitavik/DataChannelStats;Ljava/util/HashMap<Ljava/lang/String;Ljava/lang/String;>;>;")]
        [global::IKVM.Attributes.EnclosingMethod(null, "toJson", "(Lfm.mitavik.DataChannelStats;)Ljava.lang.String;")]
        internal sealed class PropertySerializer : global::java.lang.Object, IAction2
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            [global::IKVM.Attributes.LineNumberTable(310)]
            internal PropertySerializer()
            {
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            [global::IKVM.Attributes.Signature("(Lfm/mitavik/DataChannelStats;Ljava/util/HashMap<Ljava/lang/String;Ljava/lang/String;>;)V")]
            [global::IKVM.Attributes.LineNumberTable(new byte[]
            {
            159, 64, 66, 106
            })]
            public void invoke(global::valmebex.mitavik.DataChannelStats obj, HashMap jsonObject)
            {
                obj.serializeProperties(jsonObject);
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Synthetic | global::IKVM.Attributes.Modifiers.Bridge)]
            [global::IKVM.Attributes.LineNumberTable(310)]
            public void invoke(object obj1, object obj2)
            {
                this.invoke((global::valmebex.mitavik.DataChannelStats)obj1, (HashMap)obj2);
            }
        }

        /// <summary>
        /// Per-element writer for toJsonArray that mirrors FromJsonFunction: it forwards to the
        /// static toJson and reports a fixed identifier from getId.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        [global::IKVM.Attributes.Signature("Ljava/lang/Object;Lfm/mitavik/IFunctionDelegate1<Lfm/mitavik/DataChannelStats;Ljava/lang/String;>;")]
        [global::IKVM.Attributes.EnclosingMethod(null, "toJsonArray", "([Lfm.mitavik.DataChannelStats;)Ljava.lang.String;")]
        [global::IKVM.Attributes.Implements(new string[] { "fm.mitavik.IFunctionDelegate1" })]
        internal sealed class ToJsonFunction : global::java.lang.Object, IFunctionDelegate1, IFunction1
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            [global::IKVM.Attributes.LineNumberTable(335)]
            internal ToJsonFunction()
            {
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            [global::IKVM.Attributes.LineNumberTable(340)]
            public string invoke(global::valmebex.mitavik.DataChannelStats dataChannel)
            {
                return global::valmebex.mitavik.DataChannelStats.toJson(dataChannel);
            }

            [global::IKVM.Attributes.LineNumberTable(337)]
            public string getId()
            {
                return "fm.mitavik.DataChannelStats.toJson";
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Synthetic | global::IKVM.Attributes.Modifiers.Bridge)]
            [global::IKVM.Attributes.LineNumberTable(335)]
            public object invoke(object obj)
            {
                return this.invoke((global::valmebex.mitavik.DataChannelStats)obj);
            }
        }
    }
}
